/*
 * Static hub shared by game and UI code: it holds the network client, receiver objects, paths,
 * server settings, fonts, atlases and sounds, which other code assigns and reads through static
 * fields. Beside these are helpers for UI sound playback, short number formatting, texture
 * loading, screen-to-world and screen-to-grid conversion, hex bit-mask decoding, bag capacity
 * checks, XML lookup, file IO and per-product logo layout. GameMsgType lists integer message codes
 * in blocks of 256, and TmzcState maps floor names to event strings. Several helpers read static
 * fields or Camera.main and fail if those are not set before the call.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using InterSource;
using InterMsg;

/// <summary>
/// Codes are grouped by multiples of 256: 0 for entering the game, 256 onward for actions, 512
/// onward for the eight movement directions, 768 onward for equipment changes and 1024 for effects.
/// </summary>
public class GameMsgType
{
    public const int ENTERGAME = 0;

    public const int ATTACK = 256;//攻击
    public const int DIE = 257;//死亡
    public const int IDLE = 258;//站立
    public const int MAGIC = 259;//施法
    public const int RUN = 260;//跑步
    public const int WALK = 261;//走路

    /// <summary>
    /// By their names as written, the eight direction codes run clockwise from up, 512 through 519.
    /// </summary>
    public const int PLAYER_UP = 512;//玩家上
    public const int PLAYER_TOP_RIGHT = 513;
    public const int PLAYER_RIGHT = 514;
    public const int PLAYER_RIGHT_DOWN = 515;
    public const int PLAYER_DOWN = 516;
    public const int PLAYER_LIFT_DOWN = 517;
    public const int PLAYER_LIFT = 518;
    public const int PLAYER_TOP_LIFT = 519;

    public const int CHANGE_CLOTHING = 768;//更换衣服消息
    public const int CHANGE_WEAPON = 769;//更换武器消息

    public const int PLAY_EFFECT = 1024;//播放动画
}
public class Global
{
	/// <summary>
	/// Shared client connection; IsBagFull reads the main character's items through it.
	/// </summary>
	public static InterClient mInterClient;

    public static GameObject mGameReceive;
    public static GameObject mUIReceive;
    /// <summary>
    /// Both full-shield message handlers reach the full-shield manager through this field, so it
    /// must be assigned before those messages arrive.
    /// </summary>
    public static UIMsgReceive uiMsgReceive;
    /// <summary>
    /// Single audio source used by all four sound helpers below; each stops whatever is playing
    /// before swapping the clip, so only one UI sound is heard at a time.
    /// </summary>
    public static AudioSource UIOpen;
    public static string APP_Path;
    public static string AF_PATH;
    public static string ASSERT_PATH;
    public static string INTER_ASSET_PATH;
    public static TextureFormat TextureFormatMode;
    public static string server;
    public static string serverIP;
    public static int serverPort;
    public static string serverkey;
    public static string serverRes;

    public static string platAsset; 
    /// <summary>
    /// Cache for getBlankBg; stays null until first requested.
    /// </summary>
    public static Texture2D BlankBg = null;

    public static AudioClip buttonsound;//按钮点击音
    public static AudioClip interfacesound;//界面打开音
    public static AudioClip mTabClickSound; //按扭tab音效
    public static AudioClip skillPageSound; //技能翻页音效

    public static UIAtlas ItemAtlas;//物品对象的图集
    public static UIAtlas gameUI2;
    public static UIFont mFont14;
    public static UIFont RankFont;
    public static UIFont ShouChongFont;
    public static UIFont LiBaoMoney;
    public static UIFont QiangHuaFont;
    public static UIFont UpGradeFont;
    public static UIFont ZDLFont;

    public static string saveLastWords = null;//最近发信息的时候临时保存.
    public static string saveLastName = null;//最近发信息的时候临时保存.
    public static int lastChatType;//最近发信息的时候临时保存.

	public static NetLoadData netload = new NetLoadData();
	
	/// <summary>
	/// Last known value behind isChild, kept as a string and starting at "100" so isChild has a
	/// value before the SDK reports one.
	/// </summary>
	private static string mIsChild = "100";

	public static bool ReplaceWelcomeName = true;

	/// <summary>
	/// Queries the SDK on every read; a non-empty answer replaces the cached string, while an empty
	/// or null answer leaves the previous value in use. Convert.ToInt32 throws FormatException if
	/// the stored string is not an integer.
	/// </summary>
	public static int isChild
	{
		get
		{
			string value = Recieve.GetSDKValue("Game_Role_Is_Child");

            // 如果得到了isChild就更新
			if (!string.IsNullOrEmpty(value))
			{
				mIsChild = value;
			}
			
			return Convert.ToInt32(mIsChild);
		}
	}

    /// <summary>
    /// The current sound is stopped before the preference check, so when isIncidentalMusicOn is 1
    /// the call silences the source and returns without playing the click. Volume is fixed at half,
    /// spatialBlend 0 makes the sound 2D, and Play is skipped if the source component is disabled.
    /// </summary>
    public static void OpenCloseSound()//按钮点击音
    {
        if (UIOpen != null)
        {
            if (UIOpen.isPlaying)
            {
                 UIOpen.Stop();
            }
            
            if(PlayerPrefs.GetInt("isIncidentalMusicOn") == 1) {
                return;
            }
            
            UIOpen.clip = buttonsound; 
			UIOpen.volume = 0.5f;
            UIOpen.spatialBlend = 0.0f;
			if(UIOpen.enabled)
				UIOpen.Play();
        }
    }
    /// <summary>
    /// Same steps as OpenCloseSound but with the interface-open clip, including the early return
    /// when isIncidentalMusicOn is 1.
    /// </summary>
    public static void UIOpenSound()//界面打开音
    {
        if (UIOpen != null)
        {
            if (UIOpen.isPlaying)
            {
                 UIOpen.Stop();
            }
            
            if(PlayerPrefs.GetInt("isIncidentalMusicOn") == 1) {
                return;
            }
            UIOpen.clip = interfacesound; 
			UIOpen.volume = 0.5f;
            UIOpen.spatialBlend = 0.0f;
			if(UIOpen.enabled)
				UIOpen.Play();
        }
    }

    /// <summary>
    /// Unlike the two helpers above, this one does not read the isIncidentalMusicOn preference, so
    /// the tab sound plays whatever that preference holds.
    /// </summary>
    public static void PlayTabSound() {
        if (UIOpen != null)
        {
            if (UIOpen.isPlaying)
            {
                UIOpen.Stop();
            }

            UIOpen.clip = mTabClickSound;
            UIOpen.volume = 0.5f;
            UIOpen.spatialBlend = 0.0f;
            if (UIOpen.enabled)
                UIOpen.Play();
        }
    }

    /// <summary>
    /// Same as PlayTabSound with the skill page clip, also without a preference check.
    /// </summary>
    public static void PlaySkillPageSound() {
        if (UIOpen != null)
        {
            if (UIOpen.isPlaying)
            {
                UIOpen.Stop();
            }

            UIOpen.clip = skillPageSound;
            UIOpen.volume = 0.5f;
            UIOpen.spatialBlend = 0.0f;
            if (UIOpen.enabled)
                UIOpen.Play();
        }
    }

    //处理数字字符串方法
    public static string GetShortNum(int num)
    {
        // Splits num into units of 10^8 (e), 10^4 (w) and 10^3 (k), dropping anything below a
        // thousand once num exceeds 999. Example: 123456789 gives 1 e with 23456789 left, then
        // 2345 w with 6789 left, then 6 k, so "1e2345w6k". Likewise 15000 gives "1w5k", 1500 gives
        // "1k" and 100000000 gives "1e", since zero parts are left out. Values of 999 or less,
        // negatives included, come back unchanged as text.
        int emban = 0;//E万
        int wan = 0;
        int qian = 0;

        string str_num = string.Empty;//返回值

        string str_emban = string.Empty;
        string str_wan = string.Empty;
        string str_qian = string.Empty;
        if (num > 99999999) //大于1亿
        {
			emban = num / 100000000;
			num = num - emban * 100000000;
			wan = num / 10000;
			num = num - wan * 10000;
			qian = num / 1000;

			if (emban > 0)
				str_emban = emban + "e";

			if (wan > 0)
				str_wan = wan + "w";
			
			if (qian > 0)
				str_qian = qian + "k";
			
			str_num = str_emban + str_wan + str_qian;
        }
        else if (num > 9999) //大于1万
        {
            wan = num / 10000;
            num = num - wan * 10000;
            qian = num / 1000;
            if (wan > 0)
                str_wan = wan + "w";

            if (qian > 0)
                str_qian = qian + "k";
            str_num = str_wan + str_qian;
        }
        else if (num > 999) //大于1千
        {
            qian = num / 1000;
            if (qian > 0)
                str_qian = qian + "k";

            str_num = str_qian;
        }
        else
        {
            str_num = num.ToString();
        }

        return str_num;
    }

    /// <summary>
    /// Returns null for null input. The texture starts at 0x0 and LoadImage resizes it to the
    /// decoded PNG or JPG; clamp wrapping stops edge pixels from repeating when sampled past the
    /// border.
    /// </summary>
    public static Texture2D byte2texture(byte[] bytes)
    {
        if (bytes == null)
        {
            return null;
        }

        Texture2D texture = new Texture2D(0, 0, TextureFormat.RGB24, false);
        texture.LoadImage(bytes);
        texture.wrapMode = TextureWrapMode.Clamp;

        return texture;
    }
	/// <summary>
	/// Loads a TextAsset from Resources by path without extension and decodes its bytes as an
	/// image; returns null if no such asset exists. SetLogo loads every logo through this.
	/// </summary>
	public static Texture TextAssetToTexture(string path)
	{
		TextAsset toaset = Resources.Load(path, typeof(TextAsset)) as TextAsset;
		if(toaset != null)
			return byte2texture(toaset.bytes);
		return null;
	}

    /// <summary>
    /// Milliseconds since application start, truncated to an unsigned integer; realtimeSinceStartup
    /// ignores Time.timeScale, so pausing or slowing game time does not affect it.
    /// </summary>
    public static uint getTime()
    {
        float time = Time.realtimeSinceStartup * 1000;
        return (uint)time;
    }
    /// <summary>
    /// Loads the default texture on first use; if Resources.Load finds nothing, BlankBg stays null
    /// and the load is tried again on the next call.
    /// </summary>
    public static Texture2D getBlankBg()
    {
        // 如果背景为空，则重新加载
        if (BlankBg == null)
        {
            BlankBg = Resources.Load("GameController/default", typeof(Texture2D)) as Texture2D;
            return BlankBg;
        }

        return BlankBg;
    }

    //把屏幕坐标转换为真实坐标
    public static Vector2 ScreenToPiex(float x, float y)
    {
        Vector2 p;
        // Dividing by GameMsgReceive.GameScale undoes the game scale applied in world space;
        // Camera.main must exist or this throws NullReferenceException.
        float gainScale = 1 / GameMsgReceive.GameScale;
        Vector3 v = Camera.main.ScreenToWorldPoint(new Vector3(x, y, 0));
        p = new Vector2(v.x * gainScale, v.y * gainScale);
        return p;
    }

    //把屏幕坐标转换为逻辑格子坐标
    public static Vector2 ScreenToLogic(float x, float y)
    {
        Vector2 p;
        float gainScale = 1 / GameMsgReceive.GameScale;
        Vector3 v = Camera.main.ScreenToWorldPoint(new Vector3(x, y, 0));

        Vector2 p_pie = new Vector2(v.x * gainScale, v.y * gainScale);

        // Divides by 48 horizontally and 32 vertically without rounding: a scaled point at (96,
        // 80) becomes (2, 2.5), so callers must floor the result if they need whole cells.
        p = new Vector2(p_pie.x / 48, p_pie.y / 32);
        return p;
    }

    //input 控制器
    public static List<int> ControlList(string control)
    {
        List<int> showlist = new List<int>();

        // value stays 1, so each pass tests only the lowest bit of n, and the shift at the end of
        // the pass brings the next bit down.
        int value = 1;
        int temp = 0;
        // Walks the hex string from its last character to its first, writing four bits per digit,
        // lowest bit first. Example: "A3" gives 1,1,0,0 for '3' and then 0,1,0,1 for 'A', so the
        // list is [1,1,0,0,0,1,0,1]. An empty string gives an empty list; a non-hex character
        // makes Convert.ToInt32 throw FormatException.
        for (int i = 0; i < control.Length; i++)
        {
            string c = control.Substring(control.Length - 1 - i, 1);
            int n = System.Convert.ToInt32(c, 16);
            for (int k = 0; k <= 3; k++)
            {
                if ((value & n) != 0)
                {
                    temp = 1;
                }
                else
                {
                    temp = 0;
                }
                showlist.Add(temp);
                n >>= 1;
            }
        }
        return showlist;
    }

    /// <summary>
    /// Reads conut entries from start and packs them into an int, with the first entry as the most
    /// significant bit. With the list from the "A3" example, start 0 and conut 4 read 1,1,0,0 and
    /// return 12. Reading past the end of the list throws ArgumentOutOfRangeException.
    /// </summary>
    public static int getControlList(List<int> showlist, int start, int conut)
    {
        int temp = 0;
        for (int k = 0; k < conut; k++)
        {
            temp = (temp << 1) + showlist[start + k];
        }
        return temp;
    }

    /// <summary>
    /// 提示消息
    /// </summary>
    /// <param name="msg"></param>
    public static void Alert(string msg)
    {
        Msgparam param = new Msgparam();
        // UI_TIP is the UI message type that shows the text. mUIReceive must be set before this is
        // called.
        param.msgType = UIMsgReceive.UI_TIP;//什么类型的消息NPC对话
        param.param = msg;

        // Unity's SendMessage calls a uiToui method on any component of mUIReceive, passing the
        // filled message.
        mUIReceive.SendMessage("uiToui", param);
    }

    /// <summary>
    /// 判断是否为ipad的显示比率:(宽╳高)1024╳748
    /// </summary>
    public static bool IsIpadScreen()
    {
        // The ratio is height over width, so a 1024x768 landscape screen gives 0.75 and passes,
        // while 1920x1080 gives 0.5625 and fails. Portrait screens give values above 1 and always
        // fail; both bounds are exclusive.
        float scale = (float)Screen.height / Screen.width;

        return (scale > 0.73f) && (scale < 0.78f); //取平均值为:0.748,浮动范围:   //手机的比例图是0.6-0.7 
    }

    /// <summary>
    /// 判断是否是背包已经满了.(如果是个人命令,请直接发送消息)
    /// </summary>
    public static bool IsBagFull()
    {
        int n = 0;

        // The item dictionary is locked while it is enumerated, so another thread taking the same
        // lock cannot change it mid-count; items whose position is not in the bag are skipped.
        lock (Global.mInterClient.mMainCharacter.mItems)
        {
            foreach (InterItem item in Global.mInterClient.mMainCharacter.mItems.Values)
            {
                if (InterItemDef.IsPosInBag(item.mPosition))
                {
                    n++;
                }
            }
        }

		// A count equal to or above BagSize counts as full.
		return n >= InterItemDef.BagSize();
    }

    /// <summary>
    /// 读取XML节点
    /// </summary>
    /// <param name="XmlDoc">XML 文件</param>
    /// <param name="NodeName">节点名</param>
    /// <returns></returns>
    public static XmlNode SelectNodeFromXmlDocument(XmlDocument XmlDoc, string NodeName)
    {
        // XPath lookup returning the first matching node or null; both helpers are thin wrappers
        // over SelectSingleNode.
        return XmlDoc.SelectSingleNode(NodeName);
    }
    public static XmlNode SelectNodeFromXmlNode(XmlNode xmlnode, string NodeName)
    {
        return xmlnode.SelectSingleNode(NodeName);
    }



    public static byte[] ReadBytes(string filePath)
    {
        // Throws if the file cannot be read, for example when it does not exist.
        return  File.ReadAllBytes(filePath);
    }

    /// <summary>
    /// The directory part is everything before the last '/', so paths must use forward slashes. A
    /// path with no '/' makes Substring throw ArgumentOutOfRangeException before the directory
    /// check runs.
    /// </summary>
    public static void WriteBytes(string filePath, byte[] bytes)
    {
         // 如果文件坐在目录不存在，就创建它
        string strPath = filePath.Substring(0, filePath.LastIndexOf('/'));
        if (!Directory.Exists(strPath))
        {
            Directory.CreateDirectory(strPath);
        }

        // WriteAllBytes creates the file or overwrites an existing one.
        File.WriteAllBytes(filePath, bytes);
    }
	/// <summary>
	/// Picks a logo texture by Application.productName, sizes it to its native pixels with
	/// MakePixelPerfect, then applies the scale and position for the named panel. LeftTopAnchor is
	/// read for Loading, Login and NoNetworkTip, except in the second product branch, whose Loading
	/// case only hides the logo. Passing null for those panels therefore throws
	/// NullReferenceException. Unknown panel names leave the logo at its pixel-perfect size and
	/// current position.
	/// </summary>
	public static void SetLogo(string PanelName, UITexture mLogo, Transform LeftTopAnchor=null)
	{
        switch (Application.productName)
        {
            case "烈火斩":
                mLogo.mainTexture = Global.TextAssetToTexture("Logo/LOGO_LHZ");
                mLogo.MakePixelPerfect();
                switch (PanelName)
                {
                    case "Loading":
                        mLogo.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
                        mLogo.pivot = UIWidget.Pivot.Top;
                        mLogo.transform.localPosition = new Vector3(0, LeftTopAnchor.localPosition.y, 0);
                        break;
                    case "Login":
                        mLogo.transform.localPosition = new Vector3(LeftTopAnchor.localPosition.x + 67, LeftTopAnchor.localPosition.y - 108, 0);
                        break;
                    case "SelectServer":
                        mLogo.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
                        mLogo.transform.localPosition = new Vector3(-5f, 260f, 0);
                        break;
                    case "NoNetworkTip":
                        // Here y is 611 minus the anchor's y, so raising the anchor by 10 lowers
                        // the logo by 10.
                        mLogo.transform.localPosition = new Vector3(LeftTopAnchor.localPosition.x + 67, 611 - LeftTopAnchor.localPosition.y, 0);
                        break;
                    case "MapLoading":
                        mLogo.transform.localScale = new Vector3(0.65f, 0.65f, 1f);
                        mLogo.transform.localPosition = new Vector3(-28, -40f, 0);
                        break;
                    case "NewPlayerTip":
                        mLogo.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                        mLogo.transform.localPosition = new Vector3(74f, 231f, 0f);
                        break;
                    default:
                        break;
                }
                break;
            case "全民PK":
                mLogo.mainTexture = Global.TextAssetToTexture("Logo/LOGO_QMPK");
                mLogo.MakePixelPerfect();
                switch (PanelName)
                {
                    case "Loading":
                        // This branch hides the logo on the loading panel instead of placing it.
                        mLogo.gameObject.SetActive(false);
                        break;
                    case "Login":
                        mLogo.transform.localPosition = new Vector3(LeftTopAnchor.localPosition.x + 67, LeftTopAnchor.localPosition.y - 108, 0);
                        break;
                    case "SelectServer":
                        mLogo.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
                        mLogo.transform.localPosition = new Vector3(-5f, 284f, 0);
                        break;
                    case "NoNetworkTip":
                        mLogo.transform.localPosition = new Vector3(LeftTopAnchor.localPosition.x + 80, 566 - LeftTopAnchor.localPosition.y, 0);
                        break;
                    case "MapLoading":
                        mLogo.transform.localScale = new Vector3(0.65f, 0.65f, 1f);
                        mLogo.transform.localPosition = new Vector3(-28, 0, 0);
                        break;
                    case "NewPlayerTip":
                        mLogo.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                        mLogo.transform.localPosition = new Vector3(74f, 231f, 0f);
                        break;
                    default:
                        break;
                }
                break;
            default:
                // Every product name not matched above takes the generic logo.
                mLogo.mainTexture = Global.TextAssetToTexture("Logo/LOGO");
                mLogo.MakePixelPerfect();
                switch (PanelName)
                {
                    case "Loading":
                        mLogo.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
                        mLogo.pivot = UIWidget.Pivot.Top;
                        mLogo.transform.localPosition = new Vector3(0, LeftTopAnchor.localPosition.y, 0);
                        break;
                    case "Login":
                        mLogo.transform.localPosition = new Vector3(LeftTopAnchor.localPosition.x + 67, LeftTopAnchor.localPosition.y - 108, 0);
                        break;
                    case "SelectServer":
                        mLogo.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
                        mLogo.transform.localPosition = new Vector3(-5f, 284f, 0);
                        break;
                    case "NoNetworkTip":
                        mLogo.transform.localPosition = new Vector3(LeftTopAnchor.localPosition.x + 80, 566 - LeftTopAnchor.localPosition.y, 0);
                        break;
                    case "MapLoading":
                        mLogo.transform.localPosition = Vector3.zero;
                        break;
                    case "NewPlayerTip":
                        mLogo.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                        mLogo.transform.localPosition = new Vector3(74f, 231f, 0f);
                        break;
                    default:
                        break;
                }
                // Logs a reminder for any product name reaching this branch except the one
                // checked.
                if(Application.productName != "全民SF")
                    Debug.Log("Change Your LOGO Here!");
                break;
        }
	}

    /// <summary>
    /// Each floor maps to a talk event string whose numeric suffix is one less than the floor
    /// number, with the first floor having no suffix; NO_FLOOR stands for no floor.
    /// </summary>
    public static class TmzcState
    {
        public const string NO_FLOOR		= "";
        public const string FIRST_FLOOR	= "event:talk_jinru";
        public const string SECOND_FLOOR	= "event:talk_jinru1";
        public const string THIRD_FLOOR	= "event:talk_jinru2";
        public const string FOURTH_FLOOR	= "event:talk_jinru3";
        public const string FIFTH_FLOOR	= "event:talk_jinru4";
        public const string SIXTH_FLOOR	= "event:talk_jinru5";
        public const string SEVENTH_FLOOR	= "event:talk_jinru6";
        public const string EIGHTH_FLOOR	= "event:talk_jinru7";
        public const string NINTH_FLOOR	= "event:talk_jinru8";
        public const string TENTH_FLOOR	= "event:talk_jinru9";
    }
}
