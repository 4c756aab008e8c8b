/**
 * 吃面路子
 */
public class EatNodleData
{
    public int TimeID = -1;
    public int status = -1;

    /// <summary>
    /// Both fields are set at once, replacing their -1 defaults.
    /// </summary>
    public EatNodleData(int _timeId, int _status)
    {
        TimeID = _timeId;
        status = _status;
    }
}
