using UnityEngine;

/// <summary>
/// All screens draw through here in the 960x640 design space; setGUIScale fits it to the
/// screen. Image buttons show their active art while pressed and play the click sound.
/// </summary>
public static class gui
{
	public static bool isBackKeyPressed = false;

	public static void setGUIScale()
	{
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / Constants.customWidth, Screen.height / Constants.customHeight, 1f));
	}

	public static void DrawTexture(float x, float y, float w, float h, IMAGE_TYPE image)
	{
		GUI.DrawTexture(new Rect(x, y, w, h), Images.getTexture(image));
	}

	public static void Label(float x, float y, float w, float h, string text, int fontSize, Color color)
	{
		Label(x, y, w, h, text, fontSize, color, TextAnchor.UpperLeft);
	}

	public static void Label(float x, float y, float w, float h, string text, int fontSize, Color color, TextAnchor anchor)
	{
		GUIStyle style = new GUIStyle(GUIStyle.none);
		style.fontSize = fontSize;
		style.normal.textColor = color;
		style.alignment = anchor;
		style.wordWrap = true;
		GUI.Label(new Rect(x, y, w, h), text, style);
	}

	public static bool Button(float x, float y, float w, float h, IMAGE_TYPE normal, IMAGE_TYPE active, Transform soundAt)
	{
		return Button(x, y, w, h, normal, active, true, soundAt, string.Empty);
	}

	public static bool Button(float x, float y, float w, float h, IMAGE_TYPE normal, IMAGE_TYPE active, bool playSound = true, Transform soundAt = null, string text = "")
	{
		Rect rect = new Rect(x, y, w, h);
		bool clicked = GUI.Button(rect, Images.getTexture(isPressed(rect) ? active : normal), GUIStyle.none);
		if (!string.IsNullOrEmpty(text))
		{
			Label(x, y, w, h, text, 20, Color.white, TextAnchor.MiddleCenter);
		}
		if (clicked && playSound && MySound.SharedInstance != null)
		{
			MySound.playSound(SOUND_CLIP.BUTTON_CLICK, soundAt != null ? soundAt : MySound.SharedInstance.transform);
		}
		return clicked;
	}

	public static bool Button(float x, float y, float w, float h, string text)
	{
		return GUI.Button(new Rect(x, y, w, h), text);
	}

	public static bool Button(float x, float y, float w, float h, string text, GUIStyle style)
	{
		return GUI.Button(new Rect(x, y, w, h), text, style);
	}

	public static bool RepeatButton(float x, float y, float w, float h, IMAGE_TYPE normal, IMAGE_TYPE active)
	{
		Rect rect = new Rect(x, y, w, h);
		return GUI.RepeatButton(rect, Images.getTexture(isPressed(rect) ? active : normal), GUIStyle.none);
	}

	/// <summary>
	/// Shows imageOff while state is false and imageOn while it is true; a click flips it.
	/// </summary>
	public static bool ToggleButton(float x, float y, float w, float h, IMAGE_TYPE imageOff, IMAGE_TYPE imageOn, bool state)
	{
		if (Button(x, y, w, h, state ? imageOn : imageOff, state ? imageOn : imageOff))
		{
			return !state;
		}
		return state;
	}

	public static void BeginGroup(float x, float y, float w, float h)
	{
		GUI.BeginGroup(new Rect(x, y, w, h));
	}

	public static void BeginGroup(float x, float y, float w, float h, string text)
	{
		GUI.BeginGroup(new Rect(x, y, w, h), text);
	}

	public static void EndGroup()
	{
		GUI.EndGroup();
	}

	/// <summary>
	/// True in the frame the screen is touched inside this design-space rect.
	/// </summary>
	public static bool Contains(float x, float y, float w, float h)
	{
		return Input.GetMouseButtonDown(0) && new Rect(x, y, w, h).Contains(designPoint());
	}

	static bool isPressed(Rect rect)
	{
		return Input.GetMouseButton(0) && rect.Contains(designPoint());
	}

	/// <summary>
	/// The mouse position in the design space, origin top left.
	/// </summary>
	public static Vector2 designPoint()
	{
		return new Vector2(Input.mousePosition.x * Constants.customWidth / Screen.width, (Screen.height - Input.mousePosition.y) * Constants.customHeight / Screen.height);
	}
}
