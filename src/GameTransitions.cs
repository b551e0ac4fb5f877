/*
 * Game-level conditions: menu fires once a level has been set; play and end mirror the Game.play
 * and Game.end flags.
 */
using UnityEngine;
using System.Runtime;

public class GameTransitions : TransitionConditions{
	
	public static bool menu(Entity actor){
		if(GameTools.Level != null){
			return true;
		}
		return false;
	}
	
	public static bool play(Entity actor){
		if(Game.play){
			return true;
		}
		return false;
	}

	public static bool end(Entity actor){
		if(Game.end){
			return true;
		}
		return false;
	}
}
