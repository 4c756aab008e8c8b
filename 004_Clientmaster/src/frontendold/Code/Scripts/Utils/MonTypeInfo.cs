namespace game.controller
{
	/// <summary>
	/// Operation type codes sent within a module. A value is unique only inside its group: 1 is
	/// used by login, ROLE_Model, COMM_selectAll, SKILL_dragQuick and others, so a code means
	/// nothing without its module.
	/// </summary>
	public class MonTypeDataInfo
	{
		/// <summary>
		/// Every field here is a mutable static int. None can serve as a switch case label, and an
		/// assignment anywhere changes the code that every caller sends.
		/// </summary>
		public static int login = 1;
		public static int loginDataServer = 1;			//返回数据服务器列表
		public static int exitDataGame = 2;				//退出数据游戏
		public static int REGISTER = 3;					//注册
		public static int GOODS_CHAIFEN = 46;			// 物品拆分

		/************* Game type ************************/
		public static int jinruGame = 21;			//进入游戏
		public static int jionGame = 19;			//发送，检查是否是否已加入了游戏
		public static int getGameInfo = 23;			//游戏信息
		
		/************* Scene type ***********************/
		public static int getSceneInfo = 24;		//场景信息
		public static int jionScene = 3;			//加入场景
		
		/************* Player type***********************/
		public static int ROLE_Model = 1;				//获取人物属性
		/// <summary>
		/// Player codes 33 to 45 continue after attackId 5 and ROLE_Model 1 in the same group.
		/// </summary>
		public static int attackId = 5;					//攻击怪物
		public static int addAttr = 33; //加点方案   加 点
		public static int ROLE_delAttr = 34; //加点方案   减 点
		public static int finishAttr = 35; //加点方案   完成保存
		public static int cancelAttr = 36; //加点方案   取消
		public static int ROLE_Relive = 37;				//玩家复活
		public static int SEE_PLAY_EQUIP = 38;	//查看玩家装备
		public static int SEE_PLAY_PET = 39;	//查看玩家宠物
		public static int SEE_PLAY_FLYPET = 40;	//查看玩家骑乘
		public static int STORE_INFO = 41;	//仓库信息
		public static int QJ_STORE_INFO = 42;
		public static int TYPE_HERO_PRACTICE_INFO = 43; //修炼 信息
		public static int TYPE_HERO_START_PRACTICE = 44; //开始使用修为
		public static int TYPE_HERO_tACTICS_PRACTICE = 45; //用修为换取战斗力
		
		/************* Scene type ***********************/
		// 设置铜钱方式  增加银两方式
		public static int ADD_MONEY = 21;
		// 设置铜钱方式  扣除银两方式
		public static int REMOVE_MONEY = 22;
		// 设置铜钱方式  增加绑银方式
		public static int ADD_BINDMONEY = 23;
		// 设置铜钱方式  扣除绑银方式
		public static int REMOVE_BINDMONEY = 24;
		/************* Sceme type ***********************/
		public static int attack = 13;					//攻击自己
		public static int SCEME_selfAddBuff = 22;	// 使用自己的BUFF
		public static int attackPoint = 23;	// 鼠标点击攻击人
		
		/************* 通用操作类型                         *************************/
		public static int COMM_selectAll = 1; //获取列表
		/// <summary>
		/// The shop codes here are 1, 2, 4, 7 and 9 to 14, and no field uses 3, 5, 6 or 8.
		/// </summary>
		public static int COMM_buyGoods = 2; //物品购买
		public static int COMM_integral = 4;// 领取披风
		public static int COMM_jinyinduihuan = 7;
		public static int COMM_daijinjuan = 9;// 代金券购买
		public static int COMM_GET_QUERY = 10;// 查询点券余额
		public static int COMM_GET_DINGDAN = 11;// 查询订单
		public static int COMM_QUXIAO_DINGDAN = 12;// 取消订单
		public static int COMM_ONE_RETURN = 13;// 回购
		public static int COMM_QUICK_GOUMAI = 14;// 快速购买物品
		
		/*************  技能操作类型                                      *************************/
		public static int SKILL_dragQuick = 1; //技能添加
		public static int SKILL_studyQuick = 2; //技能学习
		public static int SKILL_loseQuick = 3; //技能丢弃
		public static int SKILL_userQuick = 4; //技能使用
		public static int SKILL_MoveQuick = 5; //技能移动
		
		/*************  物品操作类型                                      *************************/
		public static int GOODS_useGoods = 1; //物品使用
		/// <summary>
		/// Goods codes are 1 to 4, 6 and 7, and no field uses 5.
		/// </summary>
		public static int GOODS_DRESSEQUIPMENT = 2; //穿装备
		public static int GOODS_TAKEOFFEQUIPMENT = 3; //脱装备
		public static int GOODS_MOVEGOODS = 4; //移动物品
		public static int GOODS_LOSEGOODS = 6; //丢弃物品
		public static int GOODS_TAKEOFFEQUIPMENT2 = 7; //右键脱装备
		/*************  人物仓库物品操作类型                                      *************************/
		public static int ADD_STORE = 11; //添加物品到仓库
		/// <summary>
		/// Store codes 11 to 15 and 31 to 34 stay clear of the goods codes 1 to 7 above. Arranging
		/// uses 41 to 43 and splitting uses 61.
		/// </summary>
		public static int ADD_STORE_LOC = 12; //添加物品到仓库BY Loc
		public static int REMOVE_STORE = 13; //从仓库中移除物品
		public static int REMOVE_STORE_LOC = 14; //从仓库中移除物品  By loc
		public static int MOVE_STORE = 15; //移动仓库物品
		public static int MOVE_QJ_STORE = 31; //从仓库中取出 琴剑书画
		public static int REMOVE_QJ_STORE = 32; //从琴剑书画仓库中移除琴剑书画
		public static int REMOVEALL_QJ_STORE = 33; //从琴剑书画仓库中移除一类琴剑书画
		public static int CLEAR_QJ_STORE = 34; //琴剑书画仓库清空
		// 整理
		public static int ARRANGE_BAG = 41; //整理背包
		public static int ARRANGE_STORE = 42; //整理仓库
		public static int ARRANGE_QJ_STORE = 43; //整理琴剑书画仓库
		// 拆分
		public static int CHAIFEN_GOODS = 61; //拆分
		
		/*************  宝箱物品品操作类型                                      *************************/
		public static int OPEN_ITEM = 103; //宝箱使用
		/*************  宝箱物品品操作类型                                      *************************/
		public static int OPEN_STORE_ITEM = 104; //宝箱使用
		/// <summary>
		/// Pet codes 63 to 67 fall between CHAIFEN_GOODS 61 and the chest codes 103 and 104.
		/// </summary>
		public static int USE_PET_STONE = 63;
		public static int PET_GET_SKILL = 64;
		public static int PET_BUY_SKILL = 65; //技能购买
		public static int PET_ADD_SKILL = 66; //技能直接添加
		public static int PET_REM_SKILL = 67; //技能直接移除
		/*************  玩家出生换能量 Type *************************/
		public static int JIU_GOUHUO = 105;
		
		
		/*************  长安金陵大战                                                 *************************/
		public static int CHANGAN_WAR = 1;// 请求长安大战数据
		public static int GET_ALL_GANG_LIST = 1; //获取帮会列表
		public static int GET_ALL_GANG_EACH_LIST = 2; //获取帮会战斗列排行
		public static int GET_MY_GANG_EACH_LIST = 3; //个人对帮会贡献排行榜
		public static int JION_CHANGAN_CAMP_WAT = 3;// 进入阵营
		public static int EXIT_FUBEN = 3;// 退出大战
		
		/*************  遍境  *************/
		public static int JION_BIANJING = 30;
		public static int SUPER_CHUANSONG = 31;			//遍境选择后界面队传送
		
		/*************  密码保护 *************/
		public static int SET_PASSWORDLOCK = 1;			//设置密码保护操作
		/// <summary>
		/// Password lock codes are 1 to 4, 7 and 8, and no field here is set to 5 or 6.
		/// </summary>
		public static int SET_NEW_PASSWORDLOCK = 2;		//修改密码保护操作
		public static int LOCK_GOODS = 3;				//锁定密码保护操作
		public static int CLEAR_LOCK_GOODS = 4;			//解锁密码保护操作
		public static int POWER_CLEAR_LOCK = 7;		    //永远解锁密码操作
		public static int CLEAR_POWER_LOCK = 8;		    //移除永远解锁密码操作
	}
}
