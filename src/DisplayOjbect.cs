/*
 * Places map objects, their name labels and their overhead labels in a 2D scene built on
 * tk2dSprite and NGUI labels. DisplayPixesObject turns logic tile coordinates into pixel positions
 * on a 48×32 grid and derives each object's z from its pixel row. For object types 501 and 999 it
 * builds colored name text from level data in the shared ghost dictionary, which is read under a
 * lock. A few small MonoBehaviours put textures or sprites onto renderers, and
 * SkillPositionController sets a skill effect's z from a fixed table. TitleSorter.AdjustTitle
 * stacks a player's overhead labels: each one is placed relative to whichever labels below it are
 * present, so the order of its calls sets the final layout.
 */
using InterMsg;
using System;
using System.Collections.Generic;
using UnityEngine;

public class DisplayObjectSafeArea : MonoBehaviour
{
}

/// <summary>
/// Base component for drawable map objects; its virtual members give defaults such as no hit, no
/// blocking and empty updates, which subclasses can override.
/// </summary>
public class DisplayPixesObject : MonoBehaviour
{
    public int debugDressId;
    [HideInInspector]
    public bool HideObj;
    [HideInInspector]
    public bool mAlphaColor;
    [HideInInspector]
    public int mAlpha;
    [HideInInspector]
    public int mEquipEffect;
    [HideInInspector]
    public int mTeXiao;
    [HideInInspector]
    public bool mIsMain;
    [HideInInspector]
    public bool mIsMainSlave;
    [HideInInspector]
    public bool mGreenColor;
    [HideInInspector]
    public bool mRedColor;
    [HideInInspector]
    public bool mBlueColor;
    [HideInInspector]
    public bool mGrayColor;
    [HideInInspector]
    public bool mMofadun;
    [HideInInspector]
    public bool mMofadunbegin;
    [HideInInspector]
    public bool mMountReady = false;
    [HideInInspector]
    public bool mMountClose = true;
    [HideInInspector]
    public bool mNeedUpdate;
    [HideInInspector]
    public bool mNeedPostRender;
    [HideInInspector]
    public string mName = string.Empty;
    [HideInInspector]
    public int mNewUpdateTick;
    /// <summary>
    /// Step, in ticks, by which TheNewUpdate moves mNewUpdateTick forward; unlike its neighbours it
    /// stays visible in the inspector.
    /// </summary>
    public int mNewUpdateGap = 24;
    [HideInInspector]
    public uint mParam;
    [HideInInspector]
    public bool mPetrifaction;
    [HideInInspector]
    public int mPixelPositionX;
    [HideInInspector]
    public int mPixelPositionY;
    [HideInInspector]
    public bool mSpecialMonster;
    [HideInInspector]
    public bool mSetectMount = true;
    [HideInInspector]
    public int mLogicPositionX;
    [HideInInspector]
    public int mLogicPositionY;
    [HideInInspector]
    public bool mHide;
    [HideInInspector]
    public int mObjectType;
    public UILabel mTextName;
    [HideInInspector]
    public bool mTextNameShow;
    [HideInInspector]
    public bool mWalkThrow;
    [HideInInspector]
    public GameObject MoFaDunEffect;
    [HideInInspector]
    public tk2dSprite ParalysisStat;
    protected DisplayLayer mLayer;
    public tk2dSprite mEffect;
    public tk2dSprite Clothing_sprite;
    public tk2dSprite Weapon_sprite;
    public tk2dSprite Wing_sprite;
    public tk2dSprite Mount_sprite;
    public tk2dSprite VipSprite;
    public tk2dSprite MedalSprite;
    public tk2dSprite mMainPlayerTitle;
    public tk2dSprite mPlayerDirSprite;
    public Transform mPlayerDir;
    /// <summary>
    /// The first call, while mNewUpdateTick is 0, seeds it to the current tick; later calls move it
    /// forward in whole gaps until it is at or past tick, so it stays on a grid anchored at the
    /// first tick. Example: seeded at 100 with gap 24, a call with tick 150 gives 124, 148, then
    /// 172. The loop needs mNewUpdateGap to be positive.
    /// </summary>
    public virtual void TheNewUpdate(int tick)
    {
        if (this.mNewUpdateTick == 0)
        {
            this.mNewUpdateTick = tick;
        }
        while (this.mNewUpdateTick < tick)
        {
            this.mNewUpdateTick += this.mNewUpdateGap;
        }
    }

