using UnityEngine;

/// <summary>
/// What the map side shares with the display code.
/// </summary>
public class GameMsgReceive
{
    // World units for one map pixel.
    public static float GameScale = 1f;
    // The war-god flag bearer's id and his title.
    public static uint ZhanShenID;
    public static GameObject ZhanShenTitle;
}
