// Replacement for the 2D Toolkit members the scripts call (not the toolkit's code), written from its
// callers: sprites keep their sprite name, colour and scale; text meshes show what was last committed,
// and a changed text is committed at the end of the frame.
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
}

public class tk2dBaseSprite : MonoBehaviour
{
	tk2dSpriteDefinition current = new tk2dSpriteDefinition { name = "" };
	public Color color { get; set; } = Color.white;
	public Vector3 scale { get; set; } = Vector3.one;
	public tk2dSpriteDefinition CurrentSprite => current;

	/// <summary>Host side: the sprite the scene starts with, without a SetSprite line.</summary>
	public tk2dBaseSprite Starting(string sprite) { current = new tk2dSpriteDefinition { name = sprite }; return this; }

	public void SetSprite(string sprite)
	{
		if (current.name != sprite) Engine.Print($"{name}: sprite {sprite}");
		current = new tk2dSpriteDefinition { name = sprite };
	}
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dTextMesh : MonoBehaviour
{
	string pending = "";
	/// <summary>What a player sees: the text as it was last committed.</summary>
	public string shown = "";
	public string text { get => pending; set => pending = value ?? ""; }
	public Color color { get; set; } = Color.white;
	public void Commit()
	{
		if (shown != pending) Engine.Print($"{name}: \"{pending.Replace("\n", "\\n")}\"");
		shown = pending;
	}

	// A text set without Commit is committed at the end of the frame.
	void LateUpdate() => Commit();
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public string playing;
	public void Play(string clip) => playing = clip;
}
