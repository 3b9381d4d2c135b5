/*
 * Serializable bundles of UI references: seven stat labels, a second set with identical fields,
 * left and right background sprites, three button objects, and the label and sprites of a
 * clickable panel. Each struct only groups references and has no logic.
 */
using UnityEngine;

[System.Serializable]
public struct AttributeLabels
{
    public UILabel life;
    public UILabel min_attack;
    public UILabel max_attack;
    public UILabel min_mdefend;
    public UILabel max_mdefend;
    public UILabel min_adefend;
    public UILabel max_adefend;
}
/// <summary>
/// This struct has the same fields as AttributeLabels but is a distinct type, so one set cannot be
/// assigned to the other.
/// </summary>
[System.Serializable]
public struct AttributeUpLabels
{
    public UILabel life;
    public UILabel min_attack;
    public UILabel max_attack;
    public UILabel min_mdefend;
    public UILabel max_mdefend;
    public UILabel min_adefend;
    public UILabel max_adefend;
}
[System.Serializable]
public struct BackGround
{
    public UISprite leftBg;
    public UISprite rightBg;
}
[System.Serializable]
public struct Buttons
{
    public GameObject OnkeyUp;
    public GameObject Up;
    public GameObject LevelUp;
}
[System.Serializable]
public struct ClickPanelItems
{
    public UILabel label;
    public UISprite close;
    public UISprite icon;
    public UISprite iconText;
}