    /// <summary>
    /// Overwrites the Vip argument with false before forwarding, so this overload always hides the
    /// VIP sprite; it passes 0 for iconadd and groupleader.
    /// </summary>
    public void SetName(string name, int color, bool Vip)
    {
        Vip = false;
        this.SetName(name, color, 0, 0, Vip);
    }

    public virtual void SetName(string _name, int color, int iconadd, int groupleader, bool Vip)
    {
        // Keeps the bare name so the label can be rebuilt with color markup while _name gets only
        // a plain-text suffix.
        string originalName = _name;
        this.mTextName.text = originalName;
        int rebornLevel;
        // Only types 501 and 999 get reborn and level suffixes; mParam, as a string, is the key
        // into the shared ghost dictionary, and each read of it takes the dictionary's lock.
        if ((this.mObjectType == 501) || (this.mObjectType == 999))
        {
            rebornLevel = 0;
            lock (Global.mInterClient.mMap.mGhosts)
            {
                if (Global.mInterClient.mMap.mGhosts.ContainsKey(this.mParam.ToString()))
                {
                    rebornLevel = Global.mInterClient.mMap.mGhosts[this.mParam.ToString()].mRebornLevel;
                }
            }
            // Example: name "abc" with reborn level 2 gives the label "abc [f1cc00][2转][-]" (NGUI
            // color markup) and _name "abc [2转]"; after this, _name is only checked for null when
            // placing the VIP icon.
            if (rebornLevel > 0)
            {
                _name = _name + $" [{rebornLevel}转]";
                this.mTextName.text = originalName + $" [f1cc00][{rebornLevel}转][-]";
            }
            // When DisplayMap.mLevelFlag is set, the label keeps the text built so far; otherwise
            // a level suffix is added below.
            if (DisplayMap.mLevelFlag)
            {
                this.mTextName.text = this.mTextName.text;
            }
            else
            {
                lock (Global.mInterClient.mMap.mGhosts)
                {
                    if (Global.mInterClient.mMap.mGhosts.ContainsKey(this.mParam.ToString()))
                    {
                        // Reborn levels 1 to 5 each give the level suffix its own color; any other
                        // value, 0 included, gets a plain " Lv.N". Example: reborn 3 at level 40
                        // appends "[fffa00] Lv.40[-]".
                        switch (Global.mInterClient.mMap.mGhosts[this.mParam.ToString()].mRebornLevel)
                        {
                            case 1:
                                this.mTextName.text = this.mTextName.text + $"[00b1ff] Lv.{Global.mInterClient.mMap.mGhosts[this.mParam.ToString()].mLevel}[-]";
                                break;

                            case 2:
                                this.mTextName.text = this.mTextName.text + $"[f100ff] Lv.{Global.mInterClient.mMap.mGhosts[this.mParam.ToString()].mLevel}[-]";
                                break;

                            case 3:
                                this.mTextName.text = this.mTextName.text + $"[fffa00] Lv.{Global.mInterClient.mMap.mGhosts[this.mParam.ToString()].mLevel}[-]";
                                break;

                            case 4:
                                this.mTextName.text = this.mTextName.text + $"[ff8400] Lv.{Global.mInterClient.mMap.mGhosts[this.mParam.ToString()].mLevel}[-]";
                                break;

                            case 5:
                                this.mTextName.text = this.mTextName.text + $"[ff0000] Lv.{Global.mInterClient.mMap.mGhosts[this.mParam.ToString()].mLevel}[-]";
                                break;

                            default:
                                this.mTextName.text = this.mTextName.text + $" Lv.{Global.mInterClient.mMap.mGhosts[this.mParam.ToString()].mLevel}";
                                break;
                        }
                    }
                }
            }
        }
        // color is packed as 0xRRGGBB and anything above the low 24 bits is dropped. Example:
        // 0xFF8000 gives r=255, g=128, b=0, so Color(1, about 0.502, 0).
        float r = (color >> 16) & 0xff;
        float g = (color >> 8) & 0xff;
        float b = color & 0xff;
        this.mTextName.color = new Color(r / 255f, g / 255f, b / 255f);
        // With a name, the VIP icon sits at the label's x plus half its scaled width; with a null
        // name it sits a fixed 70 units right of the label. In both cases its z is 0.001 less than
        // the label's.
        if (this.VipSprite != null)
        {
            if (Vip)
            {
                if (_name != null)
                {
                    this.VipSprite.transform.localPosition = new Vector3((this.mTextName.width * 0.5f) * this.mTextName.transform.localScale.x + this.mTextName.transform.localPosition.x, this.mTextName.transform.localPosition.y, this.mTextName.transform.localPosition.z - 0.001f);
                }
                else
                {
                    this.VipSprite.transform.localPosition = new Vector3(this.mTextName.transform.localPosition.x + 70f, this.mTextName.transform.localPosition.y, this.mTextName.transform.localPosition.z - 0.001f);
                }
                this.VipSprite.gameObject.SetActive(true);
            }
            else
            {
                this.VipSprite.gameObject.SetActive(false);
            }
        }
    }

