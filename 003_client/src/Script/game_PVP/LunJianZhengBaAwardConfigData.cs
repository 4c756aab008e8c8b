/*
 * Splits reward rows into two dictionaries by type. Type 1 goes to the ranking table, and every
 * other type goes to the level table. Keys are 1-based positions within each table in file order,
 * not the row id, so both getters take a position. Either getter throws KeyNotFoundException for a
 * position past the loaded count.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


/// <summary>
/// 争霸奖励配置数据
/// </summary>
public class LunJianZhengBaAwardConfigData
{
    private static LunJianZhengBaAwardConfigData instance;
    private Dictionary<int, ZhengBaAwardData> paiMingDataDic;   //排名数据
    private Dictionary<int, ZhengBaAwardData> levelDataDic;     //轮回数据

    public LunJianZhengBaAwardConfigData()
    {
        paiMingDataDic = new Dictionary<int,ZhengBaAwardData>();
        levelDataDic = new Dictionary<int, ZhengBaAwardData>();
    }

    public static LunJianZhengBaAwardConfigData getSelf()
    {

        if (instance == null)
        {
            instance = new LunJianZhengBaAwardConfigData();
        }
        return instance;
    }

    public ZhengBaAwardData getPaiMingZhengBaAward(int id)
    {
        return paiMingDataDic[id];
    }

    public ZhengBaAwardData getLevelZhengBaAward(int id)
    {
        return levelDataDic[id];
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

            ZhengBaAwardData data = new ZhengBaAwardData();
            data.id = int.Parse(strs[0]);
            data.type = int.Parse(strs[1]);
            data.condition = int.Parse(strs[2]);
            data.totalNum = int.Parse(strs[3]);
            // The item column is kept as raw text and not parsed here.
            data.item = strs[4];

            // For example, rows with types 1, 2, 1 get ranking keys 1 and 2 and level key 1. A
            // type of 3 or 0 also lands in the level table.
            if (data.type == 1)     //排名
            {
                // Count + 1 keeps keys dense from 1. If init runs again, numbering continues after
                // the rows already stored instead of failing on a duplicate.
                int key = paiMingDataDic.Count + 1;
                paiMingDataDic.Add(key, data);
            }
            else                    //轮回
            {
                int key = levelDataDic.Count + 1;
                levelDataDic.Add(key, data);
            }
        }
    }
}

/// <summary>
/// 争霸奖励数据
/// </summary>
public class ZhengBaAwardData
{
    public int id;          //id
    public int type;        //类型  1:排名   2:轮回
    public int condition;   //排名次数或轮回层数
    public int totalNum;    //可领取次数
    public string item;     //物品数据
}
