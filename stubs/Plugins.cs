// Stand-ins for the plug-ins the scripts use: NGUI's sprites, Google Analytics, and the mobile
// standard assets' PlayerRelativeControl. Each keeps only what the scripts call.
using UnityEngine;

/// <summary>NGUI's sprite: its type decides how the sprite is drawn.</summary>
public class UISprite : MonoBehaviour
{
	public enum Type { Simple, Sliced, Tiled, Filled }
	public virtual Type type => Type.Simple;
}

public class UISlicedSprite : UISprite
{
	public override Type type => Type.Sliced;
}

/// <summary>Google Analytics: records the screens logged, in Engine.Asked.</summary>
public class GoogleAnalyticsV3 : MonoBehaviour
{
	public static GoogleAnalyticsV3 instance;
	void Awake() { instance = this; }
	public void LogScreen(string title) => Engine.Asked.Add("LogScreen " + title);
}

/// <summary>The standard assets' twin-stick player control; the scripts only switch it.</summary>
public class PlayerRelativeControl : MonoBehaviour { }
