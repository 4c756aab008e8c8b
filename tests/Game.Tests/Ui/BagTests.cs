using System;
using game.model.vo.goods;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// The bag (packageUI) opened from the main UI's bottom-right menu; goods used through its buttons.
	[Collection("Engine")]
	public class BagTests : IDisposable
	{
		/// <summary>
		/// Each test gets a fresh session; Dispose ends it, so no bag state carries over between
		/// tests.
		/// </summary>
		readonly GameSession session = new GameSession();

		public void Dispose() { session.Dispose(); }

		static Transform Bag { get { return PackageControl.Instance.transform; } }

		static void OpenBag() {
			Click(MainUICtroler.instance.panels[4].transform.Find("Panel/packageUI"));
			RunUntil(() => PackageControl.Instance != null);
		}

		// The bag's slot that shows the goods, or null.
		static Transform Slot(int goodsId) {
			// Each page of the grid holds four slots, PackageAboutUI_0 to PackageAboutUI_3.
			foreach (Transform page in Bag.Find("xingnangPanel/DraggablePanel/Grid"))
				for (int i = 0; i < 4; i++) {
					Transform slot = page.Find("PackageAboutUI_" + i);
					GoodsVO vo = slot.GetComponent<GUIItem>().GameProperty as GoodsVO;
					// A slot counts only while its info shows. An empty frame hides its info, so a
					// slot still holding the goods but hidden is passed over.
					if (vo != null && vo.id == goodsId && slot.Find("info").gameObject.activeSelf) return slot;
				}
			return null;
		}

		/// <summary>
		/// This throws when the goods has no shown slot, so check Slot for null first where the
		/// goods may be gone.
		/// </summary>
		static string Count(int goodsId) { return Label(Slot(goodsId).Find("info/LabelNumber2")); }

		static void Use(int goodsId) {
			Click(Slot(goodsId).Find("info/ButtoUseing"));
		}

		[Fact]
		public void UsingNoodlesFromTheBagLowersTheirCountAndRaisesTheStamina() {
			LogInAsHero();
			OpenBag();
			Assert.Equal("3", Count(13000005));
			// five goods: the second page's last slot is an empty frame
			Assert.False(Bag.Find("xingnangPanel/DraggablePanel/Grid/PackageListitem_1/PackageAboutUI_3/info").gameObject.activeSelf);
			Use(13000005);
			// Waits for both the label and the school's stamina, so the head shows the same 50
			// when the bag closes.
			RunUntil(() => Count(13000005) == "2" && School.tiLi == 50);
			Assert.Equal("2", Count(13000005));
			// back on the main UI the head shows the stamina
			Click(Bag.Find("xingnangPanel/ButtonClose"));
			RunUntil(() => PackageControl.Instance == null);
			Assert.StartsWith("50/", Label(Head.Find("Label3")));
		}

		[Fact]
		public void UsingTheLastYuanQiDanRemovesItFromTheBagAndRaisesTheYuanQi() {
			LogInAsHero();
			OpenBag();
			Use(13000006);
			// Each use adds 10 yuan qi: 20 after the first, 30 after the last.
			RunUntil(() => Count(13000006) == "1" && School.yuanQi == 20);
			Use(13000006);
			RunUntil(() => Slot(13000006) == null && School.yuanQi == 30);
			Assert.Null(Slot(13000006));
			Assert.Equal(30, School.yuanQi);
			Assert.Null(School.getGoodsByGoodsId(13000006));
			// Using the other goods leaves the noodles at 3.
			Assert.Equal("3", Count(13000005));
		}

		[Fact]
		public void UsingAgainWhenNoneIsLeftShowsTheNotEnoughToastAndChangesNothing() {
			LogInAsHero();
			OpenBag();
			Use(13000006);
			RunUntil(() => Count(13000006) == "1");
			// a second tap on the last one before the bag has caught up: the server has none left
			Transform last = Slot(13000006);
			// Two uses are sent with no frame run between them, so the second reaches the server
			// after the last one is spent.
			Use(13000006);
			Click(last.Find("info/ButtoUseing"));
			RunUntil(() => SystemInfoControl.Instance.gameObject.activeSelf && Notice == "物品不足");
			Assert.Equal("物品不足", Notice);
			Assert.Null(Slot(13000006));
			// The refused use leaves the yuan qi at the 30 the first two uses made.
			Assert.Equal(30, School.yuanQi);
		}

		[Fact]
		public void AGoodsTipOpensFromItsSlotAndAGiftUsedGrantsItsContents() {
			// men's bag holds the meridian reset stone and a 中经验丹, a gift of 1000 silver and 2 noodles
			LogIn("men", "123456", "少林派");
			OpenBag();
			Assert.Equal("1", Count(11000011));
			// the slot's find button opens the item's tip
			Click(Slot(11000014).Find("info/equipCao/ButtonFind"));
			Assert.True(Tips.Instance.gameObject.activeSelf);
			Assert.Contains("中经验丹", Label(Tips.Instance.commonObj.transform.Find("LabelName")));
			Click(Tips.Instance.transform.Find("ButtonClose"));
			Assert.False(Tips.Instance.gameObject.activeSelf);
			// used from its tip's button, the gift shows its contents; taken, they are in the bag and the school
			Click(Slot(11000014).Find("info/equipCao/ButtonFind"));
			Transform use = Tips.Instance.oneObj.transform.Find("Button");
			Assert.True(use.gameObject.activeInHierarchy);
			Click(use);
			Transform gift = null;
			RunUntil(() => (gift = GiftBagControl.Instance.transform.Find("TipsGift(Clone)")) != null);
			Transform grid = gift.Find("Panel/UIGrid");
			// The gift's items are named by goods id, in this order.
			Assert.Equal(new[] { "13000002", "13000005" }, new[] { grid.GetChild(0).name, grid.GetChild(1).name });
			// an item of the gift opens its tip, with only a close (not the bag's 使用), closed back to the gift
			Click(grid.GetChild(1));
			Assert.True(Tips.Instance.gameObject.activeSelf);
			Assert.Contains("拉面", Label(Tips.Instance.commonObj.transform.Find("LabelName")));
			// The tip's single button is the same one that used the gift; for a gift's item it
			// reads 关闭 instead.
			Assert.True(use.gameObject.activeInHierarchy);
			Assert.Equal("关闭", Label(use.Find("Label")));
			Click(use);
			Assert.False(Tips.Instance.gameObject.activeSelf);
			Assert.True(gift.gameObject.activeInHierarchy);
			Click(gift.Find("ButtonUpgrade"));
			// 6000 is the school's silver with the gift's 1000 added. The noodles now have a slot,
			// and the used gift has none.
			RunUntil(() => School.money == 6000 && Slot(13000005) != null && Slot(11000014) == null);
			Assert.Equal("2", Count(13000005));
			Assert.Null(Slot(11000014));
			Click(Bag.Find("xingnangPanel/ButtonClose"));
			RunUntil(() => PackageControl.Instance == null);
			Assert.Equal("银币：6000", Label(Mount.Find("money")));
		}

		[Fact]
		public void AServerNoticeShowsItsText() {
			LogInAsHero();
			// The server pushes the notice unasked; no tap leads to it.
			StandIn.BagReplies.SendNotice(session.Servers, "今晚八点停服维护");
			RunUntil(() => SystemInfoControl.Instance.gameObject.activeSelf && Notice == "今晚八点停服维护");
			Assert.Equal("今晚八点停服维护", Notice);
		}
	}
}
