/// <summary>
/// Integer ids that Game, Block and Player return from getType.
/// </summary>
public class EntityTypes {
	public const int GAME = 1;
	public const int BLOCK = 2;
	public const int PLAYER = 3;
	
	public EntityTypes() {
	}
}
