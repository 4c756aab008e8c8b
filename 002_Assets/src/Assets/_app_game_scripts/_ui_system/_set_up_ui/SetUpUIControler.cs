/*
 * Drives a settings window made of child panels: main settings, activity notices, beginner help,
 * community posts, bug report, account reset and gift-code redemption. Awake caches each panel in
 * transforms, and every Show method walks that list, turning on only its own panel (plus Back on
 * some pages), so one page is visible at a time. List pages are rebuilt from config data by
 * destroying the old grid rows and instantiating slot prefabs whose UIButtonMessage sends the row
 * index back to a click handler. Server requests go out as PureMVC notifications on the net
 * facade, carrying callback delegates in a dictionary. The static instance lets showHelper open
 * the window from outside, and the isGongGao/isHelper flags make a return to the main page close
 * the window instead.
 */
using game.facade;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using UnityEngine;


public class SetUpUIControler : GUIControl
{ 
    private Transform publicBG;             //背景图
    private Transform setUpMain;            //设置主页
    private Transform activity;             //活动说明
    private Transform helper;               //新手帮助
    private Transform communication;        //交流分享
    private Transform bugCallBack;          //Bug反馈
    private Transform resetAccountWarming;  //重置账号
    private Transform CDkey;                //兑换礼包
    /// <summary>
    /// Set in Awake and read by the static showHelper and by getSelf, so it points at the most
    /// recently awoken controller.
    /// </summary>
    private static SetUpUIControler instance;
    /// <summary>
    /// While true, showSetUpMain fires GuanBiGongGaoAction and destroys the window instead of
    /// showing the main page, and ShowActivity shows its ButtonLogin button.
    /// </summary>
    public bool isGongGao = false;          //如果是公告，默认为false。在登录处把他设置为true
    public bool isHelper = false;           //如果是帮助，默认为false

    public System.Action GuanBiGongGaoAction;//关闭回调
    public System.Action HelperGuanbiAction;

    private string[] source;
    private List<ActivityConfig> activitys;
    private List<xinshouBangZhuConfig> xinshouBangZhuConfigs;
    /// <summary>
    /// Static, so it is shared by every window. It holds the whole seconds since startup at the
    /// last bug-report tap.
    /// </summary>
    private static long preTime;
    private List<JiaoliuFenXiangConfig> JiaoLiuFenXiangs;

    public static string JinBi = "金币";
    public static string shouchong = "首充";

    /// <summary>
    /// Filled in Awake in a fixed order. The Show methods pick panels by gameObject.name, so these
    /// child names must match the strings compared there.
    /// </summary>
    private List<Transform> transforms = new List<Transform>();
    private string YanZhengMa = string.Empty;

    void Awake()
    {
        instance = this;

        //source为一个固定值，无需改动此处代码
        source = new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z" };
        
        transforms.Clear();
        //赋值
        publicBG = transform.Find("Back");
        transforms.Add(publicBG);
        setUpMain = transform.Find("SetUpMain");
        transforms.Add(setUpMain);
        activity = transform.Find("Activity");
        transforms.Add(activity);
        helper = transform.Find("Helper");
        transforms.Add(helper);
        communication = transform.Find("Communication");
        transforms.Add(communication);
        bugCallBack = transform.Find("BugCallBack");
        transforms.Add(bugCallBack);
        resetAccountWarming = transform.Find("resetAccountWarming");
        transforms.Add(resetAccountWarming);
        CDkey = transform.Find("CDKey");
        transforms.Add(CDkey);
        // Both flags are reset here, so each new window starts in normal settings mode. showHelper
        // sets isHelper only after instantiation has run Awake.
        isGongGao = false;
        isHelper = false;
    }


