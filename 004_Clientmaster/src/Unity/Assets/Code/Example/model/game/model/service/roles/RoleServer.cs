/*
 * Decodes role-related server messages. The first byte picks a sub-type, and each case reads its
 * own fields from the buffer in a fixed order. Most cases write into the SchoolInfoVO held as Data
 * by the HERO_PLAYER_INFO proxy on the default DataFacade, which is fetched fresh on every
 * message, and many then send a notification so views refresh. Other cases build new goods or
 * equipment objects and hand them to other facades without touching that shared state. The buffer
 * is read sequentially, so a case that breaks early leaves its remaining bytes unread.
 */
using System.Collections.Generic;
using game.facade.data;
using game.log;
using game.model.proxy;
using game.model.proxy.roles;
using game.model.vo.HeroPlayer;
using game.util;
using com.game.net;
using game.facade;
using game.model.vo.goods;
using game.model.gamestatus;
using game.model.proxy.txts;
using com.game.common.game.model.vo.equip;
using PureMVC.Patterns;

using PureMVC.Interfaces;
using game.model.vo.jingmai;

namespace game.model.service.roles
{
/// <summary>
/// Each processMessage call handles exactly one sub-type. Cases that modify shared data do so in
/// place, so observers notified later read the updated objects.
/// </summary>
public class RoleServer : IService
	{
		/// <summary>
		/// Sub-type values compared with the first byte of each message; they must match what the
		/// server sends. Note that ALL_YUANFEN is 12 and SINGLE_YUANFEN is 13.
		/// </summary>
		private const int TYPE_HERO_ATTACK_MODE = 1;

		private const int HERO_ALL_INFO = 2;

		public const int  STORE_MONEY = 3;
		public const int STORE_BINGMONEY = 4;
		//本村VIP信息改变
		private const int VIP_INFO_CHANGE = 5;
		//本地升级返回
        private const int UPDATA_SCHOOLINFO = 6;
		//弟子升级
        private const int UPDATA_DIZIINFO = 7;
        private const int UPDATA_YUANBAO = 8;
        private const int UPDATA_MONEY = 9;
        //弟子经验
        private const int UPDATA_DIZIEXP = 10;
        //学堂信息刷新
        private const int SCHOOLINFO_FRUSH = 11;
        //单人 渊分
        private const int SINGLE_YUANFEN = 13;
        //全体渊分
        private const int ALL_YUANFEN = 12;
        //属性刷新
        private const int DIZI_SHUXING = 14;
        //阵旗刷新
        private const int DIZI_ZHENQI = 15;
        //弟子神甲刷新
        private const int DIZI_SHENJIA = 16;
        //弟子添加刪除
        private const int DIZI_ADD_DEL = 17;
        //魂魄更新
        private const int HUNPO_FRUSH = 18;
        //体力更新
        private const int TILI_FRUSH = 19;
        //元气更新
        private const int YUANQI_FRUSH = 20;
        //威望 白银币更新
        private const int WEIWANG_FRUSH = 21;
        //上阵弟子的位置
        private const int SHANGZHEN_FRUSH = 22;
        //弟子经脉
        private const int DIZI_JINGMAI_FRUSH = 23;
        //法宝阵法刪除
         private const int DIZI_MORE_DEL = 24;
        //玩家名字刷新
        private const int Name_FRUSH = 25;
        //声望刷新
        private const int Sheng_Wang = 26;
        //玩家元神值刷新
        private const int UPDATA_YUANSHEN = 27;


		/// <summary>
		/// Set once in the constructor from the HERO_PLAYER_INFO proxy of DATA_FACADE.
		/// </summary>
		private HeroPlayerInfoProxy rolesplayer;
        /// <summary>
        /// Resolved in a field initializer, so the TXTS proxy must already be registered on
        /// DATA_FACADE when a RoleServer is constructed; otherwise this field holds null.
        /// </summary>
        private TxtsProxy txt = (TxtsProxy)PureMVC.Patterns.Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.TXTS_PROXY);

