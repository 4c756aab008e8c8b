/*
 * Parses level reward rows into a dictionary keyed by level. While doing so it records the first
 * level, in file order, whose vip column is not -1.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


public class LevelAwardConfigData
{
    private static LevelAwardConfigData shop;
    public Dictionary<int, LevelAwardData> data;
    private bool hadSet;//是否已经设置较低vip领取
    public int FirstViPAward = -1;//第一个vip领取

    public LevelAwardConfigData()
    {
        data = new Dictionary<int, LevelAwardData>();
    }
    public static LevelAwardConfigData getSelf()
    {
        if (shop == null)
        {
            shop = new LevelAwardConfigData();
        }
        return shop;
    }


    public void init(string[] txts)
    {
            for (int i = 2; i < txts.Length; i++)
            {
                string txt = txts[i];
                if (txt.Length == 0)
                {
                    continue;
                }
                string[] strs = txt.Split('\t');
                LevelAwardData levelData = new LevelAwardData();
                levelData.lv = Convert.ToInt16(strs[0]);
                // All three columns go through ToInt16, so any value above 32767 throws
                // OverflowException.
                levelData.gold = Convert.ToInt16(strs[1]);
                levelData.vip = Convert.ToInt16(strs[2]);
                // hadSet lets only the first qualifying row count. For example, levels 1, 2, 3
                // with vip -1, -1, 3 set FirstViPAward to 3. It stays -1 if every row has vip -1.
                if (!hadSet && levelData.vip != -1)
                {
                    hadSet = true;
                    FirstViPAward = levelData.lv;
                }
                // A repeated level throws ArgumentException.
                data.Add(levelData.lv, levelData);

       }

    }
}
