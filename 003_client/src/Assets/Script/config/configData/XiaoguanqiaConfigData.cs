/*
 * Turns a tab-separated table of stage rows into XiaoGuanQiaData records held in one shared
 * instance reached through getSelf. init skips the first two lines and blank lines. It reads each
 * remaining row by fixed column position, stores the record in dataDic under its id and appends
 * its yinXiao column to a list. getXiaoGuanQiaData reads records back by id, and getRandomYinYue
 * picks one entry of that list at random. Both lookups return nothing useful until init has run,
 * and init adds to what is already stored rather than clearing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

public class XiaoGuanQiaConfigData
{
    /// <summary>
    /// Created on the first getSelf call and reused by every later call.
    /// </summary>
    private static XiaoGuanQiaConfigData instance;

    static System.Converter<string, int> intConverter = (string s) =>
    {
        return int.Parse(s);
    };
    /// <summary>
    /// Both float converters parse with the invariant culture, so "0.5" means one half whatever the
    /// device locale; they feed the semicolon-separated ratio columns 19 and 20.
    /// </summary>
    static System.Converter<string, float> jingYanConverter = (string s) =>
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    };
    static System.Converter<string, float> yinLiangConverter = (string s) =>
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    };
    public Dictionary<int, XiaoGuanQiaData>
        dataDic;
    /// <summary>
    /// Gets column 28 of every parsed row in file order, duplicates and empty values included, so a
    /// value found on three rows is three times as likely to be picked.
    /// </summary>
    private List<string> allYinYue;
    public XiaoGuanQiaConfigData()
    {
        dataDic =
            new Dictionary<int, XiaoGuanQiaData
            >();
        allYinYue = new List<string>();
    }
    public static XiaoGuanQiaConfigData getSelf()
    {
        if (instance == null)
        {
            instance =
                new XiaoGuanQiaConfigData();
        }
        return instance;
    }

    /// <summary>
    /// Uses the dictionary indexer, so an id that init never stored throws KeyNotFoundException
    /// instead of returning null.
    /// </summary>
    public XiaoGuanQiaData
        getXiaoGuanQiaData(int id)
    {
        return dataDic[id];
    }

    /// <summary>
    /// Returns an empty string when nothing has been loaded; otherwise Next(0, Count) yields an
    /// index from 0 to Count-1, for example 0 to 3 for four entries.
    /// </summary>
    public string getRandomYinYue()
    {
        if (allYinYue != null && allYinYue.Count > 0)
        {
            System.Random r = new System.Random();
            int index = r.Next(0, allYinYue.Count);
            return allYinYue[index];
        }
        return string.Empty;
    }

    public void init(string[] txts)
    {
        // Starts at 2 because the first two lines are header rows; blank lines are skipped, but
        // any other row needs at least 29 tab-separated columns.
        for (int i = 2; i < txts.Length; i++)
        {
            string str = txts[i];
            /* 有空行 */
            if (str.Length == 0)
            {
                continue;
            }
            string[] lineDatas = str.Split('\t');
            XiaoGuanQiaData temp = new XiaoGuanQiaData();
            temp.id = int.Parse(lineDatas[0]);
            temp.name = lineDatas[1];
            temp.miaoShu = lineDatas[2];
            temp.qianXuId = int.Parse(lineDatas[3]);
            temp.houXuId = int.Parse(lineDatas[4]);
            temp.guanQiaId = int.Parse(lineDatas[5]);
            temp.tiLi = int.Parse(lineDatas[6]);
            // Column 7 is a semicolon list, e.g. "3;5" gives {3, 5}; an empty value reaches
            // int.Parse and throws.
            temp.ciShu = Array.ConvertAll(lineDatas[7].Split(';'), intConverter);
            // An empty position cell becomes -1; the same holds for the other six positions and
            // for zhenFaId.
            temp.weiZhi1 = int.Parse(lineDatas[8] == "" ? "-1" : lineDatas[8]);
            temp.weiZhi2 = int.Parse(lineDatas[9] == "" ? "-1" : lineDatas[9]);
            temp.weiZhi3 = int.Parse(lineDatas[10] == "" ? "-1" : lineDatas[10]);
            temp.weiZhi4 = int.Parse(lineDatas[11] == "" ? "-1" : lineDatas[11]);
            temp.weiZhi5 = int.Parse(lineDatas[12] == "" ? "-1" : lineDatas[12]);
            temp.weiZhi6 = int.Parse(lineDatas[13] == "" ? "-1" : lineDatas[13]);
            temp.weiZhi7 = int.Parse(lineDatas[14] == "" ? "-1" : lineDatas[14]);
            temp.zhenFaId = int.Parse(lineDatas[15] == "" ? "-1" : lineDatas[15]);
            temp.weiWang = int.Parse(lineDatas[16]);
            temp.jingYan = int.Parse(lineDatas[17]);
            temp.yinLiang = int.Parse(lineDatas[18]);
            // An empty ratio column leaves the array null, so readers must check it before
            // indexing.
            if (lineDatas[19] != "")
            {
                temp.jingYanBiLi = Array.ConvertAll(lineDatas[19].Split(';'), jingYanConverter);
            }
            if (lineDatas[20] != "")
            {
                temp.yinLiangBiLi = Array.ConvertAll(lineDatas[20].Split(';'), yinLiangConverter);
            }
            temp.INT = int.Parse(lineDatas[21]);
            temp.fuBenTuBiao = lineDatas[22];
            temp.changJing = lineDatas[23];
            temp.shuaXinYuanBao = int.Parse(lineDatas[24]);
            // Only the value 1 marks a boss; an empty cell is read as 0, and any other number also
            // gives false.
            temp.boss = (int.Parse(lineDatas[25] == "" ? "0" : lineDatas[25]) == 1) ? true : false;
            temp.yaZhi = float.Parse(lineDatas[26] == "" ? "0" : lineDatas[26], CultureInfo.InvariantCulture);
            temp.dengJiXiaXian = int.Parse(lineDatas[27]);
            temp.yinXiao = lineDatas[28];
            allYinYue.Add(temp.yinXiao);
            // Indexer assignment, so a repeated id replaces the earlier row instead of throwing.
            dataDic[temp.id] = temp;
        }
    }
}


/// <summary>
/// One parsed row of the stage table, filled field by field by XiaoGuanQiaConfigData.init.
/// </summary>
public class
    XiaoGuanQiaData
{
    public int id;
    public string name;
    public string miaoShu;/* 关卡描述<字符串类型> */
    public int qianXuId;
    public int houXuId;
    public int guanQiaId;
    public int tiLi;
    public int[] ciShu;
    public int weiZhi1;
    public int weiZhi2;
    public int weiZhi3;
    public int weiZhi4;
    public int weiZhi5;
    public int weiZhi6;
    public int weiZhi7;
    public int zhenFaId;
    public int weiWang;
    public int jingYan;
    public int yinLiang;
    public float[] weiWangBiLi;
    public float[] jingYanBiLi;
    public float[] yinLiangBiLi;
    public int INT;
    public string fuBenTuBiao;
    public string changJing;
    public int shuaXinYuanBao;
    public bool boss;
    public float yaZhi;

    public int dengJiXiaXian;
    /* last grade limit */
    public string yinXiao;
}
