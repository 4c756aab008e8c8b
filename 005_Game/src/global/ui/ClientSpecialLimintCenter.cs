using System;
using System.Collections.Generic;

/// <summary>
/// 客户端的功能限制表（config/ClientSpecialLimintCenter.txt）：按 id 给出开启等级、参数，或消耗的道具 id 与数量。
/// 列：id、说明、值、值2（只有道具限制用到：数量）。
/// </summary>
public class ClientSpecialLimintCenter {

	/// <summary>
	/// 开启等级的 id
	/// </summary>
	public enum LEVELLIMITE {
		QIANDAO = 301,//签到
		LUEDUO = 303,//掠夺
		BAOHUJINLI = 304,//保护纲手
		DASHE = 307,//大蛇
		DIZIXIULIAN = 311,//弟子修炼
		BUBAISHENHUA = 312,//不败神话
	}

	private static ClientSpecialLimintCenter instance = null;
	private Dictionary<int, string[]> dataDic;

	public static ClientSpecialLimintCenter getSelf() {
		if (instance == null) {
			instance = new ClientSpecialLimintCenter();
		}
		return instance;
	}

	public ClientSpecialLimintCenter() {
		this.dataDic = new Dictionary<int, string[]>();
	}

	/// <summary>
	/// 功能开启的队伍等级
	/// </summary>
	public int getLevelLimit(int id) {
		return Convert.ToInt32(dataDic[id][2]);
	}

	/// <summary>
	/// 参数（如不败神话再战一场得到的声望：boss 血量的倍数）
	/// </summary>
	public float getCanShu(int id) {
		return Convert.ToSingle(dataDic[id][2]);
	}

	/// <summary>
	/// 消耗的道具 id
	/// </summary>
	public int getDaoJuXiaoIDLimit(int id) {
		return Convert.ToInt32(dataDic[id][2]);
	}

	/// <summary>
	/// 消耗的道具数量
	/// </summary>
	public int getDaoJuXiaoNumberLimit(int id) {
		return Convert.ToInt32(dataDic[id][3]);
	}

	public void init(string[] txts) {
		for (int i = 2; i < txts.Length; ++i) {
			string now = txts[i];
			if (now.Length == 0)
				continue;

			string[] now2 = now.Split('\t');
			dataDic.Add(Convert.ToInt32(now2[0]), now2);
		}
	}
}
