/*
 * Action delegate type taking an entity, plus a move action that does nothing.
 */
using System.Runtime;

public class Actions {
	public delegate void Handler(Entity actor);
	public static void move(Entity actor){}
}
