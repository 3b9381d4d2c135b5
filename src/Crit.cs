/*
 * Serializable pair of a panel GameObject and the UILabel for its number.
 */
using UnityEngine;

[System.Serializable]
public struct Crit
{
    public GameObject mCritPanel;
    public UILabel mCritNum;
}