    public virtual void DestroyTheEnd(bool _destroy)
    {
        // Clears the owner layer that set_owner stored before the GameObject is destroyed.
        this.mLayer = null;
        UnityEngine.Object.Destroy(base.gameObject);
    }

    public virtual void set_owner(DisplayLayer pixesLayer)
    {
        this.mLayer = pixesLayer;
    }

    /// <summary>
    /// The base object never reports a hit; subclasses override this to take part in hit testing.
    /// </summary>
    public virtual bool MyHitTest(int x, int y)
    {
        return false;
    }

    public virtual void TheUpdate()
    {
    }

    public virtual void render(Texture2D des)
    {
    }

    /// <summary>
    /// Hidden objects get a fixed z of -0.5. Visible ones use the same depth rule as set_position,
    /// so calling render again after a change of HideObj moves the object between the two z values.
    /// </summary>
    public virtual void render()
    {
        if (this.HideObj)
        {
            base.transform.localPosition = new Vector3(this.mPixelPositionX, -this.mPixelPositionY, -0.5f);
        }
        else
        {
            int depthY;
            if (this.mIsMain)
            {
                depthY = this.mPixelPositionY;
            }
            else
            {
                // For non-main objects, clearing the low five bits snaps depth to the 32-pixel
                // row: y=100 gives 96, so z is -0.96. The main object uses its exact y and so gets
                // its own depth within a row.
                depthY = (this.mPixelPositionY >> 5) << 5;
            }
            base.transform.localPosition = new Vector3(this.mPixelPositionX, -this.mPixelPositionY, -depthY / 100f);
        }
    }

    /// <summary>
    /// The base object never blocks movement for either flag; subclasses override this to block.
    /// </summary>
    public virtual bool Block(bool renmonster, bool runplayer)
    {
        return false;
    }

    /// <summary>
    /// MoveX, MoveY, MoveX2 and MoveY2 all return the stored logic tile coordinates in the base
    /// class.
    /// </summary>
    public virtual int MoveX()
    {
        return this.mLogicPositionX;
    }

    public virtual int MoveY()
    {
        return this.mLogicPositionY;
    }

    public virtual int MoveX2()
    {
        return this.mLogicPositionX;
    }

    public virtual int MoveY2()
    {
        return this.mLogicPositionY;
    }

