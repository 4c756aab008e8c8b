/*
 * Shows one hero's eight JingMai slots and the detail of the selected slot, and drives the reset
 * and upgrade actions for that slot. ChangeRole fills every slot tab from the hero's jingmai map
 * and the config tables, decides which slot is selected, then calls ChangeXueWei to fill the
 * detail panel. OnActivate changes the selection when a tab is clicked. currentHero and
 * currentIndex are the shared state that every handler reads, so ChangeRole must run before any
 * button handler. A reset goes through a confirmation dialog to SendChongZhiQueRen, which posts a
 * network notification, and CallBackForChongZhi re-runs ChangeRole with the same hero.
 */
using UnityEngine;
using PureMVC.Patterns;
using game.model.vo.HeroPlayer;
using PureMVC.Interfaces;
using game.util;
using game.log;
using game.facade;
using game.model.vo.jingmai;
using System.Collections;
using System.Collections.Generic;
using System;

public class DiZiJingMaiInfo : MonoBehaviour
{
    /// <summary>
    /// Set by ChangeRole; the tab, reset and upgrade handlers all read it.
    /// </summary>
    public HeroPlayerInfoVO currentHero;

    //当前穴位
    public int currentIndex;
    /// <summary>
    /// Rebuilds the whole tab strip for hero. Slot key i in hero.jingmai maps to the child
    /// Checkbox(i+1), so only keys 0 to 7 are shown.
    /// </summary>
    public void ChangeRole(HeroPlayerInfoVO hero)
    {
        // When viewing another player's hero, the reset and upgrade buttons are hidden; nothing in
        // this class shows them again.
        if (DiZiAboutControl.Instance.isOther == true)
        {
            this.transform.Find("ButtonYimei").gameObject.SetActive(false);
            this.transform.Find("JingmeishengjiUI").gameObject.SetActive(false);
        }

        // This is a reference comparison. It is true when the same hero object is shown again, as
        // after a reset, so the earlier slot selection can be kept.
        bool isLocSame = currentHero == hero;
        currentHero = hero;

        // Snapshot of the previous selection, because currentIndex may be overwritten inside the
        // loop.
        int sourceindex = currentIndex;
        for (int i = 0; i < 8; i++)
        {
            // The UICheckbox component is switched off on every tab, so tab state is set from code
            // here and in OnActivate.
            this.transform.Find("Tab/Checkbox" + (i + 1)).GetComponent<UICheckbox>().enabled = false;
            if (hero.jingmai.ContainsKey(i) == true)
            {
                XueWeiData xw = XueWeiConfigData.getSelf().dataDic[hero.jingmai[i].id];

                // shuxing holds an attribute key and a per-level amount separated by a colon. The
                // key looks up the display text and whether the value is a percentage.
                string[] strs = xw.shuxing.Split(':');
                DebugForGame.Log(i + "     " + strs[0] + "    " + strs[1]);
                ShuXingJianSuoData attr = ShuXingJianSuoConfigData.getSelf().data[strs[0]];

                // The bonus grows linearly with slot level. For example, a per-level amount of 0.5
                // at level 4 gives 2, shown as +2, or as +200% when isPer is true.
                float value = Convert.ToSingle(strs[1]) * hero.jingmai[i].lv;
                DebugForGame.Log(i + "     " + attr.show + "    " + value);
                this.transform.Find("info/LabelDescription" + (i + 1)).GetComponent<UILabel>().text = attr.show + "+" + (attr.isPer ? value * 100 + "%" : value + "");
                Log.log(new object[] { "1" + xw.name + "   " + xw.name.Length });
                this.transform.Find("Tab/Checkbox" + (i + 1) + "/Label").GetComponent<UILabel>().text = "" + xw.name;
                this.transform.Find("Tab/Checkbox" + (i + 1) + "/Background").GetComponent<UITexture>().enabled = true;
                this.transform.Find("Tab/Checkbox" + (i + 1) + "/Background").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Icons/icon/" + xw.icon);
                //同一位置则居中，不同位置则默认是1，1不存在的情况则取第一个
                if (isLocSame == false && i == 0)
                {
                    currentIndex = 0;
                    this.transform.Find("Tab/Checkbox" + (i + 1)).GetComponent<UICheckbox>().isChecked = true;
                }
                else if (isLocSame == true && sourceindex == i)
                {
                    // For the same hero, the tab that was selected before is checked again and
                    // currentIndex is left as it was.
                    this.transform.Find("Tab/Checkbox" + (i + 1)).GetComponent<UICheckbox>().isChecked = true;
                }
            }
            else
            {
                // An empty slot 0 sets currentIndex to -1 in both hero cases, so the detail panel
                // shows the empty view even when a later slot was selected.
                if (i == 0)
                {
                    currentIndex = -1;
                }
                if (sourceindex == i)
                {
                    this.transform.Find("Tab/Checkbox" + (i + 1)).GetComponent<UICheckbox>().isChecked = false;
                }
                // An empty slot gets grey placeholder text with its number from
                // KindUtil.GetCHANum.
                this.transform.Find("info/LabelDescription" + (i + 1)).GetComponent<UILabel>().text = "[707070]穴位" + KindUtil.GetCHANum(i + 1);
                this.transform.Find("Tab/Checkbox" + (i + 1) + "/Label").GetComponent<UILabel>().text = "[ffffff]";
                this.transform.Find("Tab/Checkbox" + (i + 1)).GetComponent<UICheckbox>().enabled = false;
                this.transform.Find("Tab/Checkbox" + (i + 1) + "/Background").GetComponent<UITexture>().enabled = false;
            }
        }

        //刷新currentIndex位置的查看
        if (this.currentIndex != -1)
        {
            // Looks up the selected slot's data. A value of -1 means no slot is selected, and the
            // empty panel is shown instead.
            ChangeXueWei(this.currentHero.jingmai[currentIndex]);
        }
        else
        {
            ChangeXueWei(null);
        }

        // Started by name after the UI is filled, so the guide targets already exist.
        StartCoroutine("guideCheck");
    }

