/*
 * Exercises the scene's display components on objects built by hand and checks the transforms,
 * labels and sprite ids they produce. Player and TitledPlayer attach a DisplayObjectPlayer with
 * its label and sprite children and register it on DisplayMap.mLayerMid. Tests store the matching
 * ghost in Global.mInterClient.mMap.mGhosts under the param as text, so param 7 pairs with "7".
 * Time moves only through EngineHost.Frame.
 */
using InterMsg;
using UnityEngine;
using Xunit;

public class DisplayTests : SceneTest
{
    /// <summary>
    /// Type and param go straight to mObjectType and mParam. The type later decides where SetName
    /// puts the VIP sprite: x 50 for 501 and 70 for 1.
    /// </summary>
    static DisplayObjectPlayer Player(int type, uint param)
    {
        GameObject go = new GameObject("player");
        DisplayObjectPlayer player = go.AddComponent<DisplayObjectPlayer>();
        player.mObjectType = type;
        player.mParam = param;
        player.mTextName = Child(go, "Name").AddComponent<UILabel>();
        player.VipSprite = Child(go, "Vip").AddComponent<tk2dSprite>();
        player.MedalSprite = Child(go, "Medal").AddComponent<tk2dSprite>();
        player.mMainPlayerTitle = Child(go, "MainPoint").AddComponent<tk2dSprite>();
        DisplayMap.mLayerMid.add_object(player);
        return player;
    }

    /// <summary>
    /// This is the player the TitleSorter tests share. The ghost's mNamePre takes the given tag,
    /// and the headgear, HP, star and main-flag children give AdjustTitle every piece it places.
    /// </summary>
    static DisplayObjectPlayer TitledPlayer(string titleTag)
    {
        DisplayObjectPlayer player = Player(501, 9);
        player.mPlayerTitlePos = new Vector3(0, 50, 0);
        Global.mInterClient.mMap.mGhosts["9"] = new ghost { mNamePre = titleTag };
        foreach (string key in new[] { "gangsName", "title", "YuanShenLevel" })
        {
            player.headgearText[key] = Child(player.gameObject, key);
        }
        player.HpText.Add(Child(player.gameObject, "HPBar"));
        player.HpText.Add(Child(player.gameObject, "HP"));
        player.isSetStar = true;
        player.setStar = Child(player.gameObject, "Star");
        player.mIsMain = true;
        return player;
    }

    static float Y(GameObject go)
    {
        return go.transform.localPosition.y;
    }

    [Fact]
    public void PlacementFollowsTheLogicCell()
    {
        DisplayPixesObject obj = new GameObject("npc").AddComponent<DisplayPixesObject>();

        // The expected values come to 48 pixels per cell across and 32 down, with y negated: 3 *
        // 48 = 144 and 5 * 32 = 160. All four move coordinates start at the cell just set.
        obj.set_position(3, 5);
        Assert.Equal(new Vector3(144, -160, -1.6f), obj.transform.localPosition);
        Assert.Equal(new[] { 3, 5, 3, 5 }, new[] { obj.MoveX(), obj.MoveY(), obj.MoveX2(), obj.MoveY2() });

        // render takes y from mPixelPositionY rather than the cell, and z changes with it. mIsMain
        // and HideObj each give a fixed z, and HideObj wins while both are set.
        obj.mPixelPositionY = 70;
        obj.render();
        Assert.Equal(new Vector3(144, -70, -0.64f), obj.transform.localPosition);
        obj.mIsMain = true;
        obj.render();
        Assert.Equal(-0.7f, obj.transform.localPosition.z);
        obj.HideObj = true;
        obj.render();
        Assert.Equal(-0.5f, obj.transform.localPosition.z);

        // Starting from 50, the same call gives 122, so an existing tick is not simply replaced by
        // the argument.
        obj.TheNewUpdate(100);
        Assert.Equal(100, obj.mNewUpdateTick);
        obj.mNewUpdateTick = 50;
        obj.TheNewUpdate(100);
        Assert.Equal(122, obj.mNewUpdateTick);
    }

    [Fact]
    public void NameLabelShowsRebirthLevelColourAndVip()
    {
        DisplayObjectPlayer player = Player(501, 7);
        Global.mInterClient.mMap.mGhosts["7"] = new ghost { mRebornLevel = 2, mLevel = 30 };

        // 0xFF8000 splits into the bytes 255, 128 and 0, hence the colour (1, 128/255, 0). The
        // reborn level and the level come from the ghost and are wrapped in [rrggbb]...[-] colour
        // tags.
        player.SetName("名", 0xFF8000, 0, 0, true);

        Assert.Equal("名 [f1cc00][2转][-][f100ff] Lv.30[-]", player.mTextName.text);
        Assert.Equal(new Color(1f, 128 / 255f, 0f), player.mTextName.color);
        Assert.Equal(new Vector3(50, 0, -0.001f), player.VipSprite.transform.localPosition);
        Assert.True(player.VipSprite.gameObject.activeSelf);
    }

