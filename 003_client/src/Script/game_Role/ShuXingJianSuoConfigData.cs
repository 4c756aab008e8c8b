/*
 * Indexes attribute rows in two ways, by trimmed string key and by numeric id, and both maps share
 * the same ShuXingJianSuoData objects. Both single-row lookups return null on a miss. A repeated
 * key makes init throw, while a repeated id just leaves the first row in the id map.
 * getShuXingIdData() with no argument hands out the live id map itself.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


public class ShuXingJianSuoConfigData
{
    private static ShuXingJianSuoConfigData shop;
    public Dictionary<string, ShuXingJianSuoData> data;
    private Dictionary<int, ShuXingJianSuoData> shuXingidData;
    public ShuXingJianSuoConfigData()
    {
        data = new Dictionary<string, ShuXingJianSuoData>();
        shuXingidData = new Dictionary<int, ShuXingJianSuoData>();
    }

    /// <summary>
    /// Returns the live id map, creating an empty one only if the field was null.
    /// </summary>
    public Dictionary<int, ShuXingJianSuoData> getShuXingIdData()
    {
        if (shuXingidData == null)
        {
            shuXingidData = new Dictionary<int, ShuXingJianSuoData>();
        }
        return shuXingidData;
    }


    public ShuXingJianSuoData getShuXingKeyData(string key)
    {
        if (data == null)
        {
            return null;
        }

        if (!data.ContainsKey(key))
        {
            return null;
        }

        return data[key];
    }

    /// <summary>
    /// 根据属性id属性key
    /// </summary>
    /// <returns></returns>
    public ShuXingJianSuoData getShuXingIdData(int id){
        if (shuXingidData == null)
        {
            return null;
        }

        if (!shuXingidData.ContainsKey(id))
        {
            return null;
        }

        return shuXingidData[id];
    }

    

    public static ShuXingJianSuoConfigData getSelf()
    {
        if (shop == null)
        {
            shop = new ShuXingJianSuoConfigData();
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
            ShuXingJianSuoData shuXingData = new ShuXingJianSuoData();
            shuXingData.id = Int32.Parse(strs[0]);			//属性ID
            // isPer is true only for the exact text '1'. '1 ' or ' 1' count as false.
            shuXingData.isPer = (strs[1] == "1")?true:false;
			shuXingData.show = strs[2];
            shuXingData.desc = strs[3];
            // Trimming strips surrounding whitespace, including a trailing '\r', so lookups by key
            // must use the trimmed text.
            shuXingData.key = strs[4].Trim();
            // A repeated key throws ArgumentException.
            data.Add(shuXingData.key, shuXingData);

            // A later row with an id already seen can be reached only by its key. For example,
            // rows with id 5 and keys a then b make id 5 return the row keyed a.
            if (!shuXingidData.ContainsKey(shuXingData.id))
            {
                shuXingidData.Add(shuXingData.id, shuXingData);
            }
        }
    }
}

public class ShuXingJianSuoData
{
    public int id;
    public bool isPer;
    public string show;
    public string desc;
    public string key;
}