    /// <summary>
    /// Waits 0.2 s, then shows guide step 97 on the upgrade button or step 100 on the intro panel
    /// when that step is current and DataManager.GetGuild returns 0 for it.
    /// </summary>
    private IEnumerator guideCheck() 
    {
        yield return new WaitForSeconds(0.2f);
        //经脉开启
        if (GuideManager.NowIndex == 97 && DataManager.GetGuild("97") == 0)
        {
            GuideManager.Instance.showGuide(97, this.transform.FindChild("JingmeishengjiUI").gameObject, new Vector2(-204f, 56f), Vector3.zero);
        }
        //经络界面提升按钮引导完成 
        if (GuideManager.NowIndex == 100 && DataManager.GetGuild("100") == 0)
        {
            GuideManager.Instance.showGuide(100, GUIManage.Instance.transform.FindChild("diziAboutUI(Clone)/diziIntroduceUI").gameObject, Vector2.zero, Vector3.zero);
        }
    }

    public void Show()
    {
        DebugForGame.Log("切换tab");
        // Hands tab switching to the shared DiZiAboutControl, passing this panel's GameObject.
        DiZiAboutControl.Instance.Tab(this.gameObject);
    }

    //取消经脉提升的点击锁定
    private void OnActivate(GameObject target)
    {
        // Tab objects are named Checkbox1 to Checkbox8, so the parsed number is one-based and
        // index - 1 is the jingmai key.
        int index = Convert.ToInt32(target.name.Replace("Checkbox", ""));

        if (currentHero.jingmai.ContainsKey(index - 1) == false)
        {
            //如果是对手查看，不能开启经脉
            if (DiZiAboutControl.Instance.isOther == true)
            {
                return;
            }

            // For an empty slot, the message is the slot number times 15 followed by configured
            // text. For example, Checkbox3 gives 45 followed by that text.
            string str = (index * 15) + FountController.instance.getInfo(FountController.instance.DengJiKaiFang);
            SystemInfoControl.Instance.ShowInfo(str);
        }
        else
        {
            currentIndex = index - 1;
            ChangeXueWei(currentHero.jingmai[currentIndex]);
            target.transform.GetComponent<UICheckbox>().isChecked = true;

            // Unchecks any sibling flagged startsChecked other than the clicked tab, so a
            // default-checked tab does not stay lit beside the new one.
            for (int i = 0; i < target.transform.parent.childCount; i++)
            {
                Transform t2 = target.transform.parent.GetChild(i);
                if (t2.transform.GetComponent<UICheckbox>().startsChecked == true && t2 != target.transform)
                {
                    t2.transform.GetComponent<UICheckbox>().isChecked = false;
                }
            }

        }
    }

