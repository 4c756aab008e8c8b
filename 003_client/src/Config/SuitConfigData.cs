/*
 * Reads set rows into a public dictionary keyed by numeric id and returns a row by id. Each row
 * needs at least 14 tab-separated columns, and column 4 is never read. Gain values are kept as
 * unparsed text.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

public class SuitConfigData
{
    public Dictionary<int, SuitData> dataDic;

    /// <summary>
    /// The field is public, so outside code can read or replace the shared object that getSelf
    /// hands out.
    /// </summary>
    public static SuitConfigData instance;

    public SuitConfigData()
    {
        dataDic = new Dictionary<int, SuitData>();
    }

    public static SuitConfigData getSelf()
    {

        if (instance == null)
        {
            instance = new SuitConfigData();
        }

        return instance;
    }

    public SuitData getSuitData(int id)
    {
        // Throws KeyNotFoundException for an id not loaded by init.
        return dataDic[id];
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

                // Columns 0-3 and 5-13 are read by fixed position. Inserting or removing a column
                // in the file shifts every later field, and a shorter row throws
                // IndexOutOfRangeException.
                string[] strs = txt.Split('\t');
                SuitData data = new SuitData();

                data.id = System.Convert.ToInt32(strs[0]);

                data.name = strs[1];

                data.number = System.Convert.ToInt32(strs[2]);

                data.quality = System.Convert.ToInt32(strs[3]);

                //desc
                

                data.contain = strs[5];

                // Columns 6-9 fill gain_1..gain_4 and columns 10-13 fill gain_disc1..gain_disc4,
                // all as raw strings.
                data.gain_1 = strs[6];

                data.gain_2 = strs[7];

                data.gain_3 = strs[8];

                data.gain_4 = strs[9];

                data.gain_disc1 = strs[10];

                data.gain_disc2 = strs[11];

                data.gain_disc3 = strs[12];

                data.gain_disc4 = strs[13];

                // A repeated id throws ArgumentException.
                dataDic.Add(data.id, data);
            }
        
    }

    
}

public class SuitData
{
    public int id;

    public string name;

    public int number;

    public int quality;

    public string contain;

    public string gain_1;

    public string gain_2;

    public string gain_3;

    public string gain_4;

    public string gain_disc1;

    public string gain_disc2;

    public string gain_disc3;

    public string gain_disc4;
}
