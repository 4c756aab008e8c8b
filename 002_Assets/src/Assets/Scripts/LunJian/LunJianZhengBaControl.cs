/*
 * Shows arena rewards under two tabs, where curTab 1 lists rank rewards and 2 lists level rewards.
 * UpdateData stores a dictionary of award lists keyed by tab, and refreshData rebuilds rows from
 * the current tab's list. Each row's state decides which button label stays visible; claimable
 * rows keep their award in a GUIItem and point their button at this object, so GetAward can send
 * the tab and condition. Tab buttons switch curTab through InitLevel or InitRanking, and each
 * switch runs refreshData again.
 */
using game.model.vo;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using game.facade;
using game.facade.net;

/// <summary>
/// 论剑争霸界面
/// </summary>
public class LunJianZhengBaControl : GUIControl
{
    /// <summary>
    /// Keyed by tab number; refreshData indexes it with curTab, so the dictionary must contain the
    /// current tab's key or a KeyNotFoundException is thrown.
    /// </summary>
    private Dictionary<int, ArrayList> data;
    /// <summary>
    /// Name of the last tab button handled; it starts null, so the first click always goes through.
    /// </summary>
    private string select;
    private static Dictionary<string, int> pr;
    /// <summary>
    /// Starts on the ranking tab, which is the list UpdateData draws first.
    /// </summary>
    private int curTab = 1;

	/// <summary>
	/// 初始化数据
	/// </summary>
	protected override void InitData ()
	{
	}
    /// <summary>
    /// 更新数据
    /// </summary>
    /// <param name="v"></param>
    public override void UpdateData(params object[] v)
    {
        data = (Dictionary<int, ArrayList>)v[0];
        refreshData();
    }

