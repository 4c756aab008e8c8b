/*
 * Keeps one lazily created instance that parses level rows into DaGuanQiaData keyed by id and
 * counts how many rows it accepted. A row is dropped entirely when column 7 is exactly "-1".
 * Otherwise semicolon lists become int arrays, column 7 becomes comma-split coordinates, and
 * reward columns 11 to 13 become star reward lists stored under difficulties 1, 2 and 3.
 * getDaGuanQiaData indexes directly, so an unknown id throws.
 */
using System;
using System.Collections.Generic;


public class DaGuanQiaConfigData
{
    public Dictionary<int, DaGuanQiaData> dataDic;

    private static DaGuanQiaConfigData instance = null;

    private int _count;

    /// <summary>
    /// Counts accepted rows, including ones that replaced an earlier row with the same id, so it
    /// can exceed dataDic.Count; skipped rows are not counted.
    /// </summary>
    public int count
    {
        get { return _count; }
    }

    public DaGuanQiaConfigData()
    {
        dataDic = new Dictionary<int, DaGuanQiaData>();
    }

    public static DaGuanQiaConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new DaGuanQiaConfigData();
        }
        return instance;
    }

    public DaGuanQiaData getDaGuanQiaData(int id)
    {
        return dataDic[id];
    }

    public void init(string[] txts)
    {
        for (int i = 2; i < txts.Length; i++)
        {
            string now = txts[i];

            if (now.Length == 0)
                continue;
            string[] now2 = now.Split('\t');

            if (now2[7].Equals("-1"))
            {
                continue;
            }

            DaGuanQiaData nowData = new DaGuanQiaData();

            nowData.id = int.Parse(now2[0]);
            nowData.name = now2[1];
            nowData.preorderId = int.Parse(now2[2]);
            nowData.fuBenIcon = now2[3];
            // "-1" gives an empty array; otherwise "3;5;8" gives [3,5,8], and any non-numeric part
            // makes int.Parse throw.
            nowData.puTongLine =  now2[4] == "-1" ? new int[] { } : Array.ConvertAll<string,int>(now2[4].Split(';'), s => int.Parse(s));

            nowData.gaoShouLine = now2[5] == "-1" ? new int[] { } : Array.ConvertAll<string, int>(now2[5].Split(';'), s => int.Parse(s));
            nowData.zongShiLine = now2[6] == "-1" ? new int[] { } : Array.ConvertAll<string, int>(now2[6].Split(';'), s => int.Parse(s));
            // Coordinates stay as strings split on commas, for example "120,45" gives two entries.
            nowData.mapCoordinates = now2[7].Split(',');
            // Unlike the three line columns, difficulty has no "-1" shortcut, so every part must
            // parse as an integer.
            nowData.difficulty = Array.ConvertAll<string, int>(now2[8].Split(';'), s => int.Parse(s));
            nowData.suggest = now2[9].Split(';');
            nowData.leiXing = Convert.ToInt32(now2[10]);
            //--------------------------0星-3星奖励--------11-14---------------------------------------// 
            nowData.DiffcultyToStarsAwards.Clear();
            //普通
            List<StarsAward> tempStarsAwards1 = new List<StarsAward>();
            // Any value starting with "-1" means no rewards; otherwise each ';' item is
            // "id_number", so "1001_2;1002_5" yields (1001,2) and (1002,5), and an item without
            // '_' throws on index 1.
            if (!now2[11].StartsWith("-1"))
            {
                foreach (string tempAwardId in now2[11].Split(';'))
                {
                    StarsAward awardItem = new StarsAward();
                    awardItem.id = Convert.ToInt32(tempAwardId.Split('_')[0]);
                    awardItem.number = Convert.ToInt32(tempAwardId.Split('_')[1]);
                    tempStarsAwards1.Add(awardItem);
                }
            }
            // Keys 1, 2 and 3 are always added, possibly with empty lists, so callers can look up
            // every difficulty.
            nowData.DiffcultyToStarsAwards.Add(1, tempStarsAwards1);
            //高手
            List<StarsAward> tempStarsAwards2 = new List<StarsAward>();
            if (!now2[12].StartsWith("-1"))
            {
                foreach (string tempAwardId in now2[12].Split(';'))
                {
                    StarsAward awardItem = new StarsAward();
                    awardItem.id = Convert.ToInt32(tempAwardId.Split('_')[0]);
                    awardItem.number = Convert.ToInt32(tempAwardId.Split('_')[1]);
                    tempStarsAwards2.Add(awardItem);
                }
            }
            nowData.DiffcultyToStarsAwards.Add(2, tempStarsAwards2);
            //宗师
            List<StarsAward> tempStarsAwards3 = new List<StarsAward>();
            if (!now2[13].StartsWith("-1"))
            {
                foreach (string tempAwardId in now2[13].Split(';'))
                {
                    StarsAward awardItem = new StarsAward();
                    awardItem.id = Convert.ToInt32(tempAwardId.Split('_')[0]);
                    awardItem.number = Convert.ToInt32(tempAwardId.Split('_')[1]);
                    tempStarsAwards3.Add(awardItem);
                }
            }
            nowData.DiffcultyToStarsAwards.Add(3, tempStarsAwards3);
            //-------------------------------------------------------------------------------------//

            dataDic[nowData.id] = nowData;
            // Reached only by rows that passed the column 7 check and parsed fully.
            _count++;
        }
    }
}

public class DaGuanQiaData
{
    public int id;
    public string name;
    public int preorderId;//相应主城功能id
    public string fuBenIcon;

    public int[] puTongLine;
    public int[] gaoShouLine;
    public int[] zongShiLine;

    public string[] mapCoordinates;
    public int[] difficulty;
    public string[] suggest;
    public int leiXing;
    public Dictionary<int, List<StarsAward>> DiffcultyToStarsAwards = new Dictionary<int, List<StarsAward>>();//难度对应奖励
}
/// <summary>
/// One reward item split from "id_number".
/// </summary>
public class StarsAward
{
    public int id;
    public int number;

}
