/// <summary>
/// Builds and tears down the on-screen text groups for the title menu, the in-play HUD, the end
/// screen and the A/D tutorial. Each init method fills a static list with GUIObjects and registers
/// each one with GUIManager. The matching remove method unregisters that same list, so it has to
/// run after its init.
/// </summary>
public class GUIData {
	private static System.Collections.Generic.List<GUIObject> menu;
	private static System.Collections.Generic.List<GUIObject> ui;
	private static System.Collections.Generic.List<GUIObject> endUI;
	private static System.Collections.Generic.List<GUIObject> tutorialUI;
	public GUIData() {
	}
	
	public static void initMenu() {
		menu = new System.Collections.Generic.List<GUIObject>();
		
		// Centred by subtracting half the rect width from half of Screen.width, read when the list
		// is built: on a 1280-wide screen x is 640 - 300 = 340 for this 600-wide box.
		menu.Add(new GUIObject(new UnityEngine.Rect(UnityEngine.Screen.width/2f-300f,10,600,150),
		"REBOUND",
		128,
		true,
		false, null));
		
		menu.Add(new GUIObject(new UnityEngine.Rect(UnityEngine.Screen.width/2f-175f, 150,350,50),
		"PRESS ANY KEY TO START",
		32,
		true,
		false, null));
		
		menu.Add(new GUIObject(new UnityEngine.Rect(UnityEngine.Screen.width/2f-275f, 475,550,50),
		"ALEX RIVERS   JORDAN BLAKE   SAM TAYLOR",
		24,
		true,
		false,
		null));
		
		foreach(GUIObject g in menu) {
			GUIManager.addGUIObject(g);
		}
	}
	
	/// <summary>
	/// Uses the list made by initMenu; if initMenu has not run, menu is null and the foreach
	/// throws. The list itself is kept, not cleared.
	/// </summary>
	public static void removeMenu() {
		foreach(GUIObject g in menu) {
			GUIManager.removeGUIObject(g);
		}
	}
	
	public static void initUI() {
		ui = new System.Collections.Generic.List<GUIObject>();
		
		// Must stay the first entry, because updateUI rewrites ui[0]. F0 rounds the distance to a
		// whole number, so 12.7 shows as 13.
		ui.Add(new GUIObject(new UnityEngine.Rect(UnityEngine.Screen.width/2f-150f,50,300,200),
		GameTools.Level.Player.Distance.ToString("F0"),
		96,
		true,
		false, null));
		
		ui.Add(new GUIObject(new UnityEngine.Rect(UnityEngine.Screen.width-200,25,200,50),
		"R TO RESTART",
		24,
		true,
		false,
		null));
		
		foreach(GUIObject g in ui) {
			GUIManager.addGUIObject(g);
		}
	}
	
	/// <summary>
	/// Pushes the current Player.Distance into the HUD label that initUI added first.
	/// </summary>
	public static void updateUI() {
		GUIManager.updateGUI(ui[0], GameTools.Level.Player.Distance.ToString("F0"));
	}
	
	public static void removeUI() {
		foreach(GUIObject g in ui) {
			GUIManager.removeGUIObject(g);
		}
	}
	
	public static void initEndUI() {
		endUI = new System.Collections.Generic.List<GUIObject>();
		
		endUI.Add(new GUIObject(new UnityEngine.Rect(UnityEngine.Screen.width/2f-175f, 150,350,50),
		"PRESS R TO RESTART",
		32,
		true,
		false, null));
		
		endUI.Add(new GUIObject(new UnityEngine.Rect(UnityEngine.Screen.width/2f-185f, 250,350,50),
		"YOU COVERED",
		32,
		true,
		false, null));
		
		// F2 keeps two decimals, so 123.456 shows as 123.46, unlike the whole-number HUD.
		endUI.Add(new GUIObject(new UnityEngine.Rect(UnityEngine.Screen.width/2f-185f, 275,350,150),
		GameTools.Level.Player.Distance.ToString("F2"),
		64,
		true,
		false, null));
		
		
		// Game.win is read only while the list is built; a later change to it has no effect until
		// initEndUI runs again.
		if(Game.win) {
			endUI.Add(new GUIObject(new UnityEngine.Rect(UnityEngine.Screen.width/2f-300f,10,600,150),
			"YOU WIN",
			96,
			true,
			false, null));
		} else {
			endUI.Add(new GUIObject(new UnityEngine.Rect(UnityEngine.Screen.width/2f-300f,10,600,150),
			"GAME OVER",
			96,
			true,
			false, null));
		}
		
		foreach(GUIObject g in endUI) {
			GUIManager.addGUIObject(g);
		}
	}
	
	public static void removeEndUI() {
		foreach(GUIObject g in endUI) {
			GUIManager.removeGUIObject(g);
		}
	}
	
	public static void initTutorialUI() {
		// The null check keeps repeated calls from registering the tutorial twice. The field stays
		// set until removeTutorialUI resets it.
		if(tutorialUI != null) {
			return;
		}
		//Is null, create tutorial UI
		tutorialUI = new System.Collections.Generic.List<GUIObject>();
		tutorialUI.Add(new GUIObject(new UnityEngine.Rect(80,100,50,50),
		"A",
		42,
		true,
		false, null));
		tutorialUI.Add(new GUIObject(new UnityEngine.Rect(0,150,250,50),
		"ROTATE LEFT",
		36,
		true,
		false, null));
		
		tutorialUI.Add(new GUIObject(new UnityEngine.Rect(UnityEngine.Screen.width-150,100,50,50),
		"D",
		42,
		true,
		false, null));
		tutorialUI.Add(new GUIObject(new UnityEngine.Rect(UnityEngine.Screen.width-250,150,250,50),
		"ROTATE RIGHT",
		36,
		true,
		false, null));
		
		foreach(GUIObject g in tutorialUI) {
			GUIManager.addGUIObject(g);
		}
	}
	
	public static void removeTutorialUI() {
		if(tutorialUI == null) {
			return;
		}
		//Is not null, remove tutorial UI
		foreach(GUIObject g in tutorialUI) {
			GUIManager.removeGUIObject(g);
		}
		tutorialUI.Clear();
		// Back at null, a later initTutorialUI builds and registers a fresh list.
		tutorialUI = null;
	}
}
