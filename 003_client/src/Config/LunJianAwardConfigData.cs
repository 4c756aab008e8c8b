/*
 * Loads tiered reward rows into a list kept in file order. A row can then be found either by a
 * value inside its inclusive start..end range or by its id. Each row holds fixed reward counts
 * plus a list of goods-id and count pairs read from one semicolon-separated field. The list
 * belongs to one lazily created instance, so init has to run before either lookup returns data.
 */
using System.Collections.Generic;

public class LunJianAwardConfigData
{
    private static LunJianAwardConfigData instance;
    private List<AwardData> dataList;	
    public LunJianAwardConfigData()
    {
		dataList = new List<AwardData>();
    }

    public static LunJianAwardConfigData getSelf()
    {

        if (instance == null)
        {
            instance = new LunJianAwardConfigData();
        }
        return instance;
    }
    /// <summary>
    /// Returns the first row whose inclusive range contains lvl. For example, with ranges 1-10 and
    /// 11-20, the value 15 gets the second row. When no row matches, the loop has already left the
    /// final row in resData, so any value outside every range falls back to the last row.
    /// </summary>
    public AwardData getAwardData(int lvl)
    {
        AwardData resData = null;
        for (int i = 0; i < dataList.Count; i++)
        {
            resData = dataList[i];
            if (lvl >= resData.start && lvl <= resData.end)
            {
                return resData;
            }
        }
        if (resData == null)
        {
            resData = dataList[dataList.Count - 1];
        }
        return resData;
    }
	
	/// <summary>
	/// Scans rows in file order and returns the first one whose id matches.
	/// </summary>
	public AwardData getAwardDataById(int id)
    {
        AwardData resData = null;
        for (int i = 0; i < dataList.Count; i++)
        {
            resData = dataList[i];
            if (resData.id == id)
            {
                return resData;
            }
        }

        return resData;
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
            // Carriage returns are stripped, so a Windows line ending cannot stay attached to the
            // text of the final column.
            txt = txt.Replace("\r", "");
            string[] strs = txt.Split('\t');

            AwardData data = new AwardData();

			data.id = int.Parse(strs[0]);
            data.start = int.Parse(strs[1]);
			data.end = int.Parse(strs[2]);
            data.yuanShen = int.Parse(strs[3]);
			data.money = int.Parse(strs[4]);
            data.coperBox = int.Parse(strs[5]);
			data.silverBox = int.Parse(strs[6]);
            data.goldBox = int.Parse(strs[7]);
			data.bigBox = int.Parse(strs[8]);
            // An empty honor column means 0. Any other text must be an integer, or int.Parse
            // throws FormatException.
            if ("".Equals(strs[9]))
            {
                data.honor = 0;
            }
            else
            {
                data.honor = int.Parse(strs[9]);
            }

            // Column 10 is split on ';' with empty pieces dropped, and each piece is read as
            // id_count. For example, '1001_5;1002_2;' gives (1001,5) and (1002,2). A piece without
            // '_' throws IndexOutOfRangeException.
            string[] items = strs[10].Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
            data.AwardItems.Clear();
            for (int j = 0; j < items.Length; j++)
            {
                LunjianAwardItem liabao = new LunjianAwardItem();
                liabao.GoodsID = System.Convert.ToInt32(items[j].Split('_')[0]);
                liabao.Number = System.Convert.ToInt32(items[j].Split('_')[1]);

                data.AwardItems.Add(liabao);
            }
		    dataList.Add(data);
        }
	}
}

public class AwardData
{
    /// <summary>
    /// init never sets these three ids, so they stay 0 unless assigned elsewhere.
    /// </summary>
    public int yuanshenID;      //元神id
    public int yinliangID;      //银两id
    public int baoheID;         //铜宝盒的id

    public int id;
    public int start;
    public int end;
    public int yuanShen;
    public int money;
    public int coperBox;
    public int silverBox;
    public int goldBox;
    public int bigBox;
    public int honor;

    /// <summary>
    /// Icon names are fixed defaults that init does not read from the file.
    /// </summary>
    public string yuanShenIcon = "yuanshen";
    public string moneyIcon = "yinliang1";
    public string coperBoxIcon = "tongbaoxiang";
    public string silverBoxIcon = "yinbaoxiang";
    public string goldBoxIcon = "jinbaoxiang1";
    public string bigBoxIcon = "meirilibao";

    public List<LunjianAwardItem> AwardItems = new List<LunjianAwardItem>();

}

public class LunjianAwardItem
{
    public int GoodsID;
    public int Number;
}