    //重写方法，系统界面创建时执行此方法
    protected override void InitData()
    {
        // Every time the base class initialises the window, it opens on the main page (or closes
        // at once in notice or help mode).
        showSetUpMain();
    }
    //显示设置主界面
    private void showSetUpMain()
    {
        // In notice mode, leaving the notice page ends the window. The return after
        // DestroyImmediate stops the rest of the method from touching the destroyed objects.
        if(isGongGao)
        {
            if (GuanBiGongGaoAction!=null)
            {
                GuanBiGongGaoAction();
            }
            DestroyImmediate(gameObject);
            return;
        }
        if (isHelper)
        {
            if (HelperGuanbiAction!=null)
            {
                HelperGuanbiAction();
            }
            DestroyImmediate(gameObject);
            return;
        }
        publicBG.Find("Panel").gameObject.SetActive(true);  //显示Back背景中间的panel
        foreach(Transform child in transforms)
        {
            
            if(child.gameObject.name=="SetUpMain"|| child.gameObject.name == "Back")    //将主设置界面与 背景图 显示
            {
                
                child.gameObject.SetActive(true);
            }
            else//隐藏其他的所有节点。方便。避免了一直点击隐藏
            {
                child.gameObject.SetActive(false);
            }
        }

        //背景音乐和声音 初始化的状态
        bool yinxiao_state = DataManager.isYinXiaoShutdown();
        bool yinyue_state = DataManager.isYinYueShutdown();
        //*******
        //因为设置项的原因，我们传过来的false 需要取 相反状态 true  &&    传过来的双击 取 单击的状态 
        //所以我在第二行 加了一个“！”
        //*******
        setUpMain.Find("button1/checkBox").GetComponent<UICheckbox>().isChecked = !yinxiao_state;
        // A checked box means sound on, so the handler stores the inverse. For example, unchecking
        // gives State=false, which calls MarkYinXiaoShutDown(true). Plain assignment replaces any
        // handler left from an earlier visit to the main page, so handlers do not stack.
        setUpMain.Find("button1/checkBox").GetComponent<UICheckbox>().onStateChange = delegate(bool State)
        {
            DataManager.MarkYinXiaoShutDown(!State);
        };
        setUpMain.Find("button0/checkBox").GetComponent<UICheckbox>().isChecked = !yinyue_state;
        // The music box also starts or stops playback right away, not just the saved setting.
        setUpMain.Find("button0/checkBox").GetComponent<UICheckbox>().onStateChange = delegate(bool State)
        {
            DataManager.MarkYinYueShutDown(!State);
            if(!State)
            {
                MusicManger.getSelf().StopMusic();
            }
            else
            {
                MusicManger.getSelf().PlayMusic();
            }
        };

        // The user-center button is shown only when the platform reports that it has a player
        // center.
        if (PlatformSelector.HasPlayerCenter()) {
            setUpMain.Find("userCenter").gameObject.SetActive(true);
        } else {
            setUpMain.Find("userCenter").gameObject.SetActive(false);
        }
    }
    //显示用户中心
    private void ShowPlayerCenter()
    {
        PlatformSelector.PlayerCenterSDK();
    }
    //显示重置账号
    private void ShowResetAccountWarming()
    {
        Debug.LogError("进来啦 重置账号");
        // The reset page shows Back together with its own panel. Back's middle Panel is then
        // turned on explicitly.
        foreach (Transform child in transforms)
        {
            if (child.gameObject.name == "resetAccountWarming" || child.gameObject.name == "Back")    //将重置界面与 背景图 显示
            {
                child.gameObject.SetActive(true);
            }
            else//隐藏其他的所有节点。方便。避免了一直点击隐藏
            {
                child.gameObject.SetActive(false);
            }
        }
        publicBG.Find("Panel").gameObject.SetActive(true);  //显示Back背景中间的panel
        Debug.LogError("重置账号》》》生成验证码之前");
        //随机验证码
        YanZhengMa = getRandomYanZhengMa();
        Debug.LogError("重置账号》》》生成验证码之后");
        //赋值和其他操作
        resetAccountWarming.Find("LabelUP").GetComponent<UILabel>().text = "重置账号将删除该角色所有信息，并重新开始游戏，请输入" + YanZhengMa + "确认此操作";
        resetAccountWarming.Find("LabelDOWN").GetComponent<UILabel>().text = "注意：重置账号会将账号内全部元宝清0";
        Debug.LogError("重置账号》》》显示结束");
    }

