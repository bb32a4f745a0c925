// Stand-in for 2D Toolkit: sprites keep their sprite id and name, text meshes keep their text.
// Art is blank: a collection hands out a new id for each name it is asked for.
using System.Collections.Generic;
using UnityEngine;

public static class tk2dSystem
{
	public static string CurrentPlatform = "";
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
	/// <summary>The blank collection every sprite uses unless given another.</summary>
	public static readonly tk2dSpriteCollectionData blank = new tk2dSpriteCollectionData();

	public readonly List<string> spriteNames = new List<string>();

	public int GetSpriteIdByName(string name)
	{
		int id = spriteNames.IndexOf(name);
		if (id >= 0) return id;
		spriteNames.Add(name);
		return spriteNames.Count - 1;
	}
}

public class tk2dBaseSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData collection = tk2dSpriteCollectionData.blank;
	public int spriteId;
	public Color color = Color.white;
	public bool FlipX;
	public bool FlipY;

	/// <summary>Name of the shown sprite.</summary>
	public string spriteName { get { return spriteId >= 0 && spriteId < collection.spriteNames.Count ? collection.spriteNames[spriteId] : ""; } }

	public int GetSpriteIdByName(string name) { return collection.GetSpriteIdByName(name); }

	public void SetSprite(string name) { spriteId = GetSpriteIdByName(name); }

	public void SetSprite(int id) { spriteId = id; }

	/// <summary>Blank art is one unit square.</summary>
	public Bounds GetBounds() { return new Bounds(Vector3.zero, new Vector3(1, 1, 0)); }
}

public class tk2dSprite : tk2dBaseSprite { }

/// <summary>The tk2d 1.x animated sprite: remembers the frame it was asked to play from.</summary>
public class tk2dAnimatedSprite : tk2dSprite
{
	public int playingFrame = -1;

	public void PlayFromFrame(int frame) { playingFrame = frame; }
}

/// <summary>Plays a named clip: remembers which one and whether it plays.</summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
	public string clipName = "";
	public bool Playing;

	public void Play() { Playing = true; }

	public void Play(string name) { clipName = name; Playing = true; }
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;

	public void Commit() { }
}
