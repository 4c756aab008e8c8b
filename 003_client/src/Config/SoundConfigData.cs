/*
 * Parses sound rows keyed by display id into a private dictionary, and getSoundData returns one
 * row by that id.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;




public class SoundConfigData
{
    static SoundConfigData instance;



    private Dictionary<string, SoundData> dataDic;				//数据依次使用showID



    public SoundConfigData()
    {
        dataDic = new Dictionary<string, SoundData>();

    }

    public static SoundConfigData getSelf()
    {


        if (instance == null)
        {
            instance = new SoundConfigData();
        }

        return instance;

    }

	/// <summary>
	/// 根据showID获得数据
	/// </summary>
	/// <returns>The sound data.</returns>
	/// <param name="showId">Show identifier.</param>
	public SoundData getSoundData(string showId)
	{
		// The indexer throws KeyNotFoundException for an unknown id. There is no null fallback.
		return dataDic[showId];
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
            SoundData data = new SoundData();

			data.showID = strs[0];
			// The stored value is one less than the file value, so 1 becomes 0 and 2 becomes 1.
			data.sex = int.Parse(strs[1]) - 1;
			data.attackSound = strs[2];
			data.hitSound = strs[3];
            
			// Assigning through the indexer means a later row with the same showID replaces the
			// earlier one instead of throwing.
			dataDic[data.showID] = data;
        }
    }
}
