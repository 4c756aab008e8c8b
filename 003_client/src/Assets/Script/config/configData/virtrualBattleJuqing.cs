/*
 * Plain data holder: an ID, one picture name per side, and an int-keyed string dictionary for each
 * side.
 */
using System.Collections.Generic;

public class virtrualBattleJuqingConfig
{
    public int ID = -1;
    public string LeftPictrueName = "";
    public string RightPitrueName = "";
    public Dictionary<int, string> LeftDL = new Dictionary<int, string>();
    public Dictionary<int, string> RightDL = new Dictionary<int, string>();
}
