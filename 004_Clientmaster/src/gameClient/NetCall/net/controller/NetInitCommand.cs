/*
 * Sets up the client's networking layer once per instance. It disposes the data and network
 * facades, then parses two XML strings from the notification body into the static XmlRef fields.
 * It then registers the role and hero-player proxies on the data facade, and finally registers the
 * game connection proxy and a long table of command objects on the network facade, keyed by
 * notification name. After it runs, a notification sent through NetFacade under one of those names
 * reaches the matching command object. Configuration is parsed before any proxy or command is
 * created, and disposal happens before anything is registered.
 */
using System.Xml;
using game.controller.net;
using game.controller.net.debug;
using game.controller.net.gameserver;
using game.facade.data;
using game.facade.net;
using game.log;
using game.model.netip;
using game.model.proxy;
using game.model.proxy.app;
using game.model.proxy.roles;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using com.game.net.game.controller.goods;
using com.game.net.game.controller.net.zhenfa;
using game.controller.gamerun;
using com.game.net.game.controller.wuxue;
using com.game.net.game.controller.Equip;
using com.game.net.game.controller.Bag;
using com.game.net.game.controller.guanQia;
using com.game.net.game.controller.XiuLian;
using com.game.net.game.controller.lunjian;
using com.game.net.game.controller.lvedou;
using game.controller.login;
using com.game.net.game.controller.DiZi;
using com.game.net.game.controller.ZhuShou;
using com.game.net.game.controller.chat.ChatSendCommand;
using com.game.net.game.controller.WuLinPu;
using com.game.net.game.controller.net.school;
using com.game.net.game.controller.vip;

namespace game.controller.net {
    /// <summary>
    /// Runs as a PureMVC command whose notification body must be a string array holding two XML
    /// documents: server configuration first, action configuration second.
    /// </summary>
    public class NetInitCommand : NetBaseCommand {

        /// <summary>
        /// Once set, this flag is never cleared, so a second execute on the same instance returns
        /// at once; another instance of this class has its own flag and would run the whole setup
        /// again.
        /// </summary>
        private bool loaded = false;

        public static int VersionID {
            get; set;
        }

