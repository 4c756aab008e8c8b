/*
 * Keeps one lazily created instance mapping skill ids to JiNengData parsed from tab-separated rows
 * of at least 40 columns. init skips the first two lines and blank ones, converts most numeric
 * columns and keeps text columns as given. Between groups of columns it writes a stage message
 * through Log.LogError, so the last message shows how far a failing row got. getWuXueData indexes
 * directly, so an unknown id throws.
 */
using System;
using System.Collections.Generic;

using game.util;
using game.log;
public class JiNengConfigData {
	public Dictionary<int, JiNengData> dataDic;

	private static JiNengConfigData instance = null;

	public JiNengConfigData() {
		this.dataDic = new Dictionary<int, JiNengData>();
	}

	public static JiNengConfigData getSelf() {
		if (instance == null) {
			instance = new JiNengConfigData();
		}
		return instance;
	}

	public JiNengData getWuXueData(int id)
	{
		return this.dataDic[id];
	}
	/*
	 * 		id	名字	图标	描述信息	评级（1白2蓝3紫4橙）	等级	获得途径	类型1（1外2内3身法4集气）	类型2（1防御2速度3无）	外功	内功	
	 * 身法	伤害系数	属性加成	触发几率	天赋几率	术法上限	缘分对其他武学触发概率影响描述	
	 * 缘分对其他武学触发属性加成影响描述	缘分对其他武学触发概率影响系数	
	 * 缘分对其他武学触发属性加成影响系数	内置CD	是否为主动技	是否为连击技术	起手动作	连击动作	连击动作之前动作	飞行动作	命中动作	
	 * 飞行特效id	是否隐藏		种类
	 */
	public void init(string[] txts) {
		for ( int i = 2; i < txts.Length; ++i  )
		{
			string now = txts[i];
			
			if ( now.Length == 0 )
				continue;
			
			string[] now2 = now.Split('\t');

			JiNengData jiNengData = new JiNengData();
			
			jiNengData.id = Convert.ToInt32( now2[0] );
			Log.LogError("技能id，"+jiNengData.id);
			jiNengData.name = now2[1];
			jiNengData.tuBiao = now2[2];
			jiNengData.miaoShu = now2[3];
			jiNengData.pingZhi = Convert.ToInt32( now2[4]) ;
			jiNengData.dengJi = Convert.ToInt32(now2[5]) ;
			jiNengData.shenJia = now2[6] ;
			jiNengData.leiXing1 = Convert.ToInt32(now2[7]) ;
			jiNengData.leiXing2 = Convert.ToInt32(now2[8]);
			jiNengData.waiGong = Convert.ToInt32(now2[9]) ;
			jiNengData.neiGong = Convert.ToInt32(now2[10]) ;
			Log.LogError("技能读取22");
			jiNengData.shenFa = Convert.ToInt32(now2[11]) ;
			// Column 12 is kept both as its ';'-split parts and as the whole string.
			jiNengData.shangHaiXiShu = new List<string>(now2[12].Split(';')) ;
			jiNengData.shangHaiXiShuStr= now2[12] ;
			jiNengData.shuXingJiaCheng = now2[13] ;
			Log.LogError("技能读取33");
			jiNengData.chuFaGaiLv = int.Parse( now2[14]) ;
			jiNengData.tianFuGaiLv = int.Parse(now2[15]) ;
			jiNengData.shuFaShangXian = int.Parse(now2[16]) ;
			jiNengData.yuanFengName= now2[17] ;
			jiNengData.yuanFenDiZi = now2[18] ;
			jiNengData.yuanFenJiaChen = now2[19] ;
			// Convert.ToSingle parses with the current culture, so the decimal separator in these
			// columns must match it.
			jiNengData.yuanFenChuFa = Convert.ToSingle(now2[20]) ;
			jiNengData.shuXingChaXiShu = Convert.ToSingle(now2[21]) ;
			jiNengData.neiZhiCd = int.Parse(now2[22]) ;
			jiNengData.chuShouDongZuoLeiXing = int.Parse(now2[23]) ;
			jiNengData.chuShouDongZuoId = now2[24];
			Log.LogError("技能读取44");
			jiNengData.shouJiDongZuoId = now2[25] ;
			jiNengData.faQiTeXiaoLeiXing = int.Parse(now2[26]) ;
			// An empty column 27 defaults to 1; any other value must be an integer.
			jiNengData.kinds = now2[27].Equals("")? 1:Convert.ToInt32(now2[27]);
			Log.LogError("技能读取55aa");
			Log.LogError("技能读取55bb");
			jiNengData.qiShouDongZuo = now2[28] ;
			Log.LogError("技能读取66");
			jiNengData.jiNengShengJiJingYan = Convert.ToSingle(now2[29]);
			jiNengData.jiNengShengJiJingYanGrow = Convert.ToSingle(now2[30]);//技能修炼经验成长
			jiNengData.jiNengXieDaiJingYan = Convert.ToSingle(now2[31]);
			jiNengData.jiNengXieDaiJingYanGrow = Convert.ToSingle(now2[32]);
			Log.LogError("技能读777");
			jiNengData.icon = now2[33];

			jiNengData.zhenQiZhanYong = Convert.ToInt32(now2[34]);
			jiNengData.canPianShuLiang = Convert.ToInt32(now2[35]);
			// Each hide flag is true only when its column is exactly 2; every other number gives
			// false.
			jiNengData.isQishouActionHide = Convert.ToInt32(now2[36]) == 2;
			jiNengData.isFeixingActionHide = Convert.ToInt32(now2[37]) == 2;
			jiNengData.isHitActionHide =  Convert.ToInt32(now2[38]) == 2;
			jiNengData.TeXiaoID = Convert.ToInt32(now2[39])  ;


			// Add throws on a repeated id, after that row's stage messages were already logged.
			dataDic.Add(jiNengData.id,jiNengData);
			Log.LogError("技能读取888");
		}
	}
}
