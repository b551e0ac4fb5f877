/*
 * Condition delegate type returning bool, plus a default condition that never fires.
 */
using UnityEngine;

public class TransitionConditions {
	public delegate bool Handler(Entity actor);
	public static bool condition(Entity actor){
		return false;
	}
}
