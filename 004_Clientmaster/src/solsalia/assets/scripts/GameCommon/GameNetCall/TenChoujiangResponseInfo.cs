/*
 * A success flag plus a list of position ids, empty by default.
 */
using System.Collections.Generic;

public class TenChoujiangResponseInfo
{
    public bool isSuccess;
    public List<int> PositonIDs = new List<int>();
}
