// Stand-in for the Unity engine: immediate-mode GUI, GUI textures, cameras, renderers and sound.
// Nothing is drawn or heard: what a frame draws is recorded, and sound only keeps its state.
// Not Unity itself; see README.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	public class GUIStyle
	{
		public string name;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	// OnGUI runs once a frame here, as the repaint pass.
	public enum EventType { Repaint }

	public class Event
	{
		public static readonly Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = new Color(1, 1, 1, 1);
		public static int depth;
		// What the last frame drew, one line each, rects with their origin top-left.
		public static readonly List<string> drawn = new List<string>();
		static bool clickUsed;

		internal static void Begin()
		{
			drawn.Clear();
			clickUsed = false;
			foreach (var t in PlayerLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<GUITexture>()).Where(t => t.enabled))
				drawn.Add("guitexture " + t.gameObject.name + " " + new Rect(t.pixelInset.x, Screen.height - t.pixelInset.y - t.pixelInset.height, t.pixelInset.width, t.pixelInset.height));
		}

		public static void DrawTexture(Rect position, Texture image) =>
			drawn.Add("texture " + image?.name + " " + position + (color.a < 1 ? " alpha " + color.a.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) : ""));

		// True on the frame the mouse is released inside the rect; only the first button drawn
		// under the point gets the click.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			drawn.Add("button " + style.name + " " + position);
			if (clickUsed || !Input.GetMouseButtonUp(0) || !position.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0)))
				return false;
			clickUsed = true;
			return true;
		}
	}

	// A screen rectangle (pixelInset, origin bottom-left).
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition) => enabled && gameObject.activeInHierarchy && pixelInset.Contains(screenPosition);
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Behaviour
	{
		public Material material = new Material();
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		// The enabled camera tagged MainCamera.
		public static Camera main => PlayerLoop.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

		// Straight into the scene through the screen point, one world unit a pixel.
		public Ray ScreenPointToRay(Vector3 position) =>
			new Ray(transform.position + new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0), transform.forward);
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
		public bool mute, isPlaying;

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("AudioSource on " + gameObject.name + ": Play");
		}

		public void Stop()
		{
			if (isPlaying)
				Console.WriteLine("AudioSource on " + gameObject.name + ": Stop");
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip) => Console.WriteLine("AudioSource on " + gameObject.name + ": PlayOneShot " + clip?.name);
	}
}
