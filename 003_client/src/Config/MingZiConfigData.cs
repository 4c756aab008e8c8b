/*
 * Collects two independent word lists from a two-column table. getName joins one randomly picked
 * entry from each list to make a name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


public class MingZiConfigData
{
    private static MingZiConfigData instance;

    public List<string> xingDic;

    public List<string> mingDic;

    public MingZiConfigData()
    {
        xingDic = new List<string>();
        mingDic = new List<string>();

    }

    public static MingZiConfigData getSelf()
    {


        if (instance == null)
        {
            instance = new MingZiConfigData();
        }

        return instance;

    }

    /// <summary>
    /// Next(0, Count) excludes Count, so every index is valid for a non-empty list. If either list
    /// is empty, Next returns 0 and the list index throws ArgumentOutOfRangeException.
    /// </summary>
    public string getName()
    {
        System.Random ran = new System.Random();
        int xingID = ran.Next(0, xingDic.Count);
        int mingID = ran.Next(0, mingDic.Count);

        string xing = xingDic[xingID];
        string ming = mingDic[mingID];

        return xing + ming;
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

            // Blank or whitespace cells are skipped per column, so the two lists can end up with
            // different lengths. A row containing no tab throws on strs[1].
            if (strs[0] != null && strs[0].Trim() != "")
            {
                xingDic.Add(strs[0]);
            }

            if (strs[1] != null && strs[1].Trim() != "")
            {
                mingDic.Add(strs[1]);
            }

        }

    }
}
