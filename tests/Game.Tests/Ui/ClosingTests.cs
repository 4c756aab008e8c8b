using System;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// The screens the main UI opens close by their own buttons back to where they were opened.
	[Collection("Engine")]
	public class ClosingTests : IDisposable
	{
		/// <summary>
		/// Assigned by the test itself, because its accounts differ from the default.
		/// </summary>
		GameSession session;

		public void Dispose() { session.Dispose(); }

		static Transform Shown(string screen) { return GUIManage.Instance.transform.Find(screen + "(Clone)"); }
		static Transform Menu(string button) { return MainUICtroler.instance.panels.Find(p => p.name == "Button_X").transform.Find("Panel/" + button); }
		static Transform MainButton(string name) { return MainUICtroler.instance.panels.Find(p => p.name == name).transform; }
		/// <summary>
		/// On the main UI means panel 9 is active and no screen is shown.
		/// </summary>
		static bool OnMainUI { get { return MainUICtroler.instance.panels[9].activeSelf && GUIManage.Instance.GetTheNowShowUI().Count == 0; } }

		// The collection book has marked its entries from the server's answer.
		static bool AnyCollected(Transform grid) {
			foreach (Transform item in grid) if (item.gameObject.activeSelf && item.Find("Have").gameObject.activeSelf) return true;
			return false;
		}

		// Opens the screen by the main UI's button, waits until it shows what it loads, then closes it by its ButtonClose.
		static void OpenAndClose(Transform button, string screen, Func<Transform, bool> loaded) {
			Click(button);
			// Closing only after loaded holds means the screen has shown its data. ChatUI waits
			// for nothing more.
			Assert.True(RunUntil(() => Shown(screen) != null && loaded(Shown(screen))));
			Click(Shown(screen).Find("ButtonClose"));
			Assert.True(RunUntil(() => OnMainUI));
		}

		[Fact]
		public void EachScreenClosesByItsButtonBackToWhereItWasOpened() {
			// the school at level 12, where plunder opens
			session = new GameSession(AccountsWith("\"level\": 3,", "\"level\": 12,"));
			LogInAsHero();
			OpenAndClose(MainButton("Buttonchat"), "ChatUI", s => true);
			OpenAndClose(MainButton("Buttonluntan"), "MuBiaoUI", s => Label(s.Find("DragPanel/UIGrid/MubiaoSlot0/Name")) != "");
			// The enyuan page counts as loaded once its two system messages are listed.
			OpenAndClose(Menu("enyuanUI"), "enyuanUI", s => SystemPanel.Instance != null && SystemPanel.Instance.uiGrid.childCount == 2);

			// the collection book closes back to the assistant it was opened from
			Click(Menu("ZhushouUI"));
			RunUntil(() => ZhuShouController.instance != null);
			Click(Shown("ZhushouUI").Find("ButtonWuLinPu"));
			RunUntil(() => WuLinPuController.instance != null && AnyCollected(WuLinPuController.instance.transform.Find("WuLinPu/UIGrid")));
			Click(Shown("WulinPuUI").Find("ButtonClose"));
			// Closing the book leaves the assistant open, so the main UI is checked only after the
			// assistant closes.
			Assert.True(RunUntil(() => Shown("WulinPuUI") == null && Shown("ZhushouUI").gameObject.activeSelf));
			Click(Shown("ZhushouUI").Find("ButtonClose"));
			Assert.True(RunUntil(() => OnMainUI));

			// the adventures hub's recruit page: a candidate's tip, the recruit board and back to the hub
			Click(MainUICtroler.instance.panels[2].transform.Find("QiyuUI"));
			RunUntil(() => QiYuControl.Instance != null && QiYuControl.Instance.transform.Find("DraggablePanel/UIGrid").childCount > 0);
			Transform hub = Shown("QiyuUI");
			Click(hub.Find("DraggablePanel/UIGrid/ZhaoXianUI"));
			Assert.True(RunUntil(() => hub.Find("ZhaoXianUI/DragPanel/UIGrid").childCount == 2));
			Click(hub.Find("ZhaoXianUI/DragPanel/UIGrid/TipsDiziHuoInfo_0"));
			Assert.Contains("赵敏", Label(Shown("TipsDiZi").Find("LabelName")));
			Click(Shown("TipsDiZi").Find("ButtonClose"));
			Assert.True(RunUntil(() => Shown("TipsDiZi") == null));
			Click(hub.Find("ZhaoXianUI/ButtonZhaoXian"));
			RunUntil(() => ZhaoXianControl.instance != null);
			// The hub is hidden while the recruit board shows, and shows again on its return.
			Assert.False(hub.gameObject.activeSelf);
			// The board's clone is "ZhaoXIanUI", cased unlike the hub's ZhaoXianUI page; Find
			// matches case exactly.
			Click(Shown("ZhaoXIanUI").Find("ButtonReturn"));
			Assert.True(RunUntil(() => Shown("ZhaoXIanUI") == null && hub.gameObject.activeSelf));
			Click(hub.Find("ButtonClose"));
			Assert.True(RunUntil(() => OnMainUI));

			// plunder's rival list back to plunder, plunder back to the main UI
			Click(Menu("lveduoUI"));
			RunUntil(() => Shown("lveduoUI") != null && Shown("lveduoUI").Find("Panel/UIGrid").childCount == 2);
			// LeftItem/4 opens the rival list over plunder.
			Click(Shown("lveduoUI").Find("LeftItem/4"));
			RunUntil(() => Shown("lveduoduishouUI") != null && Label(Shown("lveduoduishouUI").Find("duishouList/duishouItem_0/LabelName")) != "");
			Click(Shown("lveduoduishouUI").Find("ButtonReturn"));
			Assert.True(RunUntil(() => Shown("lveduoduishouUI") == null && Shown("lveduoUI").gameObject.activeSelf));
			Click(Shown("lveduoUI").Find("ButtonClose"));
			Assert.True(RunUntil(() => OnMainUI));
		}
	}
}
