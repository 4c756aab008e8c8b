/// <summary>
/// A success flag and one position id, which starts at -1.
/// </summary>
public class OneChoujiangResponseInfo
{
    public bool isSuccess;
    public int PositionID = -1;
}
