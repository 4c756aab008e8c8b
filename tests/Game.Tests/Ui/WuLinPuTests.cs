/*
 * Drives the collection book through the game's UI and checks which entries it marks as collected.
 * Marked and Entry walk the book's grid. They count an item only when the item and its Have child
 * are both active, and they name it by the Have label. TipClosesBackToTheBook clicks an entry and
 * expects its tip to be cloned under the book. It then closes the tip and checks that the book
 * still shows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// The collection book (WulinPuUI), opened from the assistant (ZhushouUI) of the main UI as a player does.
	[Collection("Engine")]
	public class WuLinPuTests : IDisposable
	{
		/// <summary>
		/// Not readonly because EntriesCollectedButNotHeldOpenTheirTips disposes this session and
		/// replaces it; Dispose then frees the replacement.
		/// </summary>
		GameSession session = new GameSession();

		public void Dispose() { session.Dispose(); }

		static Transform Book { get { return WuLinPuController.instance.transform; } }

		static void OpenBook() {
			LogInAsHero();
			OpenBookFromTheMainUI();
		}

		static void OpenBookFromTheMainUI() {
			Click(MainUICtroler.instance.panels.Find(p => p.name == "Button_X").transform.Find("Panel/ZhushouUI"));
			RunUntil(() => ZhuShouController.instance != null);
			Click(ZhuShouController.instance.transform.Find("ButtonWuLinPu"));
			// Waiting for a marked entry as well as the controller means the grid is filled before
			// tests read it; an account with nothing collected would never satisfy this wait.
			RunUntil(() => WuLinPuController.instance != null && Marked().Count > 0);
		}

		// The names of the shown entries the book marks as collected.
		static List<string> Marked() {
			List<string> names = new List<string>();
			foreach (Transform item in Book.Find("WuLinPu/UIGrid"))
				if (item.gameObject.activeSelf && item.Find("Have").gameObject.activeSelf) names.Add(Label(item.Find("Have/Label")));
			// Ordinal sorting makes the result independent of grid order and culture, so it can be
			// compared with a fixed expected array.
			names.Sort(StringComparer.Ordinal);
			return names;
		}

		static Transform Entry(string name) {
			foreach (Transform item in Book.Find("WuLinPu/UIGrid"))
				if (item.gameObject.activeSelf && item.Find("Have").gameObject.activeSelf && Label(item.Find("Have/Label")) == name) return item;
			return null;
		}

		[Fact]
		public void TheBookMarksTheCollectedEntriesAndShowsADisciplesTip() {
			OpenBook();
			Click(Entry("张无忌"));
			Transform tips = TipsDiZi.instance.transform;
			Assert.Contains("张无忌", Label(tips.Find("LabelName")));
			Assert.Equal("Lv.5", Label(tips.Find("LabelLv")));
		}

		[Fact]
		public void TheBookMarksExactlyTheAccountsCollectedEntries() {
			OpenBook();
			Assert.Equal(new[] { "张无忌", "赵敏" }, Marked());
			// An item whose Have mark is hidden is in the grid but left out of Marked, so the
			// marked list is exact rather than merely short of items.
			Assert.False(Book.Find("WuLinPu/UIGrid/WuLinPuItem_2/Have").gameObject.activeSelf);
			Click(Book.Find("Tab/Tab_1"));
			Assert.Equal(new[] { "青钢剑" }, Marked());
			TipClosesBackToTheBook(Entry("青钢剑"), "TipsEquip");
			Click(Book.Find("Tab/Tab_2"));
			Assert.Equal(new[] { "太极拳" }, Marked());
			TipClosesBackToTheBook(Entry("太极拳"), "TipsJiNeng");
			Click(Book.Find("Tab/Tab_3"));
			Assert.Equal(new[] { "天罡北斗阵" }, Marked());
			TipClosesBackToTheBook(Entry("天罡北斗阵"), "TipsZhenFa");
		}

		[Fact]
		public void EntriesCollectedButNotHeldOpenTheirTips() {
			// zhen holds no equipment and no martial art, and has collected 张无忌, 青钢剑 and the 心法 吐纳法
			session.Dispose();
			// AccountsWith swaps the given campName text for one preceded by a wuLinPu list of
			// three tag and id pairs, so the account logged in below has collected those entries.
			session = new GameSession(AccountsWith("\"campName\": \"昆仑派\"", "\"wuLinPu\": [ { \"tag\": 1, \"id\": 10001 }, { \"tag\": 2, \"id\": 2100003 }, { \"tag\": 3, \"id\": 32000004 } ], \"campName\": \"昆仑派\""));
			LogIn("zhen", "123456", "昆仑派");
			OpenBookFromTheMainUI();
			Click(Book.Find("Tab/Tab_1"));
			TipClosesBackToTheBook(Entry("青钢剑"), "TipsEquip");
			// The closed tip is only deactivated, so Book.Find still reaches its clone and its
			// labels can be read after TipClosesBackToTheBook.
			Assert.Equal("+60", Label(Book.Find("TipsEquip(Clone)/Value1")));
			Click(Book.Find("Tab/Tab_2"));
			TipClosesBackToTheBook(Entry("吐纳法"), "TipsJiNeng");
			Assert.Equal("内力+12", Label(Book.Find("TipsJiNeng(Clone)/Label1")));
		}

		// An entry's tip (made over the book) closed by its own button.
		static void TipClosesBackToTheBook(Transform entry, string tip) {
			Click(entry);
			Transform t = Book.Find(tip + "(Clone)");
			Assert.True(t.gameObject.activeSelf);
			Click(t.Find("ButtonClose"));
			Assert.False(t.gameObject.activeSelf);
			Assert.True(Book.gameObject.activeInHierarchy);
		}
	}
}