    /// <summary>
    /// Converts tile coordinates to pixels at 48 wide by 32 tall and places the transform at once.
    /// Example: tile (3,5) gives pixels (144,160) and, for a non-main object, z -1.6. Unlike render
    /// it does not check HideObj.
    /// </summary>
    public virtual void set_position(int x, int y)
    {
        this.mLogicPositionX = x;
        this.mLogicPositionY = y;
        this.mPixelPositionX = this.mLogicPositionX * 48;
        this.mPixelPositionY = this.mLogicPositionY * 32;
        int depthY;
        if (this.mIsMain)
        {
            depthY = this.mPixelPositionY;
        }
        else
        {
            depthY = (this.mPixelPositionY >> 5) << 5;
        }
        // Pixel y is negated so that rows further down the map get lower Unity y.
        base.transform.localPosition = new Vector3(this.mPixelPositionX, -this.mPixelPositionY, -depthY / 100f);
    }

    /// <summary>
    /// The copy takes mEffect's parent first, so the scale and local position copied next are in
    /// that same parent's space. It is destroyed 2.5 seconds later, so callers must not hold on to
    /// it past that.
    /// </summary>
    public tk2dSprite CloneEffect()
    {
        tk2dSprite copy = UnityEngine.Object.Instantiate<tk2dSprite>(this.mEffect);
        copy.transform.parent = this.mEffect.transform.parent;
        copy.transform.localScale = this.mEffect.transform.localScale;
        copy.transform.localPosition = this.mEffect.transform.localPosition;
        UnityEngine.Object.Destroy(copy.gameObject, 2.5f);
        return copy;
    }
}

public class DisplaySender : MonoBehaviour
{
    public DisplaySender(InterClient ic, DisplayGameObjectMain avatar)
    {
    }

    public void DestroyTheEnd()
    {
    }

    private void processPlayerRun()
    {
    }

    private void processPlayerSlowWalk()
    {
    }

    private void processPlayerTurn()
    {
    }

    private void processPlayerWalk()
    {
    }
}

public class MapCube : MonoBehaviour
{
    public Shader shader;

    private Material mMaterial;

    /// <summary>
    /// Each call makes a new Material from the shader and destroys the one the previous call made.
    /// </summary>
    public void SetTexture(Texture2D texture)
    {
        // Destroys the Material made by the previous call; only materials made here are destroyed,
        // never one the renderer had before.
        if (this.mMaterial != null)
        {
            UnityEngine.Object.Destroy(this.mMaterial);
        }
        Material material = new Material(this.shader);
        material.mainTexture = texture;
        base.GetComponent<Renderer>().material = material;
        this.mMaterial = material;
    }
}

public class MapUni2D : MonoBehaviour
{
    public tk2dSprite Safe;

    /// <summary>
    /// Does nothing when Safe is null. The id, as a string, is used as the sprite name only if the
    /// atlas says the id is valid; the scale of 100×100 is applied either way.
    /// </summary>
    public void SetTexture(tk2dSpriteCollectionData atlasData, int id)
    {
        if (this.Safe != null)
        {
            if (atlasData.IsValidSpriteId(id))
            {
                this.Safe.SetSprite(atlasData, id.ToString());
            }
            this.Safe.transform.localScale = new Vector3(100f, 100f, 1f);
        }
    }
}

public class MmsMap : MonoBehaviour
{
    public Shader shader;

    /// <summary>
    /// Reuses the renderer's current material, swapping its shader and texture, and creates a new
    /// Material only when the renderer has none.
    /// </summary>
    public void SetTexture(Texture texture)
    {
        if (base.GetComponent<Renderer>().material != null)
        {
            base.GetComponent<Renderer>().material.shader = this.shader;
            base.GetComponent<Renderer>().material.mainTexture = texture;
        }
        else
        {
            Material material = new Material(this.shader);
            material.mainTexture = texture;
            base.GetComponent<Renderer>().material = material;
        }
    }

}

