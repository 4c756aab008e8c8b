/*
 * Decodes the battle-result reply to the QuGan request from QyProtectCommand into a
 * StartBattleInfo, tagged with battle type protect, and posts it as START_BATTLE on the net
 * facade. Fields are read in strict wire order: both sides' names and units, the turn records, the
 * outcome and rewards, the follower entries, the award items, and a final extra-money int.
 * Changing the read order would misalign every later field.
 */
using System.Collections.Generic;
using game.log;
using game.util;
using game.model.vo;
using com.game.net;
using game.model;
using game.model.vo.guanQia;
using game.facade;
using com.game.common.game.model.vo.equip;

public class QyProtectBattleResponse : BaseResponse
{
    public override void onFault(IByteBuffer data)
    {
      PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(com.game.net.Command.SHOW_HIDE_LOADING, false);
    }

    public override void onSuccess(IByteBuffer data)
    {
        // The loading indicator is hidden before parsing, so it is cleared even if a later read
        // throws.
        PureMVC.Patterns.Facade.GetInstance(GameFacade.POP_FACADE).SendNotification(com.game.net.Command.SHOW_HIDE_LOADING, false);
        System.Collections.ArrayList LeftList = new System.Collections.ArrayList();
        System.Collections.ArrayList RightList = new System.Collections.ArrayList();
        string name_a = data.readUTF();
        // Each side is a UTF name followed by a one-byte count of StartBattleData records.
        int i = data.readByte();
        for (int j = 0; j < i; j++)
        {
            StartBattleData sd = new StartBattleData();
            sd.read(data);
            LeftList.Add(sd);
        }

        string name_b = data.readUTF();
        int k = data.readByte();
        for (int l = 0; l < k; l++)
        {
            StartBattleData sb = new StartBattleData();
            sb.read(data);
            RightList.Add(sb);
        }

        int turnNum1 = -1;
        System.Collections.ArrayList battleTurnStack = new System.Collections.ArrayList();
        // Turn records repeat until a turn-number byte reads as -1. Each record is a count byte
        // followed by that many BattleData entries.
        while((turnNum1= data.readByte())!=-1)
        {
            BattleTurnData battleData = new BattleTurnData();
            battleData.turnNum = turnNum1;
            int turnCount = data.readByte();
            for (int j1 = 0; j1 < turnCount; j1++)
            {
                BattleData bd = new BattleData();
                bd.read(data);
                battleData.turnList.Add(bd);
            }

            battleTurnStack.Add(battleData);
        }
     
        StartBattleInfo info = new StartBattleInfo();

        info.gqData = null;
        info.leftName = name_a;
        info.rightName = name_b;
        info.leftList = LeftList;
        info.rightList = RightList;
        info.battleTurnStack = battleTurnStack;
        // The outcome fields follow the last turn record in this order: win flag, star byte, exp
        // int, level-up flag, follower exp int and money int.
        bool iswin = data.readBoolean();
        info.isWin = iswin;
        info.starLv = data.readByte();

        info.exp = data.readInt();
        info.isLv = data.readBoolean();
        info.diZiExp = data.readInt();
        info.money = data.readInt();


        int diziMonleve_num = data.readByte();
        info.diZiLv = new System.Collections.Generic.Dictionary<long, string>();
        for (int ilv = 0; ilv < diziMonleve_num; ilv++)
        {
            // Each entry is an int key plus a long that is read only to skip it, so every value is
            // an empty string. A repeated key makes Add throw ArgumentException.
            info.diZiLv.Add(data.readInt(), "");
            data.readLong();
        }

        int awardnum = data.readByte();
        info.award = new AwardItem[awardnum];
        for (int jj = 0; jj < awardnum; jj++)
        {
            AwardItem ai = new AwardItem();
            ai.type = data.readByte();
            ai.id = data.readInt();
            // Type 7 entries carry an extra EquipVO2 payload right after the id; other types hold
            // only the type and id.
            if (ai.type == 7)
            {
                EquipVO2 rcs_ZhuangBeiData = new EquipVO2();
                rcs_ZhuangBeiData.bytesRead(data);
                ai.equip = rcs_ZhuangBeiData;
            }
            info.award[jj] = ai;
        }

        info.ewaiMoney = data.readInt();
        info.battleType= BattleType.protect;
        PureMVC.Patterns.Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(game.facade.app.ApplicationCMD.START_BATTLE, info);
    }
}