    [Fact]
    public void NameLabelRules()
    {
        DisplayObjectPlayer player = Player(999, 7);
        Global.mInterClient.mMap.mGhosts["7"] = new ghost { mLevel = 9 };
        // With mRebornLevel left at 0 and type 999, the text has no reborn part or colour tags,
        // and the VIP sprite stays hidden.
        player.SetName("名", 0, true);
        Assert.Equal("名 Lv.9", player.mTextName.text);
        Assert.False(player.VipSprite.gameObject.activeSelf);

        DisplayMap.mLevelFlag = true;
        player.SetName("名", 0, 0, 0, false);
        Assert.Equal("名", player.mTextName.text);

        DisplayObjectPlayer npc = Player(1, 7);
        // A null name leaves the label text null.
        npc.SetName(null, 0, 0, 0, true);
        Assert.Null(npc.mTextName.text);
        Assert.Equal(new Vector3(70, 0, -0.001f), npc.VipSprite.transform.localPosition);
    }

    [Fact]
    public void CloneEffectLastsTwoAndAHalfSeconds()
    {
        DisplayObjectPlayer player = Player(1, 1);
        player.mEffect = Child(player.gameObject, "Effect").AddComponent<tk2dSprite>();
        player.mEffect.transform.localPosition = new Vector3(1, 2, 3);
        player.mEffect.transform.localScale = new Vector3(2, 2, 1);

        tk2dSprite copy = player.CloneEffect();
        Assert.NotSame(player.mEffect, copy);
        Assert.Same(player.transform, copy.transform.parent);
        Assert.Equal(new Vector3(1, 2, 3), copy.transform.localPosition);
        Assert.Equal(new Vector3(2, 2, 1), copy.transform.localScale);
        // Unity's == reports a destroyed object as null. The copy is still there at 2.4 seconds
        // and gone by 2.6.
        EngineHost.Frame(2.4f);
        Assert.False(copy == null);
        EngineHost.Frame(0.2f);
        Assert.True(copy == null);

        player.DestroyTheEnd(true);
        Assert.True(player == null);

        // DisplayPartState can be built on a destroyed player. Its DestroyTheEnd drops both the
        // player and the effect references.
        DisplayPartState state = new DisplayPartState(player);
        state.mEffects = new object[1];
        state.DestroyTheEnd();
        Assert.Null(state.mPlayer);
        Assert.Null(state.mEffects);
    }

    [Fact]
    public void MapTilesTakeTheirTextures()
    {
        Shader shader = new Shader();
        Texture2D texture = new Texture2D(8, 8, TextureFormat.RGB24, false);
        GameObject tile = new GameObject("tile");
        Renderer renderer = tile.AddComponent<Renderer>();
        MapCube cube = tile.AddComponent<MapCube>();
        cube.shader = shader;
        cube.SetTexture(texture);
        Assert.Same(shader, renderer.material.shader);
        Assert.Same(texture, renderer.material.mainTexture);

        tk2dSpriteCollectionData atlas = Resources.Load("m/0/0", typeof(tk2dSpriteCollectionData)) as tk2dSpriteCollectionData;
        MapUni2D uni = tile.AddComponent<MapUni2D>();
        uni.Safe = Child(tile, "Safe").AddComponent<tk2dSprite>();
        // The second call, with id 40, leaves spriteId at 4.
        uni.SetTexture(atlas, 4);
        uni.SetTexture(atlas, 40);
        Assert.Equal(4, uni.Safe.spriteId);
        Assert.Equal(new Vector3(100, 100, 1), uni.Safe.transform.localScale);
    }

    [Fact]
    public void MmsMapChangesOnlyItsOwnMaterial()
    {
        Shader shader = new Shader();
        Texture2D texture = new Texture2D(8, 8, TextureFormat.RGB24, false);
        GameObject map = new GameObject("mms");
        Renderer renderer = map.AddComponent<Renderer>();
        MmsMap mms = map.AddComponent<MmsMap>();
        mms.shader = shader;

        mms.SetTexture(texture);
        Assert.Same(texture, renderer.sharedMaterial.mainTexture);

        // Once a shared material exists, SetTexture works on renderer.material, which Unity copies
        // per renderer. The shared material therefore keeps its shader and gets no texture.
        Material shared = new Material(new Shader());
        renderer.sharedMaterial = shared;
        mms.SetTexture(texture);
        Assert.Same(shader, renderer.material.shader);
        Assert.NotSame(shader, shared.shader);
        Assert.Null(shared.mainTexture);
    }

