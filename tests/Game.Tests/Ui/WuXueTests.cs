using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// The martial-arts panel (wuxueUI) opened from the main UI: its list, and a skill levelled up by feeding others.
	[Collection("Engine")]
	public class WuXueTests : IDisposable
	{
		readonly GameSession session = new GameSession();

		public void Dispose() { session.Dispose(); }

		static Transform Panel { get { return WuXueControl.Instance.transform; } }

		// Opens the panel with the main UI's button (Shiji/wuxueUI).
		static void Open() {
			LogInAsHero();
			Click(MainUICtroler.instance.panels[2].transform.Find("wuxueUI"));
			// An instance alone is not enough; the panel counts as open only once it sits under a
			// parent.
			RunUntil(() => WuXueControl.Instance != null && WuXueControl.Instance.transform.parent != null);
		}

		// The cards of a type's list (0 all, 1..4 the types), in order.
		static List<Transform> Cards(int type = 0) {
			List<Transform> cards = new List<Transform>();
			Transform grid = Panel.Find("wuxuePanel/DraggablePanel" + type + "/UIGrid");
			// Groups are read while skillGroup_g exists, with at most ten groups. Each group has
			// four card slots, and a slot without a GameProperty is empty and left out.
			for (int g = 0; grid.Find("skillGroup_" + g) != null && g < 10; g++)
				for (int i = 0; i < 4; i++) {
					Transform card = grid.Find("skillGroup_" + g + "/TipsSkills_" + i);
					if (card.GetComponent<GUIItem>().GameProperty != null) cards.Add(card);
				}
			return cards;
		}

		// The skills offered to feed (the level panel's list).
		static List<Transform> Feed() {
			List<Transform> items = new List<Transform>();
			foreach (Transform group in WuXueControl.Instance.levelUIGrid)
				foreach (Transform item in group)
					if (item.GetComponent<GUIItem>().GameProperty != null && item.gameObject.activeSelf) items.Add(item);
			return items;
		}

		[Fact]
		public void TheListShowsTheSchoolsSkillsAndFeedingTwoRaisesTheLevelAndTakesThemOffTheList() {
			Open();
			List<Transform> cards = Cards();
			Assert.Equal(4, cards.Count);
			Assert.Contains("太极拳", Label(cards[0].Find("LabelName")));
			Assert.Equal("1级", Label(cards[0].Find("LabelLevel")));
			Assert.Contains("吐纳法", Label(cards[3].Find("LabelName")));
			Assert.Equal("2级", Label(cards[3].Find("LabelLevel")));

			// the first type's tab lists its two; level 太极拳 up there: the three others are offered; feed 凌波步 and 吐纳法
			Click(Panel.Find("wuxuePanel/Tab/1"));
			Assert.False(Panel.Find("wuxuePanel/DraggablePanel0").gameObject.activeSelf);
			cards = Cards(1);
			Assert.Equal(2, cards.Count);
			Assert.Contains("降龙掌", Label(cards[1].Find("LabelName")));
			// a card's find button shows the skill's tip, whose 升级 opens the level-up page
			Click(cards[0].Find("equipCao/ButtonFind"));
			Assert.True(Tips.Instance.gameObject.activeSelf);
			Assert.Contains("太极拳", Label(Tips.Instance.commonObj.transform.Find("LabelName")));
			Click(Tips.Instance.oneObj.transform.Find("Button"));
			Assert.Equal("1", Label(Panel.Find("upgrade1Panel/Label2")));
			// the page shows the silver held and the level-up's cost (JiNengConfigData shenJia 100;20 at level 1), which it takes
			Assert.Equal("5000", Label(Panel.Find("upgrade1Panel/Label1")));
			// Cost at level 1: 100 + 20 × 1 = 120.
			Assert.Equal("120", Label(Panel.Find("upgrade1Panel/1/Label8")));
			List<Transform> feed = Feed();
			Assert.Equal(3, feed.Count);
			foreach (Transform item in feed)
				if (!Label(item.Find("Name")).Contains("降龙掌")) Click(item.Find("Checkbox"));
			Click(Panel.Find("upgrade1Panel/1/ButtonLevel"));
			RunUntil(() => Label(Panel.Find("upgrade1Panel/Label2")) == "2");

			Assert.Equal("2", Label(Panel.Find("upgrade1Panel/Label2")));
			Assert.Equal("1", Label(Panel.Find("upgrade1Panel/2/Label7")));
			Assert.Equal("2", Label(Panel.Find("upgrade1Panel/2/Label8")));
			// 5000 − 120 = 4880 silver left after the level-up.
			Assert.Equal("4880", Label(Panel.Find("upgrade1Panel/Label1")));
			// Cost at level 2: 100 + 20 × 2 = 140.
			Assert.Equal("140", Label(Panel.Find("upgrade1Panel/1/Label8")));
			// One more frame before the offer list is read again, so it no longer holds the two
			// fed skills.
			Frame.Run();
			feed = Feed();
			Assert.Single(feed);
			Assert.Contains("降龙掌", Label(feed[0].Find("Name")));
			// Four skills less the two fed leaves two.
			Assert.Equal(2, School.skillList.Count);
			// continue: the level page again; a box ticked and cancelled leaves nothing fed
			Click(Panel.Find("upgrade1Panel/2/ButtonJiXu"));
			Assert.True(Panel.Find("upgrade1Panel/1").gameObject.activeSelf && !Panel.Find("upgrade1Panel/2").gameObject.activeSelf);
			Click(feed[0].Find("Checkbox"));
			Assert.Equal("28%", Label(Panel.Find("upgrade1Panel/1/Label7")));
			Click(Panel.Find("upgrade1Panel/1/ButtonCancel"));
			Assert.Equal("0%", Label(Panel.Find("upgrade1Panel/1/Label7")));
			Assert.False(feed[0].Find("Checkbox").GetComponent<UICheckbox>().isChecked);

			// back to the list, then the panel's close shows the main UI again
			Click(Panel.Find("upgrade1Panel/wuxuePanel"));
			Assert.True(Panel.Find("wuxuePanel").gameObject.activeSelf);
			Click(Panel.Find("wuxuePanel/ButtonClose"));
			Assert.True(RunUntil(() => Head.gameObject.activeSelf));
		}

		[Fact]
		public void LevellingWithNothingFedIsRefused() {
			Open();
			Click(Cards()[0].Find("upgrade1Panel"));
			Click(Panel.Find("upgrade1Panel/1/ButtonLevel"));
			Assert.Equal("亲，请先选择消耗的忍术!", Notice);
			// A second is given for any level-up to show. The level stays 1 and all four skills
			// remain.
			Frame.RunFor(1);
			Assert.Equal("1", Label(Panel.Find("upgrade1Panel/Label2")));
			Assert.Equal(4, School.skillList.Count);
		}
	}
}
