/*
 * Requests a battle for the dictionary's id and turns the reply into a StartBattleInfo. execute
 * writes header bytes 26 and 2 and the id as a short, then shows the loading indicator; its
 * response object keeps the request dictionary. Either reply hides the indicator. A fault is only
 * logged, while a success decodes the battle stream in battleData and posts START_BATTLE on the
 * NET facade. The decoder reads strictly in wire order, so every field must be consumed even when
 * unused.
 */
using com.game.net;
using game.controller;
using game.facade;
using game.facade.app;
using game.facade.data;
using game.log;
using game.model.vo.guanQia;
using game.util;
using PureMVC.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class YongChuangAttackCommand : NetBaseCommand
{

    public override void execute(INotification notification)
    {
        Dictionary dic = (Dictionary)notification.Body;


        IByteBuffer buff = this.getByteBuffer();
        buff.writeByte(26);
        buff.writeByte(2);
        // Convert.ToInt16 accepts any numeric or numeric-string id but throws OverflowException
        // outside -32768..32767, so nothing is sent in that case.
        buff.writeShort(Convert.ToInt16(dic["id"]));

        // The dictionary goes to the response so the battle result can carry it back as gqData.
        this.getConnect().sendBlock(buff, new YongChuangAttackResponse(dic), 2);

        DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", true);
    }
}

public class YongChuangAttackResponse : BaseResponse
{
    private Dictionary _d;
    public YongChuangAttackResponse(Dictionary d)
    {
        _d = d;
    }
    public override void onFault(IByteBuffer data)
    {

        Log.log("jdoe YongChuangAttackResponse error!!!!!!!!!!\n" + LanguageKit.getLanguageReponse(data));

        DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
    }

    public override void onSuccess(IByteBuffer data)
    {
        Log.log("jdoe YongChuangAttackResponse success");
        DataFacade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);

        battleData(data,BattleType.YONG_CHUANG);
    }

    /// <summary>
    /// Wire order is: left name and a byte-counted StartBattleData list, the same for the right
    /// side, the turn list, the result fields, the dizi entries, the awards, yuanBao, star and
    /// ewaiMoney. bLv only tags the result.
    /// </summary>
    public void battleData(IByteBuffer data, BattleType bLv)
    {
        ArrayList leftList = new ArrayList();
        ArrayList rightList = new ArrayList();

        String leftName = data.readUTF();//左边的名字
        int length1 = data.readByte();
        for (int i = 0; i < length1; i++)
        {
            StartBattleData battleData = new StartBattleData();
            battleData.read(data);
            leftList.Add(battleData);
        }
        String rightName = data.readUTF();//右边的名字
        int length2 = data.readByte();
        for (int i = 0; i < length2; i++)
        {
            StartBattleData battleData = new StartBattleData();
            battleData.read(data);
            rightList.Add(battleData);
        }
        ArrayList battleTurnStack = new ArrayList();
        int turnNum;
        // Turns carry no count. Each pass reads a turn number, and a byte that readByte returns as
        // -1 ends the list, so the server must send that marker before the result fields.
        while ((turnNum = data.readByte()) != -1)
        {
            BattleTurnData btd = new BattleTurnData();
            btd.turnNum = turnNum;
            int length3 = data.readByte();
            for (int i = 0; i < length3; i++)
            {
                BattleData bd = new BattleData();
                bd.read(data);
                btd.turnList.Add(bd);
            }
            battleTurnStack.Add(btd);
        }
        StartBattleInfo info = new StartBattleInfo();
        info.gqData = _d;
        info.leftName = leftName;
        info.rightName = rightName;
        info.leftList = leftList;
        info.rightList = rightList;
        info.battleTurnStack = battleTurnStack;
        bool isWin = data.readBoolean();
        info.isWin = isWin;
        info.starLv = data.readByte();
        info.battleType = bLv;
        info.exp = data.readInt();
        info.isLv = data.readBoolean();
        info.diZiExp = data.readInt();
        info.money = data.readInt();
        int gdLength = data.readByte();
        info.diZiLv = new Dictionary<long, string>();
        for (int i = 0; i < gdLength; i++)
        {
            // Each entry is an int key stored with an empty string, followed by a long that is
            // only logged. The long must still be read to keep the later fields aligned.
            info.diZiLv.Add(data.readInt(),"");
            long d = data.readLong();
            Log.log(Convert.ToString(i)+"   "+d);

        }
        int proLength = data.readByte();
        info.award = new AwardItem[proLength];
        for (int i = 0; i < proLength; i++)
        {
            //索引type(1字节) id（4字节) 
            AwardItem item = new AwardItem();
            item.type = data.readByte();//类型　5.数码兽　6.物品７.装备
            item.id = data.readInt();//---> 道具则为索引道具 改字段没有
            // Only type 7 carries an equipment record after the id; other types are just the type
            // byte and the int id.
            if (item.type == 7)
            {
                com.game.common.game.model.vo.equip.EquipVO2 equipVO = new com.game.common.game.model.vo.equip.EquipVO2();
                equipVO.bytesRead(data);
                item.equip = equipVO;
            }
            info.award[i] = item;
        }
        info.yuanBao = data.readInt();//-1为无元宝
        info.star = data.readByte();
        Log.log("yuanBao:" + info.yuanBao);
        Log.log("star:" + info.star);

        // Money and yuanBao become extra type-8 award entries, each added only when positive, so a
        // yuanBao of -1 adds nothing.
        List<AwardItem> money = new List<AwardItem>();
        if (info.money > 0)
        {
            AwardItem mp = new AwardItem();
            mp.type = 8;
            mp.id = 13000002;
            mp.num = info.money;
            money.Add(mp);
        }
        if (info.yuanBao > 0)
        {
            AwardItem mp = new AwardItem();
            mp.type = 8;
            mp.id = 13000001;
            mp.num = info.yuanBao;
            money.Add(mp);

        }

        // These entries go first. With money 500, yuanBao -1 and two server awards, the final
        // array holds three items and the money entry is at index 0.
        List<AwardItem> yy = new List<AwardItem>();
        yy.AddRange(money);
        yy.AddRange(info.award);
        info.award = yy.ToArray();
        // ewaiMoney follows star in the stream. The award rebuild above reads nothing from the
        // buffer, so the read order still matches.
        info.ewaiMoney = data.readInt();
        DataFacade.GetInstance(GameFacade.NET_FACADE).SendNotification(ApplicationCMD.START_BATTLE, info);
    }
}
