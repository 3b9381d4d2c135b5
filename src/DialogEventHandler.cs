/*
 * Holds the settings for one dialog button (its event name, rectangle, font size, sprite names and
 * background text offsets) and declares the handler that receives event strings.
 */
using UnityEngine;

public struct DialogButtonDetail
{
    public string buttonevent;  //事件
    public int x, y, w, h;      //按钮坐标及大小
    public int isChange;          //是否大小调整 (0:不调整)
    public int fontsize;        //字体的大小
    public string spname;       //上面的字
    public string text;         //文字容器
    public string alname;       //charactermap
    public string bgname;
    public string bgAtlas;
    public float bgSpriteOffsetX; //按钮背景内部文字X偏移量
    public float bgSpriteOffsetY; //按钮背景内部文字Y偏移量
}

public interface DialogEventHandler
{
    /// <summary>
    /// The sender is typed as object, so implementers must cast it to whatever type raised the
    /// event.
    /// </summary>
    void handle(string event_link, object sender);
}
