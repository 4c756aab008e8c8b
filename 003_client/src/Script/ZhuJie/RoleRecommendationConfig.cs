/*
 * Loads rows that map an integer id to a semicolon-separated list of role ids. Callers can get one
 * row or the whole dictionary.
 */
using System.Collections.Generic;

/// <summary>
/// 角色主界面上方在线奖励推荐的角色配置库
/// </summary>
public class RoleRecommendationConfig
{

    private Dictionary<int, RoleRecommendationData> dataDic;
    private static RoleRecommendationConfig instance; 						//单实例

    public static RoleRecommendationConfig getSelf()
    {
        if (instance == null)
        {
            instance = new RoleRecommendationConfig();
        }
        return instance;
    }
    public RoleRecommendationData getRoleRecommendationData(int id)
    {
        // Throws KeyNotFoundException for an unknown id.
        return dataDic[id];
    }
    /// <summary>
    /// Returns the live dictionary itself, so any change a caller makes alters the shared data.
    /// </summary>
    public Dictionary<int, RoleRecommendationData> getRoleRecommendationData()
    {	
        return dataDic;
    }
    public RoleRecommendationConfig()
    {
        dataDic = new Dictionary<int, RoleRecommendationData>();
    }

    public void init(string[] txts)
    {
        // Parsing starts at index 1, so only the first line is skipped before rows are parsed.
        for (int i = 1; i < txts.Length; i++)
        {
            string txt = txts[i];
            if (txt.Length == 0)
            {
                continue;
            }

            string[] strs = txt.Split('\t');
            RoleRecommendationData data = new RoleRecommendationData();
            data.id = System.Convert.ToInt32(strs[0]);
			// Every piece must parse as an integer. For example, '3;5' gives [3,5], but '3;5;'
			// leaves an empty last piece, and int.Parse throws FormatException on it.
			string[] ss = strs[1].Split(';');
            data.roleIds = new int[ss.Length];
            for (int j = 0; j < ss.Length; j++)
            {
                data.roleIds[j] = int.Parse(ss[j]);
            }
            dataDic.Add(data.id, data);
        }

    }
}
