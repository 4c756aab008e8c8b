/*
 * Shows a recommended equipment set for the current disciple in two modes, switched by two tabs
 * and held in isJipingtuijian. OnEnable wires the buttons and calls Reflush, which updates the tab
 * sprites and then RefreshEquip. RefreshEquip picks a set id from the player's VIP and camp levels
 * (first mode) or from a fixed id (second mode), expands it into equipment ids, and in the second
 * mode swaps in bond equipment. It fills one slot per equipment type. Each slot's GoTo button
 * carries drop-stage data found by GetDiaoluoGuanQia, GetDaguanqia and CanGo, and OnGoTo uses that
 * data to open the stage or show a message.
 */
using System;
using System.Collections.Generic;
using game.model.proxy;
using game.model.vo.guanQia;
using game.model.vo.HeroPlayer;
using game.util;
using UnityEngine;

public class RecommendEquip : MonoBehaviour
{
    private GameObject jipingtuijian;
    private GameObject zhongjituijian;

    /// <summary>
    /// true selects the first tab, false the second; this flag drives the tab sprites, the set
    /// choice and the bond replacement.
    /// </summary>
    private bool isJipingtuijian = true;

    /// <summary>
    /// The handlers are assigned with '=', so enabling the panel again replaces them instead of
    /// stacking duplicates.
    /// </summary>
    void OnEnable()
    {
        UIEventListener.Get(transform.Find("Gift/Slot").gameObject).onClick = OnGift;
        UIEventListener.Get(transform.Find("VIP/Slot").gameObject).onClick = OnVIP;
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = OnClose;

        jipingtuijian = transform.Find("Jipingtuijian").gameObject;
        zhongjituijian = transform.Find("Zhongjituijian").gameObject;

        UIEventListener.Get(jipingtuijian).onClick = OnJipingtuijian;
        UIEventListener.Get(zhongjituijian).onClick = OnZhongjituijian;

        Reflush();
    }

    private void OnClose(GameObject go)
    {
        gameObject.SetActive(false);
    }
    private void OnVIP(GameObject go)
    {
        GUIManage.Instance.ClearAllLayer();
        PureMVC.Patterns.Facade.GetInstance("VIP_FACADE").SendNotification("OPEN_VIP");

    }
    private void OnGift(GameObject go)
    {
        GUIManage.Instance.ClearAllLayer();
        GUIManage.Instance.RequestFirstUI("StoreUI");
        // Both tabs are unchecked before the StorePanel tab receives the delayed click below.
        StoreControl.Instance.transform.Find("Tab/RecruitPanel").gameObject.GetComponent<UICheckbox>().startsChecked = false;
        StoreControl.Instance.transform.Find("Tab/StorePanel").gameObject.GetComponent<UICheckbox>().startsChecked = false;
        StoreControl.Instance.SetViewGoodsId(11000005);//展示折扣刀id
        DelateSendMessage.Send(StoreControl.Instance.transform.Find("Tab/StorePanel").gameObject, "OnClick", 0.1f);
    }

    private void OnJipingtuijian(GameObject go)
    {
        // Clicking the tab that is already active does nothing, which avoids a needless refresh.
        if (!isJipingtuijian)
        {
            isJipingtuijian = true;
            Reflush();
        }
    }

    private void OnZhongjituijian(GameObject go)
    {
        if (isJipingtuijian)
        {
            isJipingtuijian = false;
            Reflush();
        }
    }

    private void Reflush()
    {
        // The active tab gets "tuijianBlack" and the other tab gets "tuijianWhite".
        jipingtuijian.transform.Find("Sprite").GetComponent<UISprite>().spriteName = isJipingtuijian ? "tuijianBlack" : "tuijianWhite";

        zhongjituijian.transform.Find("Sprite").GetComponent<UISprite>().spriteName = isJipingtuijian ? "tuijianWhite" : "tuijianBlack";

        RefreshEquip();
    }

