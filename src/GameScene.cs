/*
 * Unity component that creates the Game in Start, steps it in Update and draws all registered GUI
 * objects in OnGUI.
 */
using UnityEngine;
using System.Runtime;

public class GameScene : MonoBehaviour{
	public static GameObject self;
	public static Game game;
	private WWW request;
	public static Game Game{
		get{return game;}
	}
	
	void Start(){
		self = this.gameObject;
		game = new Game();
	}
	
	void Update(){
		game.SM.updateStates();
	}
	
	void OnGUI()
	{
		GUIManager.draw();
	}
}