    void refreshData()
    {
        // Removes old rows by name until the first missing index, relying on the contiguous names
        // given at the end of the loop below.
        for (int i = 0; ; i++)
        {
            Transform tran = transform.FindChild("Panel/UIGrid/LunJianZhengBaItem" + i);
            if (tran != null)
            {
                NGUITools.Destroy(tran.gameObject);
            }
            else
            {
                break;
            }
        }
        ArrayList list = data[curTab];
        string name = string.Empty;
        string name1 = string.Empty;
        GameObject go = (GameObject)Resources.Load("UI/element/LunJianZhengBaItem");
        for (int i = 0; i < list.Count; i++)
        {
            Transform tran = ((GameObject)Instantiate(go)).transform;
            // name selects the child group to fill and name1 the condition word; the other group
            // is hidden.
            if (curTab == 1)
            {
                name = "infoRanking";
                tran.Find("infoLevel").gameObject.SetActive(false);
                name1 = "排名";
            }
            else
            {
                name = "infoLevel";
                tran.Find("infoRanking").gameObject.SetActive(false);
                name1 = "等级";
            }

            BoxCollider cd = tran.GetComponent<BoxCollider>();
            tran.parent = transform.FindChild("Panel/UIGrid");
            Vector3 po = Vector3.zero;
            // Row i sits at -(collider height * i), with no extra gap.
            po.y = -(cd.size.y * i);
            ZhengBaAward award = (ZhengBaAward)list[i];
            if (award.state == -1)
            {
                // Config is looked up by position, so row 0 uses entry 1; the list order must
                // match the config order.
                ZhengBaAwardData zhengBaData = curTab == 1 ? LunJianZhengBaAwardConfigData.getSelf().getPaiMingZhengBaAward(i + 1) : LunJianZhengBaAwardConfigData.getSelf().getLevelZhengBaAward(i + 1);
                UITools.SetUILabel(tran.FindChild(name + "/Label4"), "需论剑" + name1 + zhengBaData.condition);
                UITools.SetUILabel(tran.FindChild(name + "/Label5"), "剩余" + award.left + "份");

                // item is read as "id_count" pairs separated by ';'. For example "101_5" shows
                // goods 101's name plus "x5" in Label1, and the second pair goes to Label2.
                string[] itemList = zhengBaData.item.Split(';');
                for (int j = 0; j < itemList.Length; j++)
                {
                    string[] item = itemList[j].Split('_');
                    GoodsData gData = GoodsConfigData.getSelf().getGoodsData(System.Convert.ToInt32(item[0]));
                    UITools.SetUILabel(tran.FindChild(name + "/Label" + (j + 1)), gData.name + "x" + item[1]);
                }
                // Exactly one of Label1 to Label4 stays active: Label2 when the configured
                // condition is below the award's condition, otherwise Label1.
                if (zhengBaData.condition < award.condition)
                {
                    tran.FindChild(name + "/Button/Label1").gameObject.SetActive(false);
                    tran.FindChild(name + "/Button/Label3").gameObject.SetActive(false);
                    tran.FindChild(name + "/Button/Label4").gameObject.SetActive(false);
                }
                else
                {
                    tran.FindChild(name + "/Button/Label2").gameObject.SetActive(false);
                    tran.FindChild(name + "/Button/Label3").gameObject.SetActive(false);
                    tran.FindChild(name + "/Button/Label4").gameObject.SetActive(false);
                }
            }
            else if (award.state == 1)
            {
                // State 1 leaves only Label4 active, with its prefab text.
                tran.FindChild(name + "/Button/Label2").gameObject.SetActive(false);
                tran.FindChild(name + "/Button/Label3").gameObject.SetActive(false);
                tran.FindChild(name + "/Button/Label1").gameObject.SetActive(false);
            }
            else
            {
                // Any other state is treated as claimable: Label4 shows "可领取" and the award rides
                // on the button for GetAward.
                tran.FindChild(name + "/Button/Label2").gameObject.SetActive(false);
                tran.FindChild(name + "/Button/Label3").gameObject.SetActive(false);
                tran.FindChild(name + "/Button/Label1").gameObject.SetActive(false);
                UITools.SetUILabel(tran.FindChild(name + "/Button/Label4"), "可领取");
                GUIItem gi = tran.FindChild(name + "/Button").gameObject.AddComponent<GUIItem>();
                gi.GameProperty = award;

               // Only claimable rows retarget the existing UIButtonMessage to this object; its
               // function name comes from the prefab's component.
               UIButtonMessage msg = tran.FindChild(name + "/Button").GetComponent<UIButtonMessage>();
                msg.target = gameObject;
            }
            tran.localPosition = po;
            tran.localScale = Vector3.one;
            tran.name = "LunJianZhengBaItem" + i;
        }
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    void GetAward(GameObject target)
    {
        GUIItem item = target.GetComponent<GUIItem>();
        ZhengBaAward award = (ZhengBaAward)item.GameProperty;
        // Sends [tab, condition], for example [2, award.condition] on the level tab.
        int[] param = new int[] { curTab,award.condition };
        NetFacade.GetInstance().SendNotification("GET_ZHENGBA_AWARD_C", param);
    }

	protected override void Close ()
	{
        if (LunJianControl.Instance)
        {
            LunJianControl.Instance.isShow(true);
        }
        GUIManage.Instance.removeUIFromList(gameObject);
		// Removes the object from the GUI list before destroying it.
		Destroy(gameObject);
	}

    void InitLevel()
    {
        curTab = 2;
        refreshData();
    }

    void InitRanking()
    {
        curTab = 1;
        refreshData();
    }
    /// <summary>
    /// Repeat clicks on the same tab are ignored; unknown button names update select but change
    /// nothing.
    /// </summary>
    void Tab(GameObject target)
    {
        if (select == target.name)
        {
            return;
        }
        select = target.name;
        switch (select)
        {
            case "ButtonLevel":
                InitLevel();
                break;
            case "ButtonRanking":
                InitRanking();
                break;
        }
    }

	
}
