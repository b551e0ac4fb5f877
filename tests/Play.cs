using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, as Unity does: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the start joins it: a fresh scene, then frames with keys.
/// </summary>
public static class Play {
	public static void fresh() {
		Game.play = false;
		Game.end = false;
		Game.win = false;
		Game.menu = true;
		GUIData.removeTutorialUI();
		GUIManager.guiObjects.Clear();
		if(GameTools.Level != null) {
			GameTools.deRegisterMachines();
			GameTools.setLevel(null);
		}
		Host.buildScene();
	}

	public static void frames(int count, KeyCode key = KeyCode.None) {
		for(int i = 0; i < count; i++) {
			Engine.Step(key, i == 0);
		}
	}

	/// <summary>
	/// The menu, a key, then the first play frame, in which the player's physics turns on.
	/// </summary>
	public static void startRun() {
		fresh();
		frames(3);
		frames(1, KeyCode.Space);
		frames(2);
	}

	public static List<string> texts() {
		return Engine.drawn.Select(d => d.text).ToList();
	}

	public static Player player {
		get { return GameTools.Level.Player; }
	}

	public static List<Block> blocks {
		get { return GameTools.Level.Blocks; }
	}

	/// <summary>
	/// The brightness the block's machine pushes to its material.
	/// </summary>
	public static float brightness(Block block) {
		block.updateColor();
		return block.World.renderer.material.color.r;
	}
}
