using UnityEngine;

/// <summary>
/// Loads sprite animations by path. Each one is the sprite collection at that path in Resources,
/// which loads at once and is kept, so neither flag changes anything here.
/// </summary>
public class NetLoaderAnimation
{
    public DisplayAnim LoadAnim(string path, bool bAsync, bool bKeep)
    {
        return new DisplayAnim(path);
    }
}

public class DisplayAnim
{
    private string mPath;

    public DisplayAnim(string path)
    {
        mPath = path;
    }

    public tk2dSpriteCollectionData GetGameObject()
    {
        return Resources.Load(mPath, typeof(tk2dSpriteCollectionData)) as tk2dSpriteCollectionData;
    }
}