        /// <summary>
        /// The setup is one straight sequence with no error handling, so an exception at any step
        /// leaves every later proxy and command unregistered.
        /// </summary>
        public override void execute( INotification notification ) {
            if( this.loaded ) {
                return;
            }
            // The flag is set before any work starts, so it stays true even if the XML parsing
            // below throws, and a retry on this instance does nothing.
            this.loaded = true;

            // Both facades are disposed before anything is registered on them, so the disposal
            // cannot affect the proxies and commands added below.
            DataFacade.GetInstance().Dispose();
            NetFacade.GetInstance().Dispose();

            //初始化IP配置
            loadServerXmlConfig( (string[])( notification.Body ) );

            //初始化数据代理
            DataFacade.GetInstance().RegisterProxy( new RolesProxy() );
            // The two data proxies go into DataFacade, not NetFacade; OpenSchoolInfoResponse
            // retrieves its proxy from DataFacade by ProxyName.HERO_PLAYER_INFO.
            DataFacade.GetInstance().RegisterProxy( new HeroPlayerInfoProxy() );

            //初始化Facade
            Log.log( "register game connect server" );
            // The connection proxy is registered before any command, so it is present on NetFacade
            // by the time any command below can be triggered.
            NetFacade.GetInstance().RegisterProxy( new GameConnectServer( null, null ) );
            // From here on, each RegisterCommand call binds one notification name to one command
            // instance. Some names come from NetFacadeCMD constants and others are string
            // literals, and a sender must use exactly the same string, case included, for its
            // notification to reach the command.
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.SEND_DEBUG_C, new SendManualCommand() );
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.SEND_DEBUG_DC_C, new SendDCCommand() );
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.CONNNECT_C, new ConnectToServerCommand() );
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.NEW_CONNNECT_C, new ChangeConnectCommand() );
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.CLOSE_C, new CloseDataConnectCommand() );
            // SERVER_HAND maps to QueryKeyCommand, which expects the connection id as a boxed uint
            // in the notification body.
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.SERVER_HAND, new QueryKeyCommand() );
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.CONNECT_TO_GAMESERVER_AGAIN, new com.game.net.game.controller.gamerun.ConnectServerAgainCommand() );
            // This key is a string literal rather than a NetFacadeCMD constant; literal and
            // constant keys are the same kind of string name, so a constant whose value equals one
            // of these literals names the same command.
            NetFacade.GetInstance().RegisterCommand( "HEARTBEAT", new HeartBeatCommand() );
             
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.CREATE_C, new CreateCommand() );
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.CREATE_ROLE_C, new CreateRCommand() );
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.HERO_INFO_C, new HeroInfoCommand() );
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.JIARUGAME_C, new ConnectServerCommand() );
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.JION_GAME_C, new JionGameCommand() );
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.LOGIN_SOURCE_SUCC, new LoginSuccCommand() );
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.CREATE_FIRST_DIZI, new CreateFirstDiZiCommand() );
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.LOGIN_C, new ConnectDataCommand() );
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.LOGIN_GAME_C, new LoginDCCommand() );
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.JIARUGAME_GAME_C, new JiaruGameCommand() );
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.REGIST_USER_C, new RegistDCCommand() );
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.CARD_GET_BIG_GUAN_QIA, new GetBigGuanQiaInfoCommand() );
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.EAT_NOODLE, new EatNoodleCommand() );//过关斩将吃面条
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.LINGQU_MANXING_JIANGLI, new ManxingLingquJiangliCommand() );
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.SC_GET_GOODS, new SCGetGoodsCommand() );
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.SC_BUY_GOODS, new SCBuyGoodsCommand() );
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.SC_GET_ORDERMSG, new SCGetOrderNumCommand() );
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.SC_CHOGNZHI_PANEL, new SCGetChongZhiInitCommand() );
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.SC_GET_HERO_C, new SCGetHeroCommand() );
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.SC_BUY_HERO_C, new SCBuyHeroCommand() );
            NetFacade.GetInstance().RegisterCommand( "ROLEBAG_C", new BagInitCommand() );
            NetFacade.GetInstance().RegisterCommand( "TaoZhuangDuiHuan", new DuihuanjuanCommand() );//钻石合成兑换卷

            NetFacade.GetInstance().RegisterCommand( "EQUIP_INIT", new EquipInitCommand() );//请求装备武学
            NetFacade.GetInstance().RegisterCommand( NetFacadeCMD.CARD_START_BATTLE, new StartBattleCommand() );

            NetFacade.GetInstance().RegisterCommand( "WUXUE_INIT", new WuXueCommand() );//武学一览
            NetFacade.GetInstance().RegisterCommand( "WUXUE_LEVEL", new WuXueLevelCommand() );

            NetFacade.GetInstance().RegisterCommand( "ZHUANGBEI_WUXUE", new WuXueZhuangBei() );
            NetFacade.GetInstance().RegisterCommand( "ZHUANGBEI_LEVEL", new EquipLevelCommand() );
            NetFacade.GetInstance().RegisterCommand( "ZHUANGBEI_FORGE", new EquipForgeCommand() );//打造
            NetFacade.GetInstance().RegisterCommand( "ZHUANGBEI_CHUONGZHU", new EquipChongZhuCommand() );

            NetFacade.GetInstance().RegisterCommand( "ZHUANGBEI_EQUIP", new ZhuangBei_EquipCommand() );
            NetFacade.GetInstance().RegisterCommand( "ZHUANGBEI_UNLOAD", new EquipUnloadCommand() );
            NetFacade.GetInstance().RegisterCommand( "WUXUE_UNLOAD", new SkillUnloadCommand() );
             
            NetFacade.GetInstance().RegisterCommand( "ZHUANGBEI_SELL", new EquipSellCommand() );

            NetFacade.GetInstance().RegisterCommand( "VIP_BUY_BOX", new BuyVipBoxCommand() );

            // The three ZHENFA names map to commands that expect differently shaped bodies: ZHENFA
            // takes a List<int> of two values, ZHENFA_ZHUANGBEI takes a List<object> with a boxed
            // int and a boxed long, and ZHENFA_LEVELUP takes a List<object> whose third element is
            // itself a list of pairs.
            NetFacade.GetInstance().RegisterCommand( "ZHENFA", new ZhenFaCommand() );//阵法
            NetFacade.GetInstance().RegisterCommand( "ZHENFA_ZHUANGBEI", new ZhenFaZhuangBeiCommand() );//阵法装备
            NetFacade.GetInstance().RegisterCommand( "ZHENFA_LEVELUP", new ZhenFaLvUpCommand() );//阵族升级
             
            NetFacade.GetInstance().RegisterCommand( "GET_XIAOHUOBANDATA", new GetXiaohuobanDataCommand() );
            NetFacade.GetInstance().RegisterCommand( "XIAOHUOBAN_SHANGZHEN", new XiaohuobanShangzhenCommand() );
            NetFacade.GetInstance().RegisterCommand( "REFRESH_XIAOHUOBAN", new XiaohuobanRefreshCommand() );

            NetFacade.GetInstance().RegisterCommand( "GET_LUNJIAN_INFO_C", new GetLunJianInfoCommand() );
            NetFacade.GetInstance().RegisterCommand( "GET_PAIMING_C", new GetPaiMingCommand() );
            NetFacade.GetInstance().RegisterCommand( "UPDATE_PLAYER_C", new UpdatePlayerCommand() );
            NetFacade.GetInstance().RegisterCommand( "TIAOZHAN_C", new TiaoZhanCommand() );
            NetFacade.GetInstance().RegisterCommand( "ZHANBAO_C", new ZhanBaoCommand() );
            NetFacade.GetInstance().RegisterCommand( "GET_AWARD_C", new GetAwardCommand() );
            NetFacade.GetInstance().RegisterCommand( "VIEW_XIANGQING_C", new ViewXiangQingCommand() );
            NetFacade.GetInstance().RegisterCommand( "GET_ZHENGBA_LIST_C", new GetZhengBaPaiMing() );
            NetFacade.GetInstance().RegisterCommand( "GET_ZHENGBA_AWARD_C", new GetZhengBaPaiMingAwardCommand() );

            NetFacade.GetInstance().RegisterCommand( "LVEDUO_GET_SUIPIAN", new GetSuiPianInfoCommand() ); //掠夺碎片信息请求
            NetFacade.GetInstance().RegisterCommand( "LVEDUO_GET_ROLESLIST", new GetLveDuoRoleslistCommand() );
            NetFacade.GetInstance().RegisterCommand( "LVEDUO_GET_ZHANBAO", new LveDuoAttackCommand() ); //掠夺出击
            NetFacade.GetInstance().RegisterCommand( "LVEDUO_HECHENG", new HeChengSuiPianCommand() ); //合成碎片
            NetFacade.GetInstance().RegisterCommand( "LVEDUO_FANPAIZI", new FanPaiZiCommand() ); //掠夺翻牌子

            // OPENSCHOOLINFOPANEL needs no body; its command sends a fixed two-byte request and
            // passes the reply to OpenSchoolInfoResponse.
            NetFacade.GetInstance().RegisterCommand( "OPENSCHOOLINFOPANEL", new OpenSchoolInfoCommand() );
            NetFacade.GetInstance().RegisterCommand( "USE_GOODS_C", new UseGoodsCommand() );
            NetFacade.GetInstance().RegisterCommand( "BUY_GOODS_AND_USE_C", new BuyAndUseGoodsCommand() );
            NetFacade.GetInstance().RegisterCommand( "CHANGE_NAME", new ChangeNameCommand() );

            NetFacade.GetInstance().RegisterCommand( "BUY_ATTCOUNT_C", new BuyAttCountCommand() );//doom过关可购买花费

            NetFacade.GetInstance().RegisterCommand( "JINGMAI_SHENGJI", new JingMaiShengJiCommand() );
            NetFacade.GetInstance().RegisterCommand( "JINGMAI_CHONGZHI", new JingMaiChongZhiCommand() );

            NetFacade.GetInstance().RegisterCommand( "YONGCHUANG_PANEL", new YongChuangPanelOpenCommand() );
            NetFacade.GetInstance().RegisterCommand( "YONGCHUANG_ATTACK", new YongChuangAttackCommand() );
            NetFacade.GetInstance().RegisterCommand( "YONGCHUANG_SELECTATTR", new YongChuangGetAttrCommand() );
            NetFacade.GetInstance().RegisterCommand( "YONGCHUANG_PAIHANG", new YongChuangPaiHangGetCommand() );
            NetFacade.GetInstance().RegisterCommand( "YONGCHUANG_PAIHANG_GETHERO", new YongChuangPaiHangShowHeroCommand() );

            NetFacade.GetInstance().RegisterCommand( "GUIDE_SET", new GuideSetCommand() ); //强制引导随身带 

            NetFacade.GetInstance().RegisterCommand( "QIYU_OPEN", new QiYuCommand() ); //打开奇遇
            NetFacade.GetInstance().RegisterCommand( "QIYU_EATNOODLE", new QyEatNoodleOpenCommand() ); //奇遇吃面_开启
            NetFacade.GetInstance().RegisterCommand( "QIYU_LEVELUP", new QyLevelUpOpenCommand() ); //奇遇提升等级_开启
            NetFacade.GetInstance().RegisterCommand( "QIYU_SIGNIN", new QySignInCommand() ); //奇遇签到_开启
            NetFacade.GetInstance().RegisterCommand( "QIYU_PROTECT", new QyProtectCommand() ); //奇遇讨伐
            NetFacade.GetInstance().RegisterCommand( "QIYU_GIFT", new QyGiftCommand() ); //领取奇遇，紫武器，主角配招
            NetFacade.GetInstance().RegisterCommand( "QIYU_BUBAI", new QyBuBaiCommand() ); //神秘或拜师
            NetFacade.GetInstance().RegisterCommand( "QIU_DASHE", new QyDasheCommand() ); //大奢
            // QIYU_CHOUJIANG expects a dictionary body with a "type" entry; an unrecognised type
            // sends nothing but still shows the loading indicator.
            NetFacade.GetInstance().RegisterCommand( "QIYU_CHOUJIANG",new QiYuChouJiangCommand());

            //地子命令
            NetFacade.GetInstance().RegisterCommand( "DIZI_CHUANGONG", new ChuanGongCommand() );
            NetFacade.GetInstance().RegisterCommand( "DIZI_TUPO", new TuPoCommand() );
            NetFacade.GetInstance().RegisterCommand( "DIZI_HUNPOZHAOMU", new HunPoZhaoMuCommand() );

            NetFacade.GetInstance().RegisterCommand( "CHAT_INIT", new ChatInitCommand() ); //聊天
            NetFacade.GetInstance().RegisterCommand( "CHAT_SENDLIAOTIAN", new ChatSendCommand() ); //聊天内容发送

            NetFacade.GetInstance().RegisterCommand( "CHAT_WULINPU", new WuLinPuCommand()); //武林谱
            NetFacade.GetInstance().RegisterCommand( "CHAT_ZHUSHOU", new ZhuShouCommand() ); //助手

            NetFacade.GetInstance().RegisterCommand( "BUG_MESSAGE", new BugMessageCommand() );
            NetFacade.GetInstance().RegisterCommand( "CDKEY", new CDkeyCommand() );
            NetFacade.GetInstance().RegisterCommand( "RESET_ACCOUNT", new ResetAccountCommand() );

            NetFacade.GetInstance().RegisterCommand( "XiuLian_Biao", new XiuLianBiaoCommad() );
            NetFacade.GetInstance().RegisterCommand( "XiuLian_DaoJu", new XiuLianDaoJuCommad() ); 
            NetFacade.GetInstance().RegisterCommand( "DiZi_XiuLian", new XiuLianCommand() );
            NetFacade.GetInstance().RegisterCommand( "XiuLian_ShuaXin", new XiuLianShuaXinCommand() );

            NetFacade.GetInstance().RegisterCommand("GET_MUBIAODATA", new GetMubiaoDATACommand());
            NetFacade.GetInstance().RegisterCommand( "GET_MUBIAOAWARD", new GetMubiaoAwardCommand() );
            NetFacade.GetInstance().RegisterCommand("GET_KAIFULIBAODATA", new GetKaifulibaoDataCommand());
            NetFacade.GetInstance().RegisterCommand( "GET_KAIFULIBAOAWARD", new GetKaifulibaoAwardCommond() );
            NetFacade.GetInstance().RegisterCommand("ZhaoXian", new ZhaoXianCommand());

            NetFacade.GetInstance().RegisterCommand( "YUEKA", new YueKaCommand() );
            // A new command is added with one more RegisterCommand call in this sequence; nothing
            // else in this method refers to the registered commands.
            NetFacade.GetInstance().RegisterCommand("ENYUAN", new EnYuanCommand());
        }

        //加载服务器配置
        private void loadServerXmlConfig( string[] xml ) {
            // Each string is parsed into its own XmlDocument. The array must have at least two
            // elements, or xml[1] throws IndexOutOfRangeException, and a malformed string makes
            // LoadXml throw XmlException.
            XmlDocument s = new XmlDocument();
            // A null XmlResolver stops the parser from resolving external resources, such as DTDs
            // or entities, that the string refers to.
            s.XmlResolver = null;
            s.LoadXml( xml[0] );

            XmlDocument m = new XmlDocument();
            m.XmlResolver = null;
            m.LoadXml( xml[1] );

            // Indexing by name returns the first child element with that name, or null. If the
            // server document has no "root", null is stored here and the next line throws
            // NullReferenceException; if "root" exists but has no "server1", the next line stores
            // null without an error.
            XmlRef.serverXml = s["root"];
            // Only the first child element named server1 is kept; anything else under root stays
            // reachable only through serverXml.
            XmlRef.server = s["root"]["server1"];
            // Only the action document's root element is stored; if it has no "root" element, null
            // is stored without an error.
            XmlRef.actionXml = m["root"];
        }
       
    }
}
