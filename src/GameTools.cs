/*
 * Static hub for the current level and the registered state machines. restart tears down the
 * level's blocks and player, clears the machines, rebuilds the level and resets the camera,
 * tutorial timer and game flags.
 */
using UnityEngine;
using System.Runtime;
using System.Collections;
using System.Collections.Generic;

public static class GameTools{

	private static LevelData level;
	public static LevelData Level{ get{return level;} }
	public static bool setLevel(LevelData _level){
		level = _level;
		return true;
	}
	
	private static List<StateMachine> stateMachines;
	public static void registerNewMachine(StateMachine sm){
		if(stateMachines == null){
			stateMachines = new List<StateMachine>();
		}
		if(sm != null){
			stateMachines.Add(sm);
		}
	}
	
	public static void deRegisterMachines(){
		stateMachines.Clear();
	}
	
	public static void updateStateMachines(){
		// Iterates over a copy, so the list can be cleared or extended while machines are
		// updating.
		foreach(StateMachine sm in stateMachines.ToArray()){
			sm.updateStates();
		}
	}
	
	private static Stack<string> messageStack;
	
	public static void restart(){
		for(int i = 0; i < level.Blocks.Count; i++){
			level.Blocks[i].destroy();
		}
		level.Blocks.Clear();
		level.Player.destroy();
		// Clearing before initalize keeps any machine that is registered while the new level is
		// built.
		deRegisterMachines();
		GameActions.initalize(GameScene.game);
		GameCamera.reset();
		GameScene.game.setTutTime(15.0f);
		Game.end = false;
		Game.play = true;
		Game.win = false;
	}
	
	public static int findBlock(GameObject _world)
	{
		int count = 0;
		foreach (Block _block in GameTools.Level.Blocks)
		{
			if (_block.World == _world)
			{
				return count;
			}
			count++;
		}
		return 0;
	}
}
