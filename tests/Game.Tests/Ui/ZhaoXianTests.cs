/*
 * Exercises the recruit board through the UI. Open builds a session, optionally from an altered
 * account file, and logs in as the hero. It then goes through the Shiji panel, QiYu, its ZhaoXian
 * tab and the tab's button, and returns once the board's first item button carries a GameProperty.
 * Candidates reads the board's four TipsDiziHuoInfo slots and collects the DiZiData id of each
 * active one. Item is the first slot of the board's item grid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// The recruit board (ZhaoXIanUI), opened from the QiYu panel's ZhaoXian tab of the main UI as a player does.
	[Collection("Engine")]
	public class ZhaoXianTests : IDisposable
	{
		/// <summary>
		/// Assigned only in Open, which every test calls first, so Dispose frees that test's own
		/// session.
		/// </summary>
		GameSession session;

		public void Dispose() { session.Dispose(); }

		static Transform Board { get { return ZhaoXianControl.instance.transform; } }

		// The main UI's QiYu button, its ZhaoXian tab, then the tab's button to the board.
		void Open(string accounts = null) {
			session = new GameSession(accounts);
			LogInAsHero();
			Click(MainUICtroler.instance.panels.Find(p => p.name == "Shiji").transform.Find("QiyuUI"));
			RunUntil(() => QiYuControl.Instance != null && QiYuControl.Instance.transform.Find("DraggablePanel/UIGrid").childCount > 0);
			Click(QiYuControl.Instance.transform.Find("DraggablePanel/UIGrid/ZhaoXianUI"));
			// An empty time label means the ZhaoXian tab has not filled in yet, so its button is
			// not clicked before then.
			RunUntil(() => QiYuControl.Instance != null && Label(QiYuControl.Instance.transform.Find("ZhaoXianUI/Fond/LabelTimeValue")) != "");
			Click(QiYuControl.Instance.transform.Find("ZhaoXianUI/ButtonZhaoXian"));
			RunUntil(() => ZhaoXianControl.instance != null && Item != null && Item.Find("Button").GetComponent<GUIItem>().GameProperty != null);
		}

		// The disciples on show on the board.
		static List<int> Candidates() {
			List<int> ids = new List<int>();
			// Slots past the number on show are inactive and skipped, so the list holds one, two
			// or three ids in the tests below.
			for (int i = 0; i < 4; i++) {
				Transform t = Board.Find("ZhaoXianUI/TipsDiziHuoInfo_" + i);
				if (t.gameObject.activeSelf) ids.Add(((DiZiData)t.GetComponent<GUIItem>().GameProperty).id);
			}
			return ids;
		}

		static Transform Item { get { return Board.Find("DragPanel/UIGrid/ZhaoXianWuPin_0"); } }

		// A tip GUIManage opened (not made on demand by a Find).
		static Transform Opened(string name) {
			// Matching the name's end against name plus (Clone) finds instantiated tips; the first
			// match is returned, or null if none.
			foreach (Transform t in GUIManage.Instance.transform) if (t.name.EndsWith(name + "(Clone)")) return t;
			return null;
		}

		static int Goods(int id) {
			// Returns the num of the first goods with the id, or 0 when none is held.
			foreach (game.model.vo.goods.GoodsVO g in School.goodsList.Values) if (g.id == id) return g.num;
			return 0;
		}

		[Fact]
		public void TheBoardShowsItsCandidatesAndARecruitGivesTheDisciplesSoulStones() {
			Open();
			Assert.Equal(new[] { 10002, 10003 }, Candidates());
			Frame.RunFor(2);
			// After two seconds the countdown reads 00:59:5x; the pattern allows any final digit.
			Assert.Matches("^00:59:5[0-9]$", Label(Board.Find("Fond/LabelTimeValue")));
			Assert.Equal("200", Label(Board.Find("Fond/LabelJinBi")));
			Assert.Equal("x3", Label(Item.Find("TipsDiziInfo/NumLabel")));

			Click(Item.Find("Button"));
			RunUntil(() => TipsAward.instance != null);
			Assert.Equal(22, School.hunPoList[10003].num);
			// The recruit takes all three of the 13000005 items shown as x3.
			Assert.Equal(0, Goods(13000005));
			Assert.Equal("获得 小昭 魂魄 x10", Label(TipsAward.instance.transform.Find("Label")));
		}

		[Fact]
		public void ARecruitWithYuanbaoIsPaidFromTheSchoolsYuanbao() {
			// Replaces the 13000005 x3 goods entry with 13000001 x132, so the board's item shows
			// x132.
			Open(AccountsWith("{ \"id\": 13000005, \"num\": 3 } ], \"listCd\"", "{ \"id\": 13000001, \"num\": 132 } ], \"listCd\""));
			Assert.Equal("x132", Label(Item.Find("TipsDiziInfo/NumLabel")));
			Click(Item.Find("Button"));
			RunUntil(() => TipsAward.instance != null);
			// The account file's yuanBao of 200 drops to 68 after this recruit.
			Assert.Equal(68, School.yuanBao);
			Assert.Equal("获得 小昭 魂魄 x10", Label(TipsAward.instance.transform.Find("Label")));
		}

		[Fact]
		public void WithTheEventOpenTheBoardShowsItsTabAndTheTabsSwitchBoards() {
			// Adding a huoDong list and huoDongDays makes the board open on the checked HuoDan tab
			// with its own candidate.
			Open(AccountsWith("\"hunPo\": 10 }", "\"hunPo\": 10, \"huoDong\": [ 10004 ], \"huoDongDays\": 3 }"));
			Assert.True(Board.Find("Tab/HuoDan").GetComponent<UICheckbox>().isChecked);
			Assert.Equal(new[] { 10004 }, Candidates());
			Click(Board.Find("Tab/ZhaoXian"));
			Assert.Equal(new[] { 10002, 10003 }, Candidates());
			Click(Board.Find("Tab/HuoDan"));
			Assert.Equal(new[] { 10004 }, Candidates());
			// a recruit on the event board gives its disciple's soul stones
			Click(Item.Find("Button"));
			RunUntil(() => TipsAward.instance != null);
			Assert.Equal("获得 杨逍 魂魄 x10", Label(TipsAward.instance.transform.Find("Label")));
		}

		[Fact]
		public void ARefreshForYuanbaoShowsTheNextBoard() {
			Open();
			Click(Board.Find("Fond/ButtonShuaXin"));
			RunUntil(() => Candidates().Count == 3);
			Assert.Equal(new[] { 10001, 10002, 10003 }, Candidates());
			// The refresh costs 15 of the 200 yuanbao; the board's label follows School.yuanBao.
			Assert.Equal(185, School.yuanBao);
			Assert.Equal("185", Label(Board.Find("Fond/LabelJinBi")));
			// the third candidate's tip, closed back to the board
			Click(Board.Find("ZhaoXianUI/TipsDiziHuoInfo_2"));
			Assert.Contains("小昭", Label(Opened("TipsDiZi").Find("LabelName")));
			Click(Opened("TipsDiZi").Find("ButtonClose"));
			Frame.Run();
			Assert.Null(Opened("TipsDiZi"));
			Assert.True(Board.gameObject.activeInHierarchy);
		}

		[Fact]
		public void ARefreshWithoutTheYuanbaoIsRefused() {
			// With 10 yuanbao the refresh is refused: the WuPinBuZu prompt opens, and both
			// candidates and yuanbao stay unchanged.
			Open(AccountsWith("\"yuanBao\": 200,", "\"yuanBao\": 10,"));
			Click(Board.Find("Fond/ButtonShuaXin"));
			Frame.RunFor(1);
			Transform buZu = Opened("WuPinBuZu");
			Assert.NotNull(buZu);
			Assert.Equal("元宝不足", Label(buZu.Find("LabelTitle")));
			Assert.Equal(new[] { 10002, 10003 }, Candidates());
			Assert.Equal(10, School.yuanBao);
		}

		[Fact]
		public void TooFewItemsOpenTheShopTip() {
			Open();
			Click(Item.Find("Button"));
			// The first recruit uses up the items, so the second one opens the item tip instead.
			RunUntil(() => Goods(13000005) == 0);
			Click(Item.Find("Button"));
			Assert.NotNull(Opened("TipsDaoJuYong"));
			// nothing bought, the tip's own close leaves the board
			Click(Opened("TipsDaoJuYong").Find("ButtonClose"));
			Frame.Run();
			Assert.Null(Opened("TipsDaoJuYong"));
			Assert.True(Board.gameObject.activeInHierarchy);
		}
	}
}
