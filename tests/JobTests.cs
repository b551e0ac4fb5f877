using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// One test a job of the game, through GameScene in the scene the start builds.
/// </summary>
public class JobTests {
	[Fact]
	public void StartLoadsTheLevelAndShowsTheMenu() {
		fresh();
		frames(2);
		Assert.Equal(Level.levelData.Length, blocks.Count);
		Assert.Equal(new Vector3(0f, 1f, 0f), player.World.transform.position);
		Assert.Equal(new[] { "REBOUND", "PRESS ANY KEY TO START", "ALEX RIVERS   JORDAN BLAKE   SAM TAYLOR" }, texts());

		// A locale with a comma as decimal mark and its own minus sign reads the same level.
		System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("ar-MA");
		try {
			fresh();
			frames(1);
		} finally {
			// Restored in finally, so a failed read doesn't leave the later tests parsing numbers
			// under ar-MA.
			System.Globalization.CultureInfo.CurrentCulture = culture;
		}
		Assert.Equal(new Vector3(-25f, -8f, 0f), blocks[0].World.transform.position);
	}

	[Fact]
	public void AnyKeyStartsARunAndThePlayerFallsOntoTheTrack() {
		startRun();
		// The distance label and the restart hint are the first two texts drawn during play.
		Assert.Equal(new[] { "0", "R TO RESTART" }, texts().Take(2));
		Assert.DoesNotContain("REBOUND", texts());
		Assert.NotNull(player.World.rigidbody);
		frames(100);
		Assert.InRange(player.World.transform.position.y, -7.5f, -5f);
	}

	[Fact]
	public void TheTutorialShowsForTheFirstFifteenSeconds() {
		startRun();
		// Simulate steps only bodies that are not kinematic, so the player hangs still through the
		// long wait.
		player.World.rigidbody.isKinematic = true;
		Assert.Equal(new[] { "A", "ROTATE LEFT", "D", "ROTATE RIGHT" }, texts().Skip(2));
		// 890 frames after startRun is about 14.8 s, so the tutorial must still show; 20 more
		// frames bring it to about 15.2 s, and it must be gone.
		frames(890);
		Assert.Contains("ROTATE LEFT", texts());
		frames(20);
		Assert.Equal(new[] { "0", "R TO RESTART" }, texts());
	}

	[Fact]
	public void ATurnsThePlayerOneWayAndDTheOther() {
		startRun();
		frames(20, KeyCode.A);
		// eulerAngles is kept in [0, 360), so a turn one way reads as a small angle and a turn the
		// other way wraps: a turn of -10 degrees reads 350.
		Assert.InRange(player.World.transform.eulerAngles.z, 1f, 90f);
		startRun();
		frames(20, KeyCode.D);
		Assert.InRange(player.World.transform.eulerAngles.z, 270f, 359f);
	}

	[Fact]
	public void LandingDarkensTheBlocksUnderThePlayerUntilTheyDrop() {
		startRun();
		frames(90);
		// The exact comparison picks the block straight under the player's start at x 0.
		Block under = blocks.First(b => b.World.transform.position.x == 0f && b.World.transform.position.y == -8f);
		Assert.True(brightness(under) < 1f);
		// Equal red and green mean the block is darkened toward grey.
		Assert.Equal(under.World.renderer.material.color.r, under.World.renderer.material.color.g);
		Assert.Equal(1f, brightness(blocks[0]));
		frames(200);
		Assert.True(under.Dropped);
		Assert.True(under.World.transform.position.y < -8.5f);
	}

	[Fact]
	public void LeavingABlockPushesATiltedPlayerAlongItsHands() {
		startRun();
		frames(150);
		// Landing flat gives no push, so x stays exactly 0. The boost rule in RuleTests gives 0 at
		// angle 0.
		Assert.Equal(0f, player.World.transform.position.x);
		startRun();
		// Eight frames of D tilt the player before it lands.
		frames(8, KeyCode.D);
		frames(200);
		Assert.True(player.World.transform.position.x > 1f);
	}

