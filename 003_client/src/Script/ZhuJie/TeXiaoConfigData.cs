/*
 * Loads effect rows into a dictionary keyed by effect id. Each row holds effect and sound names,
 * three frame rates, a hit effect code, a shake flag and a list of role ids. GetTheTexiao returns
 * a row by id or null. Init creates the dictionary on its first call, so every lookup before that
 * returns null.
 */
using System.Collections.Generic;

public class TeXiaoConfigData
{
    //特效配置
    private Dictionary<int, TeXiaoConfig> allDatas;
    private static TeXiaoConfigData instance;												//SINGLETON

    public static TeXiaoConfigData GetSelf()
    {
        if (instance == null)
        {
            instance = new TeXiaoConfigData();
            return instance;
        }
        return instance;
    }

    /// <summary>
    /// Both the null check and ContainsKey lead to a null result, so callers must handle null.
    /// </summary>
    public TeXiaoConfig GetTheTexiao(int id)
    {
        if (allDatas != null && allDatas.ContainsKey(id))
        {
            return allDatas[id];
        }
        return null;
    }

    public void Init(string[] allLines)
    {
        // The dictionary is created lazily and never cleared, so a second Init adds to the same
        // entries, and any id already present makes Add throw.
        if (allDatas == null)
            allDatas = new Dictionary<int, TeXiaoConfig>();
        for (int i = 2; i < allLines.Length; i++)
        {
            if (allLines[i].Trim().Length == 0)
                continue;
            string[] splits = allLines[i].Split('\t');
            TeXiaoConfig data = new TeXiaoConfig();
            data.TeXiaoID = System.Convert.ToInt32(splits[0]);
            data.faQiTeXiaoID = splits[1];
            data.shouJiTeXiaoId = splits[2];
            data.faQiYinXiao = splits[3];
            data.ShouJiYinXiao = splits[4];
            data.QiShouTeXiao = splits[5];
            data.TouchEffect = System.Convert.ToInt32(splits[6]);
            // Convert.ToSingle parses using the current culture's number format.
            data.FaQiZhenPin = System.Convert.ToSingle(splits[7]);
            data.FeixingZhenPin = System.Convert.ToSingle(splits[8]);
            data.ShouJiZhenPin = System.Convert.ToSingle(splits[9]);
            // Only the exact value 1 turns shaking on. Zero and every other integer leave it off.
            data.NeedShake = System.Convert.ToInt32(splits[10]) == 1;
            // Column 12 holds the role id list. A blank cell there reaches GetInts as an empty
            // string and throws.
            data.jueseId = GetInts(splits[12]);
            data.diziTexiao = splits[11];
            allDatas.Add(data.TeXiaoID, data);
        }
    }

    /// <summary>
    /// Splits the text on ';' and parses each piece. For example, '2;7' gives [2,7], while an empty
    /// string yields one empty piece and int.Parse throws FormatException.
    /// </summary>
    private int[] GetInts(string str)
    {
        string[] arr = str.Split(';');
        int[] iarr = new int[arr.Length];
        for (int i = 0; i < arr.Length; i++)
        {
            iarr[i] = int.Parse(arr[i]);
        }
        return iarr;
    }
}

public class TeXiaoConfig
{
    public int TeXiaoID;//ID
    
    public string faQiTeXiaoID = "";//起手特效
    
    public string QiShouTeXiao = "";
    
    public string shouJiTeXiaoId = "";//受击特效

    public string faQiYinXiao = "";//发起音效

    public string ShouJiYinXiao = "";//受击音效

    public string diziTexiao = "";//弟子特效
    public float FaQiZhenPin;//起手动作帧频

    public float FeixingZhenPin;//飞行动作帧频

    public float ShouJiZhenPin;//受击动作帧频

    public int TouchEffect;//受击效果

    public bool NeedShake;//是否震动

    public int[] jueseId;//旁边特效播放人
}