    private void RefreshEquip()
    {
		HeroPlayerInfoVO hero = DiZiAboutControl.Instance.CurrentDiZiInfo;
        ZhuangbeituijianData data = ZhuangbeituijianConfigData.getSelf().getZhuangbeituijianData(hero.showId);

        int suitID = GetTaozhuangID(data);
        // A non-positive set id falls back to lvEquipID. That array is cloned because
        // RefreshYuanfen writes into suitIds in place, which would otherwise change the config
        // data.
        int[] suitIds = suitID > 0 ? GetSuitIds(suitID) : (int[])data.lvEquipID.Clone();
        
        // Runs before the slot loop so the substituted bond equipment is what gets displayed.
        RefreshYuanfen(data, suitIds);
        Transform root = transform;

        for (int i = 0; i < suitIds.Length; i++)
        {
            EquipData equipData = EquipConfigData.getSelf().getEquipData(suitIds[i]);
            // ztype chooses the "slot_"+type node, so two ids with the same ztype write into the
            // same slot and the later one wins.
            int type = equipData.ztype;
            root.FindChild("slot_" + type + "/icon").GetComponent<UITexture>().enabled = true;
            // suitID -1 marks a piece outside any set: the quality frame is shown and the set
            // frame is hidden; set pieces get the set frame instead.
            if (equipData.suitID == -1)
            {

                root.FindChild("slot_" + type + "/pinzhi").GetComponent<UISprite>().enabled = true;
                root.FindChild("slot_" + type + "/taozhuang").gameObject.SetActive(false);
                root.FindChild("slot_" + type).FindChild("pinzhi").GetComponent<UISprite>().spriteName = KindUtil.getQualityTexture(equipData.pinZhi);
            }
            else
            {
                root.FindChild("slot_" + type + "/pinzhi").GetComponent<UISprite>().enabled = false;
                root.FindChild("slot_" + type + "/taozhuang").gameObject.SetActive(true);
                UITools.SetUISprite6(root.FindChild("slot_" + type + "/taozhuang/kuang"), equipData.pinZhi);
            }
            root.FindChild("slot_" + type).FindChild("name").GetComponent<UILabel>().text = equipData.name;
            root.FindChild("slot_" + type).FindChild("icon").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Icons/icon/" + equipData.icon);

            GameObject goTo = root.FindChild("slot_" + type).FindChild("GoTo").gameObject;
            UITools.SetUISprite2(root.FindChild("slot_" + type + "/pinziIcon"), equipData.pinZhi);
            //添加跳转
            Dictionary led = new Dictionary();
            GuanqiaData guanqiadata = GetDiaoluoGuanQia(suitIds[i]);
			// type 0 with stage 0 means no drop source was found, so a fixed text is shown. type 0
			// with a nonzero stage (locked) and any nonzero type show that stage's name.
			if(guanqiadata.type==0){
				if(guanqiadata.xiaoguanqiaId==0){
					root.FindChild("slot_" + type).FindChild("GoToLevelName").GetComponent<UILabel>().text = "保护纲手";
				}else{
					root.FindChild("slot_" + type).FindChild("GoToLevelName").GetComponent<UILabel>().text = XiaoGuanQiaConfigData.getSelf().getXiaoGuanQiaData(guanqiadata.xiaoguanqiaId).name;
				}
			}
			else{
				root.FindChild("slot_" + type).FindChild("GoToLevelName").GetComponent<UILabel>().text = XiaoGuanQiaConfigData.getSelf().getXiaoGuanQiaData(guanqiadata.xiaoguanqiaId).name;
			}
			
            led["guanqia"] = guanqiadata;
            led["target"] = goTo;
            // The existing UIButtonMessage is reused, so repeated refreshes replace its data
            // instead of adding components.
            if (goTo.GetComponent<UIButtonMessage>() == null)
                goTo.AddComponent<UIButtonMessage>().data = led;
            else
                goTo.GetComponent<UIButtonMessage>().data = led;
            goTo.GetComponent<UIButtonMessage>().target = gameObject;
            // OnGoTo receives led as its argument and reads "target" and "guanqia" from it.
            goTo.GetComponent<UIButtonMessage>().functionName = "OnGoTo";
        }
    }

    /// <summary>
    /// Works only in the second mode. Each positive bond id replaces the first suit entry with the
    /// same ztype. For suitIds [A(type 1), B(type 2)] and yuanfengID [0, C(type 2)], the result is
    /// [A, C]; a bond id with no matching type is dropped.
    /// </summary>
    private void RefreshYuanfen(ZhuangbeituijianData data, int[] suitIds)
    {
        if (!isJipingtuijian)
        {
            int[] equipID = data.yuanfengID;
            for (int i = 0; i < equipID.Length; i++)
            {
                if (equipID[i] <= 0)
                    continue;
                EquipData yuanfenEquipData = EquipConfigData.getSelf().getEquipData(equipID[i]);
                for (int j = 0; j < suitIds.Length; j++)
                {
                    if (EquipConfigData.getSelf().getEquipData(suitIds[j]).ztype == yuanfenEquipData.ztype)
                    {
                        suitIds[j] = equipID[i];
                        break;
                    }
                }
            }

        }

    }

