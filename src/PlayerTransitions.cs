using UnityEngine;
using System.Runtime;

public class PlayerTransitions : TransitionConditions{
	
	public static bool activate(Entity actor){
		if(Game.play){
			return true;
		}
		return false;
	}
	
	public static bool deactivate(Entity actor){
		if(Game.end){
			return true;
		}
		return false;
	}
}
