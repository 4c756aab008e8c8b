/*
 * Maps string ids to icon names read from tab-separated lines and stores them in one shared
 * dictionary. LunJianIconData is used only as a temporary holder while a row is parsed.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

public class LunJianIconConfigData
{
    public Dictionary<string, string> data;

    private static LunJianIconConfigData instance;
    public LunJianIconConfigData()
    {
        data = new Dictionary<string, string>();

    }

    public static LunJianIconConfigData getSelf()
    {


        if (instance == null)
        {
            instance = new LunJianIconConfigData();
        }

        return instance;

    }

    public void init(string[] txts)
    {

        // The first two lines are not parsed, and empty lines are skipped.
        for (int i = 2; i < txts.Length; i++)
        {
            string txt = txts[i];

            if (txt.Length == 0)
            {
                continue;
            }


            string[] strs = txt.Split('\t');

            LunJianIconData Data = new LunJianIconData();

            Data.getId = strs[0];
            Data.icon = strs[1];

            // Only the two strings are stored, not the holder object. A repeated id throws
            // ArgumentException.
            data.Add(Data.getId, Data.icon);
        }

    }

    
}

public class LunJianIconData
{
    public string getId;
    public string icon;
}
