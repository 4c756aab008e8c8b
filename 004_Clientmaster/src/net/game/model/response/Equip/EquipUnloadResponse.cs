/*
 * Handles the reply to unequipping, whose payload carries a full equip list for one disciple.
 * onSuccess clears that disciple's list in the shared SchoolInfoVO and refills it with the listed
 * onlyIds found in equipList, then sends EQUIP_ZHUANGBEI to EQUIP_FACADE.
 */
using com.game.net;
using game.util;
using game.log;

using game.model.vo.goods;

using PureMVC.Interfaces;
using PureMVC.Patterns;

using game.facade.data;
using game.model.proxy;
using game.model.vo.HeroPlayer;

using com.game.common.game.model.vo.equip;

namespace com.game.net.game.model.response.Equip {
    class EquipUnloadResponse : BaseResponse {

        public override void onFault(IByteBuffer data) {
            LanguageData info = LanguageKit.getLanguageReponse(data);
            Log.log("返回装备技能信息错误:");
            NoticeManager.sendSysWindow(info);
        }
        public override void onSuccess(IByteBuffer data) {

            SchoolInfoVO info = (SchoolInfoVO)((Facade)DataFacade.GetInstance()).RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
            Log.log("更新弟子装备");
            
            data.readLong();
            int readerId = data.readInt();
            int num = data.readByte();
            
            if (info.diZiList.ContainsKey(readerId)) {

                // If the disciple id is unknown, the item entries are not read and only the
                // notification goes out.
                info.diZiList[readerId].equip.Clear();

                for (int i = 0; i < num; i++) {
                    // Each entry is a skipped int followed by the item's onlyId; ids missing from
                    // equipList are dropped.
                    data.readInt();
                    long onlyId = data.readLong();
                    if (info.equipList.ContainsKey(onlyId)) {

                        info.diZiList[readerId].equip.Add(info.equipList[onlyId]);
                    }
                }

            }

           


            Facade.GetInstance("EQUIP_FACADE").SendNotification("EQUIP_ZHUANGBEI");
        }
    }
}
