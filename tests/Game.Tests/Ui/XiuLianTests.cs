/*
 * Exercises a disciple's cultivation through the UI as the account xiu. OpenTab logs in, opens
 * 张无忌's page from the disciple list and selects its cultivation tab. OpenCultivation then presses
 * the tab's button and waits for the cultivation screen, whose count label reads 2 when ready.
 * Cultivate presses the screen's cultivate button, ticks the named items in the picker made under
 * the GUIManage root, confirms, and returns the success tip. Ui and Child look only at direct
 * children, so a tip that is absent or already closed yields null.
 */
using System;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// A disciple's cultivation, from the disciple's page (diziAboutUI) tab DiZiXiuLianUI; the account xiu is level 30
	// (the tab opens at 22, ClientSpecialLimintCenter 311).
	[Collection("Engine")]
	public class XiuLianTests : IDisposable
	{
		/// <summary>
		/// Not readonly because WithoutTheTokenEnoughYuanbaoBuysOne disposes it and builds a
		/// session from an altered account file.
		/// </summary>
		GameSession session = new GameSession();

		public void Dispose() { session.Dispose(); }

		static Transform Tab { get { return DiZiAboutControl.Instance.transform.Find("Panel/DiZiXiuLianUI"); } }
		static Transform Screen { get { return DiZiXiuLianControl.instance.transform; } }
		// A child the game put under the UI root (Find would make a blank one there).
		static Transform Ui(string name) {
			foreach (Transform t in GUIManage.Instance.transform) if (t.name == name) return t;
			return null;
		}

		// The disciple list, 张无忌's page, its cultivation tab.
		static void OpenTab() {
			LogIn("xiu", "123456", "华山派");
			ClickInList("张无忌", "diziAboutUI");
			RunUntil(() => DiZiAboutControl.Instance != null && DiZiAboutControl.Instance.gameObject.activeInHierarchy);
			Frame.Run();
			Click(DiZiAboutControl.Instance.transform.Find("Panel/Tab/DiZiXiuLianUI"));
			Assert.True(Tab.gameObject.activeSelf);
		}

		// The tab, then the cultivation screen with its table.
		static void OpenCultivation() {
			OpenTab();
			Click(Tab.Find("ButtonXiulian"));
			// The count label falls to 1 after a cultivation and is back at 2 after a refresh in
			// the tests below, so 2 marks a fresh table.
			RunUntil(() => DiZiXiuLianControl.instance != null && Label(Screen.Find("Font/LabelXiuLianNum")) == "2");
		}

		// Cultivate the selected entry, with the items ticked in the picker that opens.
		static Transform Cultivate(params string[] items) {
			Click(Screen.Find("ButtonXL"));
			// The picker is looked up right after the click, and a frame then runs before its
			// checkboxes are clicked; with no item names nothing is ticked and the confirm goes
			// ahead bare.
			Transform picker = Ui("SelectUseGoodsUI");
			Frame.Run();
			foreach (string item in items) Click(picker.Find("DraggablePanel/Grid/" + item + "/Checkbox"));
			Click(picker.Find("ButtonOk"));
			RunUntil(() => Ui("TipsXiuLianSucced") != null);
			return Ui("TipsXiuLianSucced");
		}

		[Fact]
		public void CultivatingShowsTheGainOnTheDisciplesAttributeLabel() {
			OpenCultivation();
			// Labels carry NGUI colour tags: the qiXue gain reads 0 in black before cultivating
			// and 20 in green after.
			Assert.Equal("[000000]0[-]", Label(Tab.Find("ShuXingJcValue/qiXue")));
			Assert.Equal("修炼获得气血", Label(Screen.Find("Font/LabelXLHDMS")));
			Assert.Equal("需声望:10", Label(Screen.Find("Font/LabelXHSW")));

			Transform tips = Cultivate();
			Assert.Equal("气血:", Label(tips.Find("Font/AddTitle")));
			Assert.Contains("+20", Label(tips.Find("Font/AddValue")));
			// The account file's shengWang of 50, less the 10 this entry asks for, leaves 40.
			RunUntil(() => School.ShengWang == 40);
			Assert.Equal("1", Label(Screen.Find("Font/LabelXiuLianNum")));
			Assert.Equal("声望: 40", Label(Screen.Find("Font/LabelSW")));

			Click(tips.Find("Button"));
			Click(Screen.Find("ButtonClose"));
			RunUntil(() => Tab.gameObject.activeInHierarchy);
			Assert.Equal("[238e23]20[-]", Label(Tab.Find("ShuXingJcValue/qiXue")));
		}

		[Fact]
		public void TheSecondEntryChosenIsTheOneCultivated() {
			OpenCultivation();
			Click(Screen.Find("XiuLianTab/ButtonXLB_1"));
			Assert.Equal("修炼获得防御", Label(Screen.Find("Font/LabelXLHDMS")));
			Assert.Equal("需声望:20", Label(Screen.Find("Font/LabelXHSW")));
			// The second entry gives +10 where the first gives +20, showing that the selected
			// entry is the one cultivated.
			Assert.Contains("+10", Label(Cultivate().Find("Font/AddValue")));
		}

		[Fact]
		public void TheBloodItemDoublesTheGain() {
			OpenCultivation();
			// Ticking the first picker item doubles the first entry's +20 to +40.
			Transform tips = Cultivate("SelectUseGoodsUIItem1");
			Assert.Contains("+40", Label(tips.Find("Font/AddValue")));
			// Waits until getGoodsByGoodsId(11000002) gives null; the screen's 鸡血 count then reads
			// 0.
			RunUntil(() => School.getGoodsByGoodsId(11000002) == null);
			// The gain is stored on the disciple as the string "40" under attribute key 1.
			Assert.Equal("40", School.diZiList[10001].diziXiuLian.shuXingDic[1]);
			Assert.Equal("鸡血:0", Label(Screen.Find("ButtonJiXue/Label")));
		}

		[Fact]
		public void ARefreshOpensTheTableAgainAndWithoutTheTokenTooLittleYuanbaoPromptsARecharge() {
			OpenCultivation();
			Click(Cultivate().Find("Button"));
			Assert.Equal("1", Label(Screen.Find("Font/LabelXiuLianNum")));
			Assert.Equal("1", Label(Screen.Find("Font/LabelXLP")));

			// The first refresh spends the token (LabelXLP 1 to 0), restores the count to 2 and
			// resets the screen to the first entry.
			Click(Screen.Find("ButtonXLP"));
			RunUntil(() => Label(Screen.Find("Font/LabelXLP")) == "0" && Label(Screen.Find("Font/LabelXiuLianNum")) == "2");
			Assert.Equal("2", Label(Screen.Find("Font/LabelXiuLianNum")));
			Assert.Equal("修炼获得气血", Label(Screen.Find("Font/LabelXLHDMS")));

			// no token left: the item tip offers to buy one for 50 yuanbao; the school has 10
			Click(Screen.Find("ButtonXLP"));
			// Child searches the UI object's direct children, so it returns null once the tip is
			// gone, which the last assertion relies on.
			Transform buy = Child(GameObject.Find("UI").transform, "TipsDaoJuYong").Find("DraggablePanel/Grid/XiuLianDaoJuItem_1");
			Assert.Equal("50", Label(buy.Find("LabelValue2")));
			Click(buy.Find("Button/ShopButton"));
			Frame.Run();
			Transform prompt = Child(GameObject.Find("UI").transform, "WuPinBuZu");
			Assert.Equal("元宝不足", Label(prompt.Find("LabelTitle")));
			Assert.Equal("前往充值", Label(prompt.Find("Button/Label")));
			Assert.Null(Child(GameObject.Find("UI").transform, "TipsDaoJuYong"));
		}

		[Fact]
		public void AnItemRaisesTheDisciplesSuccessRate() {
			OpenTab();
			// Before any item the tab shows 60%; one use adds 10 points and lowers the button's
			// count from 2 to 1.
			Assert.Equal("60%", Label(Tab.Find("LabelValue2")));
			Click(Tab.Find("ButtonChengGongLv"));
			Transform use = Child(GameObject.Find("UI").transform, "TipsDaoJuYong").Find("DraggablePanel/Grid/XiuLianDaoJuItem_1");
			Assert.Equal("使用(2)", Label(use.Find("Button/Label")));
			Click(use.Find("Button/UserButton"));
			RunUntil(() => Label(Tab.Find("LabelValue2")) == "70%");

			Assert.Equal("70%", Label(Tab.Find("LabelValue2")));
			Assert.Equal("亲，增加修炼成功率成功!", Notice);
			Assert.Equal("使用(1)", Label(use.Find("Button/Label")));
			// the tip's own close leaves the tab
			Click(Child(GameObject.Find("UI").transform, "TipsDaoJuYong").Find("ButtonClose"));
			Frame.Run();
			Assert.Null(Child(GameObject.Find("UI").transform, "TipsDaoJuYong"));
			Assert.True(Tab.gameObject.activeInHierarchy);
		}

		[Fact]
		public void AnItemUsedFromTheCultivationScreenRaisesTheSuccessRateThere() {
			OpenCultivation();
			Assert.Equal("修炼成功率:60%", Label(Screen.Find("Font/LabelCGL")));
			Click(Screen.Find("ButtonCGL"));
			Transform use = Child(GameObject.Find("UI").transform, "TipsDaoJuYong").Find("DraggablePanel/Grid/XiuLianDaoJuItem_1");
			Click(use.Find("Button/UserButton"));
			RunUntil(() => Label(Screen.Find("Font/LabelCGL")) == "修炼成功率:70%");

			Assert.Equal("修炼成功率:70%", Label(Screen.Find("Font/LabelCGL")));
			Assert.Equal("使用(1)", Label(use.Find("Button/Label")));
		}

		[Fact]
		public void WithoutTheTokenEnoughYuanbaoBuysOne() {
			// xiu with 100 yuanbao and no refresh token
			string file = AccountsWith("\"yuanBao\": 10, \"shengWang\": 50", "\"yuanBao\": 100, \"shengWang\": 50", "{ \"id\": 11000003, \"num\": 1 }, ", "");
			session.Dispose();
			session = new GameSession(file);
			OpenCultivation();
			Assert.Equal("0", Label(Screen.Find("Font/LabelXLP")));
			Click(Screen.Find("ButtonXLP"));
			Click(Child(GameObject.Find("UI").transform, "TipsDaoJuYong").Find("DraggablePanel/Grid/XiuLianDaoJuItem_1/Button/ShopButton"));
			RunUntil(() => Label(Screen.Find("Font/LabelXLP")) == "1");

			Assert.Equal("1", Label(Screen.Find("Font/LabelXLP")));
			// Buying the token costs 50 of the 100 yuanbao, leaving 50 on the screen and in
			// School.yuanBao.
			Assert.Equal("50", Label(Screen.Find("Font/LabelYB")));
			Assert.Equal(50, School.yuanBao);
		}

		static Transform Child(Transform parent, string name) {
			// Only direct children are searched, first match by name; null when none matches.
			foreach (Transform t in parent) if (t.name == name) return t;
			return null;
		}
	}
}
