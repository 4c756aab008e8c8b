using System;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// The disciple list and its soul stones (tupo, hunpo zhaomu), a disciple's meridians; opened from the main UI as a player does.
	[Collection("Engine")]
	public class DiZiTests : IDisposable
	{
		readonly GameSession session;
		GameSession meridians;

		public DiZiTests() { session = new GameSession(); }

		// The school at level 18, where the meridians open (ClientSpecialLimintCenter 305), with a meridian reset stone.
		static string Level18() {
			return AccountsWith("\"level\": 3,", "\"level\": 18,",
				"{ \"id\": 11000021, \"num\": 1 },", "{ \"id\": 11000021, \"num\": 1 }, { \"id\": 11000011, \"num\": 1 },");
		}

		/// <summary>
		/// OpenMeridians disposes the first session and makes its own; whichever is in use is the
		/// one disposed, so the first is not disposed twice.
		/// </summary>
		public void Dispose() { (meridians ?? session).Dispose(); }

		static Transform List { get { return DiZiControl.Instance.transform; } }

		// The main UI's disciple button, then the list shows its first page.
		static void OpenList() {
			LogInAsHero();
			Click(MainUICtroler.instance.panels.Find(p => p.name == "Shiji").transform.Find("diziListUI"));
			RunUntil(() => DiZiControl.Instance != null && List.Find("Panel/DiZiList").childCount > 0);
		}

		// The item (diziAboutUI_n) of a list page whose name label holds the disciple's name.
		static Transform Item(string list, string name) {
			foreach (Transform page in List.Find(list))
				foreach (Transform item in page)
					if (item.Find("info/name") != null && Label(item.Find("info/name")).Contains(name)) return item;
			return null;
		}

		static void ShowHunPo() {
			Click(List.Find("Tab/HunPo"));
			RunUntil(() => Item("PanelHunPo/DiZiList", "张无忌") != null);
		}

		// The list again: its pages are made anew; the level label of the disciple named.
		static string ShowDiZi(string name) {
			Click(List.Find("Tab/DiZi"));
			// One frame first: the pages are made anew, and the old page's item with the same name
			// would otherwise be found and its stale level read.
			Frame.Run();
			RunUntil(() => Item("Panel/DiZiList", name) != null);
			return Label(Item("Panel/DiZiList", name).Find("info/level"));
		}

		[Fact]
		public void TupoFromTheSoulStonesShowsTheNewBreakLevelInTheList() {
			OpenList();
			// Level 5, with break level 0 in brackets.
			Assert.Equal("5级(0)", Label(Item("Panel/DiZiList", "张无忌").Find("info/level")));
			ShowHunPo();
			Transform item = Item("PanelHunPo/DiZiList", "张无忌");
			Assert.Equal("35", Label(item.Find("info/shuliang")));
			Click(item.Find("info/ButtonTupo"));
			Transform tips = List.Find("DiZiTuPoUI");
			// 35 stones, 10 needed: 25 are left after the tupo, and the next one costs 30.
			Assert.Equal("10", Label(tips.Find("Label15")));
			Click(tips.Find("ButtonTuPo"));
			// Waits on both the model and the tips label, so the labels below are read after the
			// refresh.
			RunUntil(() => School.diZiList[10001].breakLv == 1 && Label(tips.Find("Label2")) == "5(+1)");

			Assert.Equal("突破成功", Notice);
			Assert.Equal("25", Label(item.Find("info/shuliang")));
			Assert.Equal("30", Label(tips.Find("Label15")));
			Assert.Equal("5级(1)", ShowDiZi("张无忌"));
		}

		[Fact]
		public void TooFewSoulStonesForTheNextTupoAreRefused() {
			OpenList();
			ShowHunPo();
			Transform tips = List.Find("DiZiTuPoUI");
			Click(Item("PanelHunPo/DiZiList", "张无忌").Find("info/ButtonTupo"));
			Click(tips.Find("ButtonTuPo"));
			RunUntil(() => Label(tips.Find("Label15")) == "30");
			// 25 left, 30 needed now
			Click(tips.Find("ButtonTuPo"));
			Assert.Equal("魂魄数量不足", Notice);
			// A second's run lets any reply arrive; the unchanged break level and stone count show
			// nothing was spent.
			Frame.RunFor(1);
			Assert.Equal(1, School.diZiList[10001].breakLv);
			Assert.Equal(25, School.hunPoList[10001].num);
		}

		[Fact]
		public void HunpoZhaomuAddsTheDiscipleToTheList() {
			OpenList();
			ShowHunPo();
			Transform item = Item("PanelHunPo/DiZiList", "小昭");
			Assert.Equal("[238e23]可招募", Label(item.Find("info/tishi")));
			Click(item.Find("info/ButtonZhaomu"));
			RunUntil(() => School.diZiList.ContainsKey(10003) && Label(item.Find("info/shuliang")) == "2");

			Assert.Equal(2, School.hunPoList[10003].num);
			Assert.False(item.Find("info/ButtonZhaomu").gameObject.activeSelf);
			Assert.Equal("1级(0)", ShowDiZi("小昭"));
		}
	
		// 张无忌's meridian page, from the list at level 18.
		Transform OpenMeridians() {
			// The level-18 session replaces the default one, which is disposed here first.
			session.Dispose();
			meridians = new GameSession(Level18());
			OpenList();
			Click(Item("Panel/DiZiList", "张无忌").Find("info/diziAboutUI"));
			RunUntil(() => DiZiAboutControl.Instance != null && DiZiAboutControl.Instance.gameObject.activeInHierarchy);
			Transform about = DiZiAboutControl.Instance.transform, jingmai = about.Find("Panel/DizhiJingmeiqianghuaUI");
			Frame.Run();
			Click(about.Find("Panel/Tab/DizhiJingmeiqianghuaUI"));
			Assert.True(jingmai.gameObject.activeSelf);
			return jingmai;
		}

		// 张无忌 has two points open (百会穴, 膻中穴); the third opens at level 45.
		[Fact]
		public void AMeridianLevelUpFromSoulStonesShowsTheNewLevel() {
			Transform jingmai = OpenMeridians();
			Click(jingmai.Find("Tab/Checkbox3"));
			Assert.Equal("45等级开放", Notice);
			Click(jingmai.Find("Tab/Checkbox2"));
			Assert.Equal("[00a2ff]膻中穴", Label(jingmai.Find("info/xueweiInfo/LabelName")));
			Assert.Equal("1", Label(jingmai.Find("info/xueweiInfo/Label2")));

			Click(jingmai.Find("JingmeishengjiUI"));
			Transform up = GUIManage.Instance.transform.Find("JingmeishengjiUI(Clone)"), stone = up.Find("DraggablePanel2/UIGrid/4_10002");
			// 赵敏's soul stones, 150 exp each, level 1 needs 200: two reach level 2; the reset button gives them back
			Click(stone);
			// One stone gives 150 of 200, still level 1; the second makes 300, level 2.
			Assert.Equal("1", Label(up.Find("info/Label3")));
			Click(stone);
			Assert.Equal("2", Label(up.Find("info/Label3")));
			Click(up.Find("ButtonChongZhi"));
			Assert.Equal("1", Label(up.Find("info/Label3")));
			Assert.Equal("4", Label(stone.Find("GameObject/Label")));
			Click(stone);
			Click(stone);
			Click(up.Find("ButtonUpgrade"));
			RunUntil(() => Label(jingmai.Find("info/xueweiInfo/Label2")) == "2");

			Assert.Equal("2", Label(jingmai.Find("info/xueweiInfo/Label2")));
			// 300 - 200 = 100 exp carried into level 2; of the 4 stones, 2 are used and 2 left.
			Assert.Equal(100, School.diZiList[10001].jingmai[1].exp);
			// Only 膻中穴 (index 1) rose; 百会穴 stays at level 1.
			Assert.Equal(1, School.diZiList[10001].jingmai[0].lv);
			Assert.Equal(2, School.hunPoList[10002].num);
		}

		// The reset (ButtonYimei) asks first; confirmed, the stone is used and the point becomes the next xuewei (accounts.json jingMai).
		// The page's back button (ChangeUI) leads to the list, whose close leads to the main UI.
		[Fact]
		public void AMeridianResetTakesTheStoneAndGivesTheNextPoint() {
			Transform jingmai = OpenMeridians();
			Assert.Equal("[00ff00]百会穴", Label(jingmai.Find("info/xueweiInfo/LabelName")));
			Click(jingmai.Find("ButtonYimei"));
			Click(TanChuKuangControl.Instance.transform.Find("TipsJingmaiRemove(Clone)/ButtonConfirm"));
			Assert.True(RunUntil(() => Label(jingmai.Find("info/xueweiInfo/LabelName")) == "[00a2ff]膻中穴"));
			// The one reset stone is gone from the goods.
			Assert.Null(School.getGoodsByGoodsId(11000011));

			Click(DiZiAboutControl.Instance.transform.Find("diziIntroduceUI"));
			Frame.Run();
			Assert.True(List.gameObject.activeSelf);
			Click(List.Find("ButtonClose"));
			Frame.Run();
			Assert.True(Head.gameObject.activeInHierarchy);
		}
	}
}
