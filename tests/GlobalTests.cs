/*
 * Drives the static helpers on Global through the scene that SceneTest builds. Each test sets only
 * the statics, player prefs and host answers its check needs. Results are read back from scene
 * objects such as the start object's AudioSource and the main character's item table.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using InterMsg;
using UnityEngine;
using Xunit;

public class GlobalTests : SceneTest
{
    [Fact]
    public void UISoundsPlayTheirClips()
    {
        AudioSource source = mScene.mStart.GetComponent<AudioSource>();
        Global.OpenCloseSound();
        Assert.Equal("button", source.clip.name);
        Assert.True(source.isPlaying);
        Assert.Equal(0.5f, source.volume);
        Global.UIOpenSound();
        Assert.Equal("interface", source.clip.name);

        // With the music pref at 1, OpenCloseSound and UIOpenSound stay silent. Tab and skill-page
        // sounds still set their clips, and the skill-page sound still plays.
        PlayerPrefs.SetInt("isIncidentalMusicOn", 1);
        Global.OpenCloseSound();
        Assert.False(source.isPlaying);
        Global.PlayTabSound();
        Assert.Equal("tab", source.clip.name);
        Global.UIOpenSound();
        Assert.False(source.isPlaying);
        Global.PlaySkillPageSound();
        Assert.Equal("skillpage", source.clip.name);
        Assert.True(source.isPlaying);

        // A disabled source plays nothing, whatever the pref.
        source.enabled = false;
        Global.PlayTabSound();
        Assert.False(source.isPlaying);
    }

    [Fact]
    public void ShortNumbers()
    {
        // The units are k = 1000, w = 10000 and e = 100000000, and each part is truncated. For
        // example, 123456789 gives 1e, the remaining 23456789 gives 2345w, and 6789 gives 6k. Zero
        // parts are dropped, so 20500 is 2w and 300000999 is 3e.
        Assert.Equal("999", Global.GetShortNum(999));
        Assert.Equal("1k", Global.GetShortNum(1999));
        Assert.Equal("2w", Global.GetShortNum(20500));
        Assert.Equal("1w2k", Global.GetShortNum(12345));
        Assert.Equal("1e2345w6k", Global.GetShortNum(123456789));
        Assert.Equal("3e", Global.GetShortNum(300000999));
    }

    [Fact]
    public void TexturesFromBytesAndResources()
    {
        Assert.Null(Global.byte2texture(null));
        Texture logo = Global.TextAssetToTexture("Logo/LOGO");
        Assert.Equal(256, logo.width);
        Assert.Equal(128, logo.height);
        Assert.Equal(TextureWrapMode.Clamp, logo.wrapMode);
        Assert.Null(Global.TextAssetToTexture("Logo/NONE"));

        Texture2D blank = Global.getBlankBg();
        Assert.Equal(4, blank.width);
        Assert.Same(blank, Global.getBlankBg());
    }

    [Fact]
    public void ScreenPointsTimeAndIpad()
    {
        // The centre of the 1136 by 640 screen set by SceneTest maps to the origin. An offset of
        // 96 by 64 pixels is logic cell (2, 2) at 48 by 32 per cell, and GameScale 2 halves the
        // pixel offset.
        Assert.Equal(new Vector2(0, 0), Global.ScreenToPiex(568, 320));
        Assert.Equal(new Vector2(2, 2), Global.ScreenToLogic(568 + 96, 320 + 64));
        GameMsgReceive.GameScale = 2f;
        Assert.Equal(new Vector2(48, 32), Global.ScreenToPiex(568 + 96, 320 + 64));

        Assert.False(Global.IsIpadScreen());
        Screen.SetResolution(1024, 768, true);
        Assert.True(Global.IsIpadScreen());

        // With time scale 0, a 0.25 second frame still moves getTime by about 250.
        uint before = Global.getTime();
        Time.timeScale = 0f;
        EngineHost.Frame(0.25f);
        Assert.InRange(Global.getTime() - before, 249u, 251u);
    }

    [Fact]
    public void ControlListReadsHexBitsLowFirst()
    {
        // 0xA1 is 10100001, and the bits come out lowest first. getControlList reads a run as
        // binary with its first element highest: bits 0-3 (1,0,0,0) give 8 and bits 5-7 (1,0,1)
        // give 5. A run of 3 starting at 6 goes past the eight bits and throws.
        List<int> bits = Global.ControlList("A1");
        Assert.Equal(new[] { 1, 0, 0, 0, 0, 1, 0, 1 }, bits);
        Assert.Equal(8, Global.getControlList(bits, 0, 4));
        Assert.Equal(5, Global.getControlList(bits, 5, 3));
        Assert.Throws<System.ArgumentOutOfRangeException>(() => Global.getControlList(bits, 6, 3));
    }

    [Fact]
    public void BagIsFullAtItsSize()
    {
        Dictionary<uint, InterItem> items = Global.mInterClient.mMainCharacter.mItems;
        // Key 0 sits at position 1, which is expected not to count, so the loop fills BAG_SIZE - 1
        // bag slots. One more item at BAG_BEGIN fills the bag.
        items[0] = new InterItem { mPosition = 1 };
        for (uint i = 1; i < InterItemDef.BAG_SIZE; i++)
        {
            items[i] = new InterItem { mPosition = InterItemDef.BAG_BEGIN + (int)i };
        }
        Assert.False(Global.IsBagFull());

        items[100] = new InterItem { mPosition = InterItemDef.BAG_BEGIN };
        Assert.True(Global.IsBagFull());
    }

    [Fact]
    public void FilesAndXmlNodes()
    {
        // Neither the random folder nor its "new" subfolder exists yet, so WriteBytes has to
        // create them.
        string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "new", "data.bin").Replace('\\', '/');
        Global.WriteBytes(file, new byte[] { 1, 2, 3 });
        Assert.Equal(new byte[] { 1, 2, 3 }, Global.ReadBytes(file));

        XmlDocument doc = new XmlDocument();
        doc.LoadXml("<root><map name=\"a\"><size w=\"3\"/></map></root>");
        XmlNode map = Global.SelectNodeFromXmlDocument(doc, "root/map");
        Assert.Equal("a", map.Attributes["name"].Value);
        Assert.Equal("3", Global.SelectNodeFromXmlNode(map, "size").Attributes["w"].Value);
        // A missing child node gives null instead of throwing.
        Assert.Null(Global.SelectNodeFromXmlNode(map, "none"));
    }

    [Fact]
    public void LogoForEachProductAndPanel()
    {
        UITexture logo = new GameObject("logo").AddComponent<UITexture>();
        Transform anchor = new GameObject("anchor").transform;
        anchor.localPosition = new Vector3(-500, 300, 0);

        // With the default product name, the logo is 256 wide, pivoted at the top and scaled to
        // 0.4. It takes y 300 from the anchor while x stays 0.
        Global.SetLogo("Loading", logo, anchor);
        Assert.Equal(256, logo.width);
        Assert.Equal(UIWidget.Pivot.Top, logo.pivot);
        Assert.Equal(new Vector3(0.4f, 0.4f, 1), logo.transform.localScale);
        Assert.Equal(new Vector3(0, 300, 0), logo.transform.localPosition);

        // Each product name gives its own width and position per panel. Under the third name, the
        // Loading panel hides the logo.
        EngineHost.SetProductName("烈火斩");
        Global.SetLogo("NoNetworkTip", logo, anchor);
        Assert.Equal(320, logo.width);
        Assert.Equal(new Vector3(-433, 311, 0), logo.transform.localPosition);

        EngineHost.SetProductName("全民PK");
        Global.SetLogo("SelectServer", logo);
        Assert.Equal(300, logo.width);
        Assert.Equal(new Vector3(-5, 284, 0), logo.transform.localPosition);
        Global.SetLogo("Loading", logo);
        Assert.False(logo.gameObject.activeSelf);
    }

    [Fact]
    public void IsChildKeepsTheLastAnswer()
    {
        EngineHost.JavaAnswers["GetSDKValue"] = "1";
        Assert.Equal(1, Global.isChild);
        Assert.Contains(EngineHost.JavaCalls, call => call.EndsWith("SupportClass.GetSDKValue(Game_Role_Is_Child)"));
        // Each read asks the host again. With no answer, the last value, 1, is kept.
        EngineHost.JavaAnswers.Clear();
        Assert.Equal(1, Global.isChild);
        EngineHost.JavaAnswers["GetSDKValue"] = "0";
        Assert.Equal(0, Global.isChild);
    }
}
