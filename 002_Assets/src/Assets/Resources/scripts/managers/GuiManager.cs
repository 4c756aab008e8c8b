/*
 * Builds and manages the game's NGUI screens from one singleton component. InitPanel instantiates
 * popup holders, loading, tips, guide, reconnect and the four corner panels from Resources, wires
 * their UIButtonMessage targets, and then snapshots the active state of every transform under the
 * UIRoot. Screens opened through the RequestFirstUI family load "UI/" plus a name, are parented
 * under this transform, receive InitData or InitAndData, hide Main, and are appended to nowShowUI,
 * which the close, hide, remove and show methods treat as a stack whose last entry is the visible
 * screen. backToMe closes the server connection, restores the snapshot by destroying anything
 * created after it, and returns to the login layer through backLogin. InitPanel relies on Awake
 * having set Instance and on MainUICtroler.instance already existing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using game.model.proxy;
using game.model.proxy.app;
using UnityEngine;

/// <summary>
/// UI管理类
/// </summary>
public class GUIManage : MonoBehaviour
{
    /// <summary>
    /// 主UI
    /// </summary>
    public MainUICtroler Main;

    /// <summary>
    /// Backing field for Instance, written only in Awake. A second GUIManage that wakes later
    /// overwrites it, and the getter returns null before any Awake has run.
    /// </summary>
    private static GUIManage guiManage;
    /// <summary>
    /// 断线重连  的 菊花的预设
    /// </summary>
    private GameObject connectionAgainLoading;


    /// <summary>
    /// Returns the instance set in Awake. InitPanel passes Instance.gameObject as a button target,
    /// so it must be called after Awake.
    /// </summary>
    public static GUIManage Instance
    {
        get
        {
            return guiManage;
        }
    }

    /// <summary>
    /// Runs before any Start, so other components may read Instance from their own Start.
    /// </summary>
    void Awake()
    {
        guiManage = this;
    }

    void Start()
    {

    }

    /// <summary>
    /// 游戏启动时 初始化 UI界面
    /// </summary>
    public void InitPanel()
    {
        // Holder at depth -250 on layer 8. Its 960 by 640 collider, pushed 5 units forward, covers
        // the screen area, so clicks in that area land on this holder instead of on what lies
        // behind it.
        GameObject go = CreateGameObject("getGoodsShow", -250);
        go.layer = 8;
        GetGoodsShowInfoControl getGoodsShowInfoControl = go.AddComponent<GetGoodsShowInfoControl>();
        BoxCollider bc = go.AddComponent<BoxCollider>();
        bc.center = new Vector3(0, 0, -5);
        bc.size = new Vector3(960, 640, 0);
        go.SetActive(false);

        // Same full-screen collider pattern as the holder above, at the same depth -250.
        GameObject goodsTips = CreateGameObject("GoodsTips", -250);
        goodsTips.layer = 8;
        GetGoodsTips getgoodsTips = goodsTips.AddComponent<GetGoodsTips>();
        BoxCollider bc6 = goodsTips.AddComponent<BoxCollider>();
        bc6.center = new Vector3(0, 0, -5);
        bc6.size = new Vector3(960, 640, 0);
        goodsTips.SetActive(false);

        // Level-up holder sits at depth -50, behind the -250 holders created above.
        GameObject LuInfo = CreateGameObject("LevelUpShow", -50);
        LuInfo.layer = 8;
        DuiWuShengJi dws = LuInfo.AddComponent<DuiWuShengJi>();
        BoxCollider bc2 = LuInfo.AddComponent<BoxCollider>();
        bc2.center = new Vector3(0, 0, -5);
        bc2.size = new Vector3(960, 640, 0);
        LuInfo.SetActive(false);

        // Unlike the holders above, this one keeps the default layer and is not moved to layer 8.
        GameObject tanChuKuang = CreateGameObject("TanChuKuang", -50);
        TanChuKuangControl tanChuKuangControl = tanChuKuang.AddComponent<TanChuKuangControl>();
        BoxCollider bc3 = tanChuKuang.AddComponent<BoxCollider>();
        bc3.center = new Vector3(0, 0, -5);
        bc3.size = new Vector3(960, 640, 0);
        tanChuKuang.SetActive(false);

        // No collider is added here, so this holder does not block clicks on its own.
        GameObject giftBag = CreateGameObject("GiftBag", -70);
        GiftBagControl giftBagcontrol = giftBag.AddComponent<GiftBagControl>();
        giftBag.SetActive(false);

        // Shared loading panel, placed at depth -300 and hidden until some other code enables it.
        GameObject loading = (GameObject)GameObject.Instantiate(Resources.Load("UI/Loading"));
        loading.transform.parent = transform;
        loading.transform.localPosition = new Vector3(0, 0, -300);
        loading.transform.localScale = Vector3.one;
        loading.SetActive(false);

        GameObject tips = (GameObject)GameObject.Instantiate(Resources.Load("UI/Tips/Tips"));
        Transform tipsTransform = tips.transform;
        tipsTransform.parent = transform;
        tipsTransform.localScale = Vector3.one;
        tipsTransform.localPosition = new Vector3(0f, 0f, -250f);
        tipsTransform.localRotation = Quaternion.identity;
        tips.SetActive(false);

        // Never parented, so it stays at the scene root, inactive.
        GameObject bluring = (GameObject)GameObject.Instantiate(Resources.Load("UI/Common/Loading"));
        bluring.SetActive(false);

        // Reuses the loading variable for a system-info panel at depth -275. This panel is left
        // active.
        loading = (GameObject)GameObject.Instantiate(Resources.Load("UI/systeminfo"));
        loading.transform.parent = transform;
        loading.transform.localPosition = new Vector3(0, 0, -275);
        loading.transform.localScale = Vector3.one;

        // The hand prefab goes under this manager's parent rather than under this manager. Its
        // children guidQiu and Hint(hand) are looked up first, because GuideManager receives them
        // before init() runs.
        GameObject guidHand = (GameObject)GameObject.Instantiate(Resources.Load("UI/Guide/GuidHand")) as GameObject;
        Transform guidHandTransform = guidHand.transform;
        GameObject guidQiu = guidHandTransform.Find("guidQiu").gameObject;
        GameObject handPanel = guidHandTransform.Find("Hint(hand)").gameObject;
        guidHandTransform.parent = transform.parent;
        guidHandTransform.localPosition = new Vector3(0, 0, 0);
        guidHandTransform.localScale = Vector3.one;
        guidHandTransform.localRotation = Quaternion.identity;
        GameObject Guide = (GameObject)GameObject.Instantiate(Resources.Load("UI/Guide/Guide")) as GameObject;
        Transform guideTransform = Guide.transform;
        guideTransform.parent = transform;
        guideTransform.localPosition = new Vector3(0, 0, -400);
        guideTransform.localScale = Vector3.one;
        guideTransform.localRotation = Quaternion.identity;
        GuideManager guideManager = Guide.GetComponent<GuideManager>();
        guideManager.GuidQiu = guidQiu;
        guideManager.GuidHand = handPanel;
        guideManager.init();

        // The reconnect effect is also a sibling of this manager. Init is called only after the
        // object has been placed.
        GameObject connectionAgainParent = (GameObject)GameObject.Instantiate(Resources.Load("UI/ConnectionAgainParent/ConnectionAgainParent")) as GameObject;
        Transform connectionAgainParentTransform = connectionAgainParent.transform;
        connectionAgainParentTransform.parent = transform.parent;
        connectionAgainParentTransform.localPosition = new Vector3(0, 0, 0);
        connectionAgainParentTransform.localScale = Vector3.one;
        connectionAgainParentTransform.localRotation = Quaternion.identity;
        ConnectAgainTexiaoControler connectAgainTexiaoControler = connectionAgainParentTransform.GetComponent<ConnectAgainTexiaoControler>();
        connectAgainTexiaoControler.Init();

        //ui top_left
        GameObject top_left = (GameObject)GameObject.Instantiate(Resources.Load("UI/MainUICtroler/TopLeft/Panel")) as GameObject;
        // Requires this manager's grandparent to have a child named TopLeft. If it has none, Find
        // returns null and the panel ends up at the scene root.
        Transform top_left_trans = top_left.transform;
        top_left_trans.parent = transform.parent.parent.Find("TopLeft");
        top_left_trans.localPosition = new Vector3(0, 0, 0);
        top_left_trans.localScale = Vector3.one;
        top_left_trans.localRotation = Quaternion.identity;

        // The list is rebuilt from scratch so that it only holds the objects created in this pass.
        MainUICtroler.instance.panels.Clear();
        MainUICtroler.instance.panels.Add(top_left_trans.Find("mengpaixinxiUI").gameObject);
        // RequestFirstUI(GameObject) builds its prefab path from the name of the object it
        // receives, so this button's name decides which screen opens.
        setButtonMessage(top_left_trans.Find("mengpaixinxiUI"), Instance.gameObject, "RequestFirstUI");

        //ui top_right
        GameObject top_right = (GameObject)GameObject.Instantiate(Resources.Load("UI/MainUICtroler/TopRight/Panel")) as GameObject;
        Transform top_right_trans = top_right.transform;
        top_right_trans.parent = transform.parent.parent.Find("TopRight");
        top_right_trans.localPosition = new Vector3(0, 0, 0);
        top_right_trans.localScale = Vector3.one;
        top_right_trans.localRotation = Quaternion.identity;

        // Recharge goes to MainUICtroler rather than through the screen stack.
        MainUICtroler.instance.panels.Add(top_right_trans.Find("ButtonChongzhi").gameObject);
        setButtonMessage(top_right_trans.Find("ButtonChongzhi"), MainUICtroler.instance.gameObject, "showCZ");

        MainUICtroler.instance.panels.Add(top_right_trans.Find("Shiji").gameObject);
        // Most of the Shiji buttons open stack screens by name. QiyuUI is the exception and is
        // handled by MainUICtroler.
        setButtonMessage(top_right_trans.Find("Shiji/diziListUI"), Instance.gameObject, "RequestFirstUI");
        setButtonMessage(top_right_trans.Find("Shiji/equipUI"), Instance.gameObject, "RequestFirstUI");
        setButtonMessage(top_right_trans.Find("Shiji/Manoeuver"), Instance.gameObject, "RequestFirstUI");
        setButtonMessage(top_right_trans.Find("Shiji/QiyuUI"), MainUICtroler.instance.gameObject, "ShowQiYu");
        setButtonMessage(top_right_trans.Find("Shiji/wuxueUI"), Instance.gameObject, "RequestFirstUI");

        MainUICtroler.instance.panels.Add(top_right_trans.Find("StoreUI").gameObject);
        setButtonMessage(top_right_trans.Find("StoreUI"), Instance.gameObject, "RequestFirstUI");


        //ui bottom_right
        GameObject bottom_right = (GameObject)GameObject.Instantiate(Resources.Load("UI/MainUICtroler/BottomRight/Panel")) as GameObject;
        Transform bottom_right_trans = bottom_right.transform;
        bottom_right_trans.parent = transform.parent.parent.Find("BottomRight");
        bottom_right_trans.localPosition = new Vector3(0, 0, 0);
        bottom_right_trans.localScale = Vector3.one;
        bottom_right_trans.localRotation = Quaternion.identity;

        // Button_X is registered as one panel, and the buttons inside it are wired individually.
        MainUICtroler.instance.panels.Add(bottom_right_trans.Find("Button_X").gameObject);
        setButtonMessage(bottom_right_trans.Find("Button_X/Panel/Buttonset"), MainUICtroler.instance.gameObject, "ShowSetUpUI");
        setButtonMessage(bottom_right_trans.Find("Button_X/Panel/lujianUI"), MainUICtroler.instance.gameObject, "Showjingji");
        setButtonMessage(bottom_right_trans.Find("Button_X/Panel/lveduoUI"), MainUICtroler.instance.gameObject, "ShowLveDuo");
        setButtonMessage(bottom_right_trans.Find("Button_X/Panel/packageUI"), Instance.gameObject, "RequestFirstUI");
        setButtonMessage(bottom_right_trans.Find("Button_X/Panel/ZhushouUI"), MainUICtroler.instance.gameObject, "ShowZhuShou");
        setButtonMessage(bottom_right_trans.Find("Button_X/Panel/enyuanUI"), Instance.gameObject, "RequestFirstUI");

        //ui bottom_left
        GameObject bottom_left = (GameObject)GameObject.Instantiate(Resources.Load("UI/MainUICtroler/BottomLeft/Panel")) as GameObject;
        Transform bottom_left_trans = bottom_left.transform;
        bottom_left_trans.parent = transform.parent.parent.Find("BottomLeft");
        bottom_left_trans.localPosition = new Vector3(0, 0, 0);
        bottom_left_trans.localScale = Vector3.one;
        bottom_left_trans.localRotation = Quaternion.identity;


        MainUICtroler.instance.panels.Add(bottom_left_trans.Find("Buttonchat").gameObject);
        setButtonMessage(bottom_left_trans.Find("Buttonchat"), MainUICtroler.instance.gameObject, "chat");

        MainUICtroler.instance.panels.Add(bottom_left_trans.Find("Buttonluntan").gameObject);
        setButtonMessage(bottom_left_trans.Find("Buttonluntan"), MainUICtroler.instance.gameObject, "ShowMuBiao");

        // The chat input is registered as a panel, but no button message is wired to it.
        MainUICtroler.instance.panels.Add(bottom_left_trans.Find("Input").gameObject);

        MainUICtroler.instance.InputChat = bottom_left_trans.Find("Input").GetComponent<UIInput>();
        List<JiaoliuFenXiangConfig> _listJiaoliufenxiang = JiaoliuFenXiangConfigData.getSelf().getThedatas();
        // With a missing or empty config list, the prefab's own label text is kept. Otherwise the
        // first entry's title is followed by its content wrapped in NGUI red colour tags.
        if (_listJiaoliufenxiang != null && _listJiaoliufenxiang.Count > 0)
        {
            bottom_left_trans.Find("Input/Label").GetComponent<UILabel>().text = _listJiaoliufenxiang[0].title + "[ff0000]" + _listJiaoliufenxiang[0].content + "[-]";
        }

        // Wired here, but Kaifulibao is added to the panels list only near the end of this method.
        setButtonMessage(bottom_left_trans.Find("Kaifulibao"), MainUICtroler.instance.gameObject, "ShowKaiFuLiBao");

        MainUICtroler.instance.VersionLabel = bottom_left.transform.Find("versionLabel").GetComponent<UILabel>();
        // Example: a VersionString of "1.2" and a currentLevel of 5 produce "v.1.2.5".
        MainUICtroler.instance.VersionLabel.text = "v." + VersionControler.Instance.VersionString + "." + VersionControler.Instance.currentLevel;
        MainUICtroler.instance.VersionLabel.gameObject.SetActive(true);
        //ui bottom
        GameObject bottom = (GameObject)GameObject.Instantiate(Resources.Load("UI/MainUICtroler/Bottom/Panel")) as GameObject;
        Transform bottom_trans = bottom.transform;
        // Like the other corner panels, this needs a sibling named Bottom under the grandparent.
        bottom_trans.parent = transform.parent.parent.Find("Bottom");
        bottom_trans.localPosition = new Vector3(0, 0, 0);
        bottom_trans.localScale = Vector3.one;
        bottom_trans.localRotation = Quaternion.identity;

        MainUICtroler.instance.panels.Add(bottom_trans.Find("Mount").gameObject);
        // Map is searched under this manager's parent, not under the grandparent.
        MainUICtroler.instance.panels.Add(transform.parent.Find("Map").gameObject);
        MainUICtroler.instance.panels.Add(bottom_left_trans.Find("Kaifulibao").gameObject);
        MainUICtroler.instance.panels.Add(top_left_trans.Find("bubaishenhua").gameObject);
        setButtonMessage(top_left_trans.Find("bubaishenhua"), MainUICtroler.instance.gameObject, "ShowQyBuBai");
        // Runs last, so the snapshot records every object created above in its starting state,
        // including the holders that were just deactivated.
        remindMe();
    }

    /// <summary>
    /// 设置按钮  UIButtonMessage 属性
    /// </summary>
    /// <param name="tf">按钮的transform</param>
    /// <param name="target">方法实例化后 要  解读   所在的 gameObject</param>
    /// <param name="FunctionName">方法名字</param>
    private void setButtonMessage(Transform tf, GameObject target, string FunctionName)
    {
        // Transforms without UIButtonMessage are skipped silently. A null tf would throw, because
        // GetComponent is called on it.
        UIButtonMessage bmessage = tf.GetComponent<UIButtonMessage>();
        if (bmessage != null)
        {
            bmessage.target = target;
            bmessage.functionName = FunctionName;
        }
    }

    /// <summary>
    /// 断线重连设置专用
    /// </summary>
    private void remindMe()
    {
        // The snapshot starts from the UIRoot above this object, so it covers sibling and corner
        // panels as well as this manager's children.
        UIRoot uiroot = NGUITools.FindInParents<UIRoot>(this.gameObject);
        rootTransform = uiroot.transform;
        FindtheTransforms(rootTransform);
    }


    /// <summary>
    /// 回到登陆界面
    /// </summary>
    public void backToLogin()
    {
        // The 0.5 second wait runs as a coroutine on this component, so it only proceeds while
        // this object keeps running coroutines.
        this.StartCoroutine(delayToBack(0.5f));
    }

    private IEnumerator delayToBack(float second)
    {
        yield return new WaitForSeconds(second);
        this.backToMe();
    }

    public void backToMe()
    {

        // The proxy is looked up by name. Closing is skipped when none is registered.
        GameConnectServer gameServerProxy = (GameConnectServer)game.facade.net.NetFacade.GetInstance().RetrieveProxy(ProxyName.GAMESERVER_PROXY);
        if (gameServerProxy != null)
        {
            YiJieSDKHelper.androidLog("snowfish", "断开连接，切断和gameserver的连接");
            gameServerProxy.close(2u);
        }
        // These static and singleton flags are reset so that code reading them next behaves as on
        // a fresh entry.
        MainUICtroler.instance.shouldCallTheMapInit = true;
        MainUICtroler.instance.isShowBubai = true;
        LoginAboutControl.ServerListAndGongGaoHadShow = false;
        if (GuideManager.Instance != null)
        {
            GuideManager.Instance.closeGuide();
        }
        // An unfinished CG is stopped first, then destroyed immediately so it is already gone
        // before the snapshot restore walks the tree.
        if (CGCtroler.instance != null)
        {
            if (!CGCtroler.instance.isFinished)
            {
                CGCtroler.instance.Stop();
            }
            GameObject.DestroyImmediate(CGCtroler.instance.gameObject);
        }
        // rootTransform is only set by remindMe, so the restore is skipped if InitPanel never ran.
        // backLogin still runs in either case.
        if (rootTransform != null)
        {
            hanle(rootTransform);
        }

        backLogin();
    }

    /// <summary>
    /// Walks the tree and compares it with the snapshot in dc. A recorded transform gets its
    /// recorded activeSelf back and its children are visited. An unrecorded one is destroyed
    /// together with its whole subtree, without visiting its children. Example: root R holds
    /// recorded A and B, which was created later. A is reset and B is destroyed. Destroy is
    /// deferred to the end of the frame, so childCount and the child indices stay valid while this
    /// loop runs.
    /// </summary>
    private void hanle(Transform tf)
    {
        if (dc.ContainsKey(tf))
        {
            tf.gameObject.SetActive(dc[tf]);
            if (tf.childCount > 0)
            {
                for (int i = 0, length = tf.childCount; i < length; i++)
                {
                    Transform childTF = tf.GetChild(i);
                    hanle(childTF);
                }
            }
        }
        else
        {
            GameObject.Destroy(tf.gameObject);
        }
    }

    /// <summary>
    /// Snapshot from FindtheTransforms, mapping each transform to the activeSelf it had at
    /// InitPanel time. Nothing in this class clears it.
    /// </summary>
    private Dictionary<Transform, bool> dc = new Dictionary<Transform, bool>();
    /// <summary>
    /// UIRoot transform captured by remindMe. It stays null until InitPanel finishes.
    /// </summary>
    private Transform rootTransform = null;
    /// <summary>
    /// 当前打开的界面
    /// </summary>
    private List<GameObject> nowShowUI = new List<GameObject>();

    /// <summary>
    /// Records the tree depth first with each object's own activeSelf flag, not its hierarchy
    /// state. Dictionary.Add throws on a key that is already present, so this must run only once
    /// per manager.
    /// </summary>
    private void FindtheTransforms(Transform tf)
    {
        dc.Add(tf, tf.gameObject.activeSelf);
        if (tf.childCount > 0)
        {
            for (int i = 0, length = tf.childCount; i < length; i++)
            {
                Transform childTF = tf.GetChild(i);
                FindtheTransforms(childTF);
            }
        }
    }

    #region ***** '显示菜单： 创建角色、登陆、菜单栏界面' 的实现方法 *****
    /// <summary>
    /// <para>/**</para>
    /// <para>*   '创建游戏管理UI界面父节点'</para>
    /// <para>*</para>
    /// <para>*    Bundles  'null'</para>
    /// <para>*    导航集   '这个类被用 在'  'GuiManager 中 初始化时调用'  '目的是创建UI父节点' </para>
    /// <para>*    @return  '无返回值'</para>
    /// <para>* </para>
    /// <para>*    @method  '结合class类来调用'</para>
    /// <para>*</para>
    /// <para>**/</para>
    /// </summary>
    /// <param name="goName">名字</param>
    /// <param name="ceng">层级</param>
    /// <returns>返回值GameObject类型</returns>
    private GameObject CreateGameObject(string goName, float ceng)
    {
        // The nested initializer sets parent before localScale and localPosition, so both are
        // relative to this manager. ceng becomes the z depth. The "" + prefix turns a null name
        // into an empty one.
        return new GameObject { name = "" + goName, transform = { parent = transform, localScale = Vector3.one, localPosition = new Vector3(0f, 0f, ceng) } };
    }

    ///<summary>
    ///  /**
    ///*    打开   主UI界面    '通知中心给我们安排的  UI     主UI界面   '
    ///*
    ///*    Bundles  '打开的UI 就是大体育场贴图的那个 ，UIMain'
    ///*    导航集   'emplate'
    ///*
    ///*    @param  gameObj  '通知中心传的 MAIN'     
    ///*    @return   '主界面'
    ///*
    ///*    @method  'RequestFirstUI'
    ///**/
    ///</summary>
    public void RequestFirstUI(GameObject gameObj)
    {
        //清理当前的主UI  先  销毁资源
        ClearNowShowUI();

        // Every stacked screen was destroyed just above, so this opens a single screen. Example:
        // an object named StoreUI loads "UI/StoreUI".
        string gameObjName = gameObj.name;
        //传递参数 获取  主UI  克隆
        GameObject Gameobj = (GameObject)GameObject.Instantiate(Resources.Load("UI/" + gameObjName));
        Transform t = Gameobj.transform;
        t.parent = transform;
        t.localPosition = new Vector3(0, 0, 0);
        t.localScale = Vector3.one;

        // With DontRequireReceiver, a prefab without InitData is not an error. The message is sent
        // after parenting, so InitData sees the final placement.
        Gameobj.SendMessage("InitData", SendMessageOptions.DontRequireReceiver);

        Main.show(false);

        // The new screen becomes the top of the stack that the close and show methods work from.
        nowShowUI.Add(Gameobj);

    }

    /// <summary>
    /// '打开UI 界面并返回 一个 Gameobj'
    /// </summary>
    /// <param name="uiName">UI 名字</param>
    /// <returns>GameObject</returns>
    public GameObject RequestFirstUI(string uiName)
    {
        //清理当前的主UI  先  销毁资源
        ClearNowShowUI();
        //传递参数 获取  主UI  克隆
        GameObject Gameobj = (GameObject)GameObject.Instantiate(Resources.Load("UI/" + uiName));
        // Unlike the GameObject overload, this one activates the instance explicitly, so prefabs
        // saved inactive still appear.
        Transform t = Gameobj.transform;
        t.parent = transform;
        t.gameObject.SetActive(true);
        t.localPosition = new Vector3(0, 0, 0);
        t.localScale = Vector3.one;

        Gameobj.SendMessage("InitData", SendMessageOptions.DontRequireReceiver);

        Main.show(false);

        nowShowUI.Add(Gameobj);
        return Gameobj;
    }

    /// <summary>
    /// '打开UI 界面'
    /// </summary>
    /// <param name="uiName">UI 名字</param>
    /// <returns>GameObject</returns>
    public GameObject RequestFirstUI2(string uiName)
    {
        //隐藏当前的界面
        for (int i = 0; i < nowShowUI.Count; i++)
        {
            Debug.Log(i);
            GameObject go = nowShowUI[i];
            if (go == null)
            {
                nowShowUI.RemoveAt(i);
                i--;
            }
            else
            {
                if (go.activeSelf == true)
                {
                    go.SetActive(false);
                }
            }
        }
        //传递参数 获取  主UI  克隆
        GameObject Gameobj = (GameObject)GameObject.Instantiate(Resources.Load("UI/" + uiName));
        Transform t = Gameobj.transform;
        t.parent = transform;
        t.gameObject.SetActive(true);
        t.localPosition = new Vector3(0, 0, 0);
        t.localScale = Vector3.one;

        // Sends only InitData, with no data, unlike the overload below.
        Gameobj.SendMessage("InitData", SendMessageOptions.DontRequireReceiver);

        Main.show(false);

        nowShowUI.Add(Gameobj);
        return Gameobj;
    }

    /// <summary>
    /// '打开UI 界面'
    /// </summary>
    /// <param name="uiName">UI 名字</param>
    /// <param name="data">数据</param>
    /// <returns>GameObject</returns>
    public GameObject RequestFirstUI2(string uiName, game.util.Dictionary data)
    {
        //隐藏当前的界面
        for (int i = 0; i < nowShowUI.Count; i++)
        {
            GameObject go = nowShowUI[i];
            if (go == null)
            {
                nowShowUI.RemoveAt(i);
                i--;
            }
            else
            {
                if (go.activeSelf == true)
                {
                    go.SetActive(false);
                }
            }
        }
        //传递参数 获取  主UI  克隆
        GameObject Gameobj = (GameObject)GameObject.Instantiate(Resources.Load("UI/" + uiName));
        Transform t = Gameobj.transform;
        t.parent = transform;
        t.gameObject.SetActive(true);
        t.localPosition = new Vector3(0, 0, 0);
        t.localScale = Vector3.one;

        // InitAndData receives the dictionary as its single argument. Receivers that expect
        // InitData are not called.
        Gameobj.SendMessage("InitAndData", data, SendMessageOptions.DontRequireReceiver);

        Main.show(false);

        nowShowUI.Add(Gameobj);
        return Gameobj;
    }
    ///<summary>
    ///  /**
    ///*    打开   主UI界面    '通知中心给我们安排的  UI     主UI界面   '
    ///*
    ///*    Bundles  '打开的UI 就是大体育场贴图的那个 ，UIMain'
    ///*    导航集   'emplate'
    ///*
    ///*    @param  uiName  'UI 名字'     
    ///*    @return   '主界面'
    ///*
    ///*    @method  'RequestFirstUI'
    ///**/
    ///</summary>
    public GameObject RequestFirstUI(string uiName, game.util.Dictionary data)
    {
        //清理当前的主UI  先  销毁资源
        ClearNowShowUI();


        //传递参数 获取  主UI  克隆
        GameObject Gameobj = (GameObject)GameObject.Instantiate(Resources.Load("UI/" + uiName));
        Transform t = Gameobj.transform;
        t.parent = transform;
        t.gameObject.SetActive(true);
        t.localPosition = new Vector3(0, 0, 0);
        t.localScale = Vector3.one;

        // Clears the whole stack like RequestFirstUI(string), but passes data through InitAndData.
        Gameobj.SendMessage("InitAndData", data, SendMessageOptions.DontRequireReceiver);

        Main.show(false);

        nowShowUI.Add(Gameobj);
        return Gameobj;
    }

    /// <summary>
    /// '得到当前打开的界面集合'
    /// </summary>
    /// <returns>List<GameObject></returns>
    public List<GameObject> GetTheNowShowUI()
    {
        // Returns a new list without destroyed entries. Changing the returned list does not change
        // nowShowUI.
        List<GameObject> lgo = new List<GameObject>();
        for (int i = 0; i < nowShowUI.Count; i++)
        {
            if (nowShowUI[i] != null)
            {
                lgo.Add(nowShowUI[i]);
            }
        }
        return lgo;
    }

    /// <summary>
    /// '清理当前栈中的界面， 并摧毁'
    /// </summary>
    public void ClearNowShowUI()
    {
        // Destroys every entry, logging the names of live ones at error level. Destroy is
        // deferred, so the objects still exist for the rest of this frame.
        for (int i = 0; i < nowShowUI.Count; i++)
        {
            if (nowShowUI[i] != null)
            {
                Debug.LogError("我要销毁的 ui的name》》》》》" + nowShowUI[i].name);
            }
            GameObject.Destroy(nowShowUI[i]);
        }
        nowShowUI.Clear();
    }

    /// <summary>
    /// '删除打开的界面'
    /// </summary>
    /// <param name="gameObj">界面</param>
    public void removeUIFromList(GameObject gameObj)
    {
        // Only unlists the object without destroying it. List.Remove drops only the first
        // occurrence.
        if (nowShowUI.Contains(gameObj))
        {
            nowShowUI.Remove(gameObj);
        }
    }


    /// <summary>
    /// '关闭并摧毁 当前的ＵＩ, 显示  下级 的界面'
    /// </summary>
    /// <param name="gameObj">关闭的界面</param>
    public void CloseRequestUI(GameObject gameObj)
    {

        // A null argument closes nothing and only re-activates the current top screen.
        if (gameObj == null)
        {
            if (nowShowUI.Count > 0)
            {
                GameObject tmp = nowShowUI[nowShowUI.Count - 1];
                tmp.SetActive(true);
            }
            return;
        }
        // The object is destroyed even if it was never listed. The purge then removes entries that
        // were destroyed elsewhere, so the top checked below is live.
        if (nowShowUI.Contains(gameObj))
        {
            nowShowUI.Remove(gameObj);
        }

        for (int i = 0; i < nowShowUI.Count; i++)
        {
            if (nowShowUI[i] == null)
            {
                nowShowUI.RemoveAt(i);
                i--;
            }
        }

        NGUITools.Destroy(gameObj);

        // An empty stack brings back the main UI. Otherwise the new top is revealed. Example: with
        // [A hidden, B], closing B leaves [A] and activates A.
        if (nowShowUI.Count == 0)
        {
            showMainUI();
        }
        else if (nowShowUI.Count > 0)
        {
            GameObject tmp = nowShowUI[nowShowUI.Count - 1];
            if (tmp.activeSelf == false)
            {
                tmp.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Same as CloseRequestUI, except that a null argument closes the top screen, and the new top
    /// is activated without first checking its state.
    /// </summary>
    public void CloseRequestUI2(GameObject gameObj)
    {

        if (gameObj == null)
        {
            if (nowShowUI.Count > 0)
            {
                gameObj = nowShowUI[nowShowUI.Count - 1];
            }
            else
            {
                return;
            }
        }
        if (nowShowUI.Contains(gameObj))
        {
            nowShowUI.Remove(gameObj);
        }

        for (int i = 0; i < nowShowUI.Count; i++)
        {
            if (nowShowUI[i] == null)
            {
                nowShowUI.RemoveAt(i);
                i--;
            }
        }

        NGUITools.Destroy(gameObj);

        if (nowShowUI.Count == 0)
        {
            showMainUI();
        }
        else if (nowShowUI.Count > 0)
        {
            GameObject tmp = nowShowUI[nowShowUI.Count - 1];
            tmp.SetActive(true);
        }
    }

    /// <summary>
    /// '隐藏当前的界面'
    /// </summary>
    /// <param name="gameObj">隐藏的界面</param>
    public void HideRequestUI(GameObject gameObj)
    {
        // Only deactivates. The object stays in nowShowUI, so a later show or close can still
        // reach it.
        if (gameObj == null)
        {
            if (nowShowUI.Count > 0)
            {
                gameObj = nowShowUI[nowShowUI.Count - 1];
            }
            else
            {
                return;
            }
        }

        gameObj.SetActive(false);
    }

    /// <summary>
    /// '隐藏当前的界面带容错功能'
    /// </summary>
    /// <param name="goName">开启的界面的名字</param>
    public void HideRequestUIStr(string goName)
    {
        // A null or empty name targets the top screen. Otherwise the first live entry with exactly
        // this name is used. Instantiate appends "(Clone)", so "StoreUI" opened through
        // RequestFirstUI is named "StoreUI(Clone)" unless it was renamed. An unmatched name does
        // nothing.
        GameObject go = null;
        if (goName == null || goName == string.Empty)
        {
            if (nowShowUI.Count > 0)
            {
                go = nowShowUI[nowShowUI.Count - 1];
            }
            else
            {
                return;
            }
        }
        else
        {
            foreach (GameObject item in nowShowUI)
            {
                if (item != null && item.name == goName)
                {
                    go = item;
                    break;
                }
            }
        }
        if (go != null)
        {
            go.SetActive(false);
        }
    }

    /// <summary>
    /// '关闭当前的界面'
    /// </summary>
    /// <param name="gameObj">关闭的界面</param>
    public void RemoveRequestUI(GameObject gameObj)
    {
        // Unlists and destroys the screen, but unlike CloseRequestUI it neither reveals the next
        // screen nor restores the main UI.
        if (gameObj == null)
        {
            if (nowShowUI.Count > 0)
            {
                gameObj = nowShowUI[nowShowUI.Count - 1];
            }
            else
            {
                return;
            }
        }
        if (nowShowUI.Contains(gameObj))
        {
            nowShowUI.Remove(gameObj);
        }
        UITools.destroyGameObject(gameObj);
    }

    /// <summary>
    /// '开启当前的界面'
    /// </summary>
    /// <param name="gameObj">开启的界面</param>
    public void ShowRequestUI(GameObject gameObj)
    {
        // A null argument shows the top screen. With an empty stack, the main UI is shown instead.
        if (gameObj == null)
        {
            if (nowShowUI.Count > 0)
            {
                gameObj = nowShowUI[nowShowUI.Count - 1];
            }
            else
            {
                showMainUI();
                return;
            }
        }

        gameObj.SetActive(true);
    }

    /// <summary>
    /// '此方法带容错功能'
    /// </summary>
    /// <param name="goName">关闭的界面的名字</param>
    public void RemoveRequestUIStr(string goName)
    {
        // When a name is given but no entry matches, the fallback below removes the top screen
        // instead.
        GameObject go = null;
        if (goName == string.Empty || goName == null)
        {
            if (nowShowUI.Count > 0)
            {
                go = nowShowUI[nowShowUI.Count - 1];
            }
            else
            {
                return;
            }
        }
        else
        {
            foreach (GameObject item in nowShowUI)
            {
                if (item != null && item.name == goName)
                {
                    go = item;
                    break;
                }
            }
        }
        if (go != null)
        {
            if (nowShowUI.Contains(go))
            {
                nowShowUI.Remove(go);
            }
            UITools.destroyGameObject(go);
        }
        else
        {
            // Removes the top screen, or does nothing if the stack is empty.
            RemoveRequestUI(null);
        }
    }

    /// <summary>
    /// '开启当前的界面带容错功能'
    /// </summary>
    /// <param name="goName">开启的界面的名字</param>
    public void ShowRequestUIStr(string goName)
    {
        // An unmatched name falls back to ShowRequestUI(null), which shows the top screen or the
        // main UI.
        GameObject go = null;
        if (goName == null || goName == string.Empty)
        {
            if (nowShowUI.Count > 0)
            {
                go = nowShowUI[nowShowUI.Count - 1];
            }
            else
            {
                showMainUI();
                return;
            }
        }
        else
        {
            foreach (GameObject item in nowShowUI)
            {
                if (item != null && item.name == goName)
                {
                    go = item;
                    break;
                }
            }
        }
        if (go != null)
        {
            go.SetActive(true);
        }
        else
        {
            ShowRequestUI(null);
        }
    }

    /// <summary>
    /// '加载一个子UI界面'
    /// </summary>
    /// <param name="path">路径</param>
    /// <param name="position">位置</param>
    /// <param name="name">名字</param>
    /// <returns>transform</returns>
    public Transform NowUIAddChildStr(string path, Vector3 position, string name)
    {
        // path is a full Resources path with no "UI/" prefix. The instance is not added to
        // nowShowUI, so the stack methods and ClearNowShowUI ignore it. An empty name keeps the
        // "(Clone)" name.
        if (Resources.Load(path) != null)
        {
            GameObject go = (GameObject)GameObject.Instantiate(Resources.Load(path));
            Transform t = go.transform;
            t.parent = transform;
            if (name != string.Empty)
            {
                t.name = name;
            }
            t.localPosition = position;
            t.localScale = Vector3.one;
            go.SetActive(true);
            go.SendMessage("InitData", SendMessageOptions.DontRequireReceiver);

            return t;
        }

        return null;

    }



    /// <summary>
    /// 带容错功能的 打开子界面
    /// </summary>
    /// <param name="uiName">子界面 名字</param>
    /// <param name="parent">父节点transform</param>
    /// <param name="position">三维坐标</param>
    /// <param name="data">Dictionary 上 产传来的数据</param>
    /// <returns></returns>
    public Transform RequestFirstUI3(string uiName, Transform parent = null, Vector3 position = default(Vector3), object data = null, bool hideMain = false, bool clearNowShowUI = false, bool hideNowShowUI = false)
    {
        // The prefab is checked first, so a missing prefab returns null before any flag has an
        // effect.
        if (Resources.Load("UI/" + uiName) == null)
        {
            Debug.LogError("UI/" + uiName + "  prefab null null");
            return null;
        }
        // The screens are hidden first and then cleared. When both flags are set, the hidden
        // screens are destroyed anyway.
        if (hideNowShowUI)
        {
            foreach (var go in nowShowUI)
            {
                if (go != null)
                {
                    go.SetActive(false);
                }
            }
        }
        if (clearNowShowUI)
        {
            ClearNowShowUI();
        }
        GameObject go1 = (GameObject)GameObject.Instantiate(Resources.Load("UI/" + uiName));
        Transform t1 = go1.transform;
        // A null parent places the instance under this manager. The default position is
        // Vector3.zero.
        if (parent == null)
        {
            t1.parent = transform;
        }
        else
        {
            t1.parent = parent;
        }
        go1.SetActive(true);
        t1.localPosition = position;
        t1.localScale = Vector3.one;
        // A null data selects InitData. Any other value, including non-dictionary objects, goes to
        // InitAndData.
        if (data == null)
        {
            go1.SendMessage("InitData", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            go1.SendMessage("InitAndData", data, SendMessageOptions.DontRequireReceiver);
        }

        if (hideMain)
        {
            Main.show(false);
        }
        // The instance is pushed even when it sits under a custom parent, so the close and hide
        // methods treat it as the top screen.
        nowShowUI.Add(go1);
        return t1;
    }

    /// <param name="path">路径</param>
    /// <param name="position">位置</param>
    /// <param name="name">名字</param>
    /// <returns>transform</returns>
    public Transform NowUIAddChildStr(string path, Vector3 position, string name, object data)
    {
        // Same as the other NowUIAddChildStr, except that it calls InitAndData with data and logs
        // an error when the prefab is missing.
        if (Resources.Load(path) != null)
        {
            GameObject go = (GameObject)GameObject.Instantiate(Resources.Load(path));
            Transform t = go.transform;
            t.parent = transform;
            if (name != string.Empty)
            {
                t.name = name;
            }
            t.localPosition = position;
            t.localScale = Vector3.one;
            go.SetActive(true);
            go.SendMessage("InitAndData", data, SendMessageOptions.DontRequireReceiver);

            return t;
        }
        Debug.LogError("  GameObject Null Null");
        return null;
    }

    /// <summary>
    /// 加载一个子UI界面 set孩子使用
    /// </summary>
    /// <param name="path">prefab路径</param>
    /// <param name="position">位置</param>
    /// <param name="name">名字</param>
    /// <param name="parent">父节点</param>
    /// <returns>返回生成的实例Transform</returns>
    public Transform NowUIPanelStr(string path, Vector3 position, string name, Transform parent)
    {
        // The name is always assigned, even when empty, and a null parent leaves the instance at
        // the scene root. Not added to nowShowUI.
        if (Resources.Load(path) != null)
        {
            GameObject go = (GameObject)GameObject.Instantiate(Resources.Load(path));
            Transform t = go.transform;
            t.parent = parent;
            t.name = name;
            t.localPosition = position;
            t.localScale = Vector3.one;
            go.SetActive(true);
            go.SendMessage("InitData", SendMessageOptions.DontRequireReceiver);

            return t;
        }
        return null;
    }

    /// <summary>
    /// 加载一个子UI界面 set孩子使用
    /// </summary>
    /// <param name="go">gameobj实例</param>
    /// <param name="position">位置</param>
    /// <param name="name">名字</param>
    /// <param name="parent">父节点</param>
    /// <returns>返回生成的实例Transform</returns>
    public Transform NowUIPanelInsta(GameObject go, Vector3 position, string name, Transform parent)
    {
        // Clones an existing object instead of loading a prefab. It returns null unless both the
        // source and the parent are non-null.
        if (go != null && parent != null)
        {
            GameObject go1 = (GameObject)GameObject.Instantiate(go);
            Transform t = go1.transform;
            t.parent = parent;
            t.name = name;
            t.localPosition = position;
            t.localScale = Vector3.one;
            go1.SetActive(true);
            go1.SendMessage("InitData", SendMessageOptions.DontRequireReceiver);

            return t;
        }
        return null;
    }

    /// <summary>
    /// 加载一个子UI界面 set孩子使用
    /// </summary>
    /// <param name="go">界面</param>
    /// <param name="position">位置</param>
    /// <param name="name">名字</param>
    /// <param name="parent">父级</param>
    public void NowUIPanel(Transform go, Vector3 postion, string name, Transform parent)
    {
        // Moves and re-initialises the given transform itself. Nothing is cloned and nothing is
        // returned.
        if (go != null)
        {
            go.parent = parent;
            go.localPosition = postion;
            go.localScale = Vector3.one;
            go.name = name;
            go.gameObject.SetActive(true);
            go.gameObject.SendMessage("InitData", SendMessageOptions.DontRequireReceiver);
        }

    }

    /// <summary>
    /// Shows Main and refreshes it through InitData. This is the fallback whenever the stack
    /// empties.
    /// </summary>
    public void showMainUI()
    {
        Main.show(true);
        Main.InitData();
    }
    #endregion

    #region ***********   层级      *************


    /// <summary>
    /// '清理当前背景层'
    /// </summary>
    public void ClearAllLayer()
    {
        // The login or create screen is destroyed immediately, so checks later in the same frame
        // already see it as gone. Its stack entry is left for the null purges to drop.
        if (currentGameobjectForDenglu != null)
        {
            GameObject.DestroyImmediate(currentGameobjectForDenglu);
        }

        //清理主UI层
        Main.show(false);
        PublicBGCtroler.instance.HideTheTextureBG();

    }
    /// <summary>
    /// 现在创建得UI
    /// </summary>
    private GameObject currentGameobjectForDenglu;
    /// <summary>
    /// showGongGao调用销毁函数
    /// </summary>
    /// <param name="data"></param>
    private void destroyTheGongGao(game.util.Dictionary data)
    {
        // Runs the Action stored under "Action". If that entry is not an Action, the as cast
        // yields null and the call throws.
        if (data != null)
        {
            Action _action = data["Action"] as Action;
            _action();
        }
    }
    /// <summary>
    /// '显示当前背景贴图'
    /// </summary>
    ///index=0 创建角色  1=登陆 2=游戏开始
    ///<param name="index"></param>
    public void ShowLayer(int index)
    {
        // Always clears first. 2 shows the main UI, 1 shows login on the CreateGround background,
        // and 0 shows character creation on CreateDi. Any other value only clears.
        ClearAllLayer();

        if (index == 2)
        {
            showMainUI();
        }

        else if (index == 1)
        {
            PublicBGCtroler.instance.ShowTextureBG("UI/PublicBG/CreateGround");
            // RequestFirstUI destroys the whole stack first. The rename drops "(Clone)", so
            // lookups by the name "dengluUI" match this screen.
            currentGameobjectForDenglu = RequestFirstUI("dengluUI");
            currentGameobjectForDenglu.name = "dengluUI";
        }
        else if (index == 0)
        {
            PublicBGCtroler.instance.ShowTextureBG("UI/PublicBG/CreateDi");
            // When the create screen already has an instance, only the background changes.
            if (CreatPlayerUI.Instance == null)
            {
                currentGameobjectForDenglu = RequestFirstUI("createUI");
                currentGameobjectForDenglu.name = "createUI";
            }
        }

    }

    #endregion

    /// <summary>
    /// ShowLayer runs ClearAllLayer again, so this first clear is repeated with no extra effect.
    /// </summary>
    public void backLogin()
    {
        PlatformSelector.LogOutSDK();
        ClearAllLayer();
        ShowLayer(1);
    }
    /// <summary>
    /// Reuses or adds a UIButtonMessage on target and points it at ShowInfo on this object. The
    /// dictionary stored in data carries the "info" text that ShowInfo reads.
    /// </summary>
    public void ShowNoFunction(Transform target, string info)
    {
        UIButtonMessage bmessage = target.GetComponent<UIButtonMessage>();
        if (bmessage == null)
        {
            bmessage = target.gameObject.AddComponent<UIButtonMessage>();
        }
        game.util.Dictionary d = new game.util.Dictionary();
        d["info"] = info;
        bmessage.data = d;
        bmessage.target = this.gameObject;
        bmessage.functionName = "ShowInfo";
    }
    /// <summary>
    /// Private, but reachable by name through the button message. It casts the "info" entry to
    /// string before passing it to SystemInfoControl.
    /// </summary>
    private void ShowInfo(game.util.Dictionary d)
    {
        SystemInfoControl.Instance.ShowInfo((string)d["info"]);
    }
}