    //重置账号
    private void ResetAccount()
    {
        string input = resetAccountWarming.Find("input").GetComponent<UIInput>().text;
        // Trim removes only surrounding whitespace. The comparison is an exact, case-sensitive
        // string match.
        if (YanZhengMa != input.Trim())
        {
            SystemInfoControl.Instance.ShowInfo("验证码有误，区分大小写");
            return;
        }

        // A campLv above 7 is refused, so level 7 may reset and level 8 may not.
        if (KindUtil.GetHeroInfo().campLv > 7)
        {
            SystemInfoControl.Instance.ShowInfo("等级小于8级，才能重置");
            return;
        }

        //实现该功能的数据
        game.util.Dictionary DC = new game.util.Dictionary();
        // The net layer receives both outcomes as parameterless delegates in the dictionary and
        // calls one of them when the server answers.
        DC["callbackSuccess"] = new System.Action(ResetAccountCallbackSuccess);
        DC["callbackFailure"] = new System.Action(ResetAccountCallbackFailure);
        //发送消息
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("RESET_ACCOUNT", DC);
    }
    //重置账号的回调
    private void ResetAccountCallbackSuccess()
    {
        //重置账号成功，数据清空回到登录界面
        SystemInfoControl.Instance.ShowInfo("重置成功，返回登陆界面");
        // After a successful reset, the window closes and the game returns to the login flow.
        ShowReturnLogin();
    }
    private void ResetAccountCallbackFailure()
    {
        SystemInfoControl.Instance.ShowInfo("重置失败");

    }
    //得到一个6位的随机字符串，每个单位一个char
    //保证每一个字母或者数字都出现一次，避免重复的出现
    private string getRandomYanZhengMa()
    {
        // Builds a 6-character code by a partial shuffle. Each pick swaps the chosen slot to the
        // end of a shrinking range, so no slot is drawn twice. Example: with jihe=37, num=5 takes
        // "5", swaps it with keys[36]="z", and then jihe=36 keeps it out of later picks.
        string finalString = string.Empty;          //最终的字符串
        string[] keys = new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z" };
        // A new System.Random is created on every call, seeded from the clock.
        System.Random random = new System.Random();      //采用随机数
        int jihe = keys.Length; //keys的长度
        for(int i=0;i<6;i++)
        {
            int num=random.Next(0,jihe);
            string some = keys[num];
            finalString += some;
            keys[num] = keys[jihe
                -1];
            keys[jihe-1] = some;
            jihe--;
        }

        return finalString;
    }
    //显示活动说明
    public void ShowActivity()
    {
        foreach (Transform child in transforms)
        {
            if (child.gameObject.name == "Activity")
            {
                child.gameObject.SetActive(true);
            }
            else//隐藏其他的所有节点。方便。避免了一直点击隐藏
            {
                child.gameObject.SetActive(false);
            }
        }
        Transform tfGrid = activity.Find("Back/DragPanel/Grid");
        // DestroyImmediate is needed here because Destroy is deferred: childCount would never
        // drop, and this loop would never end.
        while (tfGrid.childCount > 0)
        {
            DestroyImmediate(tfGrid.GetChild(0).gameObject);
        }
        activitys = ActivityConfigData.getSelf().getThedatas();
        if (activitys != null && activitys.Count != 0)
        {
            for (int i = 0, max = activitys.Count; i < max; i++)
            {
                // One slot prefab is loaded and cloned per config entry. The help list uses the
                // same prefab.
                GameObject go = Instantiate(Resources.Load("UI/setUpUI/ActivitySlot")) as GameObject;
                Transform trans = go.transform;
                trans.parent = tfGrid;
                trans.localPosition = new Vector3(0, 0, -10);
                trans.localRotation = Quaternion.identity;
                trans.localScale = new Vector3(1, 1, 1);
                trans.Find("Label").GetComponent<UILabel>().text = activitys[i].title;
                trans.Find("new").gameObject.SetActive(activitys[i].isNew);
                trans.GetComponent<UIButtonMessage>().target = gameObject;
                // UIButtonMessage calls the target method by name, so renaming
                // OnActivityButtonClick breaks the click without any compile error.
                trans.GetComponent<UIButtonMessage>().functionName = "OnActivityButtonClick";
                game.util.Dictionary data = new game.util.Dictionary();
                // The row's list position travels with the click and later indexes activitys in
                // _showActivity.
                data["index"] = i;
                trans.GetComponent<UIButtonMessage>().data = data;
            }
            if (activitys.Count > 0)
            {
                // The first entry's text is filled in by default, so the page never opens with an
                // empty body.
                _showActivity(0);
            }
            tfGrid.GetComponent<UIGrid>().Reposition();
        }
        // The login button exists only on the notice flow, which is the one that sets isGongGao.
        activity.Find("ButtonLogin").gameObject.SetActive(isGongGao);
    }
    private void OnActivityButtonClick(game.util.Dictionary data)
    {
        int index = (int)data["index"];
        _showActivity(index);
    }
    private void _showActivity(int index)
    {
        // Guards against an index beyond the current list, for example a click on a row left from
        // a longer, older list.
        if (activitys == null || activitys.Count <= index)
        {
            return;
        }
        activity.Find("Title").GetComponent<UILabel>().text = activitys[index].title;
        activity.Find("TextList").GetComponent<UITextList>().Clear();
        // "##" markers in the config text become line breaks.
        activity.Find("TextList").GetComponent<UITextList>().Add(activitys[index].content.Replace("##", "\n"));
    }
    void GoBackToMain()
    {
        // Going back reruns the full main-page setup. In notice or help mode, that closes the
        // window instead.
        showSetUpMain();
    }

