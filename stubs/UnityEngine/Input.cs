// Stand-in for the Unity engine: input, fed by the host one frame at a time. Not Unity itself; see README.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { A, Escape, LeftShift }

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		// Set by the host: the keys and mouse button held this frame, and where (origin bottom-left).
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static bool mouseHeld;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
		static bool mouseHeldBefore;

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);
		public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && heldBefore.Contains(key);

		// As on a phone, a touch that begins or ends counts as the mouse pressed or released.
		public static bool GetMouseButtonDown(int button) => mouseHeld && !mouseHeldBefore || touches.Any(t => t.phase == TouchPhase.Began);
		public static bool GetMouseButtonUp(int button) => !mouseHeld && mouseHeldBefore || touches.Any(t => t.phase == TouchPhase.Ended);

		internal static void Next()
		{
			heldBefore = new HashSet<KeyCode>(held);
			mouseHeldBefore = mouseHeld;
		}

		internal static void Reset()
		{
			held.Clear();
			mouseHeld = false;
			touches = new Touch[0];
			Next();
		}
	}
}
