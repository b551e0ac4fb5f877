/*
 * Checks the single rules under the runs: darkness spreading from a hit block, the drop threshold,
 * the tilt boost, state machine order, the block lookup and tutorial setup. Each test calls the
 * game's methods directly on a scene from Play.fresh.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The rules the jobs rest on.
/// </summary>
public class RuleTests {
	[Fact]
	public void CollideSpreadsDarknessAlongTheListAndStopsAtItsEndsAndAtAFallenBlock() {
		fresh();
		frames(1);
		// The hit block gets 0.7, and each step outward adds 0.1: indices 7 to 13 read 1, 0.9,
		// 0.8, 0.7, 0.8, 0.9, 1.
		player.collide(new Collision(blocks[10].World));
		Assert.Equal(new[] { 1f, 0.9f, 0.8f, 0.7f, 0.8f, 0.9f, 1f }, blocks.Skip(7).Take(7).Select(b => brightness(b)).ToArray(), new Near());
		int last = blocks.Count - 1;
		// A hit next to either end darkens the end block by one step, to 0.8, and stops there.
		player.collide(new Collision(blocks[last - 1].World));
		Assert.Equal(0.8f, brightness(blocks[last]), 3);
		player.collide(new Collision(blocks[1].World));
		Assert.Equal(0.8f, brightness(blocks[0]), 3);

		blocks[20].setColor(1f);
		blocks[20].updateColor();
		blocks[20].update();
		// Block 20 is darkened fully and updated, so the drop rule applies, then moved down off
		// the track. Darkness from the hit on 21 must not pass it to 19.
		blocks[20].World.transform.position = new Vector3(-5f, -9f, 0f);
		player.collide(new Collision(blocks[21].World));
		Assert.Equal(0f, brightness(blocks[20]), 3);
		Assert.Equal(1f, brightness(blocks[19]));
	}

	[Fact]
	public void ABlockDropsOnlyWhenRedAndGreenAreBothUnderFiveHundredths() {
		fresh();
		frames(1);
		Block block = blocks[5];
		// Each colour has only one of red and green under 0.05, so neither drops the block.
		foreach(Color color in new[] { new Color(0.01f, 0.5f, 1f), new Color(0.5f, 0.01f, 1f) }) {
			block.World.renderer.material.color = color;
			block.update();
			Assert.False(block.Dropped);
			Assert.True(block.World.rigidbody.isKinematic);
		}
		block.World.renderer.material.color = new Color(0.04f, 0.04f, 1f);
		block.update();
		Assert.True(block.Dropped);
		Assert.False(block.World.rigidbody.isKinematic);
		Assert.True(block.World.rigidbody.useGravity);
	}

	[Fact]
	public void TheBoostIsNothingFlatAndFoldsTheTangentInEveryQuarter() {
		fresh();
		frames(1);
		PoleCollision pole = player.World.GetComponent<PoleCollision>();
		player.World.AddComponent<Rigidbody>();
		player.World.transform.eulerAngles = new Vector3();
		Assert.Equal(0f, pole.calcAddBoost());
		foreach(float z in new[] { 30f, 60f, 120f, 150f, 210f, 240f, 300f, 330f }) {
			player.World.transform.eulerAngles = new Vector3(0f, 0f, z);
			// tan 30 and tan 60 both come out as 0.57735, so the angle is folded into the first 30
			// degrees of its quarter: 250 × 0.57735 ≈ 144.3.
			Assert.Equal(250f * 0.57735f, pole.calcAddBoost(), 1);
		}
		player.World.rigidbody.velocity = new Vector3(10f, 0f, 0f);
		// 10 units a second along x raises the factor from 250 to 252, at the last angle set, 330.
		Assert.Equal(252f * 0.57735f, pole.calcAddBoost(), 1);
	}

	/// <summary>
	/// An Entity that runs the handlers handed to it against itself, so the handlers can write to
	/// its log.
	/// </summary>
	class Recorder : Entity {
		public List<string> log = new List<string>();
		public int getType() { return 0; }
		public void collide(Collision collision) {}
		public void postActions(List<Actions.Handler> actions) {
			foreach(Actions.Handler a in actions) {
				a(this);
			}
		}
	}

	static List<Actions.Handler> note(string text) {
		return new List<Actions.Handler> { actor => ((Recorder)actor).log.Add(text) };
	}

	[Fact]
	public void TheFirstTriggeredTransitionWinsAndRunsExitTransitionThenEntry() {
		// The arguments run actions, entry, exit, as the log order below shows.
		State from = new State(note("from"), null, note("exit")[0]);
		State skipped = new State(note("skipped"), note("enter skipped")[0], null);
		State to = new State(note("to"), note("enter")[0], null);
		from.setTransitions(new List<Transition> {
			new Transition(skipped, note("never"), actor => false),
			new Transition(to, note("transition"), actor => true),
			new Transition(skipped, note("later"), actor => true)
		});
		Recorder self = new Recorder();
		StateMachine sm = new StateMachine(new List<State> { from, skipped, to }, from, self, false);
		sm.updateStates();
		Assert.Same(to, sm.CurrentState);
		sm.updateStates();
		// The first update logs exit, transition and entry without running from's own actions. The
		// second update runs to's actions.
		Assert.Equal(new[] { "exit", "transition", "enter", "to" }, self.log);
	}

	[Fact]
	public void FindBlockGivesTheIndexOrZeroWhenNothingMatches() {
		fresh();
		frames(1);
		Assert.Equal(7, GameTools.findBlock(blocks[7].World));
		// A GameObject that is no block gives 0, the same value as for the first block.
		Assert.Equal(0, GameTools.findBlock(player.World));
	}

	[Fact]
	public void TheTutorialIsNotStacked() {
		fresh();
		GUIData.initTutorialUI();
		GUIData.initTutorialUI();
		// Two calls leave four GUI objects, not eight.
		Assert.Equal(4, GUIManager.guiObjects.Count);
		GUIData.removeTutorialUI();
		Assert.Empty(GUIManager.guiObjects);
	}

	class Near : IEqualityComparer<float> {
		public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 1e-4f; }
		/// <summary>
		/// A constant hash keeps values that count as near equal in the same bucket.
		/// </summary>
		public int GetHashCode(float f) { return 0; }
	}
}
