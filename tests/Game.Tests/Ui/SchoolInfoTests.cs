using System;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// The school panel opened from the main UI's head; the change of name and the stamina refill through the confirm dialog.
	[Collection("Engine")]
	public class SchoolInfoTests : IDisposable
	{
		readonly GameSession session = new GameSession();

		public void Dispose() { session.Dispose(); }

		static Transform Panel { get { return Child(GUIManage.Instance.transform, "mengpaixinxiUI(Clone)"); } }
		// the confirm dialog (TanChuKuangControl) holds the open tip
		static Transform Dialog { get { return Child(TanChuKuangControl.Instance.transform, "TipsChangeName(Clone)"); } }

		// A child that is there (Find would make a missing one under a placeholder).
		static Transform Child(Transform t, string name) {
			// Only direct children are searched, and null comes back when none has the name, so
			// Assert.Null can tell that a panel has closed.
			foreach (Transform c in t) if (c.name == name) return c;
			return null;
		}

		// Logs in, opens the school panel from the head; it asks the server for its times (OPENSCHOOLINFOPANEL).
		void OpenSchoolPanel() {
			LogInAsHero();
			Click(Head);
			Assert.NotNull(Panel);
			// This is read before any frame runs, while the label still holds the time the server
			// sent.
			Assert.Equal("00:01:00", Label(Panel.Find("Info/LabelNB2")));	// seconds to full stamina
			Frame.RunFor(0.5f);
		}

		// The rename button opens the dialog; a frame later its input (SensitiveScreen) has started.
		void OpenRenameDialog() {
			Click(Panel.Find("Info/ButtonRename"));
			Frame.Run();
			Assert.NotNull(Dialog);
		}

		[Fact]
		public void TheSchoolPanelShowsTheSchoolAndANewNameReplacesTheOld() {
			OpenSchoolPanel();
			Assert.Equal("逍遥派", Label(Panel.Find("Info/LabelName")));
			Assert.Equal("3", Label(Panel.Find("Info/LabelLevel2")));
			Assert.Equal("5000", Label(Panel.Find("Info/LabelNumber1")));
			Assert.Equal("200", Label(Panel.Find("Info/LabelNumber2")));
			Assert.StartsWith("30/", Label(Panel.Find("Info/tili")));
			// a slot beyond the school level's disciples tells the level it opens at
			Click(Panel.Find("DiZiList/item6"));
			Assert.Equal("12级开启", Notice);

			OpenRenameDialog();
			Transform input = Dialog.Find("Input");
			Assert.NotEqual("", input.GetComponent<UIInput>().text);	// a name from MingZiConfigData
			Type(input, "慕容云天");
			Click(Dialog.Find("ButtonConfirm"));
			// The new name reaches the label only after the server answers, so frames run until it
			// shows.
			Assert.True(RunUntil(() => Label(Panel.Find("Info/LabelName")) == "慕容云天"));
			Assert.Equal("慕容云天", School.campName);
			Assert.Equal("更名成功", Notice);
			Assert.Null(School.getGoodsByGoodsId(11000021));	// the 更名令 is used up
			// the panel's close: the main UI's head shows the new name
			Click(Panel.Find("ButtonClose"));
			Frame.Run();
			Assert.Null(Panel);
			Assert.Equal("慕容云天", Label(Head.Find("name1")));
		}

		// The stamina "+" opens the noodle dialog (TanChuKuangControl, TiLiBuZu): its tip NumTips.
		Transform OpenNoodleDialog() {
			Click(Panel.Find("Info/Button2+"));
			Frame.Run();
			Transform tips = Child(TanChuKuangControl.Instance.transform, "NumTips(Clone)");
			Assert.NotNull(tips);
			return tips;
		}

		[Fact]
		public void ANoodleFromTheBagRefillsStaminaThroughTheDialog() {
			OpenSchoolPanel();
			Transform tips = OpenNoodleDialog();
			Assert.Equal("今日剩余使用次数：2", Label(tips.Find("Label2")));
			Assert.Equal("拥有：3", Label(tips.Find("GameObject1/Label3")));
			Click(tips.Find("ButtonUseing"));
			Assert.True(RunUntil(() => Label(Panel.Find("Info/tili")).StartsWith("50/")));
			Assert.Equal(2, School.getGoodsByGoodsId(13000005).num);
			Assert.Equal(1, School.hasChickenNum);
			// the panel's VIP button opens the VIP screen in its place
			Click(Panel.Find("ButtonVip"));
			Assert.True(RunUntil(() => VipControl.Instance != null && Panel == null));
		}

		[Fact]
		public void WithNoUsesLeftTodayTheUseButtonIsGrey() {
			OpenSchoolPanel();
			// Two uses from 3 noodles with two uses left today: stamina goes 30 → 50 → 70 and
			// noodles go 3 → 1.
			for (int i = 0; i < 2; i++) {
				Click(OpenNoodleDialog().Find("ButtonUseing"));
				// After the first use (i 0) one use is left, and after the second (i 1) none.
				Assert.True(RunUntil(() => School.hasChickenNum == 1 - i));
				Frame.RunFor(0.5f);
			}
			Transform tips = OpenNoodleDialog();
			Assert.Equal("今日剩余使用次数：0", Label(tips.Find("Label2")));
			Assert.Equal("anniu-Gray", tips.Find("ButtonUseing/Background").GetComponent<UISprite>().spriteName);
			// A click on the grey button changes nothing: stamina stays at 70 and one noodle stays
			// in the bag.
			Click(tips.Find("ButtonUseing"));
			Frame.RunFor(1);
			Assert.StartsWith("70/", Label(Panel.Find("Info/tili")));
			Assert.Equal(1, School.getGoodsByGoodsId(13000005).num);
		}

		[Fact]
		public void WithNoYuanQiPillTheDialogSellsOneAtTheShopsPrice() {
			// men has no pill: the yuanqi "+" dialog prices one as ShopConfigData does, and its button buys and uses it
			LogIn("men", "123456", "少林派");
			Click(Head);
			Click(Panel.Find("Info/Button1+"));
			Frame.Run();
			Transform tips = Child(TanChuKuangControl.Instance.transform, "NumTips(Clone)");
			Assert.Equal("30", Label(tips.Find("GameObject2/Label4")));
			Click(tips.Find("ButtonUseing"));
			// The price of 30 comes out of 100 yuanbao, leaving 70.
			Assert.True(RunUntil(() => School.yuanBao == 70 && School.yuanQi == 20));
		}

		[Fact]
		public void ANameWithASensitiveWordIsRefusedBeforeSending() {
			OpenSchoolPanel();
			OpenRenameDialog();
			// typed and submitted: the input (SensitiveScreen.InputAdd) hides the word
			Transform input = Dialog.Find("Input");
			Type(input, "混蛋门");
			// The input's handler is reached by name, as its submit would call it, so the word is
			// starred before the confirm is clicked.
			input.gameObject.SendMessage("InputAdd", "混蛋门");
			Assert.Equal("**门", input.GetComponent<UIInput>().text);
			Click(Dialog.Find("ButtonConfirm"));
			Assert.Equal("亲，队伍名有敏感字或*，请重新输入!", Notice);
			// A second of frames shows the name was never sent: the name is as before and the
			// single rename item is still there.
			Frame.RunFor(1);
			Assert.Equal("逍遥派", School.campName);
			Assert.Equal("逍遥派", Label(Panel.Find("Info/LabelName")));
			Assert.Equal(1, School.getGoodsByGoodsId(11000021).num);
		}
	}
}
