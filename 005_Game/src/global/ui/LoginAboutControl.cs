/*
 * Runs the login panel. Awake finds or creates each input, the buttons and the server grid, fills
 * the inputs with the saved name and password, and hides the server list. Login and register
 * clicks check the name, set eventLogin and start the matching coroutine under a 60-second loading
 * wait. The reply side calls openAgainLogin on failure or ChangeToServerList on success. Each
 * server button carries its ServerList as message data, which ChooseServer receives and sends on.
 */
using UnityEngine;
using game.util;
using game.facade.net;
using com.game.common.game.model.vo.system;

/// <summary>
/// 登录界面（UI/dengluUI，标签 Login）：账号、密码输入，登录与注册按钮；登录成功后列出服务器，
/// 每个服务器一个按钮，选中后把该 ServerList 作为 LOGIN_C 发给网络门面。
/// 预设是空白的，子物体在这里找或建：Input_Name、Input_Pwd、Button_Login、Button_Register、ServerList/Grid。
/// </summary>
public class LoginAboutControl : MonoBehaviour
{
	public static LoginAboutControl instance;
	public static bool JustShowTheLoginUIForYijie;
	public static bool ServerListAndGongGaoHadShow;
	// 已发出登录，等回应
	public bool eventLogin;
	private UIInput nameInput;
	private UIInput pwdInput;
	private GameObject serverList;

	void Awake()
	{
		instance = this;
		gameObject.tag = "Login";
		nameInput = Widget<UIInput>("Input_Name");
		pwdInput = Widget<UIInput>("Input_Pwd");
		nameInput.text = DataManager.PlayerName;
		pwdInput.text = DataManager.PlayerPwd;
		SetButton(Child("Button_Login"), "LoginClick", null);
		SetButton(Child("Button_Register"), "RegisterClick", null);
		serverList = Child("ServerList").gameObject;
		// Called only so the grid exists with a UIGrid, which ChangeToServerList later
		// repositions.
		Widget<UIGrid>("ServerList/Grid");
		serverList.SetActive(false);
	}

	void OnDestroy()
	{
		if (instance == this) instance = null;
	}

	// path 下的子物体，没有就建
	Transform Child(string path)
	{
		// Walks the path one segment at a time, so "ServerList/Grid" first creates ServerList if
		// needed and then Grid under it.
		Transform t = transform;
		foreach (string name in path.Split('/'))
		{
			Transform c = t.Find(name);
			if (c == null)
			{
				c = new GameObject(name).transform;
				c.parent = t;
			}
			t = c;
		}
		return t;
	}

	T Widget<T>(string path) where T : Component
	{
		Transform t = Child(path);
		T w = t.GetComponent<T>();
		return w != null ? w : t.gameObject.AddComponent<T>();
	}

	void SetButton(Transform button, string fn, object data)
	{
		UIButtonMessage msg = button.GetComponent<UIButtonMessage>();
		if (msg == null) msg = button.gameObject.AddComponent<UIButtonMessage>();
		msg.target = gameObject;
		msg.functionName = fn;
		msg.data = data;
	}

	void LoginClick()
	{
		SendToLogin(nameInput.text, pwdInput.text);
	}

	void RegisterClick()
	{
		if (!CheckName(nameInput.text)) return;
		eventLogin = true;
		Loading.Instance.isLoading(true, 60);
		// The name is trimmed before registering, but the password is sent as typed.
		StartCoroutine(RegisterController.ExecuteRegister(nameInput.text.Trim(), pwdInput.text));
	}

	// 账号不能为空
	bool CheckName(string name)
	{
		if (!string.IsNullOrEmpty(name.Trim())) return true;
		SystemInfoControl.Instance.ShowInfo("请输入账号！");
		return false;
	}

	public void SendToLogin(string name, string pwd)
	{
		if (!CheckName(name)) return;
		eventLogin = true;
		Loading.Instance.isLoading(true, 60);
		StartCoroutine(LoginController.ExecuteLogin(name.Trim(), pwd));
	}

	// 显示或收起账号输入与登录按钮（登录失败时重新显示）
	public void openAgainLogin(bool show)
	{
		// Only showing clears eventLogin; hiding leaves a pending login marked.
		if (show) eventLogin = false;
		nameInput.gameObject.SetActive(show);
		pwdInput.gameObject.SetActive(show);
		Child("Button_Login").gameObject.SetActive(show);
		Child("Button_Register").gameObject.SetActive(show);
	}

	// 登录成功：列出服务器
	public void ChangeToServerList(ArryList<ServerList> servers)
	{
		eventLogin = false;
		openAgainLogin(false);
		ServerListAndGongGaoHadShow = true;
		serverList.SetActive(true);
		Transform grid = Child("ServerList/Grid");
		// GetComponentsInChildren includes the grid itself and inactive children, so the grid is
		// skipped and every old button beneath it is removed before the new list is built.
		foreach (Transform old in grid.GetComponentsInChildren<Transform>(true))
			if (old != grid) NGUITools.Destroy(old.gameObject);
		for (int i = 0; i < servers.Count; i++)
		{
			Transform button = NGUITools.AddChild(grid.gameObject).transform;
			button.name = "Server_" + i;
			UILabel label = button.gameObject.AddComponent<UILabel>();
			label.text = servers[i].serverName;
			// NGUI buttons need a collider to receive clicks, so one sized to the widget is added.
			NGUITools.AddWidgetCollider(button.gameObject);
			SetButton(button, "ChooseServer", servers[i]);
		}
		grid.GetComponent<UIGrid>().Reposition();
	}

	void ChooseServer(ServerList server)
	{
		Loading.Instance.isLoading(true, 60);
		NetFacade.GetInstance().SendNotification(NetFacadeCMD.LOGIN_C, server);
	}
}
