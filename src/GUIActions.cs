/// <summary>
/// startGame leaves the menu by clearing Game.menu and setting Game.play.
/// </summary>
public class GUIActions {
	public GUIActions() {
	}
	
	public static void startGame() {
		Game.menu = false;
		Game.play = true;
	}
}
