using UnityEngine;
using InterMsg;

/// <summary>
/// The start: the first scene object carries it, beside the AudioSource that plays the UI sounds.
/// Its Awake makes the client's data and hands the sound source and clips to Global.
/// </summary>
public class GameStart : MonoBehaviour
{
    public AudioClip buttonsound;
    public AudioClip interfacesound;
    public AudioClip mTabClickSound;
    public AudioClip skillPageSound;

    void Awake()
    {
        Global.mInterClient = new InterClient();
        Global.UIOpen = GetComponent<AudioSource>();

        Global.buttonsound = buttonsound;
        Global.interfacesound = interfacesound;
        Global.mTabClickSound = mTabClickSound;
        Global.skillPageSound = skillPageSound;
    }
}
