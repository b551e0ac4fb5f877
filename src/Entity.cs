/// <summary>
/// Empty base shared by Block, Game and Player.
/// </summary>
public class Entity {
	public Entity() {
	}
}
