using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// The line-up and the formations, opened from the main UI's Shiji/Manoeuver button.
	[Collection("Engine")]
	public class ZhenFaTests : IDisposable
	{
		readonly GameSession session = new GameSession();

		public void Dispose() { session.Dispose(); }

		/// <summary>
		/// Null while the screen is not under GUIManage; the waits below rely on that.
		/// </summary>
		static Transform Screen { get { return GUIManage.Instance.transform.Find("Manoeuver(Clone)"); } }

		static void OpenManoeuver() {
			LogInAsHero();
			Click(MainUICtroler.instance.panels[2].transform.Find("Manoeuver"));
			RunUntil(() => ManoeuverControl.Instance != null);
			// A frame passes after the instance appears and before the slots are read.
			Frame.Run();
		}

		[Fact]
		public void ADiscipleDraggedOntoAnotherSlotShowsThereAndInTheLineUp() {
			OpenManoeuver();
			Transform left = Screen.Find("BuZhen/Left");
			Assert.Contains("张无忌", Label(left.Find("1/Label")));
			Assert.Equal("2100", Label(Screen.Find("BuZhen/shenjia")));

			// the drop: disciple 1's item let go over slot 2's item
			left.Find("2/Item").gameObject.SendMessage("OnDrop", left.Find("1/Item").gameObject);
			RunUntil(() => School.locDic[2] == 10001);

			Assert.Equal(10001, School.locDic[2]);
			// The drop swaps the two: 10002 moves to slot 1.
			Assert.Equal(10002, School.locDic[1]);
			Assert.Contains("张无忌", Label(left.Find("2/Label")));
			Assert.Contains("赵敏", Label(left.Find("1/Label")));
			// the help page; its back shows the line-up again
			Click(Screen.Find("BuZhen/ButtonHelp"));
			Transform help = GUIManage.Instance.transform.Find("SetUpUI(Clone)");
			Assert.Equal("布阵", Label(help.Find("Helper/Title")));
			// The help page hides the line-up until its back button is clicked.
			Assert.False(Screen.gameObject.activeSelf);
			Click(help.Find("Helper/ButtonBack"));
			Assert.True(Screen.gameObject.activeSelf);
			// the line-up's close shows the main UI again
			Click(Screen.Find("BuZhen/Close"));
			Assert.True(RunUntil(() => Head.gameObject.activeSelf));
		}

		[Fact]
		public void ADisciplePlacedInAnEmptySlotRaisesTheShenjiaByItsWorth() {
			// zhen: 张无忌 (1200) in the line-up, 杨逍 (800) out of it, slot 2 empty
			LogIn("zhen", "123456", "昆仑派");
			Assert.Equal("出战：1/4", Label(Mount.Find("chuzhan")));
			Click(MainUICtroler.instance.panels[2].transform.Find("Manoeuver"));
			RunUntil(() => ManoeuverControl.Instance != null);
			Frame.Run();
			Assert.Equal("1200", Label(Screen.Find("BuZhen/shenjia")));

			// the empty slot opens the disciples out of the line-up; 上阵 on 杨逍
			Click(Screen.Find("BuZhen/Left/2"));
			Assert.False(Screen.Find("BuZhen").gameObject.activeSelf);
			Transform first = GUIManage.Instance.transform.Find("DiZiHuanrenUI(Clone)/Panel/DiZiList/dizihuanrenListitem_0/dizihuanrenAboutUI_0");
			Assert.Contains("杨逍", Label(first.Find("info/name")));
			Assert.Equal("800", Label(first.Find("info/shenjia")));
			Click(first.Find("info/diziShangZhenUI"));
			// 1200 for 张无忌 + 800 for 杨逍 = 2000.
			RunUntil(() => Label(Screen.Find("BuZhen/shenjia")) == "2000");

			Assert.Equal("2000", Label(Screen.Find("BuZhen/shenjia")));
			Assert.Equal(10004, School.locDic[2]);
			Assert.Contains("杨逍", Label(Screen.Find("BuZhen/Left/2/Label")));
			Assert.True(Screen.Find("BuZhen").gameObject.activeSelf);
			// the main UI counts him 出战
			Click(Screen.Find("BuZhen/Close"));
			Assert.True(RunUntil(() => Head.gameObject.activeSelf));
			// The count goes from 1/4 to 2/4.
			Assert.Equal("出战：2/4", Label(Mount.Find("chuzhan")));
		}

		[Fact]
		public void ADisciplesHeadShowsHisTipsFromWhichHisPageOpensAndHeIsSwappedForOneOutOfTheLineUp() {
			LogIn("zhen", "123456", "昆仑派");
			Click(MainUICtroler.instance.panels[2].transform.Find("Manoeuver"));
			RunUntil(() => ManoeuverControl.Instance != null);
			Frame.Run();
			Click(Screen.Find("BuZhen/Left/1/Item"));
			Assert.Contains("张无忌", Label(Screen.Find("Tips/LabelName")));
			Click(Screen.Find("Tips/ButtonClose"));
			Assert.False(Screen.Find("Tips").gameObject.activeSelf);

			// his page; its back button opens the line-up again
			Click(Screen.Find("BuZhen/Left/1/Item"));
			Click(Screen.Find("Tips/ButtonChaKan"));
			Transform about = null;
			RunUntil(() => (about = GUIManage.Instance.transform.Find("diziAboutUI(Clone)")) != null && DiZiAboutControl.Instance.CurrentDiZiInfo != null);
			Assert.Equal(10001, DiZiAboutControl.Instance.CurrentDiZiInfo.showId);
			Click(about.Find("diziIntroduceUI"));
			// Screen is checked for null because the line-up may not yet be remade when the page
			// closes.
			RunUntil(() => Screen != null && Screen.gameObject.activeSelf && Screen.Find("BuZhen/Left/1/Item") != null);

			// 换人: the disciples out of the line-up; 杨逍 takes the slot
			Click(Screen.Find("BuZhen/Left/1/Item"));
			Click(Screen.Find("Tips/ButtonHuanRen"));
			Transform first = GUIManage.Instance.transform.Find("DiZiHuanrenUI(Clone)/Panel/DiZiList/dizihuanrenListitem_0/dizihuanrenAboutUI_0");
			Assert.Contains("杨逍", Label(first.Find("info/name")));
			Click(first.Find("info/diziHuanRenUI"));
			// 杨逍 replaces 张无忌, so the shenjia falls from 1200 to 800.
			RunUntil(() => Label(Screen.Find("BuZhen/shenjia")) == "800");
			Assert.Equal(10004, School.locDic[1]);
			Assert.Contains("杨逍", Label(Screen.Find("BuZhen/Left/1/Label")));
			Assert.False(Screen.Find("Tips").gameObject.activeSelf);
		}

		[Fact]
		public void AFormationPutInUseAndLevelledUpShowsItsNewLevel() {
			OpenManoeuver();
			// the line-up's formation panel opens the formations' tab
			Click(Screen.Find("BuZhen/Right"));
			Transform zhenFa = Screen.Find("ZhenFa");
			Assert.False(Screen.Find("BuZhen").gameObject.activeSelf);
			Assert.True(zhenFa.gameObject.activeSelf);
			Assert.Contains("一字长蛇阵", Label(zhenFa.Find("LabeName")));
			Assert.Equal("1", Label(zhenFa.Find("Label1")));

			Click(zhenFa.Find("ButtonUse/ButtonUse"));
			RunUntil(() => School.nowZhenFaId == 1);
			Assert.True(zhenFa.Find("ButtonUse/ButtonUsed").gameObject.activeSelf);

			// level it up, eating the other 一字长蛇阵 (the first in the list: lower pinZhi first)
			Click(zhenFa.Find("ButtonLvUp"));
			Transform lvUp = Screen.Find("ZhenFaShenji");
			// the page shows the silver held and the level-up's cost (ZhenFaConfigData shenJia 200;20 at level 1), which it takes
			Assert.Equal("5000", Label(lvUp.Find("Label1")));
			// Cost at level 1: 200 + 20 × 1 = 220.
			Assert.Equal("220", Label(lvUp.Find("1/Label4")));
			Transform box = lvUp.Find("Panel/Grid/zfLevelItem_0/Item0/Checkbox");
			Click(box);
			Click(lvUp.Find("1/ButtonLevel"));
			// Level 2 is reached, and the eaten formation, id 3, is gone from the list.
			RunUntil(() => School.zhenFaList[1].zhenFaLv == 2 && !School.zhenFaList.ContainsKey(3));

			Assert.True(lvUp.Find("2").gameObject.activeSelf);
			// 5000 − 220 = 4780.
			Assert.Equal("4780", Label(lvUp.Find("Label1")));
			Assert.Equal("1 2", Label(lvUp.Find("2/Label7")) + " " + Label(lvUp.Find("2/Label8")));
			Assert.Equal(2, School.zhenFaList.Count);
			// continue: the level page again at level 2 and its cost, offering the other formation; a box ticked and cancelled leaves nothing fed
			Click(lvUp.Find("2/ButtonJiXu"));
			Assert.True(lvUp.Find("1").gameObject.activeSelf && !lvUp.Find("2").gameObject.activeSelf);
			Assert.Equal("2", Label(lvUp.Find("Label2")));
			// Cost at level 2: 200 + 20 × 2 = 240.
			Assert.Equal("240", Label(lvUp.Find("1/Label4")));
			Frame.Run();
			// The box is found again after the frame, because the grid may have been rebuilt.
			box = lvUp.Find("Panel/Grid/zfLevelItem_0/Item0/Checkbox");
			Assert.Equal("2", Label(box.parent.Find("Level"))); // formation 2, the eaten one gone
			Click(box);
			Assert.NotEqual("0%", Label(lvUp.Find("1/Label3")));
			Click(lvUp.Find("1/ButtonCancel"));
			Assert.Equal("0%", Label(lvUp.Find("1/Label3")));
			Assert.False(box.GetComponent<UICheckbox>().isChecked);
			// a second level-up from this page takes the cost it shows
			Click(box);
			Click(lvUp.Find("1/ButtonLevel"));
			RunUntil(() => School.zhenFaList[1].zhenFaLv == 3);
			// 4780 − 240 = 4540, both on the page and in School.money.
			Assert.Equal("4540", Label(lvUp.Find("Label1")));
			Assert.Equal(4540, School.money);
			// its return shows the formations and the tabs again
			Click(lvUp.Find("ButtonReturn"));
			Assert.True(zhenFa.gameObject.activeSelf && Screen.Find("Tab").gameObject.activeSelf);
		}
	}

	// The partner slots, the XiaoHuoBan tab of the same screen.
	[Collection("Engine")]
	public class XiaoHuoBanTests : IDisposable
	{
		/// <summary>
		/// The session is built per instance, with the altered account file.
		/// </summary>
		readonly GameSession session = new GameSession(WithFreeDisciple());

		// The account file with a third disciple (小昭) out of the line-up, free to be a partner.
		static string WithFreeDisciple() {
			string free = "{ \"id\": 10003, \"lv\": 2, \"loc\": 0, \"qiXue\": 330, \"wuLi\": 55, \"neiLi\": 44, \"shenFa\": 33, \"fangYu\": 22 }, ";
			// 小昭 goes first in the disciples list.
			return AccountsWith("\"disciples\": [", "\"disciples\": [ " + free);
		}

		public void Dispose() { session.Dispose(); }

		static Transform Screen { get { return GUIManage.Instance.transform.Find("Manoeuver(Clone)"); } }
		static Transform Partners { get { return Screen.Find("XiaoHuoBan"); } }

		static void OpenPartners() {
			LogInAsHero();
			Click(MainUICtroler.instance.panels[2].transform.Find("Manoeuver"));
			RunUntil(() => ManoeuverControl.Instance != null);
			Frame.Run();
			Click(Screen.Find("Tab/XiaoHuoBan"));
			// The tab counts as ready once a slot is selected.
			RunUntil(() => Partners.gameObject.activeSelf && xiaohuoban.Instance.SelectedSlot != null);
		}

		[Fact]
		public void ADisciplePutInTheOpenSlotShowsInIt() {
			OpenPartners();
			Assert.Equal("小伙伴一", Label(Partners.Find("line1/Name")));
			Assert.False(Partners.Find("Slot1/Unlock/show").gameObject.activeSelf);
			Assert.True(Partners.Find("Slot2/lock").gameObject.activeSelf);

			// 上场: the disciples not in the line-up, then 使用 on the first (小昭)
			Click(Partners.Find("BtnShangChang"));
			Transform first = GUIManage.Instance.transform.Find("DiZiHuanrenUI(Clone)/Panel/DiZiList/dizihuanrenListitem_0/dizihuanrenAboutUI_0");
			Assert.Contains("小昭", Label(first.Find("info/name")));
			Click(first.Find("info/diziShangZhenUI"));
			RunUntil(() => Partners.Find("Slot1/Unlock/show").gameObject.activeSelf);

			Assert.True(Partners.gameObject.activeSelf);
			Assert.True(Partners.Find("Slot1/Unlock/show").gameObject.activeSelf);
			Assert.Equal("18", Partners.Find("Slot1/Unlock/pinzhi").GetComponent<UISprite>().spriteName);
		}

		[Fact]
		public void ALockedSlotRefuses() {
			OpenPartners();
			Click(Partners.Find("Slot2"));
			Assert.Equal("队伍等级达到10开启", Notice);
			// The refused click leaves Slot1 selected.
			Assert.Same(Partners.Find("Slot1").gameObject, xiaohuoban.Instance.SelectedSlot);
		}

		[Fact]
		public void RefreshingThroughTheConfirmDialogUsesAnItemAndChangesTheBonus() {
			OpenPartners();
			Assert.Contains("气血+30", Label(Partners.Find("line2/xiaoguo")));
			// Two refresh items are held; confirming the dialog uses one.
			Assert.Equal("2", Label(Partners.Find("num")));

			Click(Partners.Find("Btnnizhuan"));
			Click(TanChuKuangControl.Instance.transform.Find("NiZhuanTips(Clone)/ButtonConfirm"));
			RunUntil(() => Label(Partners.Find("num")) == "1");

			Assert.Contains("武功+30", Label(Partners.Find("line2/xiaoguo")));
			Assert.Equal("1", Label(Partners.Find("num")));
		}
	}
}
