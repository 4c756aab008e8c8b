using System;
using System.Collections.Generic;

public class virtrualBattleJuqingConfigData
{
    private static virtrualBattleJuqingConfigData instance = null;

    private Dictionary<int, virtrualBattleJuqingConfig> DataDC = null;

    public static virtrualBattleJuqingConfigData GetSelf()
    {
        if (instance == null)
        {
            instance = new virtrualBattleJuqingConfigData();
        }
        return instance;
    }

    /// <summary>
    /// init must run first. Before that DataDC is null and this throws NullReferenceException.
    /// </summary>
    public virtrualBattleJuqingConfig getTheData(int ID)
    {
        if (GetSelf().DataDC.ContainsKey(ID))
        {
            return DataDC[ID];
        }
        return null;
    }

    public void init(string[] txts)
    {
        if (DataDC == null)
            DataDC = new Dictionary<int, virtrualBattleJuqingConfig>();
        // The first two lines are headers.
        for (int i = 2; i < txts.Length; i++)
        {
            {
                string str = txts[i];
                string[] strs = str.Split('\t');
                // Every row needs exactly five tab columns, and an empty line fails this check
                // too. The first failing row stops loading, keeping only the rows already added.
                if (strs.Length != 5)
                {
                    game.log.Log.LogError("读取剧情配置文件出现错误，长度不相符");
                    return;
                }
                virtrualBattleJuqingConfig temp = new virtrualBattleJuqingConfig();
                temp.ID = Convert.ToInt32(strs[0]);
                temp.LeftPictrueName = strs[1];
                temp.RightPitrueName = strs[2];
                // Each part after a '#' is one entry: its leading digits are the key and the rest
                // is the text. "#12Hi#3Bye" gives {12: "Hi", 3: "Bye"}. Anything before the first
                // '#' is ignored.
                string[] leftStr = strs[3].Split('#');
                for (int j = 1; j < leftStr.Length; j++)
                {
                    char[] cs = leftStr[j].ToCharArray();
                    // An entry shorter than two characters ends the whole load, dropping this row
                    // and all later ones.
                    if (cs.Length < 2)
                        return;
                    string leftLH = "";
                    bool isWords = false;
                    string leftWords = "";
                    for (int k = 0; k < cs.Length; k++)
                    {
                        // Once a non-digit appears, later digits stay in the text: "12a3" gives
                        // key 12 and text "a3".
                        if (Char.IsNumber(cs[k]) && !isWords)
                        {
                            leftLH += cs[k].ToString();
                        }
                        else if (!isWords && !Char.IsNumber(cs[k]))
                        {
                            isWords = true;
                            leftWords += cs[k].ToString();
                        }
                        else if (isWords)
                        {
                            leftWords += cs[k].ToString();
                        }
                    }
                    // An entry with no leading digits throws on the empty key, and a repeated key
                    // throws on Add.
                    temp.LeftDL.Add(Convert.ToInt32(leftLH), leftWords);
                }
                string[] rightStr = strs[4].Split('#');
                for (int j = 1; j < rightStr.Length; j++)
                {
                    char[] cs = rightStr[j].ToCharArray();
                    if (cs.Length < 2)
                        return;
                    string rightLH = "";
                    bool isWords = false;
                    string rightWords = "";
                    for (int k = 0; k < cs.Length; k++)
                    {
                        if (Char.IsNumber(cs[k]) && !isWords)
                        {
                            rightLH += cs[k].ToString();
                        }
                        else if (!isWords && !Char.IsNumber(cs[k]))
                        {
                            isWords = true;
                            rightWords += cs[k].ToString();
                        }
                        else if (isWords)
                        {
                            rightWords += cs[k].ToString();
                        }
                    }
                    temp.RightDL.Add(Convert.ToInt32(rightLH), rightWords);
                }
                // A repeated ID throws ArgumentException.
                DataDC.Add(temp.ID, temp);
            }
        }
    }
}
