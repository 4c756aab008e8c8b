/*
 * Refreshes the object held in the shared SchoolInfoVO's chuang field. The first byte picks which
 * part to read: 4 the attributes, 5 the base info, 6 the selected attributes, and 7 the full
 * record through bytesRead. Each case is skipped when chuang is null, which leaves its bytes
 * unread. Other values do nothing, and no notification is sent.
 */
using com.game.net;
using game.facade.data;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.facade;
using com.game.common.game.model.vo.wuxue;
using game.model.gamestatus;
using game.log;
using com.game.common.game.model.vo.equip;


public class YongChuangServer : IService
{
    public void processMessage(IByteBuffer data)
    {
        // Fetched before the sub-type byte, so the HERO_PLAYER_INFO proxy must exist for every
        // message this handler receives.
        SchoolInfoVO childData = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
        int id = data.readByte();
        Log.log("YongChuangServer communicate====================== id: " + id);
        switch (id)
        {
            //ac    *神甲属性
            case 4:
                Log.log("YongChuangServer 4");
                if (childData.chuang != null)
                {
                    childData.chuang.bytesReadForAttr(data);
                }
                break;
            //ac    *神甲基础信息
            case 5:
                Log.log("YongChuangServer 5");
                if (childData.chuang != null)
                {
                    childData.chuang.bytesReadForBase(data);
                }
                break;
            //ac    **神甲灵气加持的属性
            case 6:
                Log.log("YongChuangServer 6");
                if (childData.chuang != null)
                {
                    childData.chuang.bytesReadForSelectAttr(data);
                }
                break;
            //ac    *神甲佩戴的技能
            case 7:
                Log.log("YongChuangServer 7");
                if (childData.chuang != null)
                {
                    childData.chuang.bytesRead(data);
                }
                break;
        }
    }
}
