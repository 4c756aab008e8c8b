/// <summary>
/// A success flag, a free-time count and a position id, ints starting at -1.
/// </summary>
public class FreeChoujiangResponseInfo
{
    public bool isSuccess;
    public int CurrentFreeTime = -1;
    public int PositionID = -1;
}
