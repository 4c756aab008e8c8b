/*
 * Queues popup requests and shows them one at a time on this object. Show and SetShow append a
 * type/data pair to allPanel. Show starts display only when this object is inactive, so requests
 * that arrive while a popup is up wait their turn. ShowPanel takes the oldest entry and dispatches
 * on its type to a builder. The builder instantiates a prefab into item and wires its buttons
 * through UIButtonMessage, either to this object's handlers or to a caller-supplied target and
 * function name. Close destroys item, deactivates the object and calls ShowPanel again, which
 * drains the queue; handlers such as qiangduo, ChuShou, changeName and useGoods send a
 * notification and then Close.
 */
using UnityEngine;
using System.Collections.Generic;
using game.model.vo.HeroPlayer;
using game.model.proxy;
using game.facade;
using PureMVC.Interfaces;
using com.game.common.config.configData;
using game.model.vo.guanQia;
using PureMVC.Patterns;
using System;
using game.log;
using game.model.vo.goods;
using game.facade.data;
using com.game.common.game.model.vo.equip;
using game.util;

// 小框弹出统一管理类，只允许一个小框显示，它消失后，再弹出下一个小框
public class TanChuKuangControl : MonoBehaviour
{
    /// <summary>
    /// Backing field for Instance. It is assigned in Awake, so Instance is null until this
    /// component has awakened, and a later Awake on another copy replaces it.
    /// </summary>
    private static TanChuKuangControl gsc;
    public static TanChuKuangControl Instance
    {
        get
        {
            return gsc;
        }
    }
    /// <summary>
    /// Root of the popup currently on screen. Each builder assigns it, and ShowPanel places it only
    /// when it is non-null. Close destroys it and resets it to null, so the next builder starts
    /// fresh.
    /// </summary>
    private Transform item;
    /// <summary>
    /// Gate for FanPai. LveDuoInfo's win branch clears it and the first FanPai call sets it, so
    /// only the first card click in that popup sends a flip request.
    /// </summary>
    private bool isLock;
    /// <summary>
    /// FIFO queue of pending popups. Each entry holds the TanChuKuangType under "key" and the
    /// caller's dictionary under "value", and ShowPanel removes entries from the front.
    /// </summary>
    List<Dictionary> allPanel = new List<Dictionary>();
    #region 常用方法

    /// <summary>
    /// Registers this component as the singleton returned by Instance.
    /// </summary>
    void Awake()
    {
        gsc = this;
    }

    /// <summary>
    /// Enqueues, then displays at once only if no popup is up (object inactive). Otherwise the
    /// entry waits until Close calls ShowPanel. Example: Show(A) and then Show(B) while A is open
    /// shows B only after A closes.
    /// </summary>
    public void Show(TanChuKuangType type, Dictionary data)
    {
        Dictionary d = new Dictionary();
        d["key"] = type;
        d["value"] = data;
        allPanel.Add(d);

        if (!gameObject.activeSelf)
            ShowPanel();
    }

    /// <summary>
    /// Enqueues without displaying; the entry appears on the next ShowPanel call, whether that
    /// comes from Show, Close or a direct call.
    /// </summary>
    public void SetShow(TanChuKuangType type, Dictionary data)
    {
        Dictionary d = new Dictionary();
        d["key"] = type;
        d["value"] = data;
        allPanel.Add(d);
    }

    /// <summary>
    /// Takes the oldest queued entry and builds its popup, with Loading on during the build and off
    /// at the end. On an empty queue it only switches Loading off and returns, leaving the object's
    /// active state as it was.
    /// </summary>
    public void ShowPanel()
    {
		Loading.Instance.isLoading (true);
        if (allPanel.Count <= 0)
        {
			Loading.Instance.isLoading (false);
            return;
        }

        // The entry is dequeued before building, so it is never built twice, even if its builder
        // throws partway.
        Dictionary data = allPanel[0];
        allPanel.Remove(data);

        this.gameObject.SetActive(true);
        TanChuKuangType type = (TanChuKuangType)(int)data["key"];

        Dictionary value = (Dictionary)data["value"];

        // Each case builds its prefab into item; a type with no case here builds nothing.
        switch (type)
        {
            case TanChuKuangType.TiLiBuZu:
                GetTiLiBuZu(value);
                break;
            case TanChuKuangType.CiShuBuZu:
                GetCiShu(value);
                break;
            case TanChuKuangType.YuanQiBuZu:
                GetYuanQiBuZu(value);
                break;
			case TanChuKuangType.XiTongTiShi:
				XiTongTiShi(value);
				break;
			case TanChuKuangType.YongChuangAddAttr:
				YongChuang(value);
				break;
			case TanChuKuangType.YongChuangAward:
				YongChuangAward(value);
				break;
			case TanChuKuangType.TiaoZhan:
				GetTiaoZhanBuZu(value);
				break;
			case TanChuKuangType.DiZiInfo:
				DiZiInfo(value);
				break;
			case TanChuKuangType.QianDaoInfo:
				QianDao(value);
				break;
			case TanChuKuangType.VipLevelUp:
				VipLevelUp(value);
				break;
			case TanChuKuangType.LveDuoInfo:
				LveDuoInfo(value);
				break;
            case TanChuKuangType.SellEquip:
				SellEquip(value);
			    break;
			case TanChuKuangType.ChangeName:
				ChangeName(value);
				break;
			case TanChuKuangType.RefreshXiaohuoban:
				RefreshXiaohuoban(value);
				break;
			case TanChuKuangType.PaiHangBang:
				GetPaihangbang(value);
				break;
			case TanChuKuangType.GuanQiaTiliBuzu:
				GuanqiaTiliBuzu(value);
				break;
			case TanChuKuangType.BubaiPaihang:
				GetBubaiPaihang(value);
				break;
        }
        // item stays null when a builder declined to build (YongChuang with no attributes), and
        // placement is then skipped.
        if (item != null)
        {
            // Moves the popup under this object, replacing the GUIManage parent the builders set,
            // at z -100 and unit scale. Builders that set the scale to zero rely on this step to
            // become visible.
            item.transform.parent = transform;
            item.transform.localPosition = new Vector3(0, 0, -100);
            item.transform.localScale = Vector3.one;

            // Adds a 2000 by 2000 collider to the popup root, so clicks outside its own buttons
            // land on it rather than on widgets beneath.
            item.gameObject.AddComponent<BoxCollider>().size = new Vector3(2000, 2000, 1);

            this.gameObject.SetActive(true);
            DebugForGame.Log("显示 tan chu kuang ======>>>" + gameObject.name);
        }
		Loading.Instance.isLoading (false);
    }

