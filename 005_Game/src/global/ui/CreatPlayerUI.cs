using UnityEngine;
using game.facade.net;

/// <summary>
/// 新建门派界面（UI/createUI，标签 Create）：输入门派名，点创建发 CREATE_ROLE_C {roleName}。
/// 子物体在这里找或建：Input_Name、Button_Create。
/// </summary>
public class CreatPlayerUI : MonoBehaviour
{
	public static CreatPlayerUI Instance;
	private UIInput nameInput;

	void Awake()
	{
		Instance = this;
		gameObject.tag = "Create";
		Transform input = Child("Input_Name");
		nameInput = input.GetComponent<UIInput>();
		if (nameInput == null) nameInput = input.gameObject.AddComponent<UIInput>();
		Transform button = Child("Button_Create");
		UIButtonMessage msg = button.GetComponent<UIButtonMessage>();
		if (msg == null) msg = button.gameObject.AddComponent<UIButtonMessage>();
		msg.target = gameObject;
		msg.functionName = "Create";
	}

	void OnDestroy()
	{
		if (Instance == this) Instance = null;
	}

	Transform Child(string name)
	{
		Transform t = transform.Find(name);
		if (t != null) return t;
		t = new GameObject(name).transform;
		t.parent = transform;
		return t;
	}

	// 显示创建门派的输入
	public void ChangeToCreateShool()
	{
		gameObject.SetActive(true);
		Loading.Instance.isLoading(false);
	}

	void Create()
	{
		string name = nameInput.text.Trim();
		if (string.IsNullOrEmpty(name))
		{
			SystemInfoControl.Instance.ShowInfo("请输入队伍名！");
			return;
		}
		game.util.Dictionary d = new game.util.Dictionary();
		d["roleName"] = name;
		Loading.Instance.isLoading(true, 60);
		NetFacade.GetInstance().SendNotification(NetFacadeCMD.CREATE_ROLE_C, d);
	}
}
