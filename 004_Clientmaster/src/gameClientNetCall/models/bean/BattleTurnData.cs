/// <summary>
/// Holds one turn's number and its BattleData list, which the constructor creates empty.
/// </summary>
public class BattleTurnData
{
    public int turnNum;
    public System.Collections.ArrayList turnList;
    public BattleTurnData()
    {
        turnList = new System.Collections.ArrayList();
    }
}
