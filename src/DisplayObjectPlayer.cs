using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A player or monster on the map, with the labels over its head that TitleSorter stacks.
/// headgearText holds the "gangsName", "title" and "YuanShenLevel" labels that it shows.
/// </summary>
public class DisplayObjectPlayer : DisplayPixesObject
{
    // One of Action's codes.
    [HideInInspector]
    public int mState;
    public Vector3 mPlayerTitlePos;
    public Dictionary<string, GameObject> headgearText = new Dictionary<string, GameObject>();
    public List<GameObject> HpText = new List<GameObject>();
    public bool isSetStar;
    public GameObject setStar;
    public GameObject mZhanShenSpecialTitle;

    public GameObject YuanshenLevel
    {
        get { return headgearText["YuanShenLevel"]; }
    }

    public bool IsOnMount()
    {
        return mState == Action.mount_idle || mState == Action.mount_run;
    }

    public GameObject GetGangsNameObj()
    {
        return headgearText["gangsName"];
    }

    public GameObject GetTitleObj()
    {
        return headgearText["title"];
    }
}

public class DisplayGameObjectMain : DisplayObjectPlayer
{
}
