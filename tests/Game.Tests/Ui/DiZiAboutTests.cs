using System;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// A disciple's screen (diziAboutUI): equipment and martial skills put on and taken off, chuangong.
	[Collection("Engine")]
	public class DiZiAboutTests : IDisposable
	{
		readonly GameSession session = new GameSession();

		public void Dispose() { session.Dispose(); }

		static Transform About { get { return DiZiAboutControl.Instance.transform; } }
		static Transform Info { get { return About.Find("Panel/diziInfoUI"); } }

		// The disciple's own screen, from the list.
		static void OpenDiZi(string name) {
			LogInAsHero();
			ClickInList(name, "diziAboutUI");
			RunUntil(() => DiZiAboutControl.Instance != null && DiZiAboutControl.Instance.gameObject.activeInHierarchy);
			// One more frame, as OpenChat runs, before the page's parts are read.
			Frame.Run();
		}

		[Fact]
		public void ALevel15SchoolShowsItsHeadAndItsLevel12DisciplesPage() {
			// men: school level 15 (13800 weiwang to the next, 7 in the line-up), 张无忌 at level 12 (1200 exp to the next)
			LogIn("men", "123456", "少林派");
			// 100 weiwang now of the 13800 needed for the next level.
			Assert.Equal("100/13800", Label(Head.Find("Label1")));
			Assert.Equal("出战：1/7", Label(Mount.Find("chuzhan")));
			ClickInList("张无忌", "diziAboutUI");
			RunUntil(() => DiZiAboutControl.Instance != null && DiZiAboutControl.Instance.gameObject.activeInHierarchy);
			// Level 12 with 0 in the brackets.
			Assert.Equal("等级:12(0)", Label(About.Find("level")));
			// 300 exp of the 1200 needed for the next level.
			Assert.Equal("经验：300/1200", Label(About.Find("exp")));
		}

		[Fact]
		public void EquippingShowsTheItemOnTheSlotAndUnloadingClearsIt() {
			OpenDiZi("张无忌");
			// the page and the list show each disciple's 身价 from the data
			Assert.Equal("1200", Label(About.Find("LabelYuanbao")));
			Assert.Equal("900", Label(ListItem("赵敏").Find("info/shenjia")));
			Transform slot = Info.Find("slot_2");
			Assert.Equal("", Label(slot.Find("name")));
			// the empty slot opens the picker with the items of its kind
			Click(slot);
			Assert.True(RunUntil(() => DiZiEquipControl.Instance != null));
			Transform item = DiZiEquipControl.Instance.transform.Find("DraggablePanel/UIGrid/EquipGroup_0/ItemEquip_0");
			Assert.Contains("布衣", Label(item.Find("LabelName")));
			Assert.Equal("装备", Label(item.Find("forgePanel/Label")));
			// The picker lists one item of this kind: ItemEquip_1 stays hidden.
			Assert.False(item.parent.Find("ItemEquip_1").gameObject.activeSelf);
			Click(item.Find("forgePanel"));
			Assert.True(RunUntil(() => Label(slot.Find("name")) == "布衣" && About.gameObject.activeSelf));
			Assert.Equal("1", Label(slot.Find("lv")));
			// The worn item is the one with onlyId 2, first in the disciple's equip.
			Assert.Equal(2, School.diZiList[10001].equip[0].onlyId);

			// the worn item's tips: 更换, 打造, 卸下
			Click(slot);
			// The tip's buttons are labelled after it opens, so the wait is for a filled label.
			Assert.True(RunUntil(() => Tips.Instance != null && Label(Tips.Instance.threeObj.transform.Find("Button3/Label")) != ""));
			Transform unload = Tips.Instance.threeObj.transform.Find("Button3");
			Assert.Equal("卸下", Label(unload.Find("Label")));
			Assert.Equal("打造", Label(Tips.Instance.threeObj.transform.Find("Button2/Label")));
			Click(unload);
			Assert.True(RunUntil(() => Label(slot.Find("name")) == ""));
			// Unloading empties the disciple's equip list, not only the slot's label.
			Assert.Empty(School.diZiList[10001].equip);

			// a worn weapon's 更换 lists the other weapon: the server names the wearer of each item put on or taken off
			Transform weapon = Info.Find("slot_1");
			Click(weapon);
			Assert.True(RunUntil(() => DiZiEquipControl.Instance != null && DiZiEquipControl.Instance.gameObject.activeInHierarchy));
			item = DiZiEquipControl.Instance.transform.Find("DraggablePanel/UIGrid/EquipGroup_0/ItemEquip_0");
			// The worn weapon's name, to check that 更换 later lists a different one.
			string worn = Label(item.Find("LabelName"));
			Click(item.Find("forgePanel"));
			Assert.True(RunUntil(() => Label(weapon.Find("name")) != "" && About.gameObject.activeSelf));
			Click(weapon);
			Assert.True(RunUntil(() => Tips.Instance != null && Tips.Instance.gameObject.activeSelf));
			Assert.Equal("更换", Label(Tips.Instance.threeObj.transform.Find("Button1/Label")));
			Click(Tips.Instance.threeObj.transform.Find("Button1"));
			Assert.True(RunUntil(() => DiZiEquipControl.Instance != null && DiZiEquipControl.Instance.gameObject.activeInHierarchy));
			item = DiZiEquipControl.Instance.transform.Find("DraggablePanel/UIGrid/EquipGroup_0/ItemEquip_0");
			// The worn weapon is left out of 更换's list, so the first item is the other weapon.
			Assert.NotEqual(worn, Label(item.Find("LabelName")));
			Assert.Equal("更换", Label(item.Find("forgePanel/Label")));

			// the picker's back leads to the page, the page's close to the main UI
			Click(DiZiEquipControl.Instance.transform.Find("ButtonBack"));
			Assert.True(RunUntil(() => About.gameObject.activeSelf && DiZiEquipControl.Instance == null));
			Click(About.Find("ButtonClose"));
			// One frame for the closed page to go before the checks.
			Frame.Run();
			Assert.True(Head.gameObject.activeInHierarchy);
			Assert.Null(GUIManage.Instance.transform.Find("diziAboutUI(Clone)"));
		}
	
		[Fact]
		public void AMartialSkillPutOnShowsOnTheSlotAndTakenOffClearsIt() {
			OpenDiZi("张无忌");
			Transform slot = Info.Find("wuxue_0");
			Assert.Equal("", Label(slot.Find("name")));
			// the empty place opens the picker with the school's skills
			Click(slot);
			Assert.True(RunUntil(() => DiZiSkillsControl.Instance != null && DiZiSkillsControl.Instance.gameObject.activeInHierarchy));
			// its type tabs: 3 lists 凌波步, 1 (shown first) 太极拳 and 降龙掌
			Transform picker = DiZiSkillsControl.Instance.transform;
			Click(picker.Find("Tab/3"));
			// Each tab shows its own panel; tab 3 hides DraggablePanel1.
			Assert.False(picker.Find("DraggablePanel1").gameObject.activeSelf);
			Assert.Contains("凌波步", Label(picker.Find("DraggablePanel3/UIGrid/skillGroup_0/Item_0/LabelName")));
			Click(picker.Find("Tab/1"));
			Assert.True(picker.Find("DraggablePanel1").gameObject.activeSelf);
			Transform item = picker.Find("DraggablePanel1/UIGrid/skillGroup_0/Item_0");
			Assert.Contains("太极拳", Label(item.Find("LabelName")));
			Assert.Equal("", Label(item.Find("LabelEquip")));
			Click(item.Find("ButtonEquip"));
			Assert.True(RunUntil(() => Label(slot.Find("name")) == "太极拳" && About.gameObject.activeSelf));
			// loc 0 is the wuxue_0 place the skill was put on.
			Assert.Equal(0, School.diZiList[10001].skill[0].loc);
			// 赵敏's picker lists it first, worn by 张无忌; she takes it over
			Click(About.Find("ButtonClose"));
			ClickInList("赵敏", "diziAboutUI");
			// Waits until the page shows 10002, so nothing is read from 张无忌's page.
			Assert.True(RunUntil(() => DiZiAboutControl.Instance != null && About.gameObject.activeInHierarchy && DiZiAboutControl.Instance.CurrentDiZiInfo.showId == 10002));
			Click(Info.Find("wuxue_0"));
			Assert.True(RunUntil(() => DiZiSkillsControl.Instance != null && DiZiSkillsControl.Instance.gameObject.activeInHierarchy));
			Assert.Equal("装备于张无忌", Label(DiZiSkillsControl.Instance.transform.Find("DraggablePanel1/UIGrid/skillGroup_0/Item_0/LabelEquip")));
			Click(DiZiSkillsControl.Instance.transform.Find("DraggablePanel1/UIGrid/skillGroup_0/Item_0/ButtonEquip"));
			Assert.True(RunUntil(() => Label(Info.Find("wuxue_0/name")) == "太极拳" && About.gameObject.activeSelf));
			// his page has lost it; his picker lists it worn by her, and he takes it back
			Click(About.Find("ButtonClose"));
			ClickInList("张无忌", "diziAboutUI");
			Assert.True(RunUntil(() => About.gameObject.activeInHierarchy && DiZiAboutControl.Instance.CurrentDiZiInfo.showId == 10001));
			slot = Info.Find("wuxue_0");
			Assert.Equal("", Label(slot.Find("name")));
			// Taken over by 赵敏, the skill is gone from 张无忌's own list.
			Assert.Empty(School.diZiList[10001].skill);
			Click(slot);
			Assert.True(RunUntil(() => DiZiSkillsControl.Instance != null && DiZiSkillsControl.Instance.gameObject.activeInHierarchy));
			Assert.Equal("装备于赵敏", Label(DiZiSkillsControl.Instance.transform.Find("DraggablePanel1/UIGrid/skillGroup_0/Item_0/LabelEquip")));
			Click(DiZiSkillsControl.Instance.transform.Find("DraggablePanel1/UIGrid/skillGroup_0/Item_0/ButtonEquip"));
			Assert.True(RunUntil(() => Label(slot.Find("name")) == "太极拳" && About.gameObject.activeSelf));

			// the worn skill's tips: unload
			Click(slot);
			// A worn skill's tip is part of the page, unlike the equipment's Tips screen.
			Transform unload = About.Find("tips/ButtonThree/ButtonUnload");
			Assert.True(unload.gameObject.activeInHierarchy);
			Click(unload);
			Assert.True(RunUntil(() => Label(slot.Find("name")) == ""));
			Assert.Empty(School.diZiList[10001].skill);
			// his picker opened again lists it with no wearer named
			Click(slot);
			Assert.True(RunUntil(() => DiZiSkillsControl.Instance != null && DiZiSkillsControl.Instance.gameObject.activeInHierarchy));
			item = DiZiSkillsControl.Instance.transform.Find("DraggablePanel1/UIGrid/skillGroup_0/Item_0");
			Assert.Contains("太极拳", Label(item.Find("LabelName")));
			Assert.Equal("", Label(item.Find("LabelEquip")));
			Click(DiZiSkillsControl.Instance.transform.Find("ButtonBack"));
			Assert.True(RunUntil(() => About.gameObject.activeSelf && DiZiSkillsControl.Instance == null));
		}

		// Account "chuan": 杨逍's yuanfen (DiZiYuanFenConfigData 1, 2), 神兵 active.
		[Fact]
		public void TheYuanfenPageShowsTheDisciplesYuanfenAndWhichAreActive() {
			LogIn("chuan", "123456", "武当派");
			ClickInList("杨逍", "diziAboutUI");
			Assert.True(RunUntil(() => DiZiAboutControl.Instance != null && DiZiAboutControl.Instance.gameObject.activeInHierarchy));
			Frame.Run();
			Transform yuanfen = About.Find("Panel/DizhiYuanfenUI");
			Click(About.Find("Panel/Tab/DizhiYuanfenUI"));
			Assert.True(yuanfen.gameObject.activeSelf);
			Assert.Equal("明教兄弟", Label(yuanfen.Find("LabelDescription1")));
			Assert.Equal("明教兄弟:与 张无忌  齐上阵。[bd371e]武功 +20[-]", Label(yuanfen.Find("Label5")));
			// the active one in green
			Assert.Equal("[238e23]神兵", Label(yuanfen.Find("LabelDescription2")));
			Assert.Equal("[238e23]神兵:穿戴 铁剑。防御 +15[-]", Label(yuanfen.Find("Label6")));
			// 杨逍 has two yuanfen, so the third place is empty.
			Assert.Equal("", Label(yuanfen.Find("LabelDescription3")));
			// the page's help opens the yuanfen entry of the settings' help; its back shows the page again
			Click(About.Find("ButtonHelp"));
			Transform help = GUIManage.Instance.transform.Find("SetUpUI(Clone)/Helper");
			Assert.Equal("弟子缘分", Label(help.Find("Title")));
			// The help hides the page until its back is clicked.
			Assert.False(About.gameObject.activeSelf);
			Click(help.Find("ButtonBack"));
			Assert.True(About.gameObject.activeSelf);
		}

		// The info page's recommendation (Tuijianzhuangbei): ZhuangbeituijianConfigData's items for the level, each with the stage
		// that drops it (DiaoluoConfigData, XiaoGuanQiaConfigData's INT); GoTo opens that stage's panel on it.
		[Fact]
		public void TheRecommendedItemsLeadToTheStageThatDropsThem() {
			OpenDiZi("张无忌");
			Click(Info.Find("Tuijianzhuangbei"));
			Transform page = Info.Find("RecommendEquip");
			Assert.Equal("铁剑", Label(page.Find("slot_1/name")));
			Assert.Equal("山门前", Label(page.Find("slot_1/GoToLevelName")));
			Click(page.Find("Close"));
			Assert.False(page.gameObject.activeSelf);
			Click(Info.Find("Tuijianzhuangbei"));
			Click(page.Find("slot_1/GoTo"));
			Assert.True(RunUntil(() => GuanQiaUIControl.instance != null && GuanQiaUIControl.instance.gameObject.activeSelf));
			// GoTo opens the stage panel with the dropping stage, xiaoguanka_0, selected.
			Assert.True(GuanQiaUIControl.instance.transform.Find("DraggablePanel/UIGrid/xiaoguanka_0/Select").gameObject.activeSelf);
		}

		// The enyuan page from the menu (Button_X/Panel/enyuanUI): hero's system messages, one with an award to take.
		[Fact]
		public void TheEnyuanPageListsTheMessagesAndAnAwardIsTaken() {
			LogInAsHero();
			Click(MainUICtroler.instance.panels.Find(p => p.name == "Button_X").transform.Find("Panel/enyuanUI"));
			Assert.True(RunUntil(() => enyuanUIcontrol.Instance != null && SystemPanel.Instance != null && SystemPanel.Instance.uiGrid.childCount == 2));
			Transform grid = SystemPanel.Instance.uiGrid;
			Assert.Equal("峨眉派向你赠送了一份薄礼", Label(grid.GetChild(0).Find("GroupS/info/des")));
			// Times are shown relative to now.
			Assert.Equal("2小时之前", Label(grid.GetChild(0).Find("GroupS/info/time")));
			Assert.Equal("2分钟之前", Label(grid.GetChild(1).Find("GroupS/info/time")));
			// A message with no award shows no get button.
			Assert.False(grid.GetChild(1).Find("GroupS/ButtonGet").gameObject.activeSelf);
			Transform get = grid.GetChild(0).Find("GroupS/ButtonGet");
			Assert.True(get.gameObject.activeSelf);
			Click(get);
			// The button hides once the award is taken, and the notice follows.
			Assert.True(RunUntil(() => !get.gameObject.activeSelf));
			Assert.Equal("领取成功", Notice);
			Assert.Equal(5500, School.money); // its 银币 x500
		}

		// Account "chuan": 张无忌 in the line-up, 杨逍 (level 3, 60 exp) out of it, 2 经验丹.
		[Fact]
		public void ChuangongPassesTheDonorsExpAndTakesThePill() {
			LogIn("chuan", "123456", "武当派");
			ClickInList("张无忌", "dizichuangongUI");
			Assert.True(RunUntil(() => DiZiChuanGongCtroler.Instance != null && DiZiChuanGongCtroler.Instance.gameObject.activeInHierarchy));
			Transform ui = DiZiChuanGongCtroler.Instance.transform;
			Assert.Equal("5", Label(ui.Find("JiChengZhe/LabelLevel")));
			Transform donor = ui.Find("SanGongZheList/UIGrid").GetChild(0);
			Assert.Contains("杨逍", Label(donor.Find("Label1")));
			Click(donor);
			Assert.Equal("3", Label(ui.Find("SanGongZhe/LabelLevel")));
			Transform pill = ui.Find("DaoJuList/UIGrid/DanyaoItem_0");
			Assert.Equal("2", Label(pill.Find("info/Label7")));
			// no pill chosen yet
			Click(ui.Find("ButtonChuangong"));
			// With no pill checked, the notice is the MeiXunZeDanYao message and chuangong does
			// not go on.
			Assert.Equal(FountController.instance.getInfo(FountController.instance.MeiXunZeDanYao), Notice);
			Click(pill.Find("Checkbox"));
			Click(ui.Find("ButtonChuangong"));

			Assert.True(RunUntil(() => ui.Find("ChuangongResult").gameObject.activeSelf));
			// The donor is used up: the list empties and 10004 leaves the school.
			Assert.Equal(0, ui.Find("SanGongZheList/UIGrid").childCount);
			Assert.False(School.diZiList.ContainsKey(10004));
			// 60, the donor's 60 exp.
			Assert.Equal(60, School.diZiList[10001].exp);
			// One of the two pills is spent.
			Assert.Equal(1, School.goodsList[1].num);
			// the screen's return leads to the disciple list
			Click(ui.Find("ButtonReturn"));
			Assert.True(RunUntil(() => DiZiControl.Instance != null && DiZiControl.Instance.gameObject.activeInHierarchy));
		}
	}
}
