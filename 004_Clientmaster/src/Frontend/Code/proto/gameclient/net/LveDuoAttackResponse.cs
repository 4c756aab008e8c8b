/*
 * Turns a successful Lve_Duo attack reply into a StartBattleInfo and posts it to the NET facade as
 * START_BATTLE. A fault instead shows the server's language text in a system window. Both paths
 * then hide the loading indicator on the POP facade. On success, that happens only after
 * battleData has read the whole reply. battleData reads fields strictly in wire order, so every
 * read relies on the earlier ones consuming exactly their bytes.
 */
using System.Collections;
using com.game.net;
using game.util;
using PureMVC.Patterns;
using game.facade.app;
using System.Collections.Generic;
using game.facade;
using game.model.vo.guanQia;
using game.log;

public class LveDuoAttackResponse : BaseResponse
    {
        public override void  onFault(IByteBuffer  data)
        {
            NoticeManager.sendSysWindow(LanguageKit.getLanguageReponse(data));
            Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
        }

        public override void  onSuccess(IByteBuffer  data)
        {
            battleData(data, BattleType.Lve_Duo);

            Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);

        }
        /// <summary>
        /// Reads, in order: an award item, a role id, the left and right sides, the turns, the
        /// result fields, the level list, one discarded byte, and the item list only after a win.
        /// Reordering, adding or dropping any read misaligns every later field.
        /// </summary>
        public  void battleData(IByteBuffer  data, BattleType  bLv)
        {
            // Only one award item is read, and it becomes the single entry of sBattleInfo.award
            // further down.
            game.model.vo.guanQia.AwardItem awaItem = new game.model.vo.guanQia.AwardItem();
            awaItem.type = data.readByte();
            awaItem.id = data.readInt();
            awaItem.num = data.readByte();

            int roleID = data.readInt();//角色ID
            //创建战斗数据开始
            ArrayList leftLst = new ArrayList();
            ArrayList rightLst = new ArrayList();

            string leftName = data.readUTF();
            // Each side is a UTF name followed by a one-byte count of StartBattleData records, and
            // each record consumes its own bytes through read.
            int countLeft = data.readByte();
            for (int i = 0; i < countLeft; i++)
            {
                StartBattleData data1 = new StartBattleData();
                data1.read(data);
                leftLst.Add(data1);
            }

            string rightName = data.readUTF();
            int count = data.readByte();
            for (int i = 0; i < count; i++)
            {
                StartBattleData data2 = new StartBattleData();
                data2.read(data);
                rightLst.Add(data2);
            }
            ArrayList stack = new ArrayList();//回合对战数据
            // Each turn is a byte index followed by a byte count of BattleData records, and an
            // index of -1 ends the list. For example, index 1, count 2, two records, then -1
            // yields one turn holding two entries.
            for (int turnIndex = data.readByte(); turnIndex != -1; turnIndex = data.readByte())
            {
                BattleTurnData tData = new BattleTurnData();
                tData.turnNum = turnIndex;


                int turnCount = data.readByte();
                for (int i = 0; i < turnCount; i++)
                {
                    BattleData bData = new BattleData();
                    bData.read(data);
                    tData.turnList.Add(bData);
                }
                stack.Add(tData);
            }
            StartBattleInfo sBattleInfo = new StartBattleInfo();
            sBattleInfo.gqData = null;
            sBattleInfo.leftName = leftName;
            sBattleInfo.rightName = rightName;
            sBattleInfo.leftList = leftLst;
            sBattleInfo.rightList = rightLst;
            sBattleInfo.battleTurnStack = stack;

            sBattleInfo.isWin = data.readBoolean();

            sBattleInfo.starLv = data.readByte();//战斗品级
            sBattleInfo.battleType = bLv;
            sBattleInfo.exp = data.readInt();//经验
            sBattleInfo.isLv = data.readBoolean();//是否升级了
            sBattleInfo.diZiExp = data.readInt();//弟子经验
            sBattleInfo.money = data.readInt();//银两

            int lvlistlen = data.readByte();
            sBattleInfo.diZiLv = new Dictionary<long, string>();
            // Each entry is an int key stored with an empty string. The long after it is read only
            // to move past it, and Dictionary.Add throws if the same key arrives twice.
            for (int lvindex = 0; lvindex < lvlistlen; lvindex++)
            {
                sBattleInfo.diZiLv.Add(data.readInt(), "");
                data.readLong();
            }
            sBattleInfo.award = new game.model.vo.guanQia.AwardItem[1];
            sBattleInfo.award[0] = awaItem;
            sBattleInfo.roleID = roleID;
            // This byte is consumed but not stored; without the read, the item count below would
            // start one byte early.
            data.readByte();
            //物品
            if (sBattleInfo.isWin)
            {
                // The item count and ids are present only when isWin was read as true, so a loss
                // reads nothing more here.
                int hasWuPin = data.readByte();
                for (int i = 0; i < hasWuPin; i++)
                {
                    int wupinID = data.readInt();
                    sBattleInfo.WuPinID.Add(wupinID);
                }
            }
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(ApplicationCMD.START_BATTLE, sBattleInfo);
        }
    }
