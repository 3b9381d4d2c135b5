// Stand-in for the NGUI widgets that the scripts use, not NGUI: widgets hold their values and
// draw nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight
    }

    public Color color = new Color(1f, 1f, 1f);
    public int width = 100;
    public int height = 100;
    public Pivot pivot = Pivot.Center;

    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }

    /// <summary>
    /// Does nothing in this stub; NGUI's widget rounds its position and scale to whole pixels here.
    /// </summary>
    public virtual void MakePixelPerfect()
    {
    }
}

public class UILabel : UIWidget
{
    public string text;
}

public class UISprite : UIWidget
{
    public UIAtlas atlas;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;

    public override void MakePixelPerfect()
    {
        if (mainTexture != null)
        {
            width = mainTexture.width;
            height = mainTexture.height;
        }
    }
}

public class UIAtlas : MonoBehaviour
{
}

public class UIFont : MonoBehaviour
{
}
