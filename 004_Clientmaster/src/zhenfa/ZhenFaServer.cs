/*
 * Handles one family of server pushes for formation and disciple data. The first byte picks the
 * sub-message, and each case reads its fields in a fixed order and updates the player's
 * SchoolInfoVO taken from the HERO_PLAYER_INFO proxy. Some cases also send a notification through
 * a named PureMVC facade. Unknown sub-ids leave the rest of the buffer unread. Several cases read
 * further fields only when a lookup succeeds, so how much of the buffer is consumed depends on
 * local state.
 */
using game.facade.data;
using game.log;
using game.model;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;


namespace com.game.net.game.model.service.zhenfa
{
    public class ZhenFaServer : IService
    {
        /// <summary>
        /// Sub-message ids; cases 21, 24 and 25 use literal ids instead.
        /// </summary>
        const int HUAN_WEI_ZHI = 3;
        const int DIZI_SKILL_UPDATE = 6;
        const int REFURBISH_SINGLE_DIZI_SKILLS = 7;
        const int DIZI_EQUIP_UPDATE = 8;
        const int DIZI_EQUIP_UPDATE2 = 9;
        const int CHUZHAN_SHENJIA_FRUSH = 10;

        const int OPEN_XIAOHUOBAN = 33;

        public void processMessage(IByteBuffer data)
        {
            // Fetched before the id is read. Cases 3, 6, 7, 8 and 9 require it to be non-null,
            // while cases 10, 24 and 25 check it first.
            SchoolInfoVO myself = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
            int id = data.readByte();
            Log.log("communicate====================== id: " + id);
            switch (id)
            {
                case HUAN_WEI_ZHI:
                    // The payload is a byte count, then per entry an int disciple id and a byte
                    // slot. The dictionary is keyed by slot, so a repeated slot makes
                    // Dictionary.Add throw. The whole map replaces locDic before REFURBISH is
                    // sent.
                    int size = data.readByte();
                    Dictionary<int, int> locDic = new Dictionary<int, int>();

                    for (int i = 0; i < size; i++)
                    {
                        int diziId = data.readInt();
                        int loc = data.readByte();//0为主角
                        locDic.Add(loc, diziId);
                    }
                    myself.locDic=locDic;

                    Facade.GetInstance("ZHENFA_FACADE").SendNotification("REFURBISH");
                    break;
                case DIZI_SKILL_UPDATE:
                    // A short count of (long skillId, int orderId, UTF text) records. Each record
                    // is read in full even when nothing matches, keeping the buffer aligned, and
                    // every skillList entry matching both ids gets the text.
                    int skillSize = data.readShort();
                    for (int i = 0; i < skillSize; i++)
                    {
                        long skillId = data.readLong();
                        int orderId = data.readInt();
                        string diZiStr = data.readUTF();

                        for (int j = 0; j < myself.skillList.Count; j++)
                        {
                            if (skillId == myself.skillList[j].skillId && orderId == myself.skillList[j].orderId)
                            {
                                myself.skillList[j].diZiStr = diZiStr;
                            }
                        }
                    }
                    break;
                case REFURBISH_SINGLE_DIZI_SKILLS:
                    long zhouId = data.readLong();
                    int diId = data.readInt();
                    // The skill count and skill records are read only when diId is in diZiList. In
                    // that case the old skills are cleared first and rebuilt by bytesReadForDiZi.
                    if (myself.diZiList.ContainsKey(diId))
                    {
                        myself.diZiList[diId].skill.Clear();
                        int shu = data.readByte();
                        for (int j = 0; j < shu; j++)
                        {
                            HeroPlayerSkillVO skil = new HeroPlayerSkillVO();
                            skil.bytesReadForDiZi(data);
                            myself.diZiList[diId].skill.Add(skil);
                        }
                    }
                    break;
                case DIZI_EQUIP_UPDATE:
                    // A short count of (long equipId, skipped int, UTF name) records; only the
                    // names of equipment already in equipList change.
                    int szie = data.readShort();
                    for (int i = 0; i < szie; i++)
                    {
                        long equipId = data.readLong();
                        data.readInt();
                        string name = data.readUTF();

                        if (myself.equipList.ContainsKey(equipId))
                        {
                            myself.equipList[equipId].name = name;
                        }
                    }
                    break;
                case DIZI_EQUIP_UPDATE2:
                    long zhu = data.readLong();
                    int di = data.readInt();
                    // Unlike sub-id 7, the count is read before the lookup. A known disciple gets
                    // its equip list rebuilt from the shared equipList objects. Unknown equipment
                    // ids are skipped, so the list can end up shorter than num.
                    int num = data.readByte();
                    if (myself.diZiList.ContainsKey(di))
                    {
                        myself.diZiList[di].equip.Clear();

                        for (int i = 0; i < num; i++)
                        {
                            data.readInt();
                            long equipId = data.readLong();
                            if (myself.equipList.ContainsKey(equipId))
                            {
                                myself.diZiList[di].equip.Add(myself.equipList[equipId]);
                            }
                        }
                    }
                    break;
                case CHUZHAN_SHENJIA_FRUSH:
                    // With no player data the int is not consumed.
                    if (myself != null)
                    {
                        myself.nowChuZhanShenJia = data.readInt();
                    }
                    break;

                //刷新修炼弟子列表
                case 21:
                    int diziCount = data.readByte();
                    Log.LogError("刷新弟子修炼列表服务器返回成功:" + diziCount);
                    // A count of 0 sends XiuLianBiao with no body. Otherwise, records of an int ID
                    // and a bool state are keyed by ID, and the first of any duplicate is kept.
                    if (diziCount > 0)
                    {
                        Dictionary<int, XiuLianBiaoClient> diziInfoDic = new Dictionary<int, XiuLianBiaoClient>();
                        for (int i = 0; i < diziCount; i++)
                        {
                            XiuLianBiaoClient diziInfo = new XiuLianBiaoClient();
                            diziInfo.ID = data.readInt();
                            diziInfo.ZhuangTai = data.readBoolean();
                            Log.LogError("刷新弟子修炼列表 1111:" + i + " id:" + diziInfo.ID + " ZhuangTai:" + diziInfo.ZhuangTai);
                            if (!diziInfoDic.ContainsKey(diziInfo.ID))
                            {
                                diziInfoDic.Add(diziInfo.ID, diziInfo);
                            }
                        }
                        Log.LogError("刷新弟子修炼列表发送给客户端111111");
                        Facade.GetInstance("XiuLian_Facade").SendNotification("XiuLianBiao", diziInfoDic);
                        Log.LogError("刷新弟子修炼列表发送给客户端222222");
                    }
                    else
                    {
                        Log.LogError("刷新弟子修炼列表 为空");
                        Facade.GetInstance("XiuLian_Facade").SendNotification("XiuLianBiao");
                    }
                  break;
                //所有弟子修炼信息
                case 24:
                    if (myself != null)
                    {
                        // Parsing of this payload is left entirely to
                        // SchoolInfoVO.byteWriteForXiuLian; XiuLianNetUp is sent afterwards.
                        myself.byteWriteForXiuLian(data);
                        Facade.GetInstance("XiuLian_Facade").SendNotification("XiuLianNetUp");
                    }
                    break;
                //弟子修炼信息
                case 25:
                    if (myself != null)
                    {
                        int diziId = data.readInt();
                        Log.log("修炼非阻塞 9,25协议 ：" + diziId);
                        // Fields after the id are read only for a known disciple: int xinQing, int
                        // chengGongLv, a byte count, then (short id, UTF text) pairs.
                        if (myself.diZiList.ContainsKey(diziId))
                        {
                            HeroPlayerInfoVO diReturnInfo = myself.diZiList[diziId];
                            // Created on first use, so later updates reuse it.
                            if (diReturnInfo.diziXiuLian == null)
                            {
                                diReturnInfo.diziXiuLian = new DiZiXiuLian();
                            }
                            diReturnInfo.diziXiuLian.xinQing = data.readInt();
                            Log.log("修炼非阻塞 9,25协议 ：" + diReturnInfo.diziXiuLian.xinQing);
                            diReturnInfo.diziXiuLian.chengGongLv = data.readInt();
                            Log.log("修炼非阻塞 9,25协议 ：" + diReturnInfo.diziXiuLian.chengGongLv);
                            int Num = data.readByte();
                            // Reset before filling, so shuXingDic holds only this message's pairs;
                            // a repeated id keeps its first text.
                            if (diReturnInfo.diziXiuLian.shuXingDic == null)
                            {
                                diReturnInfo.diziXiuLian.shuXingDic = new Dictionary<int, string>();
                            }
                            else
                            {
                                diReturnInfo.diziXiuLian.shuXingDic.Clear();
                            }
                            for (int i = 0; i < Num; i++)
                            {
                                int fangId = data.readShort();
                                string fangStr = data.readUTF();
                                Log.log("修炼非阻塞 9,25协议 ：" + fangId + "   " + fangStr);

                                if (!diReturnInfo.diziXiuLian.shuXingDic.ContainsKey(fangId))
                                {
                                    diReturnInfo.diziXiuLian.shuXingDic.Add(fangId, fangStr);
                                }
                            }
                            myself.diZiList[diziId] = diReturnInfo;

                            Facade.GetInstance("XiuLian_Facade").SendNotification("XiuLianNetUp");
                        }
                    }
                    break;
                case OPEN_XIAOHUOBAN:
                    // The payload is parsed into a fresh xiaohuobanVO by bytesRead.
                    xiaohuobanVO xiaohVO = new xiaohuobanVO();
                    xiaohVO.bytesRead(data);
                   
                    break;
            }
        }
    }
}
