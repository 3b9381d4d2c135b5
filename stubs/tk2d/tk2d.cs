// Stand-in for the 2D Toolkit sprites that the scripts use, not 2D Toolkit: a collection is a list
// of sprite names, and a sprite remembers which one it shows.
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
    public string[] spriteNames = new string[0];

    public bool IsValidSpriteId(int id)
    {
        return id >= 0 && id < spriteNames.Length;
    }

    public int GetSpriteIdByName(string name)
    {
        return System.Array.IndexOf(spriteNames, name);
    }
}

public class tk2dSprite : MonoBehaviour
{
    public tk2dSpriteCollectionData Collection;
    public int spriteId;

    public void SetSprite(tk2dSpriteCollectionData data, int spriteId)
    {
        Collection = data;
        this.spriteId = spriteId;
    }

    public bool SetSprite(tk2dSpriteCollectionData data, string name)
    {
        int id = data.GetSpriteIdByName(name);
        if (id < 0)
        {
            return false;
        }
        SetSprite(data, id);
        return true;
    }
}