	/// <summary>
	/// Builds the ranking list. Rows whose index is not -1 become BubaiSlot entries in the grid; an
	/// entry with index -1 fills the separate "Last" block instead.
	/// </summary>
	private void GetBubaiPaihang(Dictionary data){
		List<QyBubaiPaihang> list = (List<QyBubaiPaihang>)data ["data"];
		item = ((GameObject)Instantiate(Resources.Load ("UI/Tips/BubaiPaihangTips"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.zero;
		Transform all = item.Find("DragPanel/UIGrid");
		for(int i = 0;i<list.Count;i++){
			if(list[i].index != -1){
			    Transform obj = ((GameObject)Instantiate(Resources.Load ("UI/element/BubaiSlot"))).transform;
			    obj.parent = all;
				obj.localPosition = Vector3.zero;
				obj.localRotation = Quaternion.identity;
				obj.localScale = Vector3.one;
				UITools.SetUILabel(obj.Find("index"),list[i].index.ToString());
				UITools.SetUILabel(obj.Find("name"),list[i].name.ToString());
				// attackhpbi is shown divided by 100 with two decimals after the raw attackhp, for
				// example 1234 becomes "12.34%".
				UITools.SetUILabel(obj.Find("shanghai"),list[i].attackhp + "("+(Convert.ToDouble(list[i].attackhpbi)/100).ToString("0.00") +"%)");
				UITools.SetUILabel(obj.Find("num"),list[i].getYuanshen.ToString());
			}else{
				item.Find("Last").gameObject.SetActive(true);
				UITools.SetUILabel(item.Find("Last/name"),list[i].name);
				UITools.SetUILabel(item.Find("Last/num"),list[i].getYuanshen.ToString());
			}
		}
		UIButtonMessage buttonClose = item.Find ("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		buttonClose.target = this.gameObject;
		buttonClose.functionName = "Close";
	}
	/// <summary>
	/// Builds the recharge ranking popup with one row per rank i from 1 to AwardInfo.Count, read as
	/// AwardInfo[i]. Each row gets reward slots and, when a player qualifies, that player's money,
	/// name and VIP level.
	/// </summary>
	private void GetPaihangbang(Dictionary data){
		PaihangbangInfo info = (PaihangbangInfo)data ["data"];
		item = ((GameObject)Instantiate(Resources.Load ("UI/Tips/PaihangbangTips"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
		Transform all = item.Find("Panel/UIGrid");
		// count is the rank of the next playerInfo entry still waiting to be placed; it advances
		// only when that player fills a row.
		int count = 1;
		for(int i = 1;i<=info.AwardInfo.Count;i++){
			Transform obj = ((GameObject)Instantiate(Resources.Load ("UI/element/paihangAwardItem"))).transform;
			obj.parent = all;
			obj.localPosition = Vector3.zero;
			obj.localRotation = Quaternion.identity;
			obj.localScale = Vector3.one;
			if(info.AwardInfo[i].gold >0){
				UITools.SetUILabel(obj.Find("edu"),"需充值达"+info.AwardInfo[i].gold+"金币");
			}else{
				obj.Find("edu").gameObject.SetActive(false);
			}
			UITools.SetUILabel(obj.Find("index"),i.ToString());
			UITools.SetUILabel(obj.Find("tip"),"第"+UITools.GetBigInt (i)+"名物品奖励");
			GoodsData temp = GoodsConfigData.getSelf().getGoodsData(info.AwardInfo[i].giftId);
			// effect1 is a ';'-separated list of "type_num" pairs, and pair j fills slot j, so the
			// prefab needs a slot child for each pair. Example: "a_b;c_d" puts item a with count b
			// in slot0 and c with count d in slot1.
			string[] award = temp.effect1.Split(';');
			for (int j = 0; j < award.Length; j++) {
				string[] single = award [j].Split ('_');
				string type = single[0];
				string num = single[1];
				Transform slot = obj.Find("slot"+j);
				UITools.setSoltHelper(slot,slot.FindChild("name"),slot.FindChild("Sprite (MPXX0039)"),UITools.GetQuality1, slot.FindChild("Texture"), slot.FindChild("num"),Convert.ToInt32(num),Convert.ToInt32(type),slot.FindChild("hunpo"));
				UIButtonMessage more = slot.gameObject.AddComponent<UIButtonMessage> ();
				more.target = this.gameObject;
				more.functionName = "ShowTips";
				// Each slot carries its own id/number dictionary, so ShowTips knows which item was
				// clicked.
				Dictionary newdata = new Dictionary();
				newdata ["id"] = Convert.ToInt32(type);
				newdata ["number"] = Convert.ToInt32(num);
				more.data = newdata;
			}
			// A player fills rank i only if their countMoney reaches that rank's gold. Otherwise
			// the row shows the placeholder Label and the same player is tried on the next rank.
			// Example: thresholds 1000 then 500 with a first player at 800 leave rank 1 empty and
			// put that player on rank 2.
			if(info.playerInfo.ContainsKey(count)){
				if(info.playerInfo[count].countMoney>=info.AwardInfo[i].gold  ){
					UITools.SetUILabel(obj.Find("info/money"),info.playerInfo[count].countMoney.ToString ()+"金币");
					UITools.SetUILabel(obj.Find("info/name"),info.playerInfo[count].name);
					UITools.SetUILabel(obj.Find("info/VIP"),"VIP"+info.playerInfo[count].vipLevel.ToString());
					count ++;
				}else{
					obj.Find("info").gameObject.SetActive(false);
					obj.Find("Label").gameObject.SetActive(true);
				}
			}else{
				obj.Find("info").gameObject.SetActive(false);
				obj.Find("Label").gameObject.SetActive(true);
			}
		}
		UIButtonMessage buttonClose = item.Find ("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		buttonClose.target = this.gameObject;
		buttonClose.functionName = "Close";
	}

	// 單個禮包預覽
	private void ShowTips(Dictionary data) {
		// Reached through UIButtonMessage from the reward slots built in GetPaihangbang. Both keys
		// were stored as int there, so these unboxing casts match.
		int id = (int)data ["id"];
		int number = (int)data ["number"];
		UITools.showTips(id,number);
	}
	/// <summary>
	/// Shows data["name"]. Confirm sends to data["functionName"] on data["target"] and does not
	/// call Close; only ButtonClose dismisses the popup here.
	/// </summary>
	private void RefreshXiaohuoban(Dictionary data){
		item = ((GameObject)Instantiate(Resources.Load ("UI/Tips/NiZhuanTips"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.zero;
		UITools.SetUILabel(item.Find ("Name"),data["name"].ToString());
		UIButtonMessage buttonClose = item.Find ("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		buttonClose.target = this.gameObject;
		buttonClose.functionName = "Close";
		UIButtonMessage buttonConfirm = item.Find ("ButtonConfirm").gameObject.AddComponent<UIButtonMessage>();
		buttonConfirm.target = (GameObject)data["target"];
		buttonConfirm.functionName = data["functionName"].ToString ();
	}
	/// <summary>
	/// The input starts with a name from MingZiConfigData, and Random refills it. Confirm passes
	/// this same data dictionary to changeName.
	/// </summary>
	private void ChangeName(Dictionary data){
		item = ((GameObject)Instantiate(Resources.Load ("UI/Tips/TipsChangeName"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.zero;
		UIButtonMessage buttonConfirm = item.Find ("ButtonConfirm").gameObject.AddComponent<UIButtonMessage>();
		buttonConfirm.target = this.gameObject;
		buttonConfirm.functionName = "changeName";
		buttonConfirm.data = data;
		UIButtonMessage buttonClose = item.Find ("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		buttonClose.target = this.gameObject;
		buttonClose.functionName = "Close";
		UIButtonMessage buttonRandom = item.Find ("ButtonRandom").gameObject.AddComponent<UIButtonMessage>();
		buttonRandom.target = this.gameObject;
		buttonRandom.functionName = "Random";
		UIInput input = item.transform.Find ("Input").GetComponent<UIInput>();
		input.text = MingZiConfigData.getSelf().getName();
	}
    /// <summary>
    /// 出售装备的tips面板
    /// </summary>
    /// <param name="data"></param>
	private void SellEquip(Dictionary data){
        // data must carry equipId (int) for the config row and onlyId (long) for the owned
        // instance in the hero's equipList.
        EquipData config = EquipConfigData.getSelf().getEquipData((int)data["equipId"]);
        SchoolInfoVO info = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;

        EquipVO2 vo = info.equipList[(long)data["onlyId"]];

        item = ((GameObject)Instantiate(Resources.Load("UI/Tips/sellEquipTips"))).transform;
        item.parent = GUIManage.Instance.transform;
        item.localPosition = Vector3.zero;
        item.localRotation = Quaternion.identity;
        item.localScale = Vector3.one;
        item.Find("Name").GetComponent<UILabel>().text = "确定出售" + config.name + "吗？可获得";
        // The sale value shown is GetShenJia(config.shenJia, vo.lv, 1) multiplied by 10.
        item.Find("yinliang").GetComponent<UILabel>().text = (UITools.GetShenJia(config.shenJia, vo.lv, 1) * 10).ToString();
        UIButtonMessage buttonClose = item.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
        buttonClose.target = this.gameObject;
        buttonClose.functionName = "Close";


        UIButtonMessage buttonConfirm = item.Find("ButtonConfirm").gameObject.AddComponent<UIButtonMessage>();
        buttonConfirm.target = this.gameObject;
        // Confirm hands the original request dictionary to ChuShou, which forwards it unchanged.
        buttonConfirm.data = data;
        buttonConfirm.functionName = "ChuShou";
	}

    /// <summary>
    /// 掠夺碎片
    /// </summary>
    /// <param name="data"></param>
	private void LveDuoInfo(Dictionary data){

        // Loss branch builds a result popup whose "again" button reruns qiangduo with the same
        // data. Win branch builds the card-flip popup.
        if(!(bool)data["isWin"]){
			item = ((GameObject)Instantiate(Resources.Load ("UI/Tips/lveduoResultTips"))).transform;
			item.parent = GUIManage.Instance.transform;
			item.localPosition = Vector3.zero;
			item.localRotation = Quaternion.identity;
			item.localScale = Vector3.one;
			item.Find("LabelTitle").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.lveduoshibai);
			item.Find("Label").GetComponent<UILabel>().text = FountController.instance.getInfo(FountController.instance.guabudizhong);
			item.Find("ButtonReturn").gameObject.SetActive(false);
			item.Find("ButtonAgain").gameObject.SetActive(true);
			item.Find("ButtonCancel").gameObject.SetActive(true);
			UIButtonMessage buttonCancel = item.Find ("ButtonCancel").gameObject.AddComponent<UIButtonMessage>();
			buttonCancel.target = this.gameObject;
			buttonCancel.functionName = "Close";
			UIButtonMessage buttonAgain = item.Find ("ButtonAgain").gameObject.AddComponent<UIButtonMessage>();
            buttonAgain.data = data;
			buttonAgain.target = this.gameObject;
			buttonAgain.functionName = "qiangduo";
			UIButtonMessage buttonClose = item.Find ("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
			buttonClose.target = this.gameObject;
			buttonClose.functionName = "Close";
		}else{
			// Re-arms FanPai for this popup's cards.
			isLock = false;
			List<int> looklist = (List<int>) data["fanpai"];
			item = ((GameObject)Instantiate(Resources.Load ("UI/Tips/fanpaiziTips"))).transform;
			item.parent = GUIManage.Instance.transform;
			item.localPosition = Vector3.zero;
			item.localRotation = Quaternion.identity;
			item.localScale = Vector3.one;
			string lookname = string.Empty;
			int lookpinzhi = 0;
			string lookcolor = string.Empty;
            // The fragment's table is chosen by the digit count of its id: 7 digits reads
            // equipment, 4 the formation table, 6 the skill table. Any other length leaves the
            // name empty and the quality 0.
            switch (data["suipianID"].ToString().Length)
            {
                case 7:
                    //装备碎片
                    EquipData suipianInfo = EquipConfigData.getSelf().getEquipData((int)data["suipianID"]);
                    lookname = suipianInfo.name;
                    lookpinzhi = suipianInfo.pinZhi;
                    break;
                case 4:
                    //阵法碎片
                    ZhenFaData suipianInfo1 = ZhenFaConfigData.getSelf().dataDic[(int)data["suipianID"]];
                    lookname = suipianInfo1.name;
                    lookpinzhi = suipianInfo1.pinZhi;
                    break;
                case 6:
                    //经文碎片
                    JiNengData suipianInfo2 = JiNengConfigData.getSelf().getWuXueData((int)data["suipianID"]);
                    lookname = suipianInfo2.name;
                    lookpinzhi = suipianInfo2.pingZhi;
                    break;
            }
			// Qualities 1 to 4 map to an NGUI color code for the name markup; any other quality
			// leaves lookcolor empty.
			switch(lookpinzhi){
			case 1:
				lookcolor = "000000";
				break;
			case 2:
				lookcolor = "228833";
				break;
			case 3:
				lookcolor = "2e64dd";
				break;
			case 4:
				lookcolor = "a41cbb";
				break;
			}
            // type -1 selects the "two" group (retry via qiangduo, or continue); any other value
            // selects the "one" group. FanPai reveals the matching group after the flip.
            if ((int)data["type"] != -1)
            {
				UITools.SetUILabel(item.Find("Label"),"成功掠夺["+lookcolor+"]"+lookname+"[-]碎片,请选择奖励");

				UIButtonMessage onebutton = item.Find("one/Button").GetComponent<UIButtonMessage>();
				onebutton.target = this.gameObject;
				onebutton.functionName = "Close";
			}else{
				UITools.SetUILabel(item.Find("Label"),"未能成功掠夺["+lookcolor+"]"+lookname+"[-]碎片,请选择奖励");

				UIButtonMessage twobutton = item.Find("two/BtnAgain").GetComponent<UIButtonMessage>();
                twobutton.data = data;
				twobutton.target = this.gameObject;
				twobutton.functionName = "qiangduo";

				UIButtonMessage twobuttonC = item.Find("two/BtnContinue").GetComponent<UIButtonMessage>();
				twobuttonC.target = this.gameObject;
				twobuttonC.functionName = "Close";
			}
			// star is the quantity shown on each card: 10 for the first special id, campLv times
			// 100 for the second (campLv 5 gives 500), otherwise 1.
			int star = 1;
            for (int i = 0; i < looklist.Count; i++)
            {
                // Each card's click goes to FanPai with its slot index and the result type. The
                // card faces (zheng) stay hidden until FanPai's flip finishes.
                UIButtonMessage bu = item.Find("slot" + i).GetComponent<UIButtonMessage>();
                bu.target = this.gameObject;
                Dictionary dt = new Dictionary();
                dt["index"] = i;
                dt["type"] = data["type"];
                bu.data = dt;
                bu.functionName = "FanPai";
                Transform m = item.transform.Find("slot" + i + "/zheng");
                if (looklist[i] == 13000001)
                {
                    //铜钱
                    star = 10;
                }
                else if (looklist[i] == 13000002)
                {
                    //银两数量
                    star = KindUtil.GetHeroInfo().campLv * 100;
                }
                else
                {
                    star = 1;
                }
                UITools.setSoltHelper(m,m.Find("Label"),m.Find("pinzhi"),UITools.GetQuality1, m.Find("show"), m.Find ("num"), star,looklist[i],m.Find("hunpo"));
                m.gameObject.SetActive(false);
            }
		}
		
	}
	//开启VIP后调用此接口
	private void VipLevelUp(Dictionary data){
		// Lists the descriptions of VIP level 1 from VipConfigData, one VIPInfoItem per entry, and
		// adds a close button and a locked go-to-VIP button.
		item = ((GameObject)Instantiate(Resources.Load ("UI/Tips/TipsVipUp"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
		GameObject itemicon = (GameObject)Resources.Load ("UI/element/VIPInfoItem");
		VipData temp = VipConfigData.getSelf().getVipData(1);
		for(int i = 0;i<temp.des.Count;i++){
			Transform go = ((GameObject)Instantiate(itemicon)).transform;
			go.parent = item.transform.FindChild("DraggablePanel/UIGrid");
			go.localPosition = Vector3.zero;
			go.localScale = Vector3.one;
			UITools.SetUILabel(go.FindChild("Label1"),temp.des[i]);
		}
		UIButtonMessage close = item.transform.Find ("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		close.target = this.gameObject;
		close.functionName = "Close";
		UIButtonMessage vip = item.transform.Find ("ButtonVip").gameObject.AddComponent<UIButtonMessage>();
		vip.gameObject.AddComponent<UIButtonLock>();
		vip.target = this.gameObject;
		vip.functionName = "gotoVip";
        Debug.LogError(">>>>>>>>>>>GuideManager.NowIndex" + GuideManager.NowIndex);
        // Loading blocks input for 0.2 s. After that, if the tutorial is at step 33, the guide
        // highlights this popup's close button.
        Loading.Instance.isLoading(true);
        DelayManager.instance.delayToFunction(0.2f, () => {
            Loading.Instance.isLoading(false);
            if (GuideManager.NowIndex == 33)
            {
                Debug.LogError("进入第33步引导《《《《《《《《《《《《《《《《《《《《《《《《《《《《《《《《《《《《《《《");
                GuideManager.Instance.showGuide(33, close.gameObject, new Vector2(-286,-100), new Vector3(0, 0, -100),false);
            }
        });
	}
	/// <summary>
	/// Requires GetRandomTexts(3) to return three entries, since Label1 to Label3 and Checkbox1 to
	/// Checkbox3 read indexes 0 to 2.
	/// </summary>
	private void QianDao(Dictionary data){
		item = ((GameObject)Instantiate(Resources.Load ("UI/Tips/TipsQiandaoRelease"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = new Vector3(0,0,0);
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;

		List<QianDaoConfig> listconfig = QianDaoConfigData.getSelf().GetRandomTexts(3);
		List<string> txts = new List<string>();
		for (int i = 0, max = listconfig.Count; i < max; i++) {
			Debug.LogError(">>>"+i);
			// Texts longer than 17 characters are cut to their first 15 plus "..". A 20-character
			// text shows 15 characters; 16 or 17 fit whole.
			if(listconfig[i].Txt.Length > 17){
				txts.Add(listconfig[i].Txt.Substring(0,15)+"..");
			}else{
				txts.Add(listconfig[i].Txt);
			}
		}
		item.Find("Label1").GetComponent<UILabel>().text = txts[0];
		item.Find("Label2").GetComponent<UILabel>().text = txts[1];
		item.Find("Label3").GetComponent<UILabel>().text = txts[2];
		// Each checkbox object is renamed "Checkbox" plus its config id, so the object passed to
		// the receiver carries that id. After all three are wired, the first checkbox is sent once
		// to functionName_c on the target, selecting it by default.
		UIButtonMessage btn1 = item.Find("Checkbox1").gameObject.AddComponent<UIButtonMessage>();
		btn1.gameObject.name = "Checkbox" + listconfig[0].id;
		btn1.target = (GameObject)data["target"];
		btn1.functionName = string.Empty + data["functionName_c"];


		UIButtonMessage btn2 = item.Find("Checkbox2").gameObject.AddComponent<UIButtonMessage>();
		btn2.gameObject.name = "Checkbox" + listconfig[1].id;
		btn2.target = (GameObject)data["target"];;
		btn2.functionName = string.Empty + data["functionName_c"];;


		UIButtonMessage btn3 = item.Find("Checkbox3").gameObject.AddComponent<UIButtonMessage>();
		btn3.gameObject.name = "Checkbox" + listconfig[2].id;
		btn3.target = (GameObject)data["target"];
		btn3.functionName = string.Empty + data["functionName_c"];


		((GameObject)data["target"]).SendMessage(string.Empty + data["functionName_c"],btn1.gameObject);

		UIButtonMessage turnoff = item.Find ("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		turnoff.target = this.gameObject;
		turnoff.functionName = "Close";
		UIButtonMessage release = item.transform.Find ("ButtonRelease").gameObject.AddComponent<UIButtonMessage>();
		release.gameObject.AddComponent<UIButtonLock>();
		// Release sends the whole data dictionary to data["functionName"] on the target, and
		// UIButtonLock is added to this button.
		release.data = data;
		release.target = (GameObject)data["target"];
		release.functionName = string.Empty + data["functionName"];
		
	}
	private void DiZiInfo(Dictionary data){
		// Hero detail popup for data["hero"], looked up in DiZiCofigData by its showId.
		HeroPlayerInfoVO vo = (HeroPlayerInfoVO)data["hero"];
		DiZiData kind = DiZiCofigData.getSelf ().dataDic [vo.showId];
		item = ((GameObject)Instantiate(Resources.Load ("UI/DiZiHuanRen/TipsHuanRen"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
		UITools.SetUILabel3 (item.transform.FindChild("LabelName"),kind.name, kind.quality);
        UITools.SetUITexture(item.transform.FindChild("TextureCharacter"),"role/"+kind.showId+"/"+kind.showId+"_shenti");
		item.transform.FindChild ("Sprite (18)").GetComponent<UISprite> ().spriteName = KindUtil.getQualitySpriteName (kind.quality);
		UITools.SetUILabel(item.transform.FindChild("Label2"),vo.lv + "("+ vo.breakLv + ")");
		UITools.SetUILabel(item.transform.FindChild("Label3"),kind.des);
		UITools.SetUILabel(item.transform.FindChild("Label4"),kind.attrStr);
		// Each stat's baseline is Def + (lv - 1) * Add, rounded. A current value above it gets the
		// [238e23] prefix, otherwise [000000]. Example: Def 100, Add 12.5, lv 5 gives 150, so a
		// qiXue of 160 gets [238e23].
		int temp = Mathf.RoundToInt (kind.qiXueDef + (vo.lv - 1) * kind.qiXueAdd);
		UITools.SetUILabel(item.transform.FindChild("Label5"),((temp < vo.qiXue) ?("[238e23]"):("[000000]"))	 + vo.qiXue);
		temp = Mathf.RoundToInt (kind.wuGongDef + (vo.lv - 1) * kind.wuGongAdd);
		UITools.SetUILabel(item.transform.FindChild("Label7"),((temp < vo.wuLi)?("[238e23]"):("[000000]")) + vo.wuLi);
		temp = Mathf.RoundToInt (kind.neiLiDef + (vo.lv - 1) * kind.neiLiAdd);
		UITools.SetUILabel(item.transform.FindChild("Label9"),((temp < vo.neiLi)?("[238e23]"):("[000000]")) + vo.neiLi);
		temp = Mathf.RoundToInt (kind.shenFaDef + (vo.lv - 1) * kind.shenFaAdd);
		UITools.SetUILabel(item.transform.FindChild("Label11"),((temp < vo.shenFa)?("[238e23]"):("[000000]")) + vo.shenFa);
		temp = Mathf.RoundToInt (kind.fangYuDef + (vo.lv - 1) * kind.fangYuAdd);
		UITools.SetUILabel(item.transform.FindChild("Label13"),((temp < vo.fangYu)?("[238e23]"):("[000000]")) + vo.fangYu);
		temp = Mathf.RoundToInt (kind.mingZhongDef + (vo.lv - 1) * kind.mingZhongAdd);
		// The last five stats also show their Plus percentage in parentheses.
		UITools.SetUILabel(item.transform.FindChild("Label6"),((temp < vo.mingZhong)?("[238e23]"):("[000000]")) + vo.mingZhong+"(+"+vo.mingZhongPlus+"%)");
		temp = Mathf.RoundToInt (kind.shanBiDef + (vo.lv - 1) * kind.shanBiAdd);
		UITools.SetUILabel(item.transform.FindChild("Label8"),((temp < vo.shanBi)?("[238e23]"):("[000000]")) + vo.shanBi+"(+"+vo.shanBiPlus+"%)");
		temp = Mathf.RoundToInt (kind.baoJiDef + (vo.lv - 1) * kind.baoJiAdd);
		UITools.SetUILabel(item.transform.FindChild("Label10"),((temp < vo.baoJi)?("[238e23]"):("[000000]")) + vo.baoJi+"(+"+vo.baoJiPlus+"%)");
		temp = Mathf.RoundToInt (kind.kangBaoDef + (vo.lv - 1) * kind.kangBaoAdd);
		UITools.SetUILabel(item.transform.FindChild("Label12"),((temp < vo.kangBao)?("[238e23]"):("[000000]")) + vo.kangBao+"(+"+vo.kangBaoPlus+"%)");
		temp = Mathf.RoundToInt (kind.huiXinDef + (vo.lv - 1) * kind.huiXinAdd);
		UITools.SetUILabel(item.transform.FindChild("Label14"),((temp < vo.huiXin)?("[238e23]"):("[000000]")) + vo.huiXin+"(+"+vo.huiXinPlus+"%)");

		// Confirm and close both just dismiss the popup.
		UIButtonMessage close = item.transform.Find ("ButtonConfirm").gameObject.AddComponent<UIButtonMessage>();
		close.target = this.gameObject;
		close.functionName = "Close";
		UIButtonMessage buttonclose = item.transform.Find ("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		buttonclose.target = this.gameObject;
		buttonclose.functionName = "Close";
	}
	private void YongChuangAward(Dictionary data){
		// Reward popup after a run, showing money per star, the stage range the stars came from
		// and one slot per AwardItem.
		StartBattleInfo sbi = (StartBattleInfo)data ["sbi"];
		YongChuangInfo config = KindUtil.GetHeroInfo ().chuang;
        item = ((GameObject)Instantiate(Resources.Load ("UI/Tips/TipsMojiaoAward"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
		item.Find ("Label2").GetComponent<UILabel> ().text =  "1x"+sbi.money/sbi.star + "银两";
		int start = 0;
		int end = 0;
		// Stages are grouped in tens and split into halves 1-5 and 6-10. Example: nowGuanQian 11
		// gives page 1 and (11-1)%10 = 0, so "6-10"; 16 gives "11-15"; 3 gives page 0, so "1-5".
		int page = Convert.ToInt32(Math.Floor(config.nowGuanQian * 0.1));
		if(page > 0 && (config.nowGuanQian - 1) % 10 == 0){
			start = (page-1) * 10 + 6;
			end = page * 10;
		}else{
			start = page * 10 + 1;
			end = page * 10 + 5;
		}
		item.Find ("Label3").GetComponent<UILabel> ().text = start + "-" + end + "关得星数";
		item.Find ("Label4").GetComponent<UILabel> ().text = "" + sbi.star;

        // awardpre is the loaded prefab asset itself, so the collider setting below applies to it
        // and to every copy instantiated from it.
        GameObject awardpre = (GameObject)Resources.Load("UI/element/slotYCaward");
        Transform awardgrid = item.Find("DraggablePanel/Child");
        // The collider is enabled only with more than three awards. One or two awards shift the
        // grid to x 0 or x -70; three or more keep its position.
        if (sbi.award.Length > 3)
            awardpre.collider.enabled = true;
        else
            awardpre.collider.enabled = false;
        if (sbi.award.Length == 1)
            awardgrid.transform.localPosition = new Vector3(0, -30, -1);
        else if (sbi.award.Length == 2)
            awardgrid.transform.localPosition = new Vector3(-70, -30, -1);
		for (int i=1;i<=sbi.award.Length;i++) {
			AwardItem award = sbi.award[i-1];
            GameObject gift = (GameObject)Instantiate(awardpre);
            gift.transform.parent = awardgrid;
            gift.transform.localPosition = Vector3.zero;
            gift.transform.localScale = Vector3.one;
            UITools.setSoltHelper(gift.transform, gift.transform.Find("name"), gift.transform.Find("Sprite (MPXX0039)"), KindUtil.getQualityTexture, gift.transform.Find("Texture"), gift.transform.Find("num"), award.num, award.id,gift.transform.Find("hunpo"));
            string o = gift.transform.Find("name").GetComponent<UILabel>().text;
            // Extra money is appended only to the entry with that id, and only when ewaiMoney is
            // positive.
            if (award.id == 13000002 && sbi.ewaiMoney>0)
            {
                gift.transform.Find("name").GetComponent<UILabel>().text = "[000000]" + o + "x" + award.num +"(+"+sbi.ewaiMoney+")";
            }
            else
            {
                gift.transform.Find("name").GetComponent<UILabel>().text = "[000000]" + o + "x" + award.num;
            }
		}
		UIButtonMessage btnclose = item.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
		btnclose.target = this.gameObject;
		btnclose.functionName = "Close";
	}
	private void YongChuang(Dictionary data){
		// When the hero has no addAttr entries, this builds nothing and hides the object, so
		// nothing is shown for this entry.
		YongChuangInfo config = KindUtil.GetHeroInfo ().chuang;
        // get attr list
        if (config.addAttr!=null && config.addAttr.Count>0)
        {
            item = ((GameObject)Instantiate(Resources.Load("UI/Tips/TipsMojiaoAttribute"))).transform;
            item.parent = GUIManage.Instance.transform;
            item.localPosition = Vector3.zero;
            item.localRotation = Quaternion.identity;
            item.localScale = Vector3.one;
            Log.log(string.Empty + config.addAttr[0]["data"]);
            // Values are fractions shown as whole percentages: 0.15 times 100 gives "+15%".
            // Convert.ToInt32 rounds to the nearest value rather than truncating. At least three
            // addAttr entries are needed here.
            int ss = Convert.ToInt32(Convert.ToSingle(config.addAttr[0]["data"]) * 100f);
            Log.log("d:" + ss);
            item.Find("Group/ButtonWuli/Label").GetComponent<UILabel>().text = "+" + ss + "%";
            ss = Convert.ToInt32(Convert.ToSingle(config.addAttr[1]["data"]) * 100f);
            item.Find("Group/ButtonShenfa/Label").GetComponent<UILabel>().text = "+" + ss + "%";
            ss = Convert.ToInt32(Convert.ToSingle(config.addAttr[2]["data"]) * 100f);
            item.Find("Group/ButtonNeili/Label").GetComponent<UILabel>().text = "+" + ss + "%";
            // Each button's icon and text sprite come from its attribute's name, so what a button
            // shows follows the data, not the button's object name.
            Dictionary style = KindUtil.GetAttrColorNameForYongChuang(config.addAttr[0]["name"].ToString());
            Log.LogError("第一个属性 名字》》" + config.addAttr[0]["name"].ToString());
            item.Find("Group/ButtonWuli/Background").GetComponent<UISprite>().spriteName = style["icon"].ToString();
            Log.LogError("第一个属性 icon》》" + style["icon"].ToString());
            item.Find("Group/ButtonWuli/Sprite (Mtishu)").GetComponent<UISprite>().spriteName = style["zi"].ToString();
            Log.LogError("第一个属性 meishuzi》》" + style["zi"].ToString());

            style = KindUtil.GetAttrColorNameForYongChuang(config.addAttr[1]["name"].ToString());
            Log.LogError("第2个属性 名字》》" + config.addAttr[1]["name"].ToString());
            item.Find("Group/ButtonShenfa/Background").GetComponent<UISprite>().spriteName = style["icon"].ToString();
            Log.LogError("第2个属性 icon》》" + style["icon"].ToString());
            item.Find("Group/ButtonShenfa/Sprite (Mhuanshu)").GetComponent<UISprite>().spriteName = style["zi"].ToString();
            Log.LogError("第2个属性 meishuzi》》" + style["zi"].ToString());

            style = KindUtil.GetAttrColorNameForYongChuang(config.addAttr[2]["name"].ToString());
            Log.LogError("第3个属性 名字》》" + config.addAttr[2]["name"].ToString());
            item.Find("Group/ButtonNeili/Background").GetComponent<UISprite>().spriteName = style["icon"].ToString();
            Log.LogError("第3个属性 icon》》" + style["icon"].ToString());
            item.Find("Group/ButtonNeili/Sprite (Mrenshu)").GetComponent<UISprite>().spriteName = style["zi"].ToString();
            Log.LogError("第3个属性 meishuzi》》" + style["zi"].ToString());

			// Remaining stars decide how many choices are clickable: under 3 none, 3 to 14 the
			// first, 15 to 29 the first two, 30 or more all three. Unavailable ones get the
			// CourageMojiaoScatter08 background, and each clickable one sends its index 0, 1 or 2
			// to data["functionName"].
			Dictionary ResultDic = new Dictionary ();
			if(config.shengYuStar <3){
				item.Find("Group/ButtonWuli/Background").GetComponent<UISprite>().spriteName = "CourageMojiaoScatter08";
				item.Find("Group/ButtonShenfa/Background").GetComponent<UISprite>().spriteName = "CourageMojiaoScatter08";
				item.Find("Group/ButtonNeili/Background").GetComponent<UISprite>().spriteName = "CourageMojiaoScatter08";
			}else{
				if(config.shengYuStar <15){
					item.Find("Group/ButtonShenfa/Background").GetComponent<UISprite>().spriteName = "CourageMojiaoScatter08";
					item.Find("Group/ButtonNeili/Background").GetComponent<UISprite>().spriteName = "CourageMojiaoScatter08";
					UIButtonMessage buttonWuli = item.Find ("Group/ButtonWuli").gameObject.AddComponent<UIButtonMessage>();
					buttonWuli.target = (GameObject)data["target"];
					buttonWuli.functionName = data["functionName"].ToString ();
					ResultDic["data"] = 0;
					buttonWuli.data = ResultDic;
				}else if(config.shengYuStar <30){
					item.Find("Group/ButtonNeili/Background").GetComponent<UISprite>().spriteName = "CourageMojiaoScatter08";
					UIButtonMessage buttonWuli = item.Find ("Group/ButtonWuli").gameObject.AddComponent<UIButtonMessage>();
					buttonWuli.target = (GameObject)data["target"];
					buttonWuli.functionName = data["functionName"].ToString ();
					ResultDic["data"] = 0;
					buttonWuli.data = ResultDic;
					// Each button gets a new dictionary; a shared one would make every button
					// report the last index written.
					ResultDic = new Dictionary();
					UIButtonMessage buttonShenfa = item.Find ("Group/ButtonShenfa").gameObject.AddComponent<UIButtonMessage>();
					buttonShenfa.target = (GameObject)data["target"];
					buttonShenfa.functionName = data["functionName"].ToString ();
					ResultDic["data"] = 1;
					buttonShenfa.data = ResultDic;
				}else{
					UIButtonMessage buttonWuli = item.Find ("Group/ButtonWuli").gameObject.AddComponent<UIButtonMessage>();
					buttonWuli.target = (GameObject)data["target"];
					buttonWuli.functionName = data["functionName"].ToString ();
					ResultDic["data"] = 0;
					buttonWuli.data = ResultDic;
					ResultDic = new Dictionary();
					UIButtonMessage buttonShenfa = item.Find ("Group/ButtonShenfa").gameObject.AddComponent<UIButtonMessage>();
					buttonShenfa.target = (GameObject)data["target"];
					buttonShenfa.functionName = data["functionName"].ToString ();
					ResultDic["data"] = 1;
					buttonShenfa.data = ResultDic;
					ResultDic = new Dictionary();
					UIButtonMessage buttonNeili = item.Find ("Group/ButtonNeili").gameObject.AddComponent<UIButtonMessage>();
					buttonNeili.target = (GameObject)data["target"];
					buttonNeili.functionName = data["functionName"].ToString ();
					ResultDic["data"] = 2;
					buttonNeili.data = ResultDic;
				}
			}
			// Shows nowGuanQian minus 1.
			item.Find("info/Label13").GetComponent<UILabel>().text =""+ (config.nowGuanQian -1);
			item.Find("info/Label14").GetComponent<UILabel>().text =""+  config.nowStar;
			item.Find("info/Label15").GetComponent<UILabel>().text =""+ config.shengYuStar;
            // Needs five nowAddAttr entries for Label8 to Label12. Each shows the attribute's
            // display name and percentage, with [238e23] markup only when the value is positive.
            if (config.nowAddAttr != null && config.nowAddAttr.Count > 0)
            {
                int m = Convert.ToInt32(Convert.ToSingle(config.nowAddAttr[0]["data"]) * 100f);
                string txt = ShuXingJianSuoConfigData.getSelf().data[config.nowAddAttr[0]["name"].ToString()].show + (m > 0 ? "[238e23]" : string.Empty) + "+" + m + "%";
                item.Find("info/Label8").GetComponent<UILabel>().text = "" + txt;
                m = Convert.ToInt32(Convert.ToSingle(config.nowAddAttr[1]["data"]) * 100f);
                txt = ShuXingJianSuoConfigData.getSelf().data[config.nowAddAttr[1]["name"].ToString()].show + (m > 0 ? "[238e23]" : string.Empty) + "+" + m + "%";
                item.Find("info/Label9").GetComponent<UILabel>().text = "" + txt;
                m = Convert.ToInt32(Convert.ToSingle(config.nowAddAttr[2]["data"]) * 100f);
                txt = ShuXingJianSuoConfigData.getSelf().data[config.nowAddAttr[2]["name"].ToString()].show + (m > 0 ? "[238e23]" : string.Empty) + "+" + m + "%";
                item.Find("info/Label10").GetComponent<UILabel>().text = "" + txt;
                m = Convert.ToInt32(Convert.ToSingle(config.nowAddAttr[3]["data"]) * 100f);
                txt = ShuXingJianSuoConfigData.getSelf().data[config.nowAddAttr[3]["name"].ToString()].show + (m > 0 ? "[238e23]" : string.Empty) + "+" + m + "%";
                item.Find("info/Label11").GetComponent<UILabel>().text = "" + txt;
                m = Convert.ToInt32(Convert.ToSingle(config.nowAddAttr[4]["data"]) * 100f);
                txt = ShuXingJianSuoConfigData.getSelf().data[config.nowAddAttr[4]["name"].ToString()].show + (m > 0 ? "[238e23]" : string.Empty) + "+" + m + "%";
				item.Find("info/Label12").GetComponent<UILabel>().text = "" + txt;
            }
		}
		else
		{
			// ShowPanel has just activated the object. item stays null, so ShowPanel skips
			// placement, and the queue waits for the next Show or Close.
			this.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Generic confirm dialog showing data["cont"]. Cancel and close dismiss it; confirm sends the
	/// whole data dictionary to data["functionName"] on data["target"].
	/// </summary>
	private void XiTongTiShi(Dictionary data){
		item = ((GameObject)Instantiate(Resources.Load ("UI/Tips/TipsJingmaiRemove"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
		item.Find("Label1").GetComponent<UILabel>().text = ""+data["cont"];
		UIButtonMessage buttonclose = item.transform.Find ("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		buttonclose.target = this.gameObject;
		buttonclose.functionName = "Close";
		UIButtonMessage buttoncancel = item.transform.Find ("ButtonCancel").gameObject.AddComponent<UIButtonMessage>();
		buttoncancel.target = this.gameObject;
		buttoncancel.functionName = "Close";
		UIButtonMessage buttonconfirm = item.transform.Find ("ButtonConfirm").gameObject.AddComponent<UIButtonMessage>();
		buttonconfirm.gameObject.AddComponent<UIButtonLock>();
		buttonconfirm.data = data;
		buttonconfirm.target = (GameObject)data["target"];
		buttonconfirm.functionName = string.Empty+data["functionName"];
	}
	
	//体力补足
	private void GetTiLiBuZu(Dictionary data)
	{
		// The use button is wired only while uses remain today (hasChickenNum > 0); otherwise it
		// is greyed out and its UIButton is disabled.
		SchoolInfoVO schoolInfo = KindUtil.GetHeroInfo ();
		item = ((GameObject)Instantiate(Resources.Load ("UI/Tips/NumTips"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
		item.Find("Label1").GetComponent<UILabel>().text = "使用"+GoodsConfigData.getSelf().getGoodsData (GoodsConfigData.LAMIAN_ID).name
			+"可恢复"+GoodsConfigData.getSelf().getGoodsData (GoodsConfigData.LAMIAN_ID).effect2 + "点体力，VIP等级越高，每日可使用次数越多。";
		item.Find("Label2").GetComponent<UILabel>().text = "今日剩余使用次数："+schoolInfo.hasChickenNum;
		int num = KindUtil.GetBagGoodsNum (GoodsConfigData.LAMIAN_ID);
		if(schoolInfo.hasChickenNum>0){
			UIButtonMessage useGoodsBtn = item.transform.Find ("ButtonUseing").gameObject.AddComponent<UIButtonMessage>();
			useGoodsBtn.gameObject.AddComponent<UIButtonLock>();
			useGoodsBtn.data = data;
			useGoodsBtn.target = (GameObject)data["target"];
			useGoodsBtn.functionName = string.Empty+data["functionName"];
			item.Find("ButtonUseing/Background").GetComponent<UISprite>().spriteName = "PushVenation";
		}else{
			item.Find("ButtonUseing/Background").GetComponent<UISprite>().spriteName = "anniu-Gray";
			item.Find("ButtonUseing").GetComponent<UIButton>().enabled = false;

		}
		// With the item in the bag, GameObject1 shows the owned count; otherwise GameObject2 shows
		// the shop's price divided by num (price 100 for num 5 shows 20). The button's icon sprite
		// and width switch to match.
		if(num>0){
			item.Find("GameObject2").gameObject.SetActive (false);
			item.Find("GameObject1/Label3").GetComponent<UILabel> ().text = "拥有：" + num;
			item.Find("ButtonUseing/Sprite (MPXX0004)").GetComponent<UISprite>().spriteName = "MPXX0004";
			item.Find("ButtonUseing/Sprite (MPXX0004)").localScale = new Vector3(56, 33, 1);
		}else{
			item.Find("GameObject1").gameObject.SetActive (false);
			item.Find("GameObject2/Label4").GetComponent<UILabel> ().text = "" + ShopConfigData.getSelf().dicForGoodsId[GoodsConfigData.LAMIAN_ID].price/ShopConfigData.getSelf().dicForGoodsId[GoodsConfigData.LAMIAN_ID].num;
			item.Find("ButtonUseing/Sprite (MPXX0004)").GetComponent<UISprite>().spriteName = "MPXX0003";
			item.Find("ButtonUseing/Sprite (MPXX0004)").localScale = new Vector3(143, 33, 1);
		}
        UIButtonMessage buttonconfirm = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
        buttonconfirm.target = this.gameObject;
        buttonconfirm.functionName = "Close";
	}
    /// <summary>
    /// Same as GetTiLiBuZu plus three shortcut buttons to other screens. The shop price here is
    /// read under a fixed goods id rather than LAMIAN_ID.
    /// </summary>
    private void GuanqiaTiliBuzu(Dictionary data)
    {
        SchoolInfoVO schoolInfo = KindUtil.GetHeroInfo();
        item = ((GameObject)Instantiate(Resources.Load("UI/Tips/GuanqiaNumTips"))).transform;
        item.parent = GUIManage.Instance.transform;
        item.localPosition = Vector3.zero;
        item.localRotation = Quaternion.identity;
        item.localScale = Vector3.one;
        item.Find("Label1").GetComponent<UILabel>().text = "使用" + GoodsConfigData.getSelf().getGoodsData(GoodsConfigData.LAMIAN_ID).name
            + "可恢复" + GoodsConfigData.getSelf().getGoodsData(GoodsConfigData.LAMIAN_ID).effect2 + "点体力，VIP等级越高，每日可使用次数越多。";
        item.Find("Label2").GetComponent<UILabel>().text = "今日剩余使用次数：" + schoolInfo.hasChickenNum;
        int num = KindUtil.GetBagGoodsNum(GoodsConfigData.LAMIAN_ID);
        if (schoolInfo.hasChickenNum > 0)
        {
            UIButtonMessage useGoodsBtn = item.transform.Find("ButtonUseing").gameObject.AddComponent<UIButtonMessage>();
            useGoodsBtn.gameObject.AddComponent<UIButtonLock>();
            useGoodsBtn.data = data;
            useGoodsBtn.target = (GameObject)data["target"];
            useGoodsBtn.functionName = string.Empty + data["functionName"];
            item.Find("ButtonUseing/Background").GetComponent<UISprite>().spriteName = "PushVenation";
        }
        else
        {
            item.Find("ButtonUseing/Background").GetComponent<UISprite>().spriteName = "anniu-Gray";
            item.Find("ButtonUseing").GetComponent<UIButton>().enabled = false;

        }
        if (num > 0)
        {
            item.Find("GameObject2").gameObject.SetActive(false);
            item.Find("GameObject1/Label3").GetComponent<UILabel>().text = "拥有：" + num;
            item.Find("ButtonUseing/Sprite (MPXX0004)").GetComponent<UISprite>().spriteName = "MPXX0004";
            item.Find("ButtonUseing/Sprite (MPXX0004)").localScale = new Vector3(56, 33, 1);
        }
        else
        {
            item.Find("GameObject1").gameObject.SetActive(false);
            item.Find("GameObject2/Label4").GetComponent<UILabel>().text = "" + ShopConfigData.getSelf().dicForGoodsId[13000005].price / ShopConfigData.getSelf().dicForGoodsId[13000005].num;
            item.Find("ButtonUseing/Sprite (MPXX0004)").GetComponent<UISprite>().spriteName = "MPXX0003";
            item.Find("ButtonUseing/Sprite (MPXX0004)").localScale = new Vector3(143, 33, 1);
        }
        UIButtonMessage buttonconfirm1 = item.transform.Find("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
        buttonconfirm1.target = this.gameObject;
        buttonconfirm1.functionName = "Close";

		// These buttons are found with GetComponent rather than AddComponent, so the prefab must
		// already carry UIButtonMessage on them.
		UIButtonMessage gotoJingJI = item.transform.Find("jingji/button").GetComponent<UIButtonMessage>();
		gotoJingJI.target = this.gameObject;
		gotoJingJI.functionName = "GotoJingJI";

		gotoJingJI = item.transform.Find("lveduo/button").GetComponent<UIButtonMessage>();
		gotoJingJI.target = this.gameObject;
		gotoJingJI.functionName = "GotoLvDuo";

		gotoJingJI = item.transform.Find("yongchuang/button").GetComponent<UIButtonMessage>();
		gotoJingJI.target = this.gameObject;
		gotoJingJI.functionName = "GotoYongChuang";
    }

	/// <summary>
	/// Closes first, so this popup is gone (and a queued one may open) before the arena screen
	/// opens; the next two handlers do the same for their screens.
	/// </summary>
	private void GotoJingJI(){
		Close ();
		MainUICtroler.instance.Showjingji ();
	}
	private void GotoLvDuo(){
		Close ();
		MainUICtroler.instance.ShowLveDuo ();
	}
	private void GotoYongChuang(){
		Close ();
		MainUICtroler.instance.ShowQiYu ("MojiaoUI");
    }
	//挑战次数
	private void GetTiaoZhanBuZu(Dictionary data){
		// No daily-limit line is shown here. The use button always goes to useGoods on this
		// object, which uses or buys COMPETITION_ID.
		SchoolInfoVO schoolInfo = KindUtil.GetHeroInfo ();
		item = ((GameObject)Instantiate(Resources.Load ("UI/Tips/NumTips"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
        item.Find("Label").GetComponent<UILabel>().text = "挑战次数不足";
        item.Find("Label1").GetComponent<UILabel>().text = "使用" + GoodsConfigData.getSelf().getGoodsData(GoodsConfigData.COMPETITION_ID).name + "可恢复" + GoodsConfigData.getSelf().getGoodsData(GoodsConfigData.COMPETITION_ID).effect2 + "次竞技挑战机会。";
		item.Find("Label2").gameObject.SetActive (false);
        int num = KindUtil.GetBagGoodsNum(GoodsConfigData.COMPETITION_ID);
		if(num > 0){
			item.Find("GameObject2").gameObject.SetActive (false);
			item.Find("GameObject1/Label3").GetComponent<UILabel> ().text = "拥有："+num;
		}else{
			item.Find("GameObject1").gameObject.SetActive (false);
			item.Find("GameObject2/Label4").GetComponent<UILabel> ().text = "" + ShopConfigData.getSelf().dicForGoodsId[GoodsConfigData.COMPETITION_ID].price/ShopConfigData.getSelf().dicForGoodsId[GoodsConfigData.COMPETITION_ID].num;
		}
		UIButtonMessage buttonconfirm1 = item.transform.Find ("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		buttonconfirm1.target = this.gameObject;
		buttonconfirm1.functionName = "Close";
		UIButtonMessage btn1 = item.transform.Find ("ButtonUseing").gameObject.AddComponent<UIButtonMessage>();
		btn1.gameObject.AddComponent<UIButtonLock>();
		btn1.target = this.gameObject;
		btn1.functionName = "useGoods";
	}
	/// <summary>
	/// Same layout and gating as GetTiLiBuZu, but for YUANQIDAN_ID, with hasYuanQiDanNum as the
	/// daily count.
	/// </summary>
	private void GetYuanQiBuZu(Dictionary data)//元气不足
	{
		SchoolInfoVO schoolInfo = KindUtil.GetHeroInfo ();
		item = ((GameObject)Instantiate(Resources.Load ("UI/Tips/NumTips"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
		item.Find("Label").GetComponent<UILabel>().text = "元气不足";
		item.Find("Label1").GetComponent<UILabel>().text = "使用"+GoodsConfigData.getSelf().getGoodsData (GoodsConfigData.YUANQIDAN_ID).name
			+"可恢复"+GoodsConfigData.getSelf().getGoodsData (GoodsConfigData.YUANQIDAN_ID).effect2 + "点元气，VIP等级越高，每日可使用次数越多。";
		item.Find("Label2").GetComponent<UILabel>().text = "今日剩余使用次数："+schoolInfo.hasYuanQiDanNum;
		int num = KindUtil.GetBagGoodsNum (GoodsConfigData.YUANQIDAN_ID);
		if(schoolInfo.hasYuanQiDanNum > 0){
			UIButtonMessage useGoodsBtn = item.transform.Find ("ButtonUseing").gameObject.AddComponent<UIButtonMessage>();
			useGoodsBtn.gameObject.AddComponent<UIButtonLock>();
			useGoodsBtn.data = data;
			useGoodsBtn.target = (GameObject)data["target"];
			useGoodsBtn.functionName = string.Empty+data["functionName"];
			item.Find("ButtonUseing/Background").GetComponent<UISprite>().spriteName = "PushVenation";
		}else{
			item.Find("ButtonUseing/Background").GetComponent<UISprite>().spriteName = "anniu-Gray";
			item.Find("ButtonUseing").GetComponent<UIButton>().enabled = false;
		}
		if(num>0){
			item.Find("GameObject2").gameObject.SetActive (false);
			item.Find("GameObject1/Label3").GetComponent<UILabel> ().text = "拥有："+num;
			item.Find("ButtonUseing/Sprite (MPXX0004)").GetComponent<UISprite>().spriteName = "MPXX0004";
			item.Find("ButtonUseing/Sprite (MPXX0004)").localScale = new Vector3(56, 33, 1);
		}else{
			item.Find("GameObject1").gameObject.SetActive (false);
			item.Find("GameObject2/Label4").GetComponent<UILabel> ().text = "" + ShopConfigData.getSelf().dicForGoodsId[GoodsConfigData.YUANQIDAN_ID].price/ShopConfigData.getSelf().dicForGoodsId[GoodsConfigData.YUANQIDAN_ID].num;
			item.Find("ButtonUseing/Sprite (MPXX0004)").GetComponent<UISprite>().spriteName = "MPXX0003";
			item.Find("ButtonUseing/Sprite (MPXX0004)").localScale = new Vector3(143, 33, 1);
		}
		UIButtonMessage buttonconfirm1 = item.transform.Find ("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		buttonconfirm1.target = this.gameObject;
		buttonconfirm1.functionName = "Close";
	}
	/// <summary>
	/// The item id and cost for resetting attempts come from ClientSpecialLimintCenter under key
	/// 101. The prefab's own collider and Sprite child are turned off.
	/// </summary>
	private void GetCiShu(Dictionary data)
	{
		item = ((GameObject)Instantiate(Resources.Load ("UI/Tips/xiaoguankaTips"))).transform;
		item.parent = GUIManage.Instance.transform;
		item.localPosition = Vector3.zero;
		item.localRotation = Quaternion.identity;
		item.localScale = Vector3.one;
		item.GetComponent<BoxCollider>().enabled = false;
		item.Find("Sprite").gameObject.SetActive (false);
        int xiaoID = ClientSpecialLimintCenter.getSelf().getDaoJuXiaoIDLimit(101);
        GoodsData goods = GoodsConfigData.getSelf().getGoodsData(xiaoID);
        string message = "关卡挑战次数已达到今日上限，花费" + ClientSpecialLimintCenter.getSelf().getDaoJuXiaoNumberLimit(101) + goods.name + "清空次数？";
		item.Find("Label1").GetComponent<UILabel>().text = message;
		UIButtonMessage buttonclose = item.transform.Find ("ButtonClose").gameObject.AddComponent<UIButtonMessage>();
		buttonclose.target = this.gameObject;
		buttonclose.functionName = "Close";
		UIButtonMessage buttoncancel = item.transform.Find ("ButtonCancel").gameObject.AddComponent<UIButtonMessage>();
		buttoncancel.target = this.gameObject;
		buttoncancel.functionName = "Close";
		UIButtonMessage buttonconfirm = item.transform.Find ("ButtonConfirm").gameObject.AddComponent<UIButtonMessage>();
		buttonconfirm.gameObject.AddComponent<UIButtonLock>();
		buttonconfirm.data = data;
		buttonconfirm.target = (GameObject)data["target"];
		buttonconfirm.functionName = string.Empty+data["functionName"];
	}
    #endregion
    /// <summary>
    /// 关闭小弹出框
    /// </summary>
    public void Close()
    {
		// Deactivating first makes Show treat the queue as idle. ShowPanel at the end reactivates
		// the object if anything is still queued.
		this.gameObject.SetActive(false);
		if (item != null) {
			// Detaches before Destroy, because Destroy only takes effect at the end of the frame
			// and the old popup would otherwise remain a child until then.
			item.parent = null;
			UnityEngine.Object.Destroy(item.gameObject);
            item = null;
        }

		// Tutorial step 47 resumes on the plunder screen's ButtonPinHe, only when its "liang"
		// child is active. The lookup requires lveduoUI(Clone) to be open at that step.
		if(!GuideManager.isShow){
			if(GuideManager.NowIndex == 47){
				GameObject btn = GUIManage.Instance.transform.Find("lveduoUI(Clone)/ButtonPinHe").gameObject;
				if(btn.transform.Find("liang").gameObject.activeSelf){
					GuideManager.Instance.showGuide (47, btn,new Vector2(-269.5591f,29.20236f),Vector3.zero);
				}
			}
		}

		// Loading stays on for 0.2 s. The delayed callback then resumes tutorial step 34 on
		// QiYuControl's close button, if that control exists.
		Loading.Instance.isLoading (true);
        DelayManager.instance.delayToFunction(0.2f, () => {
            Loading.Instance.isLoading(false);
			//---------------------------引导
			if(GuideManager.NowIndex == 34){
                if (QiYuControl.Instance != null)
                {
                    GuideManager.Instance.showGuide(34, QiYuControl.Instance.transform.Find("ButtonClose").gameObject, Vector2.zero, Vector3.zero, false);
                }
			}
        });
        // Shows the next queued popup; the delayed callback above runs after this call.
        ShowPanel();
    }
	public void gotoVip()
	{
		// Sends OPEN_VIP to the VIP facade, then closes this popup.
		Facade.GetInstance("VIP_FACADE").SendNotification ("OPEN_VIP" );
		Close ();
	}

	//掠夺侦查
	void qiangduo(Dictionary data)
	{
		// With no yuanQi left, this only shows a message and closes. Otherwise it requests the
		// battle report with the same data, leaving Loading on.
		SchoolInfoVO info = KindUtil.GetHeroInfo();
		if(info.yuanQi<=0){
			SystemInfoControl.Instance.ShowInfo (FountController.instance.getInfo(FountController.instance.yuanqibuzu));
			Close ();
			return;
		}
		Loading.Instance.isLoading (true);
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("LVEDUO_GET_ZHANBAO" , data);
		Close ();
	}
    /// <summary>
    /// 出售装备
    /// </summary>
    /// <param name="data"></param>
	void ChuShou(Dictionary data)
	{
        // Sends the sell request with the SellEquip data (equipId, onlyId), leaves Loading on and
        // closes.
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("ZHUANGBEI_SELL", data);
		Loading.Instance.isLoading (true);
		Close ();
	}

    /// <summary>
    /// 使用道具
    /// </summary>
    /// <param name="obj"></param>
	void useGoods(GameObject obj)
	{
		// Close runs first, so the next queued popup may already be showing when the notification
		// is sent.
		Instance.Close ();
        Dictionary data = new Dictionary();
		GoodsVO goods = KindUtil.GetBagGoods (GoodsConfigData.COMPETITION_ID);
		// A bag item is used by its id and loc; without one, the server is asked to buy and use by
		// config id.
		if (goods != null) {
			GoodsVO g = (GoodsVO)goods;
			data["id"] = g.id;
			data["loc"] = g.loc;
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("USE_GOODS_C", data);
		} else {
            data["id"] = GoodsConfigData.COMPETITION_ID;
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("BUY_GOODS_AND_USE_C", data);
		}
	}
	//随机
	void Random(GameObject obj)
	{
		// Relies on item still being the ChangeName popup, which holds while that popup is open.
		UIInput input = item.transform.Find ("Input").GetComponent<UIInput>();
		input.text = MingZiConfigData.getSelf().getName();
	}
	//更改名字
	void changeName(Dictionary data)
	{
		// The name comes from SensitiveScreen's filtered input, not straight from the UIInput. It
		// is trimmed, so an all-whitespace name counts as empty.
		string newName = SensitiveScreen.instance.replaceInputStr().Trim();
		if(string.IsNullOrEmpty(newName)){
			SystemInfoControl.Instance.ShowInfo("请输入队伍名！");
			return;
		}
		// Any replacement by the filter rejects the name and keeps the popup open.
		if(SensitiveScreen.instance.getIsReplace()){
			SystemInfoControl.Instance.ShowInfo("亲，队伍名有敏感字或*，请重新输入!",new Vector3(0,0,-200));
			return;
		}
        // Writes into the dictionary the caller passed to Show, then sends that dictionary.
        data["name"] = newName;
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("CHANGE_NAME",data);
		Close ();
	}
	private void FanPai(Dictionary data){
		// Only the first click after LveDuoInfo's win branch acts. Later clicks are ignored until
		// a new win popup clears isLock.
		if (!isLock) {
			TweenRotation rot = null ;
			TweenRotation rot2 = null ;
			// Always animates slots 0 to 2, so the flip assumes three cards. rot ends as slot 2's
			// tween, and its finish drives the second stage.
			for (int i = 0; i < 3; i++) {
				rot = item.Find ("slot" + i + "/bei1").GetComponent<TweenRotation> ();
				rot.enabled = true;
			}
			int index = (int)data["index"];
			rot.onFinished = delegate(UITweener tween) {
				for (int i = 0; i < 3; i++) {
					item.Find ("slot" + i + "/bei1").gameObject.SetActive (false);
					item.Find ("slot" + i + "/bei2").gameObject.SetActive (true);
					rot2 = item.Find ("slot" + i + "/bei2").GetComponent<TweenRotation> ();
					rot2.enabled = true;
				}
				// After the second half-turn every face (zheng) is shown, and the clicked card
				// hides its "Sprite (18)" child. Then the button group matching type appears.
				rot2.onFinished = delegate (UITweener t) {
					for (int j = 0; j < 3; j++) {
						item.transform.Find ("slot" + j + "/zheng").gameObject.SetActive (true);
						if (j == index) {
							item.transform.Find ("slot" + j + "/zheng/Sprite (18)").gameObject.SetActive (false);
						}
					}
					if ((int)data["type"] != -1) {
						item.Find ("one").gameObject.SetActive (true);
						item.Find ("two").gameObject.SetActive (false);
					} else {
						item.Find ("one").gameObject.SetActive (false);
						item.Find ("two").gameObject.SetActive (true);
					}
				};
			};
            // The flip request is sent at once, before the animation ends, and isLock then blocks
            // further clicks.
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("LVEDUO_FANPAIZI", index);
            isLock = true;
		}
	}
}