public class SkillPositionController
{
    /// <summary>
    /// Target z for each skill type. Most are between -150 and -153.11, with small steps between
    /// types; a few (409, 414, 506–509) sit near zero instead.
    /// </summary>
    private static Dictionary<int, float> skillLayerDic = new Dictionary<int, float>()
    {
        {103, -150.01f},
        {104, -150.02f},
        {105, -150.03f},
        {106, -150.04f},
        {107, -150.05f},
        {401, -151.01f},
        {402, -151.02f},
        {405, -151.03f},
        {406, -151.04f},
        {408, -151.05f},

        {409, -0.151f},
        {410, -151.07f},
        {411, -151.08f},
        {414, -0.21f},

        {501, -152.01f},
        {502, -152.02f},
        {503, -152.03f},
        {504, -152.04f},
        {505, -152.05f},
        {506, 0.151f},
        {507, 0.152f},
        {508, -0.22f},
        {509, -0.23f},

        {512, -153.1f},
        {514,-153.11f},
    };
    
    /// <summary>
    /// Skill type 412, and any type not in the table, gets local z -0.15. Types in the table get
    /// the table value minus the parent's local z. Example: 103 with parent z -1.6 gives local z
    /// -148.41, so parent plus child z is -150.01. Listed types need transform.parent to be
    /// non-null.
    /// </summary>
    public static void ChangePosition(int skillType ,Transform transform)
    {
        if (skillType == 412)
        {
            Vector3 localPosition = transform.localPosition;
            localPosition.z = -0.15f;
            transform.localPosition = localPosition;
        }
        else
        {
            if (!skillLayerDic.ContainsKey(skillType))
            {
                Vector3 localPosition = transform.localPosition;
                localPosition.z = -0.15f;
                transform.localPosition = localPosition;
            }
            else
            {
                float objSkillZ = skillLayerDic[skillType];
                float objPlayerZ = transform.parent.localPosition.z;
                float objChangeZ = objSkillZ - objPlayerZ;
                Vector3 localPosition = transform.localPosition;
                localPosition.z = objChangeZ;
                transform.localPosition = localPosition;
            }
        }
    }
}

public class TitleSorter
{
    private static Dictionary<string, int> nk;
    /// <summary>
    /// Builds a baseline from mPlayerTitlePos: y plus 11, and z -0.005 when hidden or -100
    /// otherwise. A mount adds 29 more. Example: title y 80 on a mount gives baseline y 120, and a
    /// name label for the listed types at y 97.
    /// </summary>
    public static void AdjustTitle(DisplayObjectPlayer player, uint mParam)
    {
        Vector3 yOffset = new Vector3(player.mPlayerTitlePos.x, player.mPlayerTitlePos.y + 11, player.mPlayerTitlePos.z);

        if (player.HideObj)
        {
            yOffset = new Vector3(yOffset.x, yOffset.y, -0.005f);
        }
        else
        {
            yOffset = new Vector3(yOffset.x, yOffset.y, -100f);
        }

        // 骑乘状态
        if (player.IsOnMount())
        {
            yOffset = new Vector3(yOffset.x, yOffset.y + 29, yOffset.z);
        }
        // Only these object types move the name label and the VIP icon to 23 below the baseline;
        // for other types the name keeps its position, and all later labels are stacked from
        // wherever it is.
        if (player.mObjectType == 501 || player.mObjectType == 999 || player.mObjectType == 505 || player.mObjectType == 502 || player.mObjectType == 504) //怪物和玩家的Name显示的位置不一样
        {
            if (player.mTextName != null)
                player.mTextName.transform.localPosition = new Vector3(player.mTextName.transform.localPosition.x, yOffset.y - 23, yOffset.z);
            if (player.VipSprite != null)
                player.VipSprite.transform.localPosition = new Vector3((player.mTextName.width * 0.5f) * player.mTextName.transform.localScale.x + player.mTextName.transform.localPosition.x, yOffset.y - 23, player.VipSprite.transform.localPosition.z);
        }
        // "-1" stands when no ghost entry exists. Tags "0" or "1" enable the "title" placement
        // here and in IsChengZhuOrMengZhuActive; tag "2" marks the member case in
        // IsHuangChengMemberActive.
        string titleTag = "-1";
        lock (Global.mInterClient.mMap.mGhosts)
        {
            if (Global.mInterClient.mMap.mGhosts.ContainsKey(mParam.ToString()))
            {
                titleTag = Global.mInterClient.mMap.mGhosts[mParam.ToString()].mNamePre;
            }
        }

        // The guild name goes 22 above the name. Title and YuanShenLevel go 35 above the name, or
        // 35 above the guild name when present. YuanShenLevel then moves to 30 above the title
        // when that title is active. The title stays put unless the tag is "0" or "1".
        foreach (string key in player.headgearText.Keys)
        {
            GameObject headwear = player.headgearText[key];

            switch (key)
            {
                case "gangsName": // 公会头衔
                    Vector3 gangsPos = player.mTextName.transform.localPosition;
                    gangsPos.y += 22;
                    headwear.transform.localPosition = gangsPos;
                    break;
                case "title": // 城主或者盟主
                    if (titleTag.Equals("0") || titleTag.Equals("1"))
                    {
                        Vector3 titlePos = player.mTextName.transform.localPosition;
                        titlePos.y += 35;
                        if (IsGangsNameActive(player))
                        {
                            titlePos.y = player.GetGangsNameObj().transform.localPosition.y + 35;
                        }
                        headwear.transform.localPosition = titlePos;
                    }
                    break;
                case "YuanShenLevel": // 元神
                    Vector3 yuanshenPos = player.mTextName.transform.localPosition;
                    yuanshenPos.y += 35;
                    if (IsGangsNameActive(player))
                    {
                        yuanshenPos.y = player.GetGangsNameObj().transform.localPosition.y + 35;
                    }
                    if (IsChengZhuOrMengZhuActive(player, titleTag))
                    {
                        yuanshenPos.y = player.GetTitleObj().transform.localPosition.y + 30;
                    }
                    headwear.transform.localPosition = yuanshenPos;
                    break;
            }
        }

        // HpBar
        ShowHPBar(player);

        // 星级
        ShowStar(player, titleTag);

        // 勋章
        ShowMedal(player);

        // 战神之旗
        ShowZhanShen(player, mParam);

        // 皇城战
        ShowHuangChengMember(player, titleTag);

        // MainPoint
        ShowMainPoint(player, titleTag);
    }


