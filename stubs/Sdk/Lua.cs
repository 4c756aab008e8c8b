// Stand-in for the game's Lua bridge (LuaUIControl and NGUILuaBehaviour), written for this project on the MoonSharp Lua
// interpreter: a Lua panel's prefab names its script (NGUILuaBehaviour.script), a text asset Resources/lua/NAME.lua that runs
// when the panel wakes; the panel is then found by that name. InitAndData calls the script's InitAndData with the data,
// SendLuaMessage(name) its function of that name, and a button wired to the panel (functionName SendLuaMessage) its
// OnClick with the button's path in the panel. The script sees only its data and label, show, itemName, send and close.
using System;
using System.Collections.Generic;
using game.facade;
using MoonSharp.Interpreter;
using UnityEngine;

public class LuaUIControl : MonoBehaviour
{
	// The Lua-driven panels that are open, by name: LuaUIControl.Instance["KaifulibaoControl"].
	public class Panels
	{
		internal readonly Dictionary<string, LuaUIControl> panels = new Dictionary<string, LuaUIControl>();

		public LuaUIControl this[string name] { get { return panels[name]; } }
	}

	public static readonly Panels Instance = new Panels();

	void Awake() { Instance.panels[GetComponent<NGUILuaBehaviour>().script] = this; }

	public void InitAndData(object data) { GetComponent<NGUILuaBehaviour>().Call("InitAndData", data); }
}

public class NGUILuaBehaviour : MonoBehaviour
{
	// The script's name, set by the panel's prefab.
	public string script;
	Script lua;

	void Awake()
	{
		// the data the panels are handed: the opening gift's
		UserData.RegisterType<KaifulibaoInfoVO>();
		UserData.RegisterType<KaifulibaoVo>();
		UserData.RegisterType<LibaoItemVo>();
		lua = new Script(CoreModules.Preset_SoftSandbox);
		lua.Globals["label"] = (Action<string, string>)((path, text) => transform.Find(path).GetComponent<UILabel>().text = text);
		lua.Globals["show"] = (Action<string, bool>)((path, on) => transform.Find(path).gameObject.SetActive(on));
		lua.Globals["itemName"] = (Func<int, string>)UITools.GetNameFromID;
		lua.Globals["send"] = (Action<string, object>)((name, body) => PureMVC.Patterns.Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(name, body));
		// as the other screens close: GUIManage takes it off and shows the main UI when none is left
		lua.Globals["close"] = (Action)(() => GUIManage.Instance.CloseRequestUI(gameObject));
		lua.DoString(((TextAsset)Resources.Load("lua/" + script + ".lua")).text, null, script);
	}

	internal void Call(string function, params object[] args) { lua.Call(lua.Globals.Get(function), args); }

	public void SendLuaMessage(string message) { Call(message); }

	void SendLuaMessage(GameObject button)
	{
		string path = button.name;
		for (Transform t = button.transform.parent; t != transform; t = t.parent) path = t.name + "/" + path;
		Call("OnClick", path);
	}
}
