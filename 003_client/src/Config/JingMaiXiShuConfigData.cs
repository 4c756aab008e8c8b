/*
 * Parses tab-separated rows, each a quality value and two float coefficients, into a shared
 * dictionary keyed by that quality. getSelf creates the dictionary's owner on its first call.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


public class JingMaiXiShuConfigData
{

    private static JingMaiXiShuConfigData shop;
    public Dictionary<int, JingMaiXiShuData> data;
    public JingMaiXiShuConfigData()
    {
        data = new Dictionary<int, JingMaiXiShuData>();
    }
    public static JingMaiXiShuConfigData getSelf()
    {
        if (shop == null)
        {
            shop = new JingMaiXiShuConfigData();
        }
        return shop;
    }

    public void init(string[] txts)
    {
                // Parsing starts at index 2, so the first two lines are never parsed. Empty lines
                // are skipped, but a row with fewer than three columns throws
                // IndexOutOfRangeException.
                for (int i = 2; i < txts.Length; i++)
                {
                    string txt = txts[i];
                    if (txt.Length == 0)
                    {
                        continue;
                    }
                    string[] strs = txt.Split('\t');
                    JingMaiXiShuData jinMaiData = new JingMaiXiShuData();                  

                    // Convert.ToInt16 throws OverflowException outside -32768..32767, even though
                    // the field and key are int.
                    jinMaiData.pinZhi = Convert.ToInt16(strs[0]);
                    jinMaiData.xiShu = Convert.ToSingle(strs[1]);
                    jinMaiData.hpXiShu = Convert.ToSingle(strs[2]);

                    // Add throws ArgumentException on a repeated pinZhi, so a second init on the
                    // same instance fails at its first row.
                    data.Add(jinMaiData.pinZhi, jinMaiData);
                }
    }
}
public class JingMaiXiShuData
{
    public int pinZhi;
    public float xiShu;
    public float hpXiShu;
}
