/*
 * Builds the example scene in code: a Start object with sound clips and start-up scripts, a
 * camera, a UI root whose message receiver is wired to a window manager and to panels on named
 * children, and a map. Objects whose fields must be filled are kept inactive while their
 * components are added, then activated. Window builds the two window prefabs as ordinary scene
 * objects under one root, and Child and Clip are small helpers for named children and empty named
 * clips.
 */
using UnityEngine;

/// <summary>
/// The host's part: the scene and the two window prefabs as the editor would load them, with the
/// inspector's fields set before each object wakes.
/// </summary>
public class ExampleScene
{
    public GameObject mStart;
    public GameObject mUIRoot;
    public GameObject mMap;
    public AfWindowMgr mWindowMgr;

    public static ExampleScene Build()
    {
        ExampleScene scene = new ExampleScene();

        scene.mStart = new GameObject("Start");
        // Inactive, so each AddComponent below defers its Awake; SetActive(true) at the end wakes
        // them all with their clips already set.
        scene.mStart.SetActive(false);
        scene.mStart.AddComponent<AudioSource>();
        GameStart start = scene.mStart.AddComponent<GameStart>();
        start.buttonsound = Clip("button");
        start.interfacesound = Clip("interface");
        start.mTabClickSound = Clip("tab");
        start.skillPageSound = Clip("skillpage");
        scene.mStart.AddComponent<AndroidNotification>();
        scene.mStart.AddComponent<MouseEventDispatch>();
        scene.mStart.SetActive(true);

        new GameObject("Camera").AddComponent<Camera>();

        scene.mUIRoot = new GameObject("UIRoot");
        scene.mUIRoot.SetActive(false);
        UIMsgReceive receive = scene.mUIRoot.AddComponent<UIMsgReceive>();
        scene.mWindowMgr = scene.mUIRoot.AddComponent<AfWindowMgr>();
        scene.mWindowMgr.fullShieldPref = Window("FullShield", true);
        scene.mWindowMgr.halfShieldPref = Window("HalfShield", false);
        receive.fullShiledMgr = scene.mWindowMgr;
        receive.GuidePanel = Child(scene.mUIRoot, "Guide").AddComponent<GuidePanel>();
        receive.mHotKey = Child(scene.mUIRoot, "HotKey").AddComponent<HotKey>();
        receive.GameCameraEffect = Child(scene.mUIRoot, "CameraEffect").AddComponent<GameCameraEffect>();
        receive.littleMap = Child(scene.mUIRoot, "LittleMap").AddComponent<LittleMap>();
        receive.mTipLabel = Child(scene.mUIRoot, "Tip").AddComponent<UILabel>();
        // Deactivated before the root is activated, so the root's wake pass skips this child and
        // its label does not wake.
        receive.mTipLabel.gameObject.SetActive(false);
        scene.mUIRoot.SetActive(true);

        scene.mMap = new GameObject("Map");
        scene.mMap.AddComponent<DisplayMap>();
        return scene;
    }

    static GameObject Window(string name, bool fullShield)
    {
        GameObject root = new GameObject(name);
        GameObject whole = Child(root, "Whole");
        whole.AddComponent<UISprite>();
        AfMenuContent content = Child(whole, "AfMenuContent").AddComponent<AfMenuContent>();
        Child(whole, "Close").AddComponent<UISprite>();
        GameObject shield = Child(root, "Shield");
        shield.AddComponent<UISprite>();

        if (fullShield)
        {
            // Only the full-shield prefab gets these two children; the half-shield one gets an
            // AfWindow with its parts wired below instead.
            Child(whole, "AfMenuBg").AddComponent<AfMenuController>();
            Child(whole, "AfSubMenu").AddComponent<AfSubMenu>();
        }
        else
        {
            AfWindow window = root.AddComponent<AfWindow>();
            window.whole = whole;
            window.shiled = shield;
            window.afContent = content;
        }
        return root;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        // Setting parent also adds the child to the parent's child list, which the wake and search
        // passes walk.
        child.transform.parent = parent.transform;
        return child;
    }

    static AudioClip Clip(string name)
    {
        AudioClip clip = new AudioClip();
        clip.name = name;
        return clip;
    }
}
