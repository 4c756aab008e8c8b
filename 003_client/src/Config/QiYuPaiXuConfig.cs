/*
 * Loads activity ordering rows into a dictionary keyed by the activity id string and returns a row
 * by that key. An unknown key returns null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


/// <summary>
/// 奇遇活动排序配置数据
/// </summary>
public class QiYuPaiXuConfigData
{
    private static QiYuPaiXuConfigData shop;

    public Dictionary<string, QiYuPaiXuData> data;
    public QiYuPaiXuConfigData()
    {
        data = new Dictionary<string, QiYuPaiXuData>();
    }

    public static QiYuPaiXuConfigData getSelf()
    {
        if (shop == null)
        {
            shop = new QiYuPaiXuConfigData();
        }
        return shop;
    }

    /// <summary>
    /// 根据持久化的数据获取排序数据
    /// </summary>
    /// <param name="activityId"></param>
    /// <returns></returns>
    public QiYuPaiXuData getQiYuPaiXuData(string activityId)
    {
        // ContainsKey avoids a KeyNotFoundException for unknown ids. A null activityId would still
        // throw ArgumentNullException.
        if (data == null || !data.ContainsKey(activityId))
        {
            return null;
        }

        return data[activityId];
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
            QiYuPaiXuData paiXuData = new QiYuPaiXuData();

            // id goes through ToInt16, so values past 32767 overflow, while both weights use
            // ToInt32.
            paiXuData.id = Convert.ToInt16(strs[0]);
            paiXuData.activeId = strs[1];
            paiXuData.name = strs[2];
            paiXuData.realWeight = Convert.ToInt32(strs[3]);
            paiXuData.normalWeight = Convert.ToInt32(strs[4]);

            // Rows are keyed by activeId, not by the numeric id, and a repeated activity id throws
            // ArgumentException.
            data.Add(paiXuData.activeId, paiXuData);
        }
    }
}
