// A stand-in for the Unity engine, not the engine itself: the frame loop, time, keys and quitting,
// driven by the start.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public struct Drawn {
			public Rect rect;
			public string text;
			public int fontSize;
		}

		public static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> destroyed = new List<Object>();
		// What the last OnGUI pass drew, in order.
		public static readonly List<Drawn> drawn = new List<Drawn>();
		public static int frame;
		public static bool quit;

		public static void Reset() {
			scene.Clear();
			destroyed.Clear();
			drawn.Clear();
			Resources.assets.Clear();
			Physics.touching.Clear();
			frame = 0;
			quit = false;
		}

		// One frame with KEY held (None for no key), pressed on this frame when PRESSED: physics,
		// then each behaviour's Start (once), Update and OnGUI, then what was destroyed leaves.
		public static void Step(KeyCode key, bool pressed) {
			Input.held = key;
			Input.pressed = pressed ? key : KeyCode.None;
			Physics.Simulate();
			List<MonoBehaviour> behaviours = scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started)) {
				b.started = true;
				call(b, "Start");
			}
			foreach (MonoBehaviour b in behaviours) {
				call(b, "Update");
			}
			drawn.Clear();
			foreach (MonoBehaviour b in behaviours) {
				call(b, "OnGUI");
			}
			foreach (Object o in destroyed) {
				if (o is GameObject) {
					foreach (GameObject g in ((GameObject)o).family().ToList()) {
						scene.Remove(g);
					}
				} else if (o is Component) {
					((Component)o).gameObject.components.Remove((Component)o);
				}
			}
			destroyed.Clear();
			frame++;
		}

		internal static void send(GameObject target, string message, params object[] args) {
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList()) {
				call(b, message, args);
			}
		}

		private static void call(MonoBehaviour b, string message, params object[] args) {
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				try {
					m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
				} catch (TargetInvocationException e) {
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
		}
	}

	public static class Time {
		public static float deltaTime { get { return 1f / 60f; } }
	}

	public enum KeyCode {
		None, Space, Return, Escape,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public static class Input {
		internal static KeyCode held, pressed;

		public static bool anyKeyDown { get { return pressed != KeyCode.None; } }

		public static bool GetKey(KeyCode key) {
			return key != KeyCode.None && key == held;
		}

		public static bool GetKeyDown(KeyCode key) {
			return key != KeyCode.None && key == pressed;
		}
	}

	public static class Application {
		public static void Quit() {
			Engine.quit = true;
		}
	}
}
