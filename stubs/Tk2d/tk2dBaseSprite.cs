// Stand-in for 2D Toolkit's tk2dBaseSprite (the base of every tk2d sprite). No art: a sprite is a blank placeholder that
// keeps the sprite name or id it was set to. Ids are handed out per name from one table, so SetSprite(string),
// SetSprite(int) and GetSpriteIdByName agree.
using System.Collections.Generic;
using UnityEngine;

public abstract class tk2dBaseSprite : MonoBehaviour
{
    static readonly List<string> names = new List<string>();
    static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

    int _spriteId = -1;

    public Color color { get; set; } = Color.white;
    public int SortingOrder { get; set; }
    public Vector3 scale { get; set; } = Vector3.one;

    /// <summary>The name of the sprite last set, or null if none was set or its id was never given a name.</summary>
    public string CurrentSpriteName
    {
        get { return _spriteId >= 0 && _spriteId < names.Count ? names[_spriteId] : null; }
    }

    public int GetSpriteIdByName(string name)
    {
        if (!ids.TryGetValue(name, out int id))
        {
            id = names.Count;
            names.Add(name);
            ids[name] = id;
        }
        return id;
    }

    public void SetSprite(int newSpriteId) { _spriteId = newSpriteId; }

    public bool SetSprite(string spriteName)
    {
        SetSprite(GetSpriteIdByName(spriteName));
        return true;
    }

    /// <summary>A placeholder has no texels to match to pixels: the scale goes back to one unit, keeping its signs.</summary>
    public void MakePixelPerfect()
    {
        scale = new Vector3(scale.x < 0 ? -1 : 1, scale.y < 0 ? -1 : 1, scale.z < 0 ? -1 : 1);
    }

    /// <summary>A blank placeholder has no mesh: empty bounds.</summary>
    public Bounds GetBounds() => new Bounds(Vector3.zero, Vector3.zero);
}
