/*
 * Parses the battle reply and hands the result on as a START_BATTLE notification. onSuccess reads
 * the buffer strictly in sequence: both sides' names and units, turns up to a -1 marker, the
 * outcome and rewards, disciple entries, award items and extra money. It packs all of this,
 * together with the request dictionary kept from StartBattleCommand, into a StartBattleInfo and
 * sends it through NET_FACADE. A fault reply is ignored.
 */
using System.Collections.Generic;
using com.game.net;
using game.facade;
using game.facade.net;
using PureMVC.Patterns;
using game.model.proxy;
using com.game.common.game.model.vo.equip;
using game.log;
using game.model.vo.guanQia;
using game.facade.app;
using game.util;
using game.model.vo;


public class StartBattleResponse : BaseResponse
{
    /// <summary>
    /// This holds the request dictionary (big, small, type), which is copied into gqData so the
    /// result carries the values it was requested with.
    /// </summary>
    Dictionary _data;
    public StartBattleResponse(Dictionary data)
    {
        _data = data;
    }
    override public void onFault(IByteBuffer data)
    {
    }

    override public void onSuccess(IByteBuffer data)
    {
        Log.LogError("收到服务器的回信33");
        System.Collections.ArrayList leftList = new System.Collections.ArrayList();
        System.Collections.ArrayList rightList = new System.Collections.ArrayList();

        string leftName = data.readUTF();

        // Each side's count is one byte: with leftCount 2, two StartBattleData records are read
        // back to back before the right side's name.
        int leftCount = (int)data.readByte();
        Log.LogError("收到服务器的回信44");
        for (int i = 0; i < leftCount; i++)
        {
            StartBattleData ss = new StartBattleData();
            ss.read(data);
            leftList.Add(ss);
        }
        Log.LogError("收到服务器的回信55");
        string rightName = data.readUTF();
        int rightCount = (int)data.readByte();

        for (int i = 0; i < rightCount; i++)
        {
            StartBattleData ss = new StartBattleData();
            ss.read(data);
            rightList.Add(ss);
        }
        Log.LogError("收到服务器的回信66");
        System.Collections.ArrayList btStack = new System.Collections.ArrayList();

        int turnNum = (int)data.readByte();

        // Turns form a sequence ended by -1. For example, the bytes 1, 2, two BattleData, 2, 1,
        // one BattleData, -1 give two BattleTurnData numbered 1 and 2, holding two entries and one
        // entry.
        while (turnNum != -1)
        {
            BattleTurnData btd = new BattleTurnData();
            btd.turnNum = turnNum;
            int turnLen = (int)data.readByte() ;
            for (int i = 0; i < turnLen; i++)
            {
                BattleData bd = new BattleData();
                bd.read(data);
                btd.turnList.Add(bd);
                 
            }

            btStack.Add(btd);
            turnNum = data.readByte();
        }

        Log.LogError("收到服务器的回信77");
        StartBattleInfo battleInfo = new StartBattleInfo();
        battleInfo.gqData = _data;
        battleInfo.leftName = leftName;
        battleInfo.rightName = rightName;
        battleInfo.leftList = leftList;
        battleInfo.rightList = rightList;
        battleInfo.battleTurnStack = btStack ;
        // From here on, fields are read by position, so their order must match the reply exactly.
        bool bs = data.readBoolean();
   
        battleInfo.isWin = bs; //输赢
        battleInfo.starLv = (int)data.readByte();


     

        battleInfo.exp = (int)data.readInt();
        battleInfo.isLv = (bool)data.readBoolean();

        battleInfo.diZiExp = (int)data.readInt() ;
        battleInfo.money = (int)data.readInt();

        int cityLvCount = (int)data.readByte();
        Log.LogError("收到服务器的回信88");
        battleInfo.diZiLv = new Dictionary<long, string>();
        Log.log("sbi.diZiLv:" + cityLvCount);

        for (int i = 0; i < cityLvCount; i++)
        {
            // Each entry's int becomes a long key with an empty string as its value. A repeated
            // int makes Dictionary.Add throw ArgumentException.
            battleInfo.diZiLv.Add(data.readInt(), "");
            // The long that follows is read only to move past it in the buffer, and it is logged.
            long x = data.readLong();
            Log.log(i + "   " + x);
        }
        Log.LogError("收到服务器的回信99");
        int awardCount = (int)data.readByte();
        battleInfo.award = new AwardItem[awardCount];
        Log.log("sbi.award:" + awardCount);
        for (int i = 0; i < awardCount;i++ )
        {
            game.model.vo.guanQia.AwardItem sbi = new game.model.vo.guanQia.AwardItem();
            sbi.type = (int)data.readByte();
            sbi.id = (int)data.readInt();

            // Only type 7 carries an EquipVO2 after the id; the other types have just the byte and
            // the int.
            if (sbi.type == 7)
            {
                EquipVO2 equipVo = new EquipVO2();
                equipVo.bytesRead(data);
                sbi.equip = equipVo;
            }
            battleInfo.award[i] = sbi;
            Log.log("type:" + sbi.type + "   id:" + sbi.id);
        }
        battleInfo.ewaiMoney = (int)data.readInt();
        
        Log.LogError("收到服务器 战斗 数据 通知客户端开始战斗");
        (PureMVC.Patterns.Facade.GetInstance(GameFacade.NET_FACADE) as GameFacade).SendNotification(ApplicationCMD.START_BATTLE, battleInfo);
    }
}



/// <summary>
/// Holds the result of one battle parse. onSuccess fills only some of these fields, leaving
/// yuanBao, isJueZhan, battleType, roleID, star and WuPinID at their initial values.
/// </summary>
public class StartBattleInfo
{
    public bool isWin;
    public string rightName; //目标名字
    public string leftName; //己方名字
    public System.Collections.ArrayList leftList;
    public System.Collections.ArrayList rightList;
    public System.Collections.ArrayList battleTurnStack;
    public int starLv;
    public int exp;
    public bool isLv;
    public int diZiExp;
    public int money;
    public int ewaiMoney;
    public int yuanBao;
    public Dictionary<long, string> diZiLv;
    public bool isJueZhan = false;
    public AwardItem[] award;
    public BattleType battleType;
    public int roleID;
    public Dictionary gqData;
    public int star;
    public List<int> WuPinID = new List<int>();


}
