/*
 * Per-frame block action: refreshes the block's color, then updates the block.
 */
using UnityEngine;
using System.Runtime;

public class BlockActions : Actions {
	public static void update(Entity actor){
		Block _actor = (Block)actor;
		
		_actor.updateColor();
		_actor.update();
	}
}