    /// <summary>
    /// The "HP" text goes to x 25.6 and 20 above the HPBar entry. The active "HPBar" goes to x
    /// -32.44 and 20 above the name, or 20 above the guild name when present.
    /// </summary>
    private static void ShowHPBar(DisplayObjectPlayer player)
    {
        for (int i = 0; i < player.HpText.Count; i++)
        {
            if (player.HpText[i].name == "HP" && player.HpText[i].activeSelf)
            {
                Vector3 HPPos = player.mTextName.transform.localPosition;
                HPPos.x = 25.6f;
                HPPos.y = GetHpBarTransform(player).localPosition.y + 20;
                player.HpText[i].transform.localPosition = HPPos;
            }
            else if (player.HpText[i].name.Equals("HPBar") && player.HpText[i].activeSelf)
            {
                Vector3 HPPos = player.mTextName.transform.localPosition;
                HPPos.x = -32.44f;
                HPPos.y = HPPos.y + 20;
                if (IsGangsNameActive(player))
                {
                    HPPos.y = player.GetGangsNameObj().transform.localPosition.y + 20;
                }
                player.HpText[i].transform.localPosition = HPPos;
            }
        }
    }

    /// <summary>
    /// Skipped unless a star is set. Each later check overrides the earlier ones, so the star ends
    /// up above the highest present label. Example: guild name at 119 and yuanshen at 154, with no
    /// title, puts the star at 184.
    /// </summary>
    private static void ShowStar(DisplayObjectPlayer player, string titleTag)
    {
        if (!player.isSetStar)
        {
            return;
        }
        Vector3 starPos = player.mTextName.transform.localPosition;
        starPos.y += 35;
        if (IsGangsNameActive(player))
        {
            starPos.y = player.GetGangsNameObj().transform.localPosition.y + 35;
        }
        if (IsChengZhuOrMengZhuActive(player, titleTag))
        {
            starPos.y = player.GetTitleObj().transform.localPosition.y + 30;
        }
        if (IsYuanShenActive(player))
        {
            starPos.y = player.YuanshenLevel.transform.localPosition.y + 30;
        }
        player.setStar.transform.localPosition = starPos;
    }