    /// <summary>
    /// In the first mode the result depends on the player's levels. VIP ≤3 and camp ≤20 gives -1
    /// (falls back to lvEquipID). VIP 5 with camp 25 gives index 0, and with camp 31 gives index 1.
    /// VIP 9 or above gives index 1 up to camp 10, then index 2.
    /// </summary>
    private int GetTaozhuangID(ZhuangbeituijianData data)
    {
        //主角
        if (isJipingtuijian)
        {
            SchoolInfoVO hero = ((SchoolInfoVO)game.facade.data.DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data);
            //得到玩家VIP和阵营等级
            int vipLevel = hero.vipLvl;
            int campLevel = hero.campLv;
            if (vipLevel <= 3)
            {
                if (campLevel <= 20)
                    return -1;
                else
                    return data.jipingtuijianID[0];
            }
            else if (vipLevel <= 8)
            {
                if (campLevel <= 15)
                    return -1;
                else if (campLevel <= 30)
                    return data.jipingtuijianID[0];
                else
                    return data.jipingtuijianID[1];
            }
            else
            {
                if (campLevel <= 10)
                    return data.jipingtuijianID[1];
                else
                    return data.jipingtuijianID[2];
            }
        }
        else
            return data.zhongjituijianID;
    }

    /// <summary>
    /// contain is a ';'-separated id list, and every piece must parse as an int, since int.Parse
    /// throws on an empty or non-numeric piece.
    /// </summary>
    private int[] GetSuitIds(int taozhuangID)
    {
        SuitData suitData = SuitConfigData.getSelf().getSuitData(taozhuangID);

        string[] ss = suitData.contain.Split(new char[] { ';' });
        int[] suitIds = new int[ss.Length];
        for (int i = 0; i < ss.Length; i++)
        {
            suitIds[i] = int.Parse(ss[i]);
        }
        return suitIds;
    }

    /// <summary>
    /// type 0 means the jump is unavailable; 1 to 3 give the difficulty line the stage sits in.
    /// </summary>
    public class GuanqiaData
    {
        public int guanqiaId; //大关卡id
        public int xiaoguanqiaId;               //小关卡id
        public int type;
    }

    //从装备id得到对应的关卡
    private GuanqiaData GetDiaoluoGuanQia(int equipId)
    {
        GuanqiaData data = new GuanqiaData();

        int diaoluoId = 0;
        // Drop entries are scanned in dictionary order, checking the easy, normal and hard lists,
        // and the scan stops at the first entry that contains the equipment id.
        foreach (var kvp in DiaoluoConfigData.getSelf().dataDic)
        {
            for (int i = 0; i < kvp.Value.easyEquipId.Length; i++)
            {
                if (equipId == kvp.Value.easyEquipId[i])
                {
                    diaoluoId = kvp.Key;
                    // This tier value (1 easy, 2 normal, 3 hard) is later overwritten by
                    // GetDaguanqia with the stage's difficulty line.
                    data.type = 1;
                    break;
                }
            }
            if (diaoluoId != 0)
                break;
            for (int i = 0; i < kvp.Value.normalEquipId.Length; i++)
            {
                if (equipId == kvp.Value.normalEquipId[i])
                {
                    diaoluoId = kvp.Key;
                    data.type = 2;
					}
            }
            if (diaoluoId != 0)
                break;
            for (int i = 0; i < kvp.Value.hardEquipId.Length; i++)
            {
                if (equipId == kvp.Value.hardEquipId[i])
                {
                    diaoluoId = kvp.Key;
                    data.type = 3;
                }
            }
            if (diaoluoId != 0)
                break;
        }

        // Nothing drops this item, so both type and stage stay 0; RefreshEquip and OnGoTo treat
        // this as the 保护纲手 case.
        if (data.type == 0)
        {
            data.xiaoguanqiaId = 0;//显示保护纲手
            return data;
        }

        foreach (KeyValuePair<int, XiaoGuanQiaData> VARIABLE in XiaoGuanQiaConfigData.getSelf().dataDic)
        {
            XiaoGuanQiaData xiaoData = VARIABLE.Value;
            // The first stage whose INT equals the drop entry key is taken.
            if (xiaoData.INT == diaoluoId)
            {
                data.guanqiaId = GetDaguanqia(xiaoData.id, ref data.type);
                data.xiaoguanqiaId = xiaoData.id;
				// A stage the player has not reached is set to type 0 but keeps its id, so OnGoTo
				// shows the "not open" message instead of the 保护纲手 UI.
				if(data.type!=0 && !CanGo(data))
				{
					data.type = 0;
				}
                return data;
            }
        }
        // Reached only when no stage matches; type keeps the drop tier while both stage ids stay
        // 0.
        return data;
    }


    
    //得到对应小关卡所在的大关卡和难度顺序
    private int GetDaguanqia(int xiaoguanqia, ref int difficult)
    {
        // The first big stage whose puTong, gaoShou or zongShi line contains the stage wins,
        // checked in that order, setting difficulty to 1, 2 or 3. If none contains it, both
        // difficulty and the result are 0.
        foreach (KeyValuePair<int, DaGuanQiaData> dk in DaGuanQiaConfigData.getSelf().dataDic)
        {
            for (int i = 0; i < dk.Value.puTongLine.Length; i++)
            {
                if (dk.Value.puTongLine[i] == xiaoguanqia)
                {
                    difficult = 1;
                    return dk.Key;
                }
            }
            for (int i = 0; i < dk.Value.gaoShouLine.Length; i++)
            {
                if (dk.Value.gaoShouLine[i] == xiaoguanqia)
                {
                    difficult = 2;
                    return dk.Key;
                }
            }
            for (int i = 0; i < dk.Value.zongShiLine.Length; i++)
            {
                if (dk.Value.zongShiLine[i] == xiaoguanqia)
                {
                    difficult = 3;
                    return dk.Key;
                }
            }
        }
        difficult = 0;
        return 0;
    }

