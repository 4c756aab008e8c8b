public partial class QiYuItem
{
    /// <summary>
    /// QiYuResponse uses this as a dictionary key, so ids must be distinct.
    /// </summary>
    public string id;
    public int time;
    public bool hasActive;
    public int weight;
}
