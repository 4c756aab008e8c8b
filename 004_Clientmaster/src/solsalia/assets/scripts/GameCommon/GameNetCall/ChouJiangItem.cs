/// <summary>
/// Three int fields, each starting at -1 until assigned.
/// </summary>
public class ChouJiangItem
{
    public int PositionId = -1;
    public int GoodsId = -1;
    public int Number = -1;
}