    //显示新手帮助
    private void ShowHelper()
    {
        // Unlike most pages, only Helper is enabled here; Back stays hidden.
        foreach (Transform child in transforms)
        {
            if (child.gameObject.name == "Helper")
            {
                child.gameObject.SetActive(true);
            }
            else//隐藏其他的所有节点。方便。避免了一直点击隐藏
            {
                child.gameObject.SetActive(false);
            }
        }
        Transform tfGrid = helper.Find("Back/DragPanel/Grid");
        while (tfGrid.childCount > 0)
        {
            DestroyImmediate(tfGrid.GetChild(0).gameObject);
        }
        // Each call rereads the help config, so rows always match the current data.
        xinshouBangZhuConfigs = xinShouBangZhuConfigData.getSelf().getTheDatas();
        if (xinshouBangZhuConfigs == null || xinshouBangZhuConfigs.Count == 0)
        {
            return;
        }
        for (int i = 0, max = xinshouBangZhuConfigs.Count; i < max; i++)
        {
            GameObject go = Instantiate(Resources.Load("UI/setUpUI/ActivitySlot")) as GameObject;
            Transform trans = go.transform;
            trans.parent = tfGrid;
            trans.localPosition = new Vector3(0, 0, -10);
            trans.localRotation = Quaternion.identity;
            trans.localScale = new Vector3(1, 1, 1);
            trans.Find("new").gameObject.SetActive(false);
            trans.Find("Label").GetComponent<UILabel>().text = xinshouBangZhuConfigs[i].title;
            trans.GetComponent<UIButtonMessage>().target = gameObject;
            trans.GetComponent<UIButtonMessage>().functionName = "OnHelperButtonClick";
            game.util.Dictionary data = new game.util.Dictionary();
            data["index"] = i;
            trans.GetComponent<UIButtonMessage>().data = data;
        }
        if (xinshouBangZhuConfigs.Count > 0)
        {
            _showHelper(0);
        }
        tfGrid.GetComponent<UIGrid>().Reposition();

    }
    //通过id来寻找具体页面的接口
    private void ShowHelper(int id)
    {
        //设置显示项
        foreach (Transform child in transforms)
        {
            // Same panel switch as the parameterless ShowHelper, but the list is reordered so the
            // requested entry comes first.
            if (child.gameObject.name == "Helper")
            {
                child.gameObject.SetActive(true);
            }
            else//隐藏其他的所有节点。方便。避免了一直点击隐藏
            {
                child.gameObject.SetActive(false);
            }
        }

        //获取父节点
        Transform tfGrid=helper.Find ("Back/DragPanel/Grid");
        //先销毁所有子节点
        while (tfGrid.childCount>0) {
            // Immediate destruction, as in ShowActivity, so childCount falls and the loop ends.
            DestroyImmediate (tfGrid.GetChild (0).gameObject);
        }

        //再获取数据
        instance.xinshouBangZhuConfigs = xinShouBangZhuConfigData.getSelf().getTheDatas ();
        // With no help data, the panel stays open with an empty grid and no selected text.
        if (xinshouBangZhuConfigs == null || xinshouBangZhuConfigs.Count == 0) {
            return;
        }

        //先寻找索引
        int index = -1;
        // Matches on the config's own index field, not the list position. An id that is not found
        // leaves index at -1 and builds no rows.
        for(int i=0,max=instance.xinshouBangZhuConfigs.Count;i<max;i++)
        {
            if (id==instance.xinshouBangZhuConfigs[i].index)
            {
                index = i;
                break;
            }
        }

        //判断后继续生成
        if (index!=-1)
        {
            bool isOne = false;     //用来作为大标题特殊处理
            // The bound is inclusive because the first pass builds the header row. Example: 3
            // entries and index 1 give i=0 → entry 1, i=1 → entry 0, i=2 → skipped (entry 1), i=3
            // → entry 2, so the order is 1, 0, 2.
            for (int i = 0,max=xinshouBangZhuConfigs.Count; i <= max; i++)
            {
                if (isOne==false)  //第一个的处理
                {
                    GameObject go = Instantiate(Resources.Load("UI/setUpUI/ActivitySlot")) as GameObject;
                    Transform trans = go.transform;
                    trans.parent = tfGrid;
                    trans.localPosition = new Vector3(0, 0, -10);
                    trans.localRotation = Quaternion.identity;
                    trans.localScale = new Vector3(1, 1, 1);
                    trans.Find("new").gameObject.SetActive(false);
                    trans.Find("Label").GetComponent<UILabel>().text = xinshouBangZhuConfigs[index].title;
                    trans.GetComponent<UIButtonMessage>().target = gameObject;
                    trans.GetComponent<UIButtonMessage>().functionName = "OnHelperButtonClick";
                    game.util.Dictionary data = new game.util.Dictionary();
                    // The header stores the original list position, so clicking it shows the right
                    // entry in _showHelper.
                    data["index"] = index;
                    trans.GetComponent<UIButtonMessage>().data = data;
                    isOne = true;
                }
                else//剩余的按顺序生成 
                {
                    // Skips the entry already placed first, so it does not appear twice.
                    if (i-1==index)  //等于这个id时，跳过
                    {
                        continue;
                    }
                    //正常操作
                    GameObject go = Instantiate(Resources.Load("UI/setUpUI/ActivitySlot")) as GameObject;
                    Transform trans = go.transform;
                    trans.parent = tfGrid;
                    trans.localPosition = new Vector3(0, 0, -10);
                    trans.localRotation = Quaternion.identity;
                    trans.localScale = new Vector3(1, 1, 1);
                    trans.Find("new").gameObject.SetActive(false);
                    trans.Find("Label").GetComponent<UILabel>().text = xinshouBangZhuConfigs[i-1].title;
                    trans.GetComponent<UIButtonMessage>().target = gameObject;
                    trans.GetComponent<UIButtonMessage>().functionName = "OnHelperButtonClick";
                    game.util.Dictionary data = new game.util.Dictionary();
                    data["index"] = i-1;
                    trans.GetComponent<UIButtonMessage>().data = data;
                }
            }

            //选择指定的id来显示
            _showHelper(index);

            // Reposition lays out the rows added above in the grid's arrangement.
            tfGrid.GetComponent<UIGrid>().Reposition();
        }
    }