    /// <summary>
    /// Puts the medal 8 units left of the name label's right half-width point and 3 above it, just
    /// in front in z, at a scale of 70.
    /// </summary>
    private static void ShowMedal(DisplayObjectPlayer player)
    {
        if (player.MedalSprite.gameObject.activeSelf && player.mTextName != null)
        {
            player.MedalSprite.transform.localPosition = new Vector3((player.mTextName.width * 0.5f) * player.mTextName.transform.localScale.x + player.mTextName.transform.localPosition.x - 8, player.mTextName.transform.localPosition.y + 3, player.mTextName.transform.localPosition.z - 0.001f);
            player.MedalSprite.transform.localScale = new Vector2(70f, 70f);
        }
    }

    /// <summary>
    /// The flag holder's shared ZhanShenTitle is used when this player is that holder; otherwise
    /// the player's own special title is used. Both branches pass this player's mParam as the id.
    /// </summary>
    private static void ShowZhanShen(DisplayObjectPlayer player, uint mParam)
    {
        if (mParam == GameMsgReceive.ZhanShenID && GameMsgReceive.ZhanShenTitle != null)
        {
            AdjustZhanShenPos(mParam, GameMsgReceive.ZhanShenTitle.transform, player);
        }
        else if (player.mZhanShenSpecialTitle != null)
        {
            AdjustZhanShenPos(mParam, player.mZhanShenSpecialTitle.transform,player);
        }
        
    }

    /// <summary>
    /// Returns early when no object with this id is in the mid layer or the transform is null; the
    /// cast to DisplayObjectPlayer throws for any other object type found. The tag is looked up by
    /// id, but positions come from objPlayer's labels, and the star adds one more level to the
    /// chain.
    /// </summary>
    private static void AdjustZhanShenPos(uint zhanShenID, Transform zhanshenTransform, DisplayObjectPlayer objPlayer)
    {
        DisplayObjectPlayer theZhanShenObj = (DisplayObjectPlayer)DisplayMap.mLayerMid.find_object(zhanShenID);
        if (theZhanShenObj == null)
        {
            return;
        }
        if (zhanshenTransform == null)
        {
            return;
        }
        
        string titleTag = "-1";
        lock (Global.mInterClient.mMap.mGhosts)
        {
            if (Global.mInterClient.mMap.mGhosts.ContainsKey(zhanShenID.ToString()))
            {
                titleTag = Global.mInterClient.mMap.mGhosts[zhanShenID.ToString()].mNamePre;
            }
        }

        Vector3 adjustedPos = objPlayer.mTextName.transform.localPosition;
        adjustedPos.y += 35;
        if (IsGangsNameActive(objPlayer))
        {
            adjustedPos.y = objPlayer.GetGangsNameObj().transform.localPosition.y + 35;
        }
        if (IsChengZhuOrMengZhuActive(objPlayer, titleTag))
        {
            adjustedPos.y = objPlayer.GetTitleObj().transform.localPosition.y + 30;
        }
        if (IsYuanShenActive(objPlayer))
        {
            adjustedPos.y = objPlayer.YuanshenLevel.transform.localPosition.y + 30;
        }
        if (objPlayer.isSetStar)
        {
            adjustedPos.y = objPlayer.setStar.transform.localPosition.y + 30;
        }
        zhanshenTransform.transform.localPosition = adjustedPos;
    }

