/*
 * Starts the game from one scene object. Awake sets up the PureMVC facades and the network init
 * command, adds the lasting controller components to the scene, lays out the world map, builds the
 * UI manager and the pop-up mediator, and then shows layer 1. The network command receives the
 * texts of the server and action assets from Resources. Update fetches the game-server proxy from
 * the net facade every frame, and OnDestroy closes its two channels. Components and mediators are
 * found by fixed scene paths, so renaming any of those objects breaks start-up.
 */
using System.Globalization;
using game.controller.net;
using game.facade;
using game.facade.net;
using game.model.proxy;
using game.model.proxy.app;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// 游戏的启动：场景里的启动物体。建好门面、UI 根与 GUIManage，注册 PopControl，初始化网络（服务器与活动的 XML），
/// 读配置表，显示登录界面；每帧驱动网络连接。
/// </summary>
public class GameLauncher : MonoBehaviour
{
	void Awake()
	{
		// 配置表里的小数以点分隔，与设备的区域设置无关
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Set before any facade is fetched below, so that those facades are made through
		// GameFacade.CreateFacade.
		Facade.FacadeFactory = GameFacade.CreateFacade;
		NetFacade.GetInstance().RegisterCommand(NetFacadeCMD.INIT_NET_C, new NetInitCommand());
		// The command is registered before the notification is sent, so the notification has a
		// handler; its body is the text of the Resources assets "server" and "action".
		NetFacade.GetInstance().SendNotification(NetFacadeCMD.INIT_NET_C, new string[] { Text("server"), Text("action") });
		NetFacade.GetInstance().RegisterCommand("SERVERLIST", new ServerListCommand());
		new InitProxy();

		// 场景里的常驻物体
		GameObject scene = GameObject.Find("UI Root (2D)/Camera/Anchor/Scene");
		scene.AddComponent<ResourceLoader>();
		scene.AddComponent<PlatformSelector>();
		scene.AddComponent<VersionControler>();
		scene.AddComponent<PublicBGCtroler>();
		scene.AddComponent<ScreenlockControler>();
		scene.transform.Find("Loading").gameObject.AddComponent<LoadingControl>();	// 等待界面：Hide 关掉的是它自己
		scene.AddComponent<DelayManager>();

		GameObject.Find("UI Root (2D)/Camera").AddComponent<UICamera>();

		// 世界地图（关卡）：Grid/Item 里三张底图并排（GameObject 的宽是一张图的宽 1024，放在半个设计屏宽处），
		// forward、back 标着地图的左右两端，随地图拖动；MapControl（在常驻物体上，第一帧就开始）开场把地图摆到左端，
		// 之后登录时地图初始化再滚到当前大关卡（第 4 关起）
		Transform map = GameObject.Find("UI Root (2D)/Camera/Anchor/Map").transform;
		GuanQiaManager guanQia = map.gameObject.AddComponent<GuanQiaManager>();
		guanQia.AutoMapPosition = map.gameObject.AddComponent<AutoMapPosition>();
		guanQia.mapBlockCon = map.Find("Grid/Item").gameObject;
		guanQia.trans = map.Find("Grid/Item/GameObject");
		guanQia.trans.localScale = new Vector3(1024, 640, 1);
		guanQia.trans.localPosition = new Vector3(480, 0, 0);
		guanQia.forward = map.Find("Grid/Item/forward");
		// Example: 480 - 1024/2 = -32, the left edge of the first tile, which is centred at 480
		// and spans -32 to 992.
		guanQia.forward.localPosition = new Vector3(480 - 1024 / 2, 0, 0);
		guanQia.back = map.Find("Grid/Item/back");
		// Example: 1024*5/2 = 2560 in integer arithmetic, giving 3040, the right edge of the third
		// tile, which spans 2016 to 3040.
		guanQia.back.localPosition = new Vector3(480 + 1024 * 5 / 2, 0, 0);
		MapControl mapControl = scene.AddComponent<MapControl>();
		// MapControl gets the same transforms as GuanQiaManager, so both move the one map.
		mapControl.trans = guanQia.trans;
		mapControl.item = guanQia.mapBlockCon.transform;

		GameObject ui = GameObject.Find("UI Root (2D)/Camera/Anchor/UI");
		GUIManage gui = ui.AddComponent<GUIManage>();
		gui.Main = ui.AddComponent<MainUICtroler>();
		gui.InitPanel();
		// 左下角的调试输入（Input）：预制上的 UIButtonMessage（sendCommand）指向场景里的 MainUICtroler
		gui.Main.InputChat.GetComponent<UIButtonMessage>().target = ui;

		Facade pop = Facade.GetInstance(GameFacade.POP_FACADE);
		pop.RegisterMediator(new PopControl());
		pop.SendNotification("0");

		// 新帐号没有角色：登录回应发 CHANGE_TO_SELECT_ROLE，转到创建门派
		Facade.GetInstance(GameFacade.APPLICATION_FACADE).RegisterCommand(game.facade.app.ApplicationCMD.CHANGE_TO_SELECT_ROLE, new CreatCommand());

		// Layer 1 is shown last, after every controller, mediator and command above exists.
		gui.ShowLayer(1);
	}

	void Update()
	{
		// The proxy is looked up again every frame rather than cached; the cast requires the proxy
		// registered under GAMESERVER_PROXY to be a GameConnectServer.
		Connect().Update();
	}

	void OnDestroy()
	{
		// Closes channel 2 and then channel 1 on the same proxy.
		Connect().close(2u);
		Connect().close(1u);
	}

	static GameConnectServer Connect()
	{
		return (GameConnectServer)NetFacade.GetInstance().RetrieveProxy(ProxyName.GAMESERVER_PROXY);
	}

	static string Text(string name)
	{
		// A missing or non-text asset makes the cast return null, and reading .text then throws
		// here.
		return ((TextAsset)Resources.Load(name)).text;
	}
}
