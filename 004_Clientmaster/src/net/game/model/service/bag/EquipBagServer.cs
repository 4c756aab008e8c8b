/*
 * Applies pushed equipment-bag changes to the shared SchoolInfoVO, choosing the action by a
 * leading type byte. Type 1 adds an item, and type 2 removes one by onlyId and sends EQUIP_SELL.
 * Type 3 replaces an upgraded item, copies its new level and basic stats onto disciples wearing
 * it, then sends EQUIP_LEVEL. Any other type byte is ignored.
 */
using com.game.net;
using com.game.common.game.model.vo.equip;
using game.facade.data;
using game.log;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using PureMVC.Patterns;
using System.Collections.Generic;

	class EquipBagServer : IService
	{
		public const int ADD_EQUIP = 1;
		public const int REM_EQUIP = 2;
		public const int LEVEL = 3;

		public EquipBagServer(){
		}

		public void processMessage(IByteBuffer data){
			SchoolInfoVO info = (SchoolInfoVO)((Facade)DataFacade.GetInstance()).RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
			int type = data.readByte();
			Log.log("id Equip add================================ "+type);
			switch(type){
				case ADD_EQUIP:
					if(info != null){
						EquipVO2 addEquip = new EquipVO2();
						addEquip.bytesRead(data);
						// Dictionary.Add throws if an item with this onlyId is already in the bag.
						info.equipList.Add(addEquip.onlyId, addEquip);
					}
					break;
				case REM_EQUIP:
					if(info != null){
						data.readInt();
						long onlyId = data.readLong();
						info.equipList.Remove(onlyId);
					}
					Facade.GetInstance("EQUIP_FACADE").SendNotification("EQUIP_SELL");
					break;
				case LEVEL:
					EquipVO2 levelEquip = new EquipVO2();
					levelEquip.bytesRead(data);
					info.equipList[levelEquip.onlyId] = levelEquip;
					if(info.diZiList != null){
						Log.log("++++++++++++装备升级了 !!! 唯一id"+levelEquip.onlyId+"装备等级"+levelEquip.lv+"+++++++++++++++++++++++++++++++++123123");
						// Disciples' equip lists hold the EquipVO2 objects taken from equipList
						// earlier, not the new one stored above, so each matching entry gets lv
						// and listBasic copied field by field.
						foreach(KeyValuePair<int, HeroPlayerInfoVO> diZi in info.diZiList){
							if(diZi.Value.equip != null){
								for(int i=0;i<diZi.Value.equip.Count;i++){
									if(diZi.Value.equip[i].onlyId == levelEquip.onlyId){
										diZi.Value.equip[i].lv = levelEquip.lv;
										diZi.Value.equip[i].listBasic = levelEquip.listBasic;
									}
								}
							}
						}
					}
					Log.log("++++++++++++装备升级了 !!! 唯一id"+levelEquip.onlyId+"装备等级"+levelEquip.lv+"+++++++++++++++++++++++++++++++++");
					DebugForGame.Log("更新返回");
					Facade.GetInstance("EQUIP_FACADE").SendNotification("EQUIP_LEVEL", info.equipList[levelEquip.onlyId]);
					break;
			}
		}
	}