    /// <summary>
    /// Runs only with a "title" label and tag "2". It moves the "title" label itself above every
    /// other label, going 33 above the flag when this player holds it.
    /// </summary>
    private static void ShowHuangChengMember(DisplayObjectPlayer player, string titleTag)
    {
        if (!IsHuangChengMemberActive(player, titleTag))
        {
            return;
        }
        Vector3 memberPos = player.mTextName.transform.localPosition;
        memberPos.y += 35;
        if (IsGangsNameActive(player))
        {
            memberPos.y = player.GetGangsNameObj().transform.localPosition.y + 35;
        }
        if (IsChengZhuOrMengZhuActive(player, titleTag))
        {
            memberPos.y = player.GetTitleObj().transform.localPosition.y + 30;
        }
        if (IsYuanShenActive(player))
        {
            memberPos.y = player.YuanshenLevel.transform.localPosition.y + 30;
        }
        if (player.isSetStar)
        {
            memberPos.y = player.setStar.transform.localPosition.y + 30;
        }
        if (IsZhanShenActive(player))
        {
            memberPos.y = GameMsgReceive.ZhanShenTitle.transform.localPosition.y + 33;
        }
        player.headgearText["title"].transform.localPosition = memberPos;
    }

    /// <summary>
    /// Runs only for the main player. The marker goes 25 above the highest present label, 20 above
    /// the flag, or 30 above the title object when the member title applies; the last check that
    /// matches wins.
    /// </summary>
    private static void ShowMainPoint(DisplayObjectPlayer player, string titleTag)
    {
        if (!player.mIsMain)
        {
            return;
        }
        Vector3 pointPos = player.mTextName.transform.localPosition;
        pointPos.y += 35;
        if (IsGangsNameActive(player))
        {
            pointPos.y = player.GetGangsNameObj().transform.localPosition.y + 35;
        }
        if (IsChengZhuOrMengZhuActive(player, titleTag))
        {
            pointPos.y = player.GetTitleObj().transform.localPosition.y + 25;
        }
        if (IsYuanShenActive(player))
        {
            pointPos.y = player.YuanshenLevel.transform.localPosition.y + 25;
        }
        if (player.isSetStar)
        {
            pointPos.y = player.setStar.transform.localPosition.y + 25;
        }
        if (IsZhanShenActive(player))
        {
            pointPos.y = GameMsgReceive.ZhanShenTitle.transform.localPosition.y + 20;
        }
        if (IsHuangChengMemberActive(player, titleTag))
        {
            pointPos.y = player.GetTitleObj().transform.localPosition.y + 30;
        }
        player.mMainPlayerTitle.transform.localPosition = pointPos;
    }

    /// <summary>
    /// Tests only whether the key exists, not whether that label's GameObject is active.
    /// </summary>
    private static bool IsGangsNameActive(DisplayObjectPlayer player)
    {
        return player.headgearText.ContainsKey("gangsName");
    }

    /// <summary>
    /// True only when some HpText entry named "HPBar" is active.
    /// </summary>
    private static bool IsHpBarActive(DisplayObjectPlayer player)
    {
        for (int i = 0; i < player.HpText.Count; i++)
        {
            if (player.HpText[i].name.Equals("HPBar") && player.HpText[i].activeSelf)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the first entry named "HPBar" whether or not it is active, or null when there is
    /// none.
    /// </summary>
    private static Transform GetHpBarTransform(DisplayObjectPlayer player)
    {
        for (int i = 0; i < player.HpText.Count; i++)
        {
            if (player.HpText[i].name == "HPBar")
            {
                return player.HpText[i].transform;
            }
        }
        return null;
    }

    private static bool IsChengZhuOrMengZhuActive(DisplayObjectPlayer player, string titleTag)
    {
        return player.headgearText.ContainsKey("title") && (titleTag.Equals("0") || titleTag.Equals("1"));
    }

    private static bool IsYuanShenActive(DisplayObjectPlayer player)
    {
        return player.headgearText.ContainsKey("YuanShenLevel");
    }
    //是否已经显示战神之旗头衔
    private static bool IsZhanShenActive(DisplayObjectPlayer player)
    {
        // Compares this player's id with the global flag holder's id and needs the shared title
        // object to exist.
        return player.mParam == GameMsgReceive.ZhanShenID && GameMsgReceive.ZhanShenTitle != null;
    }

    /// <summary>
    /// True for the member case: a "title" label is present and the tag is exactly "2".
    /// </summary>
    private static bool IsHuangChengMemberActive(DisplayObjectPlayer player, string titleTag)
    {
        return player.headgearText.ContainsKey("title") && titleTag.Equals("2");
    }
}
