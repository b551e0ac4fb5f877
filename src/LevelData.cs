/*
 * Holds one level's blocks and player; the block list is shared, so restart clears it in place.
 */
using UnityEngine;
using System.Runtime;
using System.Collections.Generic;

public class LevelData{
	private List<Block> blocks;
	private Player player;
	
	public LevelData(List<Block> _blocks, Player _player){
		blocks = _blocks;
		player = _player;
	}
	
	public List<Block> Blocks{
		get {return blocks;}
	}
	
	public Player Player{
		get {return player;}
	}
}
