/*
 * Block conditions: activate while Game.play is set; deactivate never fires.
 */
using UnityEngine;
using System.Runtime;

public class BlockTransitions : TransitionConditions {
	
	public static bool activate(Entity actor){
		if(Game.play){
			return true;
		}
		return false;
	}
	
	public static bool deactivate(Entity actor){
		return false;
	}
}
