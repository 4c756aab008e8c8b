/*
 * Drives a panel of numbered slots built from a xiaohuobanVO whose dictionary is keyed 1 to num.
 * Each slot shows whether it is locked, the assigned member's portrait and quality frame, and its
 * bonus type and grade from config. UpdateData fills the slots, wires slot clicks and buttons, and
 * shows details for SelectedSlot. NiZhuan opens a popup and passes it Refresh as the callback
 * name; Refresh sends the request. ReSetData redraws from new data and keeps the selection. The
 * static IsShow flag is reset in Awake and set to true before other screens open.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 小伙伴模块
/// </summary>
public class xiaohuoban : MonoBehaviour
{

    /// <summary>
    /// Starts as null and becomes Slot1 on the first UpdateData; the button handlers read the
    /// selected slot's GUIItem property.
    /// </summary>
    public GameObject SelectedSlot = null;      //保存当前选择的格子
    private Dictionary<int, xiaohuobanVO2> xiaohuobanVO = new Dictionary<int, xiaohuobanVO2>();//保存小伙伴数据
    private xiaohuobanVO xhbvo;
    /// <summary>
    /// Set in Awake; Instance is null before that.
    /// </summary>
    static private xiaohuoban xhb = null;
    static public xiaohuoban Instance
    {
        get
        {
            return xhb;
        }
    }



    void Awake()
    {
        xhb = this;
        isShow = false;
    }


    /// <summary>
    /// //更新布阵数据
    /// </summary>
    /// <param name="v"></param>
    public void UpdateData(params object[] v)
    {
        // The dictionary must hold keys 1 through num, because slot i reads xiaohuobanVO[i] and a
        // missing key throws.
        xhbvo = (xiaohuobanVO)v[0];
        xiaohuobanVO = xhbvo.xiaohuoban;
        //初始化背包
        for (int i = 1; i <= xhbvo.num; i++)
        {
            xiaohuobanjiesuoData xiaohuobanjiesuo = xiaohuobanjiesuoConfigData.getSelf().getxiaohuobanData(i);
            Transform slot = transform.Find("Slot" + i);
            UITools.SetUILabel(slot.Find("Label"), xiaohuobanjiesuo.name);
            if (xiaohuobanVO[i].isOpen)
            {
                slot.Find("lock").gameObject.SetActive(false);
                slot.Find("Unlock").gameObject.SetActive(true);
                Transform joint = slot.Find("Unlock");
                // A diziID of 0 means no member is assigned, so the frame and portrait are hidden.
                if (xiaohuobanVO[i].diziID != 0)
                {
                    joint.Find("pinzhi").gameObject.SetActive(true);
                    joint.FindChild("show").gameObject.SetActive(true);
                    DiZiData dizidate = DiZiCofigData.getSelf().dataDic[xiaohuobanVO[i].diziID];
                    SetUISprite(joint.Find("pinzhi"), dizidate.quality);
                    // Qualities above 4 show an extra badge. Only 5 and 6 set its sprite, so
                    // higher values keep whatever sprite it already had.
                    if (dizidate.quality > 4)
                    {
                        joint.Find("biaozhi").gameObject.SetActive(true);
                        if (dizidate.quality == 5)
                        {
                            joint.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
                        }
                        else if (dizidate.quality == 6)
                        {
                            joint.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
                        }
                    }
                    else
                    {
                        joint.Find("biaozhi").gameObject.SetActive(false);
                    }
                    // The portrait path is built from showId; showId 12 gives role/12/12_touxiang.
                    UITools.SetUITexture(joint.FindChild("show"), "role/" + dizidate.showId + "/" + dizidate.showId + "_touxiang");

                }
                else
                {
                    joint.Find("pinzhi").gameObject.SetActive(false);
                    joint.FindChild("show").gameObject.SetActive(false);
                }
                xiaohuobanjiachengData jiacheng = xiaohuobanjiachengConfigData.getSelf().getxiaohuobanData(xiaohuobanVO[i].configID);
                SetPinZhi(joint.Find("pinzhitiao"), jiacheng.pinZhi);
                UITools.SetUILabel(joint.Find("shuxing"), jiacheng.leixing);
            }
            else
            {
                slot.Find("lock").gameObject.SetActive(true);
                slot.Find("Unlock").gameObject.SetActive(false);
            }
            // The slot's VO is stored on its GUIItem, so ClickItem and the buttons can read it
            // back from the slot.
            slot.GetComponent<GUIItem>().GameProperty = xiaohuobanVO[i];
            // The click handler component is added here; ReSetData adds none and relies on the
            // ones added by UpdateData.
            UIButtonMessage msg = slot.gameObject.AddComponent<UIButtonMessage>();
            msg.target = gameObject;
            msg.functionName = "ClickItem";

        }
        // A selection kept from an earlier call is reused, so redrawing does not jump back to the
        // first slot.
        if (SelectedSlot == null)
        {
            SelectedSlot = transform.Find("Slot1").gameObject;
        }
        xiaohuobanVO2 vo = (xiaohuobanVO2)SelectedSlot.transform.GetComponent<GUIItem>().GameProperty;
        xiaohuobanjiachengData xhbjiachengdate = xiaohuobanjiachengConfigData.getSelf().getxiaohuobanData(vo.configID);
        // vo.loc is the config key for the name and also the dictionary key for AddValue, matching
        // the slot number.
        xiaohuobanjiesuoData jiesuodate = xiaohuobanjiesuoConfigData.getSelf().getxiaohuobanData(vo.loc);

        //显示选中框
        SelectedSlot.transform.Find("Sprite").gameObject.SetActive(true);
        UITools.SetUILabel(transform.Find("line1/Name"), jiesuodate.name);
        UITools.SetUISprite2(transform.Find("line2/Pinji"), xhbjiachengdate.pinZhi);
        // The effect label joins the bonus type and AddValue, so a value of 35 gives the type text
        // followed by +35, colored by grade.
        UITools.SetUILabel3(transform.Find("line2/xiaoguo"), xhbjiachengdate.leixing + "+" + xiaohuobanVO[vo.loc].AddValue, xhbjiachengdate.pinZhi);

        UITools.SetUILabel(transform.Find("line2/Des"), "(身价" + xhbjiachengdate.jiachengxishu + "%转化为" + xhbjiachengdate.leixing + ")");
        // Shows how many of item 11000001 are in the bag, or 0 when none is found.
        game.model.vo.goods.GoodsVO goods = KindUtil.GetBagGoods(11000001);
        if (goods != null)
        {
            UITools.SetUILabel(transform.Find("num"), goods.num + "");
        }
        else
        {
            UITools.SetUILabel(transform.Find("num"), "0");
        }
        //刷新按钮
        UIButtonMessage msg1 = transform.Find("Btnnizhuan").GetComponent<UIButtonMessage>();
        msg1.target = gameObject;
        msg1.functionName = "NiZhuan";
        //上场按钮
        UIButtonMessage msg3 = transform.Find("BtnShangChang").GetComponent<UIButtonMessage>();
        msg3.target = gameObject;
        msg3.functionName = "ShangChang";

        UIButtonMessage msg4 = transform.Find("BtnViewSelected").GetComponent<UIButtonMessage>();
        msg4.target = gameObject;
        msg4.functionName = "ShowDiZiInfo";

        UIButtonMessage msg5 = transform.Find("BtnView").GetComponent<UIButtonMessage>();
        msg5.target = gameObject;
        msg5.functionName = "ViewXiaohuoban";

    }



    /// <summary>
    /// //根据品级对小伙伴品级条赋颜色
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="bigQuality"></param>
    private void SetPinZhi(Transform trans, int bigQuality)
    {
        string sprite = string.Empty;
        // Grades 1 to 4 each map to a bar sprite; any other grade sets an empty sprite name.
        switch (bigQuality)
        {
            case 1:
                sprite = "xiaohuoban13";
                break;
            case 2:
                sprite = "xiaohuoban6";
                break;
            case 3:
                sprite = "xiaohuoban14";
                break;
            case 4:
                sprite = "xiaohuoban15";
                break;
        }
        trans.GetComponent<UISprite>().spriteName = sprite;
    }
    private void ClickItem(GameObject obj)
    {
        xiaohuobanVO2 gp = (xiaohuobanVO2)obj.transform.GetComponent<GUIItem>().GameProperty;
        xiaohuobanjiesuoData xhbjiesuodate = xiaohuobanjiesuoConfigData.getSelf().getxiaohuobanData(gp.loc);

        // A locked slot only shows its unlock level message and leaves the selection unchanged.
        if (gp.isOpen)
        {
            if (SelectedSlot != null)
            {
                SelectedSlot.transform.Find("Sprite").gameObject.SetActive(false);
            }
            xiaohuobanjiachengData xhbjiachengdate = xiaohuobanjiachengConfigData.getSelf().getxiaohuobanData(gp.configID);
            obj.transform.Find("Sprite").gameObject.SetActive(true);
            UITools.SetUILabel(transform.Find("line1/Name"), xhbjiesuodate.name);
            UITools.SetUISprite2(transform.Find("line2/Pinji"), xhbjiachengdate.pinZhi);

            UITools.SetUILabel3(transform.Find("line2/xiaoguo"), xhbjiachengdate.leixing + "+" + xiaohuobanVO[gp.loc].AddValue, xhbjiachengdate.pinZhi);
            UITools.SetUILabel(transform.Find("line2/Des"), "(身价" + xhbjiachengdate.jiachengxishu + "%转化为" + xhbjiachengdate.leixing + ")");

            // The old highlight is hidden before the new one is shown, so only one slot shows the
            // highlight.
            SelectedSlot = obj;
        }
        else
        {
            SystemInfoControl.Instance.ShowInfo("队伍等级达到" + xhbjiesuodate.unlocklevel + "开启");
        }



    }


    public static bool IsShow
    {
        get { return isShow; }
        set { isShow = value; }
    }
    /// <summary>
    /// Reset to false on every Awake and set to true by ShangChang and ShowDiZiInfo before they
    /// open other UI.
    /// </summary>
    static bool isShow=false;
    private void ShangChang(GameObject obj)
    {
        if (SelectedSlot == null)
        {
            return;
        }
        isShow = true;

        // A selection is required, but nothing about it is passed; ShangZhen receives null.
        ManoeuverControl.Instance.ShangZhen(null);
    }


    /// <summary>
    /// 弹出勇者之心使用框
    ///与小伙伴刷新框冲突
    /// </summary>
    /// <param name="gameObj"></param>
    private void NiZhuan(GameObject gameObj)
    {
        if (SelectedSlot == null)
        {
            return;
        }
        // The popup opens only if the bag holds item 11000001; otherwise a message is shown and
        // nothing is sent.
        game.model.vo.goods.GoodsVO goods = KindUtil.GetBagGoods(11000001);
        if (goods == null)
        {
            SystemInfoControl.Instance.ShowInfo("没有勇者之心，请去商城购买！");
            return;
        }
        game.util.Dictionary dic = new game.util.Dictionary();
        // The popup gets this object, the method name Refresh and the selected slot's label text.
        dic["target"] = gameObject;
        dic["functionName"] = "Refresh";
        dic["name"] = SelectedSlot.transform.Find("Label").GetComponent<UILabel>().text; ;
        TanChuKuangControl.Instance.Show(TanChuKuangType.RefreshXiaohuoban, dic);
    }



    private void Refresh(GameObject gameObj)
    {
        // Relies on SelectedSlot being set, which NiZhuan checks before it opens the popup.
        xiaohuobanVO2 gp = (xiaohuobanVO2)SelectedSlot.transform.GetComponent<GUIItem>().GameProperty;
        game.util.Dictionary dic = new game.util.Dictionary();
        // The request carries the slot's loc and the same item id that NiZhuan checked for.
        dic["index"] = gp.loc;
        dic["objectId"] = 11000001; ;
        PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification("REFRESH_XIAOHUOBAN", dic);

        Loading.Instance.isLoading(true);
        // The loading overlay is shown and the popup is closed straight after sending.
        TanChuKuangControl.Instance.Close();

    }
    /// <summary>
    ///服务端的刷新列表返回更新
    /// </summary>
    /// <param name="v"></param>
    public void ReSetData(params object[] v)
    {

        // Unlike UpdateData, this leaves the slot names, click handlers and the selected name
        // label unchanged. The details come from the slot still selected, whose GUIItem gets the
        // new VO in the loop.
        xhbvo = (xiaohuobanVO)v[0]; 
        xiaohuobanVO = xhbvo.xiaohuoban;
        //初始化背包
        for (int i = 1; i <= xhbvo.num; i++)
        {
            Transform slot = transform.Find("Slot" + i);
            if (xiaohuobanVO[i].isOpen)
            {
                slot.Find("lock").gameObject.SetActive(false);
                slot.Find("Unlock").gameObject.SetActive(true);
                Transform joint = slot.Find("Unlock");
                if (xiaohuobanVO[i].diziID != 0)
                {
                    joint.Find("pinzhi").gameObject.SetActive(true);
                    joint.FindChild("show").gameObject.SetActive(true);
                    DiZiData dizidate = DiZiCofigData.getSelf().dataDic[xiaohuobanVO[i].diziID];
                    SetUISprite(joint.Find("pinzhi"), dizidate.quality);
                    if (dizidate.quality > 4)
                    {
                        joint.Find("biaozhi").gameObject.SetActive(true);
                        if (dizidate.quality == 5)
                        {
                            joint.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
                        }
                        else if (dizidate.quality == 6)
                        {
                            joint.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
                        }
                    }
                    else
                    {
                        joint.Find("biaozhi").gameObject.SetActive(false);
                    }

                    UITools.SetUITexture(joint.FindChild("show"), "role/" + dizidate.showId + "/" + dizidate.showId + "_touxiang");
                }
                else
                {
                    joint.Find("pinzhi").gameObject.SetActive(false);
                    joint.FindChild("show").gameObject.SetActive(false);
                }
                xiaohuobanjiachengData jiacheng = xiaohuobanjiachengConfigData.getSelf().getxiaohuobanData(xiaohuobanVO[i].configID);
                SetPinZhi(joint.Find("pinzhitiao"), jiacheng.pinZhi);
                UITools.SetUILabel(joint.Find("shuxing"), jiacheng.leixing);
                slot.GetComponent<GUIItem>().GameProperty = xiaohuobanVO[i];
            }
            else
            {
                slot.Find("lock").gameObject.SetActive(true);
                slot.Find("Unlock").gameObject.SetActive(false);
                slot.GetComponent<GUIItem>().GameProperty = xiaohuobanVO[i];
            }
           

        }
        // SelectedSlot is used without a check, so UpdateData must have run first to set it.
        xiaohuobanVO2 vo = (xiaohuobanVO2)SelectedSlot.transform.GetComponent<GUIItem>().GameProperty;
        xiaohuobanjiachengData xhbjiachengdate = xiaohuobanjiachengConfigData.getSelf().getxiaohuobanData(vo.configID);

        UITools.SetUISprite2(transform.Find("line2/Pinji"), xhbjiachengdate.pinZhi);
        UITools.SetUILabel3(transform.Find("line2/xiaoguo"), xhbjiachengdate.leixing + "+" + xiaohuobanVO[vo.loc].AddValue, xhbjiachengdate.pinZhi);

        UITools.SetUILabel(transform.Find("line2/Des"), "(身价" + xhbjiachengdate.jiachengxishu + "%转化为" + xhbjiachengdate.leixing + ")");
        game.model.vo.goods.GoodsVO goods = KindUtil.GetBagGoods(11000001);
        if (goods != null)
        {
            UITools.SetUILabel(transform.Find("num"), goods.num + "");
        }
        else
        {
            UITools.SetUILabel(transform.Find("num"), "0");
        }

    }

    /// <summary>
    /// //显示弟子属性信息
    /// </summary>
    private void ShowDiZiInfo()
    {
        if (SelectedSlot == null)
        {
            return;
        }
        xiaohuobanVO2 gp = (xiaohuobanVO2)SelectedSlot.transform.GetComponent<GUIItem>().GameProperty;
        // An empty slot shows a message instead of opening the detail screen.
        if (gp.diziID == 0)
        {
            SystemInfoControl.Instance.ShowInfo("抱歉,没有选中队员,无法查看！");
            return;
        }
        isShow = true;
        game.util.Dictionary info = new game.util.Dictionary();
        info["showId"] = gp.diziID;
        GUIManage.Instance.RequestFirstUI2("diziAboutUI", info);
    }
    #region 小伙伴一键查看功能
    /// <summary>
    /// 小伙伴面板一键查看功能
    /// </summary>
    private void ViewXiaohuoban()
    {
        for (int i = 1; i <= xhbvo.num; i++)
        {
            xiaohuobanjiesuoData xiaohuobanjiesuo = xiaohuobanjiesuoConfigData.getSelf().getxiaohuobanData(i);
            UITools.SetUILabel(transform.parent.Find("zhuweitu/Name" + i), xiaohuobanjiesuo.name);
            string str = string.Empty;
            // Open slots show bonus type and value inside an NGUI color tag; locked slots show a
            // fixed text.
            if (xiaohuobanVO[i].isOpen)
            {
                xiaohuobanjiachengData jiacheng = xiaohuobanjiachengConfigData.getSelf().getxiaohuobanData(xiaohuobanVO[i].configID);
                str = "[238e23]" + jiacheng.leixing + "+" + xiaohuobanVO[i].AddValue + "[-]";
            }
            else
            {
                str = "未开启";
            }
            UITools.SetUILabel(transform.parent.Find("zhuweitu/Value" + i), str);

        }
        // The overview panel is a sibling under the parent, and its close button is wired to
        // close, which hides it again.
        UIButtonMessage msg = transform.parent.Find("zhuweitu/BtnClose").GetComponent<UIButtonMessage>();
        msg.target = gameObject;
        msg.functionName = "close";
        transform.parent.Find("zhuweitu").gameObject.SetActive(true);

    }

    private void close()
    {
        transform.parent.Find("zhuweitu").gameObject.SetActive(false);
    }
    #endregion

    /// <summary>
    /// 根据品级给小伙伴品质框赋图片
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="quality"></param>
    private void SetUISprite(Transform trans, int quality)
    {
        string sprite = string.Empty;
        switch (quality)
        {
            // Same mapping as mubiaoControl.SetUISprite: 0 and 1 share a frame, and values outside
            // 0 to 4 give an empty sprite name.
            case 0:
            case 1:
                sprite = "17";
                break;
            case 2:
                sprite = "19";
                break;
            case 3:
                sprite = "18";
                break;
            case 4:
                sprite = "16";
                break;

        }
        trans.GetComponent<UISprite>().spriteName = sprite;
    }
}