    private void OnGoTo(Dictionary go)
    {
        GameObject target = (GameObject)go["target"];
        GuanqiaData guanqia = (GuanqiaData)go["guanqia"];
        if (guanqia.type != 0)
        {
            // The GoTo object is renamed with the big-stage id before it is passed to clickGuanQia
            // below.
            target.name = "xiaoguankaUI_" + guanqia.guanqiaId;
            GuanQiaUIControl.PrebigId = guanqia.guanqiaId;
            GuanQiaUIControl.PreDifficultyLevel = 0;
            GuanQiaUIControl.PreSelectIndex = 0;
            DaGuanQiaData daguanqiaData = DaGuanQiaConfigData.getSelf().getDaGuanQiaData(guanqia.guanqiaId);

            // Sets the static selection to the line and position of the target stage. A stage at
            // puTongLine[4] gives PreDifficultyLevel 1 and PreSelectIndex 4; the later lines are
            // searched only while the level is still 0.
            for (int i = 0; i < daguanqiaData.puTongLine.Length; i++)
            {
                if (daguanqiaData.puTongLine[i] == guanqia.xiaoguanqiaId)
                {
                    GuanQiaUIControl.PreDifficultyLevel = 1;
                    GuanQiaUIControl.PreSelectIndex = i;
                    break;
                }
            }
            if (GuanQiaUIControl.PreDifficultyLevel == 0)
                for (int i = 0; i < daguanqiaData.gaoShouLine.Length; i++)
                {
                    if (daguanqiaData.gaoShouLine[i] == guanqia.xiaoguanqiaId)
                    {
                        GuanQiaUIControl.PreDifficultyLevel = 2;
                        GuanQiaUIControl.PreSelectIndex = i;
                        break;
                    }
                }
            if (GuanQiaUIControl.PreDifficultyLevel == 0)
                for (int i = 0; i < daguanqiaData.zongShiLine.Length; i++)
                {
                    if (daguanqiaData.zongShiLine[i] == guanqia.xiaoguanqiaId)
                    {
                        GuanQiaUIControl.PreDifficultyLevel = 3;
                        GuanQiaUIControl.PreSelectIndex = i;
                        break;
                    }
                }
            GuanQiaManager.getSelf().clickGuanQia(target);
            GuanQiaUIControl.curLv = guanqia.xiaoguanqiaId;
        }
        else
        {
			// Stage 0 means no drop source, which opens "BaohuUI"; a nonzero stage means the stage
			// is locked.
			if(guanqia.xiaoguanqiaId==0){
				MainUICtroler.instance.ShowQiYu("BaohuUI");
			}else
            	SystemInfoControl.Instance.ShowInfo("此关卡尚未开启！", new Vector3(0, 0, -400));
	
        }
    }

    /// <summary>
    /// Returns true only when the player's entry for guanqiaId lists, under any slvList type, a
    /// small level with the target id; null or empty lists are skipped.
    /// </summary>
    private bool CanGo(GuanqiaData data)
    {
        int tiaozhuanxiaoguanka = data.xiaoguanqiaId;
        SchoolInfoVO proxy = (SchoolInfoVO)game.facade.data.DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;

        for (int i = 0, icount = proxy.bigLvList.Count; i < icount; i++)
        {
            if (proxy.bigLvList[i].id == data.guanqiaId)
            {
                if (proxy.bigLvList[i].slvList != null && proxy.bigLvList[i].slvList.Count > 0)
                {
                    foreach (KeyValuePair<int, BigLevelTypeInfoVO> kvp in proxy.bigLvList[i].slvList)
                    {
                        if (kvp.Value != null && kvp.Value.smallArr != null && kvp.Value.smallArr.Length > 0)
                        {
                            foreach (SmallLevelInfoVO xiaoguanka in kvp.Value.smallArr)
                            {
                                if (xiaoguanka.id == tiaozhuanxiaoguanka)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
        }
        return false;
    }

}
