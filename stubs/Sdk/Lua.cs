// Stand-in for the game's Lua bridge (LuaUIControl and NGUILuaBehaviour), written for this project: Lua panels are
// looked up by name (a blank one is made for a name not yet seen); a Lua message is only logged, as no Lua runs here.
using System.Collections.Generic;
using UnityEngine;

public class LuaUIControl : MonoBehaviour
{
	// The Lua-driven panels, by name: LuaUIControl.Instance["KaifulibaoControl"].
	public class Panels
	{
		readonly Dictionary<string, LuaUIControl> panels = new Dictionary<string, LuaUIControl>();

		public LuaUIControl this[string name]
		{
			get {
				if (!panels.TryGetValue(name, out LuaUIControl c) || c == null) {
					GameObject go = new GameObject(name);
					go.AddComponent<NGUILuaBehaviour>();
					panels[name] = c = go.AddComponent<LuaUIControl>();
				}
				return c;
			}
		}
	}

	public static readonly Panels Instance = new Panels();

	// The data the Lua panel was opened with.
	public object data;

	public void InitAndData(object data) { this.data = data; }
}

public class NGUILuaBehaviour : MonoBehaviour
{
	public void SendLuaMessage(string message) { Debug.Log("(Lua message " + message + " to " + name + " not run)"); }
}
