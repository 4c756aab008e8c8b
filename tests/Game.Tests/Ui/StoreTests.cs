/*
 * Tests of the store's goods, gifts and recruit tabs and of the VIP screen. Each opens its screen
 * by a click, waits with RunUntil for the server's list or reply to show, and then checks labels
 * against School's yuanBao, goods, disciples and soul stones. The hero starts with 200 yuanbao, so
 * prices show up as differences from 200. The recharge test also reads and changes the server's
 * own order record, since no payment arrives by itself.
 */
using System;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// The store (StoreUI) from the main UI's StoreUI button; VipUI from the head's VIP button, its recharge list and the month card.
	[Collection("Engine")]
	public class StoreTests : IDisposable
	{
		readonly GameSession session = new GameSession();

		public void Dispose() { session.Dispose(); }

		/// <summary>
		/// Both properties dereference the singleton, so they are used only after a RunUntil has
		/// seen the instance exist.
		/// </summary>
		static Transform Store { get { return StoreControl.Instance.transform; } }
		static Transform Vip { get { return VipControl.Instance.transform; } }

		// The store's goods tab, with the list the server sent.
		static void OpenStoreTab() {
			LogInAsHero();
			// panels is searched by GameObject name for the store's entry.
			Click(MainUICtroler.instance.panels.Find(p => p.name == "StoreUI").transform);
			RunUntil(() => StoreControl.Instance != null);
			Click(Store.Find("Tab/StorePanel"));
			// The goods tab is filled from the server's list; the helper waits until the grid has
			// its four rows. The wait's result is not asserted.
			RunUntil(() => Store.Find("StorePanel/DraggablePanel/UIGrid").childCount == 4);
		}

		// The goods' buy button, then the number box's OK (one of it).
		static void Buy(int spId) {
			// Grid rows are named by their shop id. ButtonBuy opens the NumberTips box, whose OK
			// confirms the quantity.
			Click(Store.Find("StorePanel/DraggablePanel/UIGrid/" + spId + "/ButtonBuy"));
			Click(Store.Find("StorePanel/NumberTips/ButtonOk"));
		}

		// A recharge offer the list made (the grid's own child, not one made on demand).
		static Transform Offer(int i) {
			// Only direct children of the recharge grid named "Item" + i are matched, so Offer(1)
			// looks for "Item1". It stays null until the list is built, which lets it serve as a
			// wait condition.
			foreach (Transform t in Vip.Find("VipChongzhiPanel/DraggablePanel/UIGrid")) if (t.name == "Item" + i) return t;
			return null;
		}

		static int Goods(int id) {
			// Returns the num of the first bag entry with that goods id, or 0 when there is none,
			// as for goods never bought.
			foreach (game.model.vo.goods.GoodsVO g in School.goodsList.Values) if (g.id == id) return g.num;
			return 0;
		}

		[Fact]
		public void BuyingNoodlesLowersTheYuanBaoByTheirPriceAndAddsThemToTheBag() {
			OpenStoreTab();
			Transform noodles = Store.Find("StorePanel/DraggablePanel/UIGrid/1");
			Assert.Equal("20", Label(noodles.Find("jiage2/LabelNumber1")));
			Assert.Equal("200", Label(Store.Find("Label")));
			Buy(1);
			// Row 1 costs 20, so one bought leaves 200 − 20 = 180. The bag's noodles go from 3 to
			// 4.
			RunUntil(() => Label(noodles.Find("Label2")) == "4" && Label(Store.Find("Label")) == "180");
			Assert.Equal("180", Label(Store.Find("Label")));
			Assert.Equal(4, Goods(13000005));
			Assert.Equal(180, School.yuanBao);
			Assert.Contains("拉面", Label(Store.Find("BuySuccessTips/Label")));
		}

		[Fact]
		public void TooLittleYuanBaoShowsTheRechargePromptAndBuysNothing() {
			OpenStoreTab();
			// Row 2's price is more than the 200 held, so the refusal Notice comes and neither the
			// balance nor the bag changes.
			Buy(2);
			RunUntil(() => SystemInfoControl.Instance.gameObject.activeSelf && Notice == "元宝不足，请前往充值");
			Assert.Equal("元宝不足，请前往充值", Notice);
			Assert.Equal("200", Label(Store.Find("Label")));
			Assert.Equal(0, Goods(13000007));
		}

		[Fact]
		public void AVipItemBelowItsLevelIsRefused() {
			OpenStoreTab();
			Click(Store.Find("StorePanel/DraggablePanel/UIGrid/3/ButtonBuy"));
			// The VIP check refuses before the number box opens, so NumberTips stays hidden and
			// the count stays at 2.
			Assert.Equal("需要达到VIP1可购买此物品", Notice);
			Assert.False(Store.Find("StorePanel/NumberTips").gameObject.activeSelf);
			Frame.RunFor(0.5f);
			Assert.Equal(2, Goods(13000006));
			Assert.Equal(200, School.yuanBao);
		}

		[Fact]
		public void TheRecruitHallsFreeDrawsAddADiscipleOrSoulStonesAndAPaidDrawTakesItsPrice() {
			LogInAsHero();
			Click(MainUICtroler.instance.panels.Find(p => p.name == "StoreUI").transform);
			// The free-draw label carries a colour prefix; 3/3 means all free draws remain. Label5
			// shows the paid price, 100.
			RunUntil(() => StoreControl.Instance != null && Label(Store.Find("RecruitPanel/Label1")) == "[238e23]3/3");
			Assert.Equal("100", Label(Store.Find("RecruitPanel/Label5")));
			Click(Store.Find("RecruitPanel/ButtonRecruit1"));
			// The first free draw adds disciple 10003, lowers the free count to 2/3 and leaves
			// yuanBao at 200.
			RunUntil(() => School.diZiList.ContainsKey(10003) && Store.gameObject.activeSelf && Label(Store.Find("RecruitPanel/Label1")) == "[238e23]2/3");
			Assert.True(School.diZiList.ContainsKey(10003));
			Assert.Equal(200, School.yuanBao);
			// the second draw is free too; the disciple it gives is there already: soul stones instead, and a wait before the next free one
			Click(Store.Find("RecruitPanel/ButtonRecruit2"));
			RunUntil(() => School.hunPoList[10001].num == 40 && Store.gameObject.activeSelf && Label(Store.Find("RecruitPanel/Label2")).EndsWith("后可免费招募"));
			// The pattern accepts 01:00:00 or any 00:59:xx, since some seconds may pass before the
			// label is read.
			Assert.Matches("^(01:00:00|00:59:[0-5][0-9])后可免费招募$", Label(Store.Find("RecruitPanel/Label2")));
			Assert.Equal(200, School.yuanBao);
			// while it waits the draw costs its price
			Click(Store.Find("RecruitPanel/ButtonRecruit2"));
			// The paid draw costs 100, so 200 − 100 = 100. It also brings disciple 10003's soul
			// stones to 22.
			RunUntil(() => Label(Store.Find("Label")) == "100" && Store.gameObject.activeSelf);
			Assert.Equal(100, School.yuanBao);
			Assert.Equal(22, School.hunPoList[10003].num);
		}

		[Fact]
		public void AOneTimeGiftBoughtForItsDiscountPriceShowsBought() {
			LogInAsHero();
			Click(MainUICtroler.instance.panels.Find(p => p.name == "StoreUI").transform);
			RunUntil(() => StoreControl.Instance != null);
			Click(Store.Find("Tab/GiftsPanel"));
			RunUntil(() => Store.Find("GiftsPanel/DraggablePanel/UIGrid").childCount == 1);
			Transform gift = Store.Find("GiftsPanel/DraggablePanel/UIGrid/11");
			// Gift 11's discount price is 60: 200 − 60 = 140, and it adds 10 of goods 11000015.
			Assert.Equal("60", Label(gift.Find("ItemBuy/jiage1/LabelNumber2")));
			Click(gift.Find("ItemBuy/ButtonBuy"));
			RunUntil(() => Goods(11000015) == 10 && Label(Store.Find("Label")) == "140");
			Assert.Equal(10, Goods(11000015));
			Assert.Equal("140", Label(Store.Find("Label")));
			// its one buy used, it shows bought
			RunUntil(() => Store.Find("GiftsPanel/DraggablePanel/UIGrid").childCount == 1);
			Assert.True(Store.Find("GiftsPanel/DraggablePanel/UIGrid/11/ItemBuyed").gameObject.activeSelf);
			Assert.False(Store.Find("GiftsPanel/DraggablePanel/UIGrid/11/ItemBuy").gameObject.activeSelf);
		}

		[Fact]
		public void VipUiBuysTheGiftOfALevelReachedAndNotOfTheNext() {
			LogInAsHero();
			Click(Head.Find("ButtonVip"));
			RunUntil(() => VipControl.Instance != null);
			Transform grid = Vip.Find("VipPrivilegePanel/DraggablePanel/UIGrid");
			// Two privilege rows, vip_0 and vip_1. At VIP level 0, only vip_0 offers its buy
			// button.
			Assert.Equal(2, grid.childCount);
			Assert.Equal("100", Label(Vip.Find("Number")));
			Assert.False(grid.Find("vip_1/Tab/ButtonBuy").gameObject.activeSelf);
			Assert.Equal("10", Label(grid.Find("vip_0/Label4")));
			Click(grid.Find("vip_0/Tab/ButtonBuy"));
			RunUntil(() => grid.Find("vip_0/Tab/ButtonBuyed2").gameObject.activeSelf);
			Assert.False(grid.Find("vip_0/Tab/ButtonBuy").gameObject.activeSelf);
			// vip_0's gift costs 10, so 200 − 10 = 190, and it adds one noodle to the three held.
			Assert.Equal(190, School.yuanBao);
			Assert.Equal(4, Goods(13000005));
		}

		[Fact]
		public void ARechargeFromVipUiPaysNothingUntilATestMarksTheOrderPaid() {
			LogInAsHero();
			Click(Head.Find("ButtonVip"));
			RunUntil(() => VipControl.Instance != null);
			// The sprite named "41" shows level 0; after the payment it is "32", for level 1.
			Assert.Equal("41", Vip.Find("CurrentLevel").GetComponent<UISprite>().spriteName);
			Click(Vip.Find("ButtonChongzhi"));
			RunUntil(() => Offer(1) != null);
			Assert.Equal("30(月卡)", Label(Offer(1).Find("Button/Label")));
			Click(Offer(1).Find("Button"));
			StandIn.StoreState store = session.Servers.Accounts.Find("hero").school.store;
			// Clicking the offer makes the server record one order, read directly from the hero
			// account's store state.
			RunUntil(() => store.orders.Count == 1);
			// the payment SDK stand-in pays nothing
			Frame.RunFor(1);
			// A second later the order is still unpaid: no yuanbao or VIP level arrives without
			// MarkPaid.
			Assert.False(store.orders[0].paid);
			Assert.Equal(200, School.yuanBao);
			Assert.Equal(0, School.vipLvl);
			// the test marks the order paid: the server's pushes raise the yuanbao and the VIP level, and the card shows bought
			Assert.True(StandIn.StoreReplies.MarkPaid(session.Servers, store.orders[0].no));
			RunUntil(() => School.vipLvl == 1 && Vip.Find("CurrentLevel").GetComponent<UISprite>().spriteName == "32"
				&& Offer(1) != null && Label(Offer(1).Find("Button/Label")) == "30");
			Assert.Equal(500, School.yuanBao);
			Assert.Equal(1, School.vipLvl);
			Assert.Equal("32", Vip.Find("CurrentLevel").GetComponent<UISprite>().spriteName);
			Assert.Equal("30", Label(Offer(1).Find("Button/Label")));
		}
	}
}
