/*
 * Loads text entries keyed by a string id from tab-separated lines into one shared dictionary,
 * whose owner getSelf creates on first use.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


public class LanguageConfigData
{
    static LanguageConfigData instance;

    public Dictionary<string, LanguageData> dataDic;

    public LanguageConfigData()
    {
        dataDic = new Dictionary<string, LanguageData>();
    }

    public static LanguageConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new LanguageConfigData();
        }

        return instance;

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

            // Rows with fewer than three columns are dropped silently instead of throwing on
            // strs[2].
            if (strs.Length <= 2)
            {
                continue;
            }

            LanguageData data = new LanguageData();

            data.id = strs[0];
            data.cont = strs[1];
            data.type = strs[2];
            // contLast begins as a copy of cont, and nothing in this file changes it later.
            data.contLast = data.cont;
            // A repeated id throws ArgumentException.
            dataDic.Add(data.id, data);



        }

        
    }

   

}
