/*
 * Static action handlers for the game's state machines. They build the level, show and remove the
 * menu, play, tutorial and end UI, read input and set the win flag. Most ignore the actor argument
 * and work through static game state.
 */
using UnityEngine;
using System;
using System.Runtime;

public class GameActions : Actions {
	public static void initalize(Entity actor){
		System.String file = "Resources/levels/ground.txt";
		float rotationSpeed = 40.0f;
		// Builds the level from the text file with rotation speed 40 and stores it, which
		// GameTransitions.menu waits for.
		LevelData _level = LevelFactory.createLevel(file, rotationSpeed);
		GameTools.setLevel(_level);
	}
	
	public static void initMenu(Entity actor){
		GUIData.initMenu();
	}
	
	public static void removeMenu(Entity actor){
		GUIData.removeMenu();
	}
	
	public static void initUI(Entity actor){
		GUIData.initUI();
	}
	
	public static void updateUI(Entity actor){
		GUIData.updateUI();
	}
	
	public static void removeUI(Entity actor){
		GUIData.removeUI();
	}
	
	public static void initEndUI(Entity actor){
		GUIData.initEndUI();
	}
	
	public static void removeEndUI(Entity actor){
		GUIData.removeEndUI();
	}
	
	public static void menuControls(Entity actor){
		if(Input.anyKeyDown){
			// Flips both flags together, so menu on and play off becomes menu off and play on.
			Game.menu = !Game.menu;
			Game.play = !Game.play;
		}
	}
	
	public static void updateStateMachine(Entity actor){
		GameTools.updateStateMachines();
	}
	
	public static void updateCamera(Entity actor){
		GameCamera.update();
	}
	
	public static void playControls(Entity actor){
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
		if(Input.GetKeyDown(KeyCode.R)){
			GameTools.restart();
		}
	}

	public static void playUpdate(Entity actor){
		// Sets win once the player's x passes 200; nothing here clears it, and restart resets it.
		if(GameTools.Level.Player.World.transform.position.x > 200){
			Game.win = true;
		}
	}
	
	public static void tutorialDisplay(Entity actor){
		if(GameScene.Game.TutTime >= 0.0f){
			GUIData.initTutorialUI();
		}else{
			GUIData.removeTutorialUI();
		}
	}
	
	public static void endControls(Entity actor){
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
		if(Input.GetKeyDown(KeyCode.R)){
			GameTools.restart();
		}
	}
}