		public RoleServer()
		{
			rolesplayer = (HeroPlayerInfoProxy)PureMVC.Patterns.Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.HERO_PLAYER_INFO);
		}

		public void processMessage(IByteBuffer data)
		{
            // Stays null when no HERO_PLAYER_INFO proxy is registered. Cases that guard on it then
            // break without reading their payload.
            SchoolInfoVO childData = null;
            if (DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO) != null)
            {
                childData = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
            }

			// Sub-type byte. A value with no matching case falls through the switch, and nothing
			// more is read.
			int id = data.readByte();
			Log.LogError("communicate  ====================== id: " + id);
			switch (id)
			{

				case TYPE_HERO_ATTACK_MODE:
				{
					// Each GoodsVO reads itself from the buffer. Goods are keyed by id, so
					// Dictionary.Add throws if two records in one message share an id.
					int len = data.readByte();
					Dictionary<int, GoodsVO> goodsdic = new Dictionary<int, GoodsVO>();
					for (int i = 0; i < len; i++){
                        GoodsVO goods = new GoodsVO();
						goods.bytesRead(data);
						goodsdic.Add(goods.id, goods);
					}
					// Both the facade key and the notification name are "13".
					Facade.GetInstance("13").SendNotification("13", goodsdic);
					break;
				}

                case STORE_MONEY:
                {
                    // A single goods record, forwarded as a BAG_USE_GOODS notification without
                    // being stored here.
                    GoodsVO goods = new GoodsVO();
				    goods.bytesRead(data);
                    Facade.GetInstance("13").SendNotification("BAG_USE_GOODS", goods);
					break;
                }

                case STORE_BINGMONEY:
                {
					int len = data.readByte();
                    // Wire order is kept in a list, so unlike the goods case above, repeated ids
                    // do not throw.
                    List<EquipVO> goldequipdic = new List<EquipVO>();
					for (int i = 0; i < len; i++){
                        EquipVO goldequip = new EquipVO();
						goldequip.bytesRead(data);
						goldequipdic.Add(goldequip);
					}		
                    Facade.GetInstance("EQUIP_FACADE").SendNotification("EQUIP_INIT", goldequipdic);
                    break;
                }

                case VIP_INFO_CHANGE:
                {
                    Log.log("VIP_INFO_CHANGE===================>");
                    if (childData == null)
                    {
                        break;
                    }//本村VIP信息改变
                    // Reads, in order: the VIP level byte, the top-up gold, the gold to the next
                    // level, then a count of per-level entries of six fields each, then two item
                    // counts.
                    childData.vipLvl = data.readByte();
                    childData.chongZhiGold = data.readInt();
                    childData.getUpLevelGold = data.readInt();
                    int count = data.readByte();
                    for (int i = 0; i < count; i++)
                    {
                        // Only indices already present in vipList are filled; the list is never
                        // grown here.
                        if (i < childData.vipList.Count)
                        {
                            childData.vipList[i].viplevel = data.readByte();
                            childData.vipList[i].goldadd = data.readInt();
                            childData.vipList[i].boxid = data.readInt();
                            childData.vipList[i].boxYuanJia = data.readInt();
                            childData.vipList[i].boxTeJia = data.readInt();
                            childData.vipList[i].giftStatus = data.readByte();
                        }
                    }
                    childData.hasChickenNum = data.readByte();
                    childData.hasYuanQiDanNum = data.readByte();
                    Facade.GetInstance("VIP_FACADE").SendNotification("UPDATA_VIP");
                    break;
                }

                case UPDATA_SCHOOLINFO:
                {
					if (childData == null)
					{
						break;
					}//本地升级返回
					// bytesWriteForUpLv reads the level-up fields into childData. The string
					// "campLv" is passed as the notification body.
					childData.bytesWriteForUpLv(data);
                    DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("SCHOOLINFO_FRUSH", "campLv");
                    break;
                }
                case UPDATA_DIZIINFO:
					if(childData == null || childData.diZiList == null){
					break;
					}
					//弟子升级
					long uuid = data.readLong();
					// uuid (declared on the line above) and showId are reused by later cases,
					// because all switch sections share one scope. uuid is read only to advance
					// the buffer; lookups use showId.
					int showId = data.readInt();
					// An unknown showId breaks before lv, exp and needExp are read. The
					// notification is then skipped as well.
					if (!childData.diZiList.ContainsKey(showId))
					{
						break;
					}
					childData.diZiList[showId].lv = data.readInt();
					childData.diZiList[showId].exp = data.readLong();
					childData.diZiList[showId].needExp = data.readLong();
                    DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("Update_DiZiLevel", childData.diZiList[showId]);
					break;
                case UPDATA_YUANBAO:
					// Stores the value and notifies STORE_FACADE with no body, so listeners must
					// read yuanBao back from the shared data.
					childData.yuanBao = data.readLong();
                    DataFacade.GetInstance("STORE_FACADE").SendNotification("UPDATA_YANBAO");
                    break;
                case UPDATA_MONEY:
					if(childData == null){
					break;
					}
					// Money is updated silently; no notification is sent.
					childData.money = data.readLong();
					break;
                case UPDATA_DIZIEXP:
                    if (childData == null || childData.diZiList == null)
					{
						break;
					}//弟子经验
					uuid = data.readLong(); 
					showId = data.readInt();
					if (!childData.diZiList.ContainsKey(showId))
					{
						break;
					}
					childData.diZiList[showId].exp = data.readLong();
					break;
                case SCHOOLINFO_FRUSH:
                    // bytesWriteForBaseInfo reads the base fields into childData; no notification
                    // is sent.
                    childData.bytesWriteForBaseInfo(data);
                    break;
                case ALL_YUANFEN:
                    if (childData == null)
					{
						break;
					}//全体渊分
					if (childData.diZiList != null)
					{
						// Each entry is uuid, then showId, then an affinity payload.
						// bytesReadForYuanFen parses that payload only for a disciple present and
						// non-null in diZiList.
						int count = data.readByte();
						for (int i = 0; i < count; i++)
						{
							uuid = data.readLong();
							 showId = data.readInt();
							if (childData.diZiList.ContainsKey(showId) && childData.diZiList[showId] != null)
							{
                                childData.diZiList[showId].bytesReadForYuanFen(data);
							}
						}
					}	
				    // Sent even when diZiList is null and nothing was read.
				    DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("YUANFENINFO_FRUSH");
					break;
                case SINGLE_YUANFEN:
                    if (childData == null)
					{
						break;
					}//单人 渊分
					uuid = data.readLong();
					if (childData.diZiList != null)
					{
						showId = data.readInt();

						if (childData.diZiList.ContainsKey(showId) && childData.diZiList[showId] != null)
						{

							childData.diZiList[showId].bytesReadForYuanFen(data);
						}
					}
                    DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("YUANFENINFO_FRUSH");
					break;
                case DIZI_SHUXING:
                    if (childData == null || childData.diZiList == null)
					{
						break;
					}//属性刷新
					uuid = data.readLong();
					showId = data.readInt();
					HeroPlayerInfoVO heroInfo = childData.diZiList[showId];
					heroInfo.bytesReadForAttr(data);
					break;
                case DIZI_ZHENQI:
					if(childData == null || childData.diZiList == null){
						break;
					}//阵旗刷新
					uuid = data.readLong();
					 showId = data.readInt();
					HeroPlayerInfoVO heroInfos = childData.diZiList[showId];
					heroInfos.nowZhenQi = data.readInt();
					heroInfos.maxZhenQi = data.readInt();
					break;  
                case DIZI_SHENJIA:
                    if (childData == null || childData.diZiList == null)
					{
						break;
					}//弟子神甲刷新
					uuid = data.readLong();
					 showId = data.readInt();
					HeroPlayerInfoVO HeroInfos = childData.diZiList[showId];
					// The armor fields are read first, then the avatar fields from the same
					// message, so this call order matches the wire order.
					HeroInfos.bytesReadForShenJia(data);
					// 更新玩家头像信息
					childData.bytesWriteForHead(data);
					break;  
                case DIZI_ADD_DEL:
					if (childData == null)
					{
						break;
					}//弟子添加刪除
					// 1 reads a full disciple record and adds or replaces it under its own showId.
					// 2 reads an int id and removes that disciple if present. Any other value
					// reads nothing more.
					int str = data.readByte();
					if (str == 1)
					{
						HeroPlayerInfoVO heroPlayerInfoVO = new HeroPlayerInfoVO();
						heroPlayerInfoVO.bytesRead(data);
						if (childData.diZiList.ContainsKey(heroPlayerInfoVO.showId))
						{
                            childData.diZiList[heroPlayerInfoVO.showId] = heroPlayerInfoVO;
						}
						else
						{
							childData.diZiList.Add(heroPlayerInfoVO.showId, heroPlayerInfoVO);
						}
					}
					else if (str == 2)
					{
						//删除弟子
						int uid = data.readInt();
						if (!childData.diZiList.ContainsKey(uid))
						{
							break;
						}
                        childData.diZiList.Remove(uid);
					}
					break;  
                case HUNPO_FRUSH:
                    if (childData == null || childData.hunPoList == null)
					{
						break;
					}//魂魄更新
					// Each entry is an id and a count. A count above 0 sets or creates the entry;
					// a count of 0 or less removes an existing entry. A non-positive count for an
					// unknown id is ignored. For example, (7,0) deletes entry 7, and (9,3) creates
					// entry 9 with num 3.
					int num = data.readByte();
					for (int i = 0; i < num; i++)
					{
						int id2 = data.readInt();
						int num2 = data.readInt();
						if (childData.hunPoList.ContainsKey(id2))
						{
							if (num2 > 0)
							{
                                childData.hunPoList[id2].num = num2;
							}
							else
							{
								childData.hunPoList.Remove(id2);
							}
						}
						else if (num2 > 0)
						{
							HunPoInfoVO hpinfo = new HunPoInfoVO();
							hpinfo.id = id2;
							hpinfo.num = num2;
                            childData.hunPoList.Add(id2, hpinfo);
						}
					}
					break;
				
                case TILI_FRUSH:
					if(childData == null){
					break;
					}//体力更新
					// Read order is the chicken-count byte, then current, next and total stamina
					// as ints.
					childData.hasChickenNum = data.readByte();
					childData.tiLi = data.readInt();
					childData.nextTiLi = data.readInt();
					childData.allTiLi = data.readInt();
                    DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("SCHOOLINFO_FRUSH", "tili");
					break;
                case YUANQI_FRUSH:
                    Log.log("YUANQI_FRUSH===================> 元气刷新");
					if(childData == null){
					    break;
					}//元气更新
					childData.hasYuanQiDanNum = data.readByte();
					childData.yuanQi = data.readInt();
                    Log.log("YUANQI_FRUSH===================> 元气刷新："+ childData.yuanQi);
					childData.nextYuanQi = data.readInt();
					childData.allYuanQi = data.readInt();
                    DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("SCHOOLINFO_FRUSH", "yuanqi");
					break;
                    //威望 银币
                case WEIWANG_FRUSH:
                       Log.log("WEIWANG_FRUSH===================> 威望刷新");
					if(childData == null || childData.diZiList == null){
					    break;
					}//威望 银币更新
					// Only the prestige long is read. This case still breaks early when diZiList
					// is null.
					childData.campWeiWang = data.readLong();
                    Log.log("WEIWANG_FRUSH===================> 威望刷新:"+ childData.campWeiWang);
					break;
                case SHANGZHEN_FRUSH:
                    Log.log("SHANGZHEN_FRUSH===================>");
					if(childData == null || childData.diZiList == null){
					    break;
					}//上阵弟子
					 uuid = data.readLong();
					 showId = data.readInt();
					 HeroPlayerInfoVO heroInfos2 = childData.diZiList[showId];
					 // The position is a single byte, stored on the disciple's loc.
					 heroInfos2.loc = data.readByte();
					break;
                case DIZI_JINGMAI_FRUSH:
					if (childData == null)
					{
						break;
					}//弟子经脉
					uuid = data.readLong(); 
					showId = data.readInt();
					if (!childData.diZiList.ContainsKey(showId))
					{
						break;
					}
                    // type selects the meridian slot. An existing JingMaiInfoVO is refreshed in
                    // place. Otherwise a new one with loc = type is created, filled and stored
                    // under type.
                    int type = data.readByte();
					if (childData.diZiList[showId].jingmai.ContainsKey(type))
					{
						JingMaiInfoVO jingmaiInfo = childData.diZiList[showId].jingmai[type];
						jingmaiInfo.bytesReadFrush(data);
					}
					else
					{
						JingMaiInfoVO jingmaiInfo = new JingMaiInfoVO();
						jingmaiInfo.loc = type;
						jingmaiInfo.bytesReadFrush(data);
						childData.diZiList[showId].jingmai.Add(type, jingmaiInfo);
					}

					break;
                case DIZI_MORE_DEL:
                     if(childData == null){
					    break;
					}
                    // The count is a short. Each entry is a uuid then a showId; both are read
                    // before the presence check, so a missing disciple does not shift later
                    // entries.
                    int logNum = data.readShort();
                    for (int i = 0; i < logNum; i++)
                    {
                        uuid = data.readLong();
                        showId = data.readInt();
                        if (childData.diZiList.ContainsKey(showId))
                        {
                            childData.diZiList.Remove(showId);
                        }
                    }
                    break;
                case Sheng_Wang:
                    if (childData != null)
                    {
                        // The DiZi_FACADE notification is sent even when childData is null and the
                        // payload was not read.
                        childData.bytesWriteForUpShengWang(data);
                    }
                    DataFacade.GetInstance("DiZi_FACADE").SendNotification("ShengWang_Update");
                    break;
                //玩家名字刷新
                case Name_FRUSH:
                    childData.campName = data.readUTF();
                    break;
                //玩家元神值刷新
                case UPDATA_YUANSHEN:
                    // The server sends a long. Convert.ToInt32 throws OverflowException if the
                    // value is outside int range.
                    childData.YuanShen =  System.Convert.ToInt32(data.readLong());
                    break;

			}
		}

		protected void log(string msg)
		{
		}

		protected HeroPlayerInfoVO changAttrc(HeroPlayerInfoVO heroInfo, IByteBuffer data)
		{
			return heroInfo;
		}

		/// <summary>
		/// Reads exactly eight byte ids in wire order and registers them as the data of a new
		/// PASSAGES_INIT__PROXY on the default DataFacade.
		/// </summary>
		private void initPassages(IByteBuffer data)
		{
            ArryList<int> tempInfos = new ArryList<int>();
			for (int i = 0; i < 8; i++)
			{
				int passage_ID = data.readByte();
				tempInfos.push(passage_ID);
			}
            DataFacade.GetInstance().RegisterProxy(new Proxy(ProxyName.PASSAGES_INIT__PROXY, tempInfos));
		}

		/// <summary>
		/// Casts the Data of GAME_STATUS_PROXY on DATA_FACADE. If that proxy is not registered,
		/// accessing Data throws.
		/// </summary>
		public GameState getHeroState()
		{
            return (GameState)PureMVC.Patterns.Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.GAME_STATUS_PROXY).Data;
		}

	}
}
