/// <summary>
/// A name plus goods id and number; the ints start at -1.
/// </summary>
public class ChouJiangPerson
{
    public string name = "";
    public int GoodsId = -1;
    public int Number = -1;
}
