/*
 * Keeps a registry from module id to the IService that decodes that module's messages. The
 * constructor registers each handler once. addService throws ArgumentException on a second handler
 * for the same id, so two ids resolving to the same number stop construction. getService returns
 * the handler for an id, or null when none is registered, leaving callers to decide what to do.
 */
using game.controller;
using game.log;
using game.model.service.codeKit;
using game.model.service.roles;
using game.util;
using com.game.net;
using com.game.net.game.model.service.scene;
using com.game.net.game.model.service.wuxue;

namespace game.model.service
{
    /// 事件控制类 
	public class ServiceManager : IServiceManager
	{
		/// <summary>
		/// Module ids come from MonDataInfo where they are named; the rest are literal numbers
		/// below. All of them share one id space.
		/// </summary>
		protected int SCENE_MODULE_SERVER = MonDataInfo.GAME_SCENE_GAMESERVER_M;
		protected int ROLES_MODULE_SERVER = MonDataInfo.GAME_ROLES_GAMESERVER_M;
	    protected int MONSTER_MODULE_SERVER = MonDataInfo.GAME_MONSTER_GAMESERVER_M;
	    /// <summary>
	    /// Holds the same id that the zhenfa bag handler is registered under below. This field
	    /// itself is never passed to addService.
	    /// </summary>
	    protected int GOODS_MODULE_SERVER =MonDataInfo.GAME_ZHENFABAG_GAMESERVER_M;
	    protected int CODE_KIT__SERVICE = MonDataInfo.CODE_KIT_M;
	    /// <summary>
	    /// A literal id, checked against every other id like the rest.
	    /// </summary>
	    protected int CHAT_MODE_M = 28;

		protected Map<int, IService> serversList = new Map<int, IService>();

        /// <summary>
        /// Registration order does not affect lookup. Building RoleServer here looks up its proxies
        /// at this moment, so they must already be registered.
        /// </summary>
        public ServiceManager()
		{
            //激活码 
            addService(CODE_KIT__SERVICE,new CodeKitService());
			//角色模块
            addService(ROLES_MODULE_SERVER, new RoleServer());
            //技能
            addService(MONSTER_MODULE_SERVER, new WuXueServer());
            // 场景模块
            addService(SCENE_MODULE_SERVER, new SceneServer());
            // 战斗模块
            addService(9, new com.game.net.game.model.service.zhenfa.ZhenFaServer());
            addService(12, new com.game.net.game.model.service.lunjian.LunJianServer());
            // 阵法背包
            addService(MonDataInfo.GAME_ZHENFABAG_GAMESERVER_M, new ZhenFaBagServer());
            // 装备背包
            addService(23, new EquipBagServer());
            // 底部滚动消息 
            addService(34, new RawMsgServer());
            // 物品背包
            addService(16, new GoodsBagServer());
            // 神甲背包
            addService(26, new YongChuangServer());
            // 奇遇
            addService(25, new com.game.net.game.model.service.qiyu.QiYuServer());
            // 奇遇-保护
            addService(31, new com.game.net.game.model.service.qiyu.QiYuProtectServer());
            // 聊天模块
            addService(CHAT_MODE_M, new game.model.service.chat.ChatModeService.ChatModeService());
            // 迄往boss 刀自动释放技能
            addService(36, new ZhuShouServer());
            //取消托管
            addService(39, new ServerTirenServer());
            //招贤榜
            addService(41, new ZhaoXianServer());

            //奇遇-卜卦
            addService(46, new QiYuBuBaiServer());
            //奇遇-大师
            addService(45, new qiyuDasheServer());
            //奇遇-抽将
            addService(47, new QiYuChouJiangServer());
            //渊源
            addService(48,new EnYuanServer());
     
		}

		public void addService(int id, IService service)
		{
			// This check is the only thing that makes a duplicate id an error, because the indexer
			// below would otherwise overwrite silently.
			if (serversList.ContainsKey(id))
			{
				throw new System.ArgumentException("there is duplicate server id " + id);
			}
			serversList[id] = service;
		}

		public IService getService(int id)
		{
			if (serversList.ContainsKey(id))
			{
                return serversList[id] as IService;
			}
			return null;
		}

	}
}