    /// <summary>
    /// Opens the window straight on a help entry. If no controller exists, the prefab is
    /// instantiated under GUIManage, and its Awake sets instance before the lines below use it.
    /// </summary>
    public static void showHelper(int id,Action callBack,Action GuanBiAction)
    {
        if (instance==null)
        {
            GameObject go = Instantiate(Resources.Load("UI/SetUpUI")) as GameObject;
            Transform trans = go.transform;
            trans.parent = GUIManage.Instance.transform;
            trans.localPosition = Vector3.zero;
            trans.localRotation = Quaternion.identity;
            trans.localScale = Vector3.one;
        }
        if (callBack!=null)
        {
            // callBack runs before help mode is set and before the list is built.
            callBack();
        }
        // Help mode makes a later return to the main page call GuanBiAction and destroy the
        // window.
        instance.isHelper = true;
        instance.HelperGuanbiAction = GuanBiAction;

        instance.ShowHelper(id);
    }

    private void OnHelperButtonClick(game.util.Dictionary data)
    {
        int index = (int)data["index"];
        _showHelper(index);
    }
    private void _showHelper(int index)
    {
        // Same bounds guard as _showActivity, working on the list most recently loaded by either
        // ShowHelper.
        if (xinshouBangZhuConfigs == null || xinshouBangZhuConfigs.Count <= index)
        {
            return;
        }

        helper.Find("Title").GetComponent<UILabel>().text = xinshouBangZhuConfigs[index].title;
        helper.Find("TextList").GetComponent<UITextList>().Clear();
        helper.Find("TextList").GetComponent<UITextList>().Add(xinshouBangZhuConfigs[index].content.Replace("##", "\n"));
    }
    //显示 错误反馈
    private void ShowBugCallback()
    {
        foreach (Transform child in transforms)
        {
            // Only the page is switched. Text typed on an earlier visit stays in the input.
            if (child.gameObject.name == "Back" || child.gameObject.name == "BugCallBack")
            {
                child.gameObject.SetActive(true);
            }
            else//隐藏其他的所有节点。方便。避免了一直点击隐藏
            {
                child.gameObject.SetActive(false);
            }
        }
    }
    //发送数据记录，每条记录间隔需大于3秒，以免被NET_CODE.ERROR_MESSAGE_FREQUENCY踢掉！
    //之前写的代码，被滥用(恶意点击)了，会导致服务器崩溃。这次有了间隔的限制。
    private void sendTheBugMessage()
    {
        // Time is truncated to whole seconds. Example: last tap at 10.x and a tap at 13.9 give
        // 13-10=3, which is refused; a tap at 14.0 passes.
        long realTime = (long)Time.realtimeSinceStartup;
        if (realTime - preTime > 3)
        {
            string text = bugCallBack.Find("input").GetComponent<UIInput>().text;
            game.util.Dictionary data = new game.util.Dictionary();
            data["data"] = text;
            data["callBack"] = new System.Action(sendMessageCallback);
            // The loading overlay stays up until sendMessageCallback clears it.
            Loading.Instance.isLoading(true);
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("BUG_MESSAGE", data);
        }
        else
        {
            SystemInfoControl.Instance.ShowInfo("亲，你不能提交的太快");
        }
        // The timestamp updates on every tap, refused ones included, so steady tapping inside 3
        // seconds keeps being refused.
        preTime = realTime;
    }
    private void sendMessageCallback()
    {
        Loading.Instance.isLoading(false);
        SystemInfoControl.Instance.ShowInfo("感谢您的意见和反馈");
    }

