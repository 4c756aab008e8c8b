/*
 * Decodes a server message whose first byte selects a sub-type. Only sub-type 6 is handled. It
 * builds a ZhaoXianClent from the buffer and sends it through "ZhaoXian_Facade" as a
 * "ZhaoXianClent" notification. Fields are read in a fixed order: the id list, an open flag with
 * an optional countdown and id list, the item list, then two countdowns. Any other sub-type is
 * ignored and leaves the rest of the buffer unread.
 */
using game.model.vo.HeroPlayer;
using game.facade;
using game.facade.data;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.util;
using game.log;
using com.game.net;
using com.game.common.game.model.vo.equip;

public class ZhaoXianServer : IService
{
    public void processMessage(IByteBuffer data)
    {
        int id = data.readByte();
        switch (id)
        {
            case 6:
                ZhaoXianClent zhaoXianClent = new ZhaoXianClent(6);
                zhaoXianClent.InitData();
                zhaoXianClent.zhaoXianBangDanClent.idsLen = data.readInt();  //招贤榜单id长度
                Log.log("招贤榜单 Len:" + zhaoXianClent.zhaoXianBangDanClent.idsLen);
                // Each id is one int, and the loop count is the int just read, so a length of 0
                // reads nothing and leaves ids empty.
                for (int i = 0; i < zhaoXianClent.zhaoXianBangDanClent.idsLen; i++)
                {
                    zhaoXianClent.zhaoXianBangDanClent.ids.Add(data.readInt());
                    Log.log("招贤榜单 id:" + zhaoXianClent.zhaoXianBangDanClent.ids[i]);
                }

                zhaoXianClent.huoDongBangDanClent.isHuoDongOpen = data.readBoolean();    //活动榜单是否开放
                Log.log("活动榜单 Open :" + zhaoXianClent.huoDongBangDanClent.isHuoDongOpen);
                // The countdown and the id list are on the wire only when the flag is true. When
                // it is false, the next int read is the item count.
                if (zhaoXianClent.huoDongBangDanClent.isHuoDongOpen)
                {
                    zhaoXianClent.huoDongBangDanClent.daojishiTianshu = data.readInt();
                    zhaoXianClent.huoDongBangDanClent.idsLen=data.readInt();
                    for (int i = 0; i < zhaoXianClent.huoDongBangDanClent.idsLen; i++)
                    {
                        zhaoXianClent.huoDongBangDanClent.ids.Add(data.readInt());
                        Log.log("活动榜单 id:" + zhaoXianClent.huoDongBangDanClent.ids[i]);
                    }
                }



                zhaoXianClent.zhaoXianWuPinLen = data.readInt();  //招贤物品数组
                Log.log("招贤物品 Len: " + zhaoXianClent.zhaoXianWuPinLen);
                for (int i = 0; i < zhaoXianClent.zhaoXianWuPinLen; i++)
                {
                    // Items are keyed by their position i, which is also passed into the item, so
                    // the keys run from 0 to len-1 in wire order.
                    zhaoXianClent.zhaoXianWuPinClentDic.Add(i,new ZhaoXianWuPinClent(data.readInt(),i));
                    Log.log("招贤物品 id:" + zhaoXianClent.zhaoXianWuPinClentDic[i].Id + "   "+ i);
                }

                zhaoXianClent.zhaoXianLieBianSXDJS = data.readInt();   //招贤列表自动刷新的时间的倒计时 
                Log.log("招贤列表自动刷新的时间的倒计时 :" + zhaoXianClent.zhaoXianLieBianSXDJS);
                zhaoXianClent.zhaoXianWuPinSXDJS = data.readInt();     //招贤物品列表刷新的时间的倒计时
                Log.log("招贤物品列表刷新的时间的倒计时 :" + zhaoXianClent.zhaoXianWuPinSXDJS);
                // The notification is sent only after every field has been read, so observers
                // always receive a fully filled object.
                Facade facade = Facade.GetInstance("ZhaoXian_Facade");
                facade.SendNotification("ZhaoXianClent",zhaoXianClent);
                break;
            default:
                break;
        }
    }
}