	[Fact]
	public void TheCameraFollowsXAndZoomsOutOnlyWhenThePlayerIsHigh() {
		startRun();
		// Host built the camera with size 6 at y 0, so a started run has already reset it.
		Assert.Equal(10f, Camera.main.orthographicSize, 3);
		Assert.Equal(1f, Camera.main.transform.position.y, 3);
		frames(100);
		// The player is moved low, to y -6, so only x may follow; size and y must hold over the
		// frame.
		player.World.transform.position = new Vector3(3f, -6f, 0f);
		float size = Camera.main.orthographicSize, y = Camera.main.transform.position.y;
		frames(1);
		Assert.Equal(player.World.transform.position.x, Camera.main.transform.position.x);
		Assert.Equal(size, Camera.main.orthographicSize);
		Assert.Equal(y, Camera.main.transform.position.y);
	}

	[Fact]
	public void TheDistanceLabelShowsWholeUnitsAlongX() {
		startRun();
		player.World.transform.position = new Vector3(5.6f, 1f, 0f);
		frames(1);
		// 5.6 reads as "6", so the label rounds to the nearest unit instead of cutting the
		// fraction off.
		Assert.Equal("6", texts()[0]);
	}

	[Fact]
	public void FallingBelowTheTrackEndsTheRun() {
		startRun();
		// x -30 lies past the end of the track: blocks[0] sits at x -25.
		player.World.transform.position = new Vector3(-30f, 1f, 0f);
		frames(120);
		// The first four texts on the end screen are skipped. The distance is shown with two
		// decimals.
		Assert.Equal(new[] { "PRESS R TO RESTART", "YOU COVERED", "-30.00", "GAME OVER" }, texts().Skip(4));
		Assert.DoesNotContain("R TO RESTART", texts());
	}

	[Fact]
	public void ARunPastTwoHundredEndsInAWin() {
		startRun();
		player.World.transform.position = new Vector3(230f, 1f, 0f);
		frames(120);
		Assert.Contains("YOU WIN", texts());
		Assert.DoesNotContain("GAME OVER", texts());
	}

	[Fact]
	public void RRebuildsTheLevelAndStartsANewRunDuringPlayAndAfterTheEnd() {
		startRun();
		// Clears the tutorial, so that seeing it again after R shows that R started it anew.
		GameScene.game.setTutTime(0f);
		frames(1);
		Assert.DoesNotContain("ROTATE LEFT", texts());
		GameObject first = player.World;
		frames(1, KeyCode.R);
		Assert.NotSame(first, player.World);
		Assert.Contains("ROTATE LEFT", texts());
		// R puts the camera back where Host placed it.
		Assert.Equal(new Vector3(0f, 0f, -10f), Camera.main.transform.position);
		player.World.transform.position = new Vector3(-30f, 1f, 0f);
		frames(120);
		GameObject oldPlayer = player.World, oldBlock = blocks[0].World;
		frames(1, KeyCode.R);
		frames(1);
		Assert.DoesNotContain(oldPlayer, Engine.scene);
		Assert.DoesNotContain(oldBlock, Engine.scene);
		Assert.Equal(Level.levelData.Length, blocks.Count);
		Assert.Equal(new Vector3(0f, 1f, 0f), player.World.transform.position);
		Assert.Contains("0", texts());
		Assert.Contains("R TO RESTART", texts());
		Assert.DoesNotContain("GAME OVER", texts());
		Assert.DoesNotContain("REBOUND", texts());
		frames(1);
		// The player's rigidbody appears only in a later frame, as with startRun.
		Assert.NotNull(player.World.rigidbody);
	}

	[Fact]
	public void EscapeQuitsDuringPlayAndOnTheEndScreen() {
		startRun();
		frames(1, KeyCode.Escape);
		Assert.True(Engine.quit);
		startRun();
		player.World.transform.position = new Vector3(-30f, 1f, 0f);
		frames(120);
		// Reaching the end screen does not quit by itself; only Escape does.
		Assert.False(Engine.quit);
		frames(1, KeyCode.Escape);
		Assert.True(Engine.quit);
	}
}
