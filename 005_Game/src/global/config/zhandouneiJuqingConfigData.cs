/*
 * Parses each tab-separated row into a zhandouneiJuqingConfig that holds two picture names and two
 * maps from number to line, stored by ID in the one instance GetSelf creates. init reads the fixed
 * columns, then hands the two dialogue cells to readDuiBai, which fills the record's own LeftDL
 * and RightDL in place; getTheData returns null for unknown IDs.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 战斗内剧情配置表：左右两边的头像和对白（对白格式同 virtrualBattleJuqingConfigData："#序号对白#序号对白"）
/// </summary>
public class zhandouneiJuqingConfigData
{
    private static zhandouneiJuqingConfigData instance = null;

    private Dictionary<int, zhandouneiJuqingConfig> DataDC = new Dictionary<int, zhandouneiJuqingConfig>();

    public static zhandouneiJuqingConfigData GetSelf()
    {
        if (instance == null)
        {
            instance = new zhandouneiJuqingConfigData();
        }
        return instance;
    }

    public zhandouneiJuqingConfig getTheData(int ID)
    {
        if (DataDC.ContainsKey(ID))
        {
            return DataDC[ID];
        }
        return null;
    }

    public void init(string[] txts)
    {
        for (int i = 2; i < txts.Length; i++)
        {
            string str = txts[i];
            if (str.Length == 0)
                continue;
            string[] strs = str.Split('\t');
            zhandouneiJuqingConfig temp = new zhandouneiJuqingConfig();
            temp.ID = Convert.ToInt32(strs[0]);
            temp.LeftPictrueName = strs[1];
            temp.RightPitrueName = strs[2];
            readDuiBai(strs[3], temp.LeftDL);
            readDuiBai(strs[4], temp.RightDL);
            DataDC.Add(temp.ID, temp);
        }
    }

    // "#1你好#3再见" → {1:你好, 3:再见}
    private void readDuiBai(string str, Dictionary<int, string> dl)
    {
        string[] items = str.Split('#');
        // Index 0 holds whatever precedes the first '#', so it is dropped; a segment with no
        // leading digits is skipped, so "#2a#b#5" yields {2: "a", 5: empty string}.
        for (int j = 1; j < items.Length; j++)
        {
            int k = 0;
            while (k < items[j].Length && Char.IsNumber(items[j][k]))
                k++;
            if (k == 0)
                continue;
            // A number repeated within one cell makes Dictionary.Add throw, and a digit run beyond
            // int range makes Convert.ToInt32 throw OverflowException.
            dl.Add(Convert.ToInt32(items[j].Substring(0, k)), items[j].Substring(k));
        }
    }
}

public class zhandouneiJuqingConfig
{
    public int ID;
    public string LeftPictrueName;
    public string RightPitrueName;
    public Dictionary<int, string> LeftDL = new Dictionary<int, string>();//序号→左边的对白
    public Dictionary<int, string> RightDL = new Dictionary<int, string>();//序号→右边的对白
}
