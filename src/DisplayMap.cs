using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The map. Its Awake makes the animation loader and the middle layer that players stand on,
/// both shared through statics.
/// </summary>
public class DisplayMap : MonoBehaviour
{
    public static DisplayObjectPlayer mTarget;
    // When set, name labels leave out the level.
    public static bool mLevelFlag;
    public static DisplayLayer mLayerMid;
    public static NetLoaderAnimation mAnimLoader;

    void Awake()
    {
        mAnimLoader = new NetLoaderAnimation();

        GameObject mid = new GameObject("LayerMid");
        mid.transform.parent = transform;
        mLayerMid = mid.AddComponent<DisplayLayer>();
    }
}

/// <summary>
/// One layer of the map, holding its objects by their mParam.
/// </summary>
public class DisplayLayer : MonoBehaviour
{
    private Dictionary<uint, DisplayPixesObject> mObjects = new Dictionary<uint, DisplayPixesObject>();

    public void add_object(DisplayPixesObject obj)
    {
        obj.set_owner(this);
        obj.transform.parent = transform;
        mObjects[obj.mParam] = obj;
    }

    public DisplayPixesObject find_object(uint param)
    {
        DisplayPixesObject obj;
        mObjects.TryGetValue(param, out obj);
        return obj;
    }
}