    //改变当前穴位的显示信息
    private void ChangeXueWei(JingMaiInfoVO data)
    {
        //角色穴位信息
        if (null != data)
        {
            // Fills the name, level, bonus, description and the count of item 11000011, the same
            // item SendChongZhi requires, then enables both action buttons.
            DebugForGame.Log(data.id);
            DebugForGame.Log(XueWeiConfigData.getSelf().dataDic.ContainsKey(data.id));
            XueWeiData xw = XueWeiConfigData.getSelf().dataDic[data.id];
            Transform t = this.transform.Find("info");
            t.Find("noXueWei").gameObject.SetActive(false);
            this.transform.Find("info/xueweiInfo").gameObject.SetActive(true);
            t.Find("xueweiInfo/LabelName").GetComponent<UILabel>().text = "" + KindUtil.getQualityColor(xw.pinZhi) + xw.name;
            t.Find("xueweiInfo/Label2").GetComponent<UILabel>().text = "" + data.lv;
            string[] strs = xw.shuxing.Split(':');
            ShuXingJianSuoData attr = ShuXingJianSuoConfigData.getSelf().data[strs[0]];
            float value = Convert.ToSingle(strs[1]) * data.lv;
            t.Find("xueweiInfo/Label4").GetComponent<UILabel>().text = attr.show + "+" + (attr.isPer ? value * 100 + "%" : value + "");
            t.Find("xueweiInfo/Label5").GetComponent<UILabel>().text = "" + xw.desc1;
            t.Find("xueweiInfo/Label8").GetComponent<UILabel>().text = "" + KindUtil.GetBagGoodsNum(11000011);
            t.transform.Find("xueweiInfo/Sprite (18)").GetComponent<UISprite>().spriteName = KindUtil.getQualitySpriteName(xw.pinZhi);

            //经脉提升，经脉重置按钮提亮
            this.transform.Find("JingmeishengjiUI").GetComponent<UIButtonMessage>().enabled = true;
            this.transform.Find("JingmeishengjiUI/Background").gameObject.SetActive(true);
            this.transform.Find("ButtonYimei").GetComponent<UIButtonMessage>().enabled = true;
            this.transform.Find("ButtonYimei/Background").gameObject.SetActive(true);
        }
        else
        {
            // A null argument means no slot is selected. The placeholder is shown and the upgrade
            // and reset buttons stop sending their messages while currentIndex is -1.
            this.transform.Find("info/noXueWei").gameObject.SetActive(true);
            this.transform.Find("info/xueweiInfo").gameObject.SetActive(false);

            //此处禁用提升按钮和重置按钮
            this.transform.Find("JingmeishengjiUI").GetComponent<UIButtonMessage>().enabled = false;
            this.transform.Find("JingmeishengjiUI/Background").gameObject.SetActive(false);
            this.transform.Find("ButtonYimei").GetComponent<UIButtonMessage>().enabled = false;
            this.transform.Find("ButtonYimei/Background").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Reset handler. It needs at least one of item 11000011 in the bag, otherwise a shortage
    /// message is shown. The dialog is given this GameObject and the name SendChongZhiQueRen as the
    /// confirm action.
    /// </summary>
    private void SendChongZhi()
    {
        //此处限制消耗为洗练石*1
        if (KindUtil.GetBagGoodsNum(11000011) > 0)
        {
            Dictionary dict = new Dictionary();
            dict["cont"] = "重置后原穴位等级不会保留，确定更换？";
            dict["target"] = this.gameObject;
            dict["functionName"] = "SendChongZhiQueRen";
            TanChuKuangControl.Instance.Show(TanChuKuangType.XiTongTiShi, dict);
        }
        else
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.DaoJuShuLiangBuZong));
        }
    }

    private void SendChongZhiQueRen()
    {
        // Confirm step: closes the dialog and sends JINGMAI_CHONGZHI on the network facade with
        // the slot index and the hero.
        TanChuKuangControl.Instance.Close();
        Dictionary dict = new Dictionary();
        dict["targetLoc"] = currentIndex;
        dict["target"] = currentHero;
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("JINGMAI_CHONGZHI", dict);
    }

    //打开经脉升级界面
    private void OpenShengJi()
    {
        //判断是否已至最高级
        if (currentHero.jingmai[currentIndex].lv >= 35)
        {
            SystemInfoControl.Instance.ShowInfo("经脉已达到最高等级！");
            return;
        }

        // Level 35 is the cap checked above. The parent UI is hidden before the upgrade UI is
        // requested, and the clone is found by its (Clone) name so it can be given the selected
        // slot's data.
        DiZiAboutControl.Instance.IsShow(false);
        GUIManage.Instance.RequestFirstUI2("JingmeishengjiUI");
        GUIManage.Instance.transform.Find("JingmeishengjiUI(Clone)").GetComponent<DiZiJingMaiShengJi>().InitAndData(currentHero.jingmai[currentIndex]);
    }

    //洗经脉成功返回
    public void CallBackForChongZhi()
    {
        // Rebuilds with the same hero object, so isLocSame is true and the previously selected
        // slot stays selected.
        ChangeRole(currentHero);
    }
}
