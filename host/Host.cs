// The start: does what the Unity engine does for the game, through the stand-in engine. It builds
// what the scene would hold, runs the frames, takes keys from standard input and prints the screen.
using System;
using System.Linq;
using UnityEngine;

public static class Host {
	/// <summary>
	/// The scene: a main camera, an object carrying GameScene, and the player prefab supplied to
	/// Resources (not itself in the scene).
	/// </summary>
	public static void buildScene() {
		Engine.Reset();
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		Camera lens = camera.AddComponent<Camera>();
		lens.orthographic = true;
		lens.orthographicSize = 6f;
		camera.transform.position = new Vector3(0f, 0f, -10f);
		new GameObject("Game").AddComponent<GameScene>();

		GameObject pole = new GameObject("Player");
		pole.transform.localScale = new Vector3(3f, 0.25f, 1f);
		pole.AddComponent<Collider>();
		pole.AddComponent<AudioSource>();
		pole.AddComponent<PoleCollision>();
		foreach (string hand in new[] { "Right", "Left" }) {
			GameObject end = new GameObject(hand);
			end.tag = hand;
			end.transform.parent = pole.transform;
			end.transform.localPosition = new Vector3(hand == "Right" ? 1.5f : -1.5f, 0f, 0f);
		}
		Resources.Add("Prefabs/Entities/Player", pole);
	}

	/// <summary>
	/// Each line is KEY FRAMES: a KeyCode held for FRAMES frames (pressed on the first), or - for
	/// no key; FRAMES defaults to 1. After each line the screen is printed.
	/// </summary>
	public static void Main() {
		buildScene();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			KeyCode key = KeyCode.None;
			int frames = 1;
			if (words.Length == 0 || words.Length > 2 || (words[0] != "-" && !Enum.TryParse(words[0], out key))
				|| (words.Length == 2 && !int.TryParse(words[1], out frames))) {
				Console.WriteLine("cannot read: " + line);
				continue;
			}
			for (int i = 0; i < frames && !Engine.quit; i++) {
				Engine.Step(key, i == 0);
			}
			Console.WriteLine(screen());
		}
	}

	/// <summary>
	/// The frame count, the texts the last OnGUI drew, and what the camera sees at one character a
	/// unit: blocks by brightness (# = - .), the player's pole as @.
	/// </summary>
	public static string screen() {
		string text = "frame " + Engine.frame + (Engine.quit ? ", quit" : "") + "\n";
		text += string.Join("", Engine.drawn.Select(d => "  " + d.text + "\n"));
		Camera view = Camera.main;
		int rows = (int)Math.Round(2 * view.orthographicSize), cols = rows * Screen.width / Screen.height;
		Vector3 corner = view.transform.position + new Vector3(-cols / 2f, rows / 2f, 0f);
		char[,] cells = new char[rows, cols];
		LevelData level = GameTools.Level;
		for (int r = 0; r < rows; r++) {
			for (int c = 0; c < cols; c++) {
				Vector3 at = corner + new Vector3(c + 0.5f, -r - 0.5f, 0f);
				Block block = level?.Blocks.FirstOrDefault(b => b.World.collider.Contains(at));
				cells[r, c] = block == null ? ' ' : "#=-."[Math.Min(3, Math.Max(0, (int)((1f - block.World.renderer.material.color.r) * 4f)))];
			}
		}
		for (int i = 0; level != null && i <= 12; i++) {
			Vector3 at = level.Player.Left.position + (level.Player.Right.position - level.Player.Left.position) * (i / 12f) - corner;
			int r = (int)Math.Floor(-at.y), c = (int)Math.Floor(at.x);
			if (r >= 0 && r < rows && c >= 0 && c < cols) {
				cells[r, c] = '@';
			}
		}
		for (int r = 0; r < rows; r++) {
			text += "|" + new string(Enumerable.Range(0, cols).Select(c => cells[r, c]).ToArray()) + "|\n";
		}
		return text;
	}
}