    [Fact]
    public void SkillDepthComesFromTheTable()
    {
        GameObject owner = new GameObject("owner");
        owner.transform.localPosition = new Vector3(0, 0, -1.6f);
        Transform skill = Child(owner, "skill").transform;

        // Depth is set in world terms. The owner sits at z -1.6, so 401's world z of -151.01
        // becomes a local z of -151.01 + 1.6.
        SkillPositionController.ChangePosition(401, skill);
        Assert.Equal(-151.01f + 1.6f, skill.localPosition.z);
        SkillPositionController.ChangePosition(412, skill);
        Assert.Equal(-0.15f, skill.localPosition.z);
        // After ids 506 and 999, the depth is still the -0.15 left by 412.
        SkillPositionController.ChangePosition(506, skill);
        SkillPositionController.ChangePosition(999, skill);
        Assert.Equal(-0.15f, skill.localPosition.z);
    }

    [Fact]
    public void TitlesStackOverTheHead()
    {
        DisplayObjectPlayer player = TitledPlayer("0");
        GameMsgReceive.ZhanShenID = 9;
        GameMsgReceive.ZhanShenTitle = new GameObject("flag");

        // Because ZhanShenID matches the player's 9, the shared ZhanShenTitle is placed as well.
        // From bottom to top the heights are: name and VIP 38, gangs name 60, HP 80 and 100, title
        // 95, YuanshenLevel 125, star 155, ZhanShen title 185 and main title 205.
        TitleSorter.AdjustTitle(player, 9);

        Assert.Equal(new Vector3(0, 38, -100), player.mTextName.transform.localPosition);
        Assert.Equal(new Vector3(50, 38, 0), player.VipSprite.transform.localPosition);
        Assert.Equal(60, Y(player.GetGangsNameObj()));
        Assert.Equal(95, Y(player.GetTitleObj()));
        Assert.Equal(125, Y(player.YuanshenLevel));
        Assert.Equal(new Vector3(-32.44f, 80, -100), player.HpText[0].transform.localPosition);
        Assert.Equal(new Vector3(25.6f, 100, -100), player.HpText[1].transform.localPosition);
        Assert.Equal(155, Y(player.setStar));
        Assert.Equal(new Vector3(42, 41, -100f - 0.001f), player.MedalSprite.transform.localPosition);
        Assert.Equal(185, Y(GameMsgReceive.ZhanShenTitle));
        Assert.Equal(205, player.mMainPlayerTitle.transform.localPosition.y);
    }

    [Fact]
    public void TitleRulesForRidingHiddenAndCityMembers()
    {
        DisplayObjectPlayer player = TitledPlayer("2");
        player.mState = Action.mount_run;
        player.HideObj = true;
        player.mZhanShenSpecialTitle = new GameObject("special");

        // Tag "2", riding, hiding and a special title change the stack. The name moves to 67 at z
        // -0.005, and the title object shares 184 with the special title.
        TitleSorter.AdjustTitle(player, 9);

        Assert.Equal(new Vector3(0, 67, -0.005f), player.mTextName.transform.localPosition);
        Assert.Equal(124, Y(player.YuanshenLevel));
        Assert.Equal(184, Y(player.mZhanShenSpecialTitle));
        Assert.Equal(184, Y(player.GetTitleObj()));
        Assert.Equal(214, player.mMainPlayerTitle.transform.localPosition.y);
    }

    [Fact]
    public void ParalysisStepsThroughItsFramesInRealTime()
    {
        GameObject go = new GameObject("paralysis");
        DisplayParalysis paralysis = go.AddComponent<DisplayParalysis>();
        paralysis.mParalysisEffect = go.AddComponent<tk2dSprite>();

        // The first frame binds DisplayMap.mAnimLoader and loads a ten-sprite collection. After
        // that, each 0.05 seconds moves one sprite id.
        EngineHost.Frame(0.05f);
        Assert.Same(DisplayMap.mAnimLoader, paralysis.mLoader);
        Assert.Equal(10, paralysis.mParalysisEffect.Collection.spriteNames.Length);
        Assert.Equal(1, paralysis.mParalysisEffect.spriteId);
        EngineHost.Frame(0.05f);
        Assert.Equal(2, paralysis.mParalysisEffect.spriteId);

        // At half time scale, a 0.08 second frame still advances one step. At time scale 0 the
        // sprite stays put however long passes.
        Time.timeScale = 0.5f;
        EngineHost.Frame(0.08f);
        Assert.Equal(3, paralysis.mParalysisEffect.spriteId);
        Time.timeScale = 0f;
        EngineHost.Frame(1f);
        Assert.Equal(3, paralysis.mParalysisEffect.spriteId);

        Time.timeScale = 1f;
        // At full speed a 0.5 second frame reaches id 9, and the next step wraps to 1 rather than
        // 0.
        EngineHost.Frame(0.5f);
        Assert.Equal(9, paralysis.mParalysisEffect.spriteId);
        EngineHost.Frame(0.06f);
        Assert.Equal(1, paralysis.mParalysisEffect.spriteId);
    }
}
