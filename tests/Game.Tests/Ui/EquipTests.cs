using System;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// The equipment screen (equipUI) opened from the main UI: selling through the confirm dialog, levelling up, rebuilding and forging in the forge panel.
	[Collection("Engine")]
	public class EquipTests : IDisposable
	{
		readonly GameSession session = new GameSession();

		public void Dispose() { session.Dispose(); }

		// The main UI's "Shiji/equipUI" button; the list shows 青钢剑 (quality 3), 布衣, 铁剑.
		static void OpenEquipUI() {
			LogInAsHero();
			Click(MainUICtroler.instance.panels[2].transform.Find("equipUI"));
			RunUntil(() => EquipControl.Instance != null);
		}

		/// <summary>
		/// i counts from 0 in the list's order, which closes up when an item is sold.
		/// </summary>
		static Transform Item(int i) { return EquipControl.Instance.uiGrid.Find("EquipListitem_0/EquipAboutUI_" + i + "/info"); }

		// An item's forge button opens the forge panel on it.
		static Transform Forge(int i) {
			Click(Item(i).Find("forgePanel"));
			return EquipControl.Instance.transform.Find("forgePanel");
		}

		[Fact]
		public void LevellingAnItemUpTakesTheMoneyAndShowsTheNewLevel() {
			OpenEquipUI();
			Assert.Contains("铁剑", Label(Item(2).Find("LabelName")));
			Transform forge = Forge(2);
			Assert.Equal("1级", Label(forge.Find("LabelLevel")));
			// The cost: 5000 - 100 leaves 4900 after the level-up.
			Assert.Equal("100", Label(forge.Find("qianghua/LabelMoney")));
			Assert.Equal("武功+20\n", Label(forge.Find("qianghua/LabelAttr")));
			Assert.Equal("武功+22\n", Label(forge.Find("qianghua/LabelNextAttr")));

			Click(forge.Find("qianghua/ButtonQiangHua"));
			Assert.True(RunUntil(() => Label(forge.Find("LabelLevel")) == "2级"));
			Assert.Equal("2级", Label(Item(2).Find("LabelLevel")));
			// the next level's attribute is its own now, and the next grows by 成长 2
			Assert.Equal("武功+22\n", Label(forge.Find("qianghua/LabelAttr")));
			Assert.Equal("武功+24\n", Label(forge.Find("qianghua/LabelNextAttr")));
			Assert.Equal("22", Label(Item(2).Find("LabelNumber1")));
			// RunUntil's result is not asserted here; the next line fails if the money never
			// arrives.
			RunUntil(() => School.money == 4900);
			Assert.Equal(4900, School.money);
		}

		[Fact]
		public void ALevelUpWithoutTheMoneyIsRefusedAndTheLevelStays() {
			OpenEquipUI();
			Transform forge = Forge(0);
			Assert.Equal("3级", Label(forge.Find("LabelLevel")));
			Click(forge.Find("qianghua/ButtonQiangHua"));
			Assert.True(RunUntil(() => SystemInfoControl.Instance.gameObject.activeSelf));
			Assert.Equal("银币不足", Notice);
			Assert.Equal("3级", Label(forge.Find("LabelLevel")));
			// The refused level-up spends nothing.
			Assert.Equal(5000, School.money);
		}

		[Fact]
		public void SellingAnItemRemovesItFromTheListAndRaisesTheMoney() {
			OpenEquipUI();
			Click(Item(1).Find("Box"));
			Click(Tips.Instance.twoObj.transform.Find("Button1"));
			Transform confirm = TanChuKuangControl.Instance.transform.Find("sellEquipTips(Clone)");
			Assert.Contains("布衣", Label(confirm.Find("Name")));
			// 800 for 布衣: 5000 + 800 = 5800.
			Assert.Equal("800", Label(confirm.Find("yinliang")));
			Click(confirm.Find("ButtonConfirm"));

			// The list closes up: three items become two, so the third slot is hidden.
			Assert.True(RunUntil(() => !Item(2).gameObject.activeSelf));
			Assert.Contains("青钢剑", Label(Item(0).Find("LabelName")));
			Assert.Contains("铁剑", Label(Item(1).Find("LabelName")));
			// 布衣's own id is 2; 铁剑's is 1, as the rebuild test reads it.
			Assert.False(School.equipList.ContainsKey(2));
			RunUntil(() => School.money == 5800);
			// back to the main UI (the screen's close button): the money label shows the price paid
			Click(EquipControl.Instance.transform.Find("ButtonClose"));
			Frame.Run();
			Assert.Equal("银币：5800", Label(Mount.Find("money")));
		}

		// 铁剑's rebuild gives 武功+5 in place of 防御+3 (accounts.json "rebuild").
		[Fact]
		public void ARebuildShowsTheNewAppendedAttributes() {
			OpenEquipUI();
			Transform forge = Forge(2);
			Assert.Equal("防御+3\n", Label(forge.Find("chongzhu/LabelAttr")));
			Click(forge.Find("chongzhu/ButtonChongZhu"));
			Assert.True(RunUntil(() => Label(forge.Find("chongzhu/LabelAttr")) == "武功+5\n"));
			Assert.Equal("wuGong", School.equipList[1].listAppend[0].typeAttr);
		}

		// 铁剑's forge makes another 铁剑 (accounts.json "forge").
		[Fact]
		public void ForgingAddsTheNewItemToTheList() {
			OpenEquipUI();
			Transform forge = Forge(2);
			Click(forge.Find("ButtonDaZao"));
			// Three items plus the forged one.
			Assert.True(RunUntil(() => School.equipList.Count == 4));
			Click(forge.Find("ButtonReturn"));
			// the screen opened again lists it
			Click(EquipControl.Instance.transform.Find("ButtonClose"));
			Frame.Run();
			Click(MainUICtroler.instance.panels[2].transform.Find("equipUI"));
			// The name label is checked too, since the slot can be shown before it is filled.
			Assert.True(RunUntil(() => Item(3).gameObject.activeSelf && Label(Item(3).Find("LabelName")) != ""));
			Assert.Contains("铁剑", Label(Item(2).Find("LabelName")));
			Assert.Contains("铁剑", Label(Item(3).Find("LabelName")));
			// the clothes tab lists only 布衣
			Click(EquipControl.Instance.transform.Find("equipPanel/Tab/2"));
			Assert.True(RunUntil(() => Label(Item(0).Find("LabelName")).Contains("布衣")));
			Assert.Equal(1, EquipControl.Instance.uiGrid.Find("EquipListitem_0").childCount);
		}
	}
}
