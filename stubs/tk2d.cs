// Stand-in for 2D Toolkit (tk2d), the sprite and text renderer: it keeps what the scripts set
// (sprite, size, text) so that the host can show it, and draws nothing.
using System;
using UnityEngine;

public class tk2dSpriteCollectionData
{
    public string[] spriteNames = new string[0];
    public int GetSpriteIdByName(string name) { return Array.IndexOf(spriteNames, name); }
}

public class tk2dSprite : Component
{
    public tk2dSpriteCollectionData Collection;
    public int spriteId;
    public int SortingOrder;
    public void SetSprite(int id) { spriteId = id; }
}

public class tk2dSlicedSprite : Component
{
    public Vector2 dimensions;
}

public class tk2dTextMesh : Component
{
    public string text;
}