    //显示兑换礼包
    private void ShowGift()
    {
        foreach (Transform child in transforms)
        {
            if (child.gameObject.name == "Back" || child.gameObject.name == "CDKey")
            {
                child.gameObject.SetActive(true);
            }
            else//隐藏其他的所有节点。方便。避免了一直点击隐藏
            {
                child.gameObject.SetActive(false);
            }
        }
        //将之前存储的数据清空
        CDkey.Find("input").GetComponent<UIInput>().text = string.Empty;
        // The input is cleared each time the page opens, so an old code is not resent by accident.
        CDkey.Find("input").GetComponent<UIInput>().defaultText = "：";
    }
    //作为兑换礼包的按钮点击操作。与上面的方法名字是不一样的。
    private void GoCDKey()
    {
        //发送数据给服务器，等待服务器的返回结果
        string cdkeyNums = CDkey.Find("input").GetComponent<UIInput>().text;    //这是礼包号，它是string类型的
        // The platform id is sent with the code, so the server gets the code together with the
        // platform it came from.
        int pingtaiID = PlatformSelector.Instance.PlatformID;
        game.util.Dictionary DC = new game.util.Dictionary();
        DC["cdkey"] = cdkeyNums;
        DC["pingtaiid"] = pingtaiID;
        Debug.LogError("我的平台号》》》"+ pingtaiID);
        // The server's answer comes back as one int flag, handled in cdkeyCallBack.
        DC["callback"] = new System.Action<int>(cdkeyCallBack);
        Loading.Instance.isLoading(true);
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("CDKEY", DC);
    }
    //作为兑换礼包的回调函数
    private void cdkeyCallBack(int flag)
    {
        //收到返回结果，操作界面显示
        Debug.LogError("收到服务端的恢复《《《");
        // The overlay is hidden before the switch, so every flag clears it. A flag outside 0–4
        // shows no message.
        Loading.Instance.isLoading(false);
        switch (flag)
        {
            case 0:
                SystemInfoControl.Instance.ShowInfo("兑换失败，请检查你的CD-Key");
                break;
            case 1:
                SystemInfoControl.Instance.ShowInfo("兑换成功，你可以去背包查看");
                break;
            case 2:
                SystemInfoControl.Instance.ShowInfo("兑换失败，CD-Key已经被使用过啦");
                break ;
            case 3:
                SystemInfoControl.Instance.ShowInfo("兑换失败，兑换时间过长");
                break ;
            case 4:
                SystemInfoControl.Instance.ShowInfo("兑换失败，同一个角色只能兑换一次");
                break;
        }
    }

