// Stand-in for Unity's immediate-mode GUI: buttons answer the mouse, and what is drawn is
// recorded in Engine.Shown for the host and the tests. Nothing is rendered.
namespace UnityEngine
{
	public class GUIStyleState { public Texture2D background; }

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI
	{
		internal static bool used;
		public static Color color = Color.white;
		public static int depth;
		public static GUISkin skin;
		public static Matrix4x4 matrix;

		public static void DrawTexture(Rect position, Texture image) { if (image != null) Engine.Shown.Add("[" + image.name + "]"); }
		public static void Label(Rect position, string text, GUIStyle style) => Engine.Shown.Add(text);

		/// <summary>True in the frame that mouse button 0 is released inside the rect (y down); one button a click.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			if (!string.IsNullOrEmpty(text)) Engine.Shown.Add("<" + text + ">");
			var m = Input.mousePosition;
			if (used || !Input.GetMouseButtonUp(0) || !position.Contains(new Vector2(m.x, Screen.height - m.y))) return false;
			return used = true;
		}

		public static void BeginGroup(Rect position) { }
		public static void EndGroup() { }
	}

	public enum EventType { Repaint }

	/// <summary>OnGUI runs once a frame here, as the repaint event.</summary>
	public class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) => GUI.matrix = new Matrix4x4 { rotation = GUI.matrix.rotation + angle, pivot = pivotPoint };
	}
}
