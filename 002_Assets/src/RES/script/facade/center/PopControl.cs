/*
 * Central mediator that, on notification "0", builds the game's feature mediators and registers
 * each one in its own multiton PureMVC facade, then routes a broad set of global notifications to
 * whichever UI controllers or panels are currently alive. Each key given to RegisterListener
 * selects a separate facade instance, so a registered mediator only hears notifications sent
 * through that same key. Most cases first check that the target controller singleton or the
 * "(Clone)" panel object exists and do nothing otherwise, so data arriving before a screen is open
 * is dropped. Login completion (notification "1") restores the main UI state and then fires the
 * static LoginServerCallback.
 */
using System;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using game.model.vo.goods;
using game.log;
using game.util;

public class PopControl : Mediator
{
    /// <summary>
    /// Static hook run on each "1" notification after the main UI steps; null is allowed and just
    /// skips the call. Plain assignment replaces any earlier handler, while += would chain several.
    /// </summary>
    public static Action LoginServerCallback;

    public PopControl()
    {
    }

    /// <summary>
    /// Runs when notification "0" arrives; the feature notifications reach no mediator until this
    /// registration has happened.
    /// </summary>
    protected void init()
    {

        // LoginAboutMediator goes straight into the FIRSTDISCIPLE_FACADE facade instead of through
        // RegisterListener; both routes end in the same RegisterMediator call.
        PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.FIRSTDISCIPLE_FACADE).RegisterMediator(new LoginAboutMediator());
        // Facade "13" holds two mediators, this one named "1" and a XiuLianMeDiator named
        // "BAG_USE_GOODS" further down; their names differ, so they sit side by side.
        RegisterListener("13", new BagMediator("1"));
        RegisterListener("EQUIP_FACADE", new EquipMediator("OPEN_EQUIPPANEL"));
        RegisterListener("WUXUE_FACADE", new WuXueMediator("OPEN_WUXUEPANEL"));
        RegisterListener("STORE_FACADE", new StoreMediator("OPEN_STOREPANEL"));
        RegisterListener("VIP_FACADE", new VipMediator("OPEN_VIPPANEL"));
        RegisterListener("ZHENFA_FACADE", new ZhenFaMediator("OPEN_ZHENFAPANEL"));
        RegisterListener("LUNJIAN_FACADE", new LunJianMediator("OPEN_LUNJIANPANEL"));
        RegisterListener("DiZi_FACADE", new DiZiMediator("OPEN_DiZiPANEL"));
        RegisterListener("WuLinPu_FACADE", new WuLinPuMeDiator("WuLinPuFacede"));
        RegisterListener("LveDuo_FACADE", new LveDuoMediator("OPEN_LveDuoPANEL"));
        // ZhuShou_FACADE gets four ZhuShouMeDiator instances that differ only by mediator name,
        // each a separate listener in that facade.
        RegisterListener("ZhuShou_FACADE", new ZhuShouMeDiator("ZhuShouLingQu"));
        RegisterListener("ZhuShou_FACADE", new ZhuShouMeDiator("ZhuShouGengXin"));
        RegisterListener("ZhuShou_FACADE", new ZhuShouMeDiator("ZhuShouZengJia"));
        RegisterListener("ZhuShou_FACADE", new ZhuShouMeDiator("ZhuShouYiChu"));
        // XiuLianMeDiator instances are spread over four facades (XiuLian_Facade, "13",
        // STORE_FACADE and DiZi_FACADE), so the same class hears notifications from each of them
        // under a different name.
        RegisterListener("XiuLian_Facade", new XiuLianMeDiator("XiuLianBiao"));
        RegisterListener("XiuLian_Facade", new XiuLianMeDiator("XiuLianDaoJu"));
        RegisterListener("13", new XiuLianMeDiator("BAG_USE_GOODS"));
        RegisterListener("XiuLian_Facade", new XiuLianMeDiator("XiuLian"));
        RegisterListener("XiuLian_Facade", new XiuLianMeDiator("XiuLianShuaXin"));
        RegisterListener("XiuLian_Facade", new XiuLianMeDiator("XiuLianNetUp"));
        RegisterListener("STORE_FACADE", new XiuLianMeDiator("STORE_UPDATA"));
        RegisterListener("DiZi_FACADE", new XiuLianMeDiator("ShengWang_Update"));
        RegisterListener("MuBiao_Facade", new MubiaoMediator("OPEN_MUBIAOPANEL"));
        RegisterListener("Kaifulibao_Facade", new KaifulibaoMediator("OPEN_KAIFULIBAO"));
        RegisterListener("ZhaoXian_Facade", new ZhaoXianMeDiator("ZhaoXianClent"));
    }

    /// <summary>
    /// Gets the multiton facade for key and adds the mediator to it.
    /// </summary>
    private void RegisterListener(string key, IMediator mediator)
    {
        PureMVC.Patterns.Facade.GetInstance(key).RegisterMediator(mediator);
    }

    private IFacade GetInstance(string key)
    {
        return PureMVC.Patterns.Facade.GetInstance(key);
    }

    /// <summary>
    /// Builds a fresh list on every read; each entry must match the sender's notification name
    /// exactly, including case and spacing, or HandleNotification never sees it.
    /// </summary>
    public override List<string> ListNotificationInterests
    {
        get
        {
            List<string> list = new List<string>();
            list.Add("0");
            list.Add("1");
            list.Add("2");
            list.Add("SCHOOLINFO_FRUSH");
            list.Add("EAT_NOODEL_BACK");
            list.Add("YUANFENINFO_FRUSH");
            list.Add("BUYATTR_FRUSH");
            list.Add("RETURN_LOGIN");
            list.Add("SHOW_SYSTEM_INFO");
            list.Add("DIZI_JINGMAI_FRUSH");
            list.Add("YONGCHUANG_PANEL");
            list.Add("YONGCHUANG_PAIHANG_FRUSH");
            list.Add("YONGCHUANG_PAIHANG_SHOWINFO");
            list.Add("SHOW_HIDE_LOADING");
            list.Add("QIYU_OPEN");
            list.Add("QIYU_FRUSH");
            list.Add("CHAT_INIT");
            list.Add("CHAT_FRUSH");
            // The leading and trailing spaces are part of this name; the matching case label below
            // carries the same spaces, and senders must use them too.
            list.Add(" SHOW_LOADING_CONNECT_AGAIN ");
            list.Add("HIDE_LOADING_CONNET_AGAIN");
            list.Add("SERVER_TIREN");

            //引导相关
            list.Add("Update_DiZiLevel");

            list.Add("TEST_MSG");
            //脚标，角标，大头
            list.Add("FrushJiaoBiao");
            //获取BOSS数据
            list.Add("GET_BOSS");
            list.Add("ENYUAN_FRUSH");

            return list;
        }
    }

    /// <summary>
    /// Dispatches on notification.Name; Body is cast per case, so a body of the wrong type fails at
    /// that cast.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        switch (notification.Name)
        {
            case "TEST_MSG":
                break;
            case "0":
                init();
                break;
            // Login-to-main-UI sequence: clear the loading spinner, allow back messages, show the
            // sprite background and layer 2, hide the loading control; the callback runs last,
            // after all of these.
            case "1":
                Loading.Instance.isLoading(false);
                MainUICtroler.CanReciveTheMessageOfBack = true;
                PublicBGCtroler.instance.ShowSpriteBG();

                GUIManage.Instance.ShowLayer(2);
                LoadingControl.Instance.Hide();
                loginServerToMainUI();
                break;
            case "2":
                if (GuanQiaManager.getSelf() != null)
                {
                    // Passes the number of bigLvList entries, so a list of 3 gives updateMap(3).
                    GuanQiaManager.getSelf().updateMap(KindUtil.GetHeroInfo().bigLvList.Count);
                }
                break;
            case "SCHOOLINFO_FRUSH":
                if (SchoolInfoControl.Instance != null)
                {
                    // Body must be non-null because ToString is called on it; strings other than
                    // the five listed fall through with no effect.
                    string str = notification.Body.ToString();
                    switch (str)
                    {
                        case "shijian":
                            SchoolInfoControl.Instance.SetTimeData();
                            break;
                        case "tili":
                            SchoolInfoControl.Instance.SetTiLi();
                            break;
                        case "yuanqi":
                            SchoolInfoControl.Instance.SetYuanQi();
                            break;
                        case "all":
                            SchoolInfoControl.Instance.SetAll();
                            break;
                        case "campLv":
                            SchoolInfoControl.Instance.SetCampLv();
                            break;
                    }
                }
                // Checked outside the instance test, so guideDuiWu runs for "campLv" even when
                // SchoolInfoControl is not open.
                if (notification.Body.ToString() == "campLv")
                {
                    guideDuiWu();
                }
                break;
            case "EAT_NOODEL_BACK":
                // Transform.Find with a plain name searches only direct children of the GUIManage
                // object, so the panel is found only while its instantiated clone sits right under
                // it.
                var guanqiaUI = GUIManage.Instance.transform.Find("xiaoguankaUI(Clone)");
                if (guanqiaUI != null)
                {
                    guanqiaUI.GetComponent<GuanQiaUIControl>().onEatNoodleBack();
                }
                break;
            case "YUANFENINFO_FRUSH":
                if (DiZiAboutControl.Instance != null)
                {
                    DiZiAboutControl.Instance.FrushYuanFen();
                }
                break;
            case "BUYATTR_FRUSH":
			    var guanqiaUI2 = GUIManage.Instance.transform.Find("xiaoguankaUI(Clone)");
			    if(guanqiaUI2 != null) {
                    BuySmallAmountResData vo = (BuySmallAmountResData)notification.Body;
                    guanqiaUI2.GetComponent<GuanQiaUIControl>().getCountBack(vo);
                }
			    break;
            case "SHOW_SYSTEM_INFO":
                // While ChoujiangPanel is active the whole message is dropped, including the
                // loading reset below.
                if (ChoujiangPanel.Instance != null && ChoujiangPanel.Instance.gameObject.activeSelf)
                {
                    break;
                }
                Loading.Instance.isLoading(false);
                LanguageData data = (LanguageData)notification.Body;
                DebugForGame.Log("show system info:" + data.contLast + "    \n" + data.cont);
                if (SystemInfoControl.Instance == null)
                {
                    Debug.LogError("SystemInfoControl.Instance = null ");
                }
                SystemInfoControl.Instance.ShowInfo(data);

                break;
            case "DIZI_JINGMAI_FRUSH":
                if (DiZiAboutControl.Instance != null)
                {
                    DiZiAboutControl.Instance.FrushJingMai();
                }
                break;
            case "YONGCHUANG_PANEL":
                var yongChuangPanel = GUIManage.Instance.transform.Find("MojiaoUI2(Clone)");
                if(yongChuangPanel != null) {
                    YongChuangUI ycui = yongChuangPanel.GetComponent<YongChuangUI>();
                    // TanChuKuangControl's panel opens only when CheckToShowAttr returns false;
                    // InitData runs in both cases.
                    if(!ycui.CheckToShowAttr()) {
                        TanChuKuangControl.Instance.ShowPanel();
                    }
                    yongChuangPanel.GetComponent<YongChuangUI>().InitData();
                }
                break;
            case "YONGCHUANG_PAIHANG_FRUSH":
                var yongChuangPaiHang = GUIManage.Instance.transform.Find("MojiaopaihangUI(Clone)");
                if(yongChuangPaiHang != null) {
                    yongChuangPaiHang.GetComponent<YongChuangPaiHangUI>().ResponseFrush((game.util.Dictionary)notification.Body);
                }
                break;
            case "YONGCHUANG_PAIHANG_SHOWINFO":
                var yongChuangPaiHang2 = GUIManage.Instance.transform.Find("MojiaopaihangUI(Clone)");
                if(yongChuangPaiHang2 != null) {
                    yongChuangPaiHang2.GetComponent<YongChuangPaiHangUI>().ShowHeroInfo((Dictionary<int, HeroPlayerInfoVO>)notification.Body);
                }
                break;
            case "SHOW_HIDE_LOADING":
                // Body must be a boxed bool and goes straight to isLoading.
                Loading.Instance.isLoading((bool)notification.Body);
                break;
            case "QIYU_OPEN":
                game.util.Dictionary qiyuMap = (game.util.Dictionary)notification.Body;
                // RequestFirstUI2 is used when the main UI exists and has a non-empty
                // QiYuUIItemStr, otherwise RequestFirstUI; both get the same map.
                if (MainUICtroler.instance != null && !string.IsNullOrEmpty(MainUICtroler.instance.QiYuUIItemStr))
                {
                    GUIManage.Instance.RequestFirstUI2("QiyuUI", qiyuMap);
                }
                else
                {
                    GUIManage.Instance.RequestFirstUI("QiyuUI", qiyuMap);
                }
                break;
            case "QIYU_FRUSH":
                Log.log("POPFacadeCMD.QIYU_FRUSH");
                game.util.Dictionary qiyuMap2 = (game.util.Dictionary)notification.Body;
                if (QiYuControl.Instance != null)
                {
                    QiYuControl.Instance.CallBack(qiyuMap2);
                }
                break;
            case "CHAT_INIT":
                List<chater> chaters = (List<chater>)notification.Body;
                // A null body skips the chat update instead of passing null on.
                if (chaters != null)
                {
                    ChatControl.ChatInit(chaters);
                }
                break;
            case "CHAT_FRUSH":
                chater charChanged = (chater)notification.Body;
                if (charChanged != null)
                {
                    ChatControl.chatFrush(charChanged);
                }
                break;

            case " SHOW_LOADING_CONNECT_AGAIN ":
                Debug.LogError("dll 要求 显示线重连 转圈");
                YiJieSDKHelper.androidLog("snowfish", "dll 要求 显示线重连 转圈");
                // These two cases only flip a shared static flag; whatever reads
                // ConnectionAgainLoadingFlag.shouldShowLoad decides when the spinner appears.
                ConnectionAgainLoadingFlag.shouldShowLoad = true;
                break;
            case "HIDE_LOADING_CONNET_AGAIN":
                Debug.LogError("dll 要求 隐藏断线重连 转圈");
                YiJieSDKHelper.androidLog("snowfish", "dll 要求 隐藏断线重连 转圈");
                ConnectionAgainLoadingFlag.shouldShowLoad = false;
                break;

            case "SERVER_TIREN":
                // Body is unboxed as int: 0 means another login took over the account, 1 means the
                // server kicked the player, and any other value does nothing.
                int value = (int)notification.Body;
                if (value == 0)
                {
                    //被顶号下线
                    Debug.LogError("服务端顶号啦");
                    SystemInfoControl.Instance.ShowInfo("有其他账号登陆");
                    // The 1.5 second delay leaves the message on screen before backToMe runs.
                    DelayManager.instance.delayToFunction(1.5f, delegate()
                    {
                        GUIManage.Instance.backToMe();
                    });
                }
                else if (value == 1)
                {
                    //被GM踢下线
                    Debug.LogError("服务端主动踢人啦");
                    SystemInfoControl.Instance.ShowInfo("你被服务器踢掉啦");
                    DelayManager.instance.delayToFunction(1.5f, delegate()
                    {
                        GUIManage.Instance.backToMe();
                    });
                }
                break;

            case "Update_DiZiLevel":
                // The type test filters out bodies that are null or not a HeroPlayerInfoVO.
                if (notification.Body is HeroPlayerInfoVO)
                {
                    guideDiZi(notification.Body as HeroPlayerInfoVO);
                }
                break;

            case "FrushJiaoBiao":
                // The as cast turns a body of any other type into null, which is passed on
                // unchecked; this case and GET_BOSS assume MainUICtroler.instance exists.
                MainUICtroler.instance.FrushJiaoBiao(notification.Body as List<JiaobiaoFrushData>);
                break;

            case "GET_BOSS":
                MainUICtroler.instance.ShowBubai((game.util.Dictionary)notification.Body);
                break;
            case "ENYUAN_FRUSH":
                Log.LogError("ENYUAN_FRUSH");
                game.util.Dictionary jiBanMap = (game.util.Dictionary)notification.Body;
                if (enyuanUIcontrol.Instance != null)
                {
                    enyuanUIcontrol.Instance.CallBack(jiBanMap);
                }
                break;
        }
    }



    public void guideDuiWu()
    {
    }
    public void guideDiZi(HeroPlayerInfoVO hero)
    {
    }


    /// <summary>
    /// Null-checked invoke of the static hook; with no handler assigned nothing happens.
    /// </summary>
    private void loginServerToMainUI()
    {
        if (LoginServerCallback != null)
        {
            LoginServerCallback();
        }
    }
}