    private void callback(AssetBundleManager.AssetBundlePackage abp)
    {
        Debug.LogError("callback assetBundle");
        // Creates the bundle's main asset and places it at the local origin.
        GameObject go = GameObject.Instantiate(abp.ab.mainAsset) as GameObject;
        go.transform.localPosition = Vector3.zero;
    }


    //显示交流分享
    private void ShowCommuniction()
    {
        foreach (Transform child in transforms)
        {
            if (child.gameObject.name == "Back" || child.gameObject.name == "Communication")
            {
                child.gameObject.SetActive(true);
            }
            else//隐藏其他的所有节点。方便。避免了一直点击隐藏
            {
                child.gameObject.SetActive(false);
            }
        }

        // This page shows Back but hides Back's middle Panel, which the main and reset pages turn
        // on.
        transform.Find("Back/Panel").gameObject.SetActive(false);

        //实现具体的页面生成与赋值
        Transform tfGrid = communication.Find("Panel/Grid");
        while (tfGrid.childCount > 0)
        {
            DestroyImmediate(tfGrid.GetChild(0).gameObject);
        }
        // The rows are rebuilt from the community config on every visit. This list has no click
        // handlers.
        JiaoLiuFenXiangs= JiaoliuFenXiangConfigData.getSelf().getThedatas();
        for (int i = 0, max = JiaoLiuFenXiangs.Count; i < max; i++)
        {
            GameObject go = Instantiate(Resources.Load("UI/setUpUI/CommunicationSlot")) as GameObject;
            Transform trans = go.transform;
            trans.parent = tfGrid;
            trans.localPosition = new Vector3(0, 0, 0);
            trans.localRotation = Quaternion.identity;
            trans.localScale = new Vector3(1, 1, 1);
            trans.Find("content").GetComponent<UILabel>().text = JiaoLiuFenXiangs[i].content;
            trans.Find("title/Label").GetComponent<UILabel>().text = JiaoLiuFenXiangs[i].title;
        }
        tfGrid.GetComponent<UIGrid>().Reposition();
    }

    //返回登录界面
    private void ShowReturnLogin()
    {
        // Closes the window before handing control back to the GUI manager. On the YIJIE platform,
        // the login screen's show-only flag is also cleared.
        Close();
        if (PlatformSelector.Instance.type == PlatformSelector.platformTypes.YIJIE)
        {
            LoginAboutControl.JustShowTheLoginUIForYijie = false;
        }
        GUIManage.Instance.backToMe();
    }
    private static UICheckbox.OnStateChange qg;
    private static UICheckbox.OnStateChange qh;
    //关闭界面
    protected override void Close()
    {   
        base.Close ();
    }
    //留下来的数据更改方法
    public override void UpdateData(params object[] v)
    {
    }

    /// <summary>
    /// Returns the static instance, which is null when no window exists. Since it is an instance
    /// method, callers already need a controller to reach it.
    /// </summary>
    public SetUpUIControler getSelf()
    {
        if (instance != null)
        {
            return instance;
        }
        else
        {
            return null;
        }
    }
}
