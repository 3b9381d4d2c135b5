/// <summary>
/// Route node; F is not recomputed, so reset it after changing G or H.
/// </summary>
public class Check
{
    public int G; // 当前格子距离起始点的距离  
    public int H; // 当前格子距离重点的距离  
    public int F; // 当前格子的估值，G+H  
    public Check Father; // 当前格子的父节点  
    public int x, y, id; // 当前格子坐标  
}
