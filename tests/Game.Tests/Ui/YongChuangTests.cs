using System;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// The YongChuang tower, opened from the QiYu hub (its MojiaoUI tab): a floor fought, the ranking.
	[Collection("Engine")]
	public class YongChuangTests : IDisposable
	{
		/// <summary>
		/// No session exists until OpenTower makes one, and Dispose uses it unchecked, so every
		/// test must call OpenTower.
		/// </summary>
		GameSession session;

		public void Dispose() { session.Dispose(); }

		static Transform Gui { get { return GUIManage.Instance.transform; } }

		// The tower wants four in the line-up: the account file with two more disciples placed (and the tower run "tower").
		Transform OpenTower(string tower = "") {
			// Two disciples are added at slots 3 and 4, and the tower text goes after
			// hasYuanQiDanNum. An empty tower adds nothing there.
			session = new GameSession(AccountsWith("\"shenJia\": 900 }", "\"shenJia\": 900 }, { \"id\": 10003, \"lv\": 3, \"loc\": 3, \"qiXue\": 360 }, { \"id\": 10004, \"lv\": 3, \"loc\": 4, \"qiXue\": 360 }",
				"\"hasYuanQiDanNum\": 2,", "\"hasYuanQiDanNum\": 2," + tower));
			LogInAsHero();
			Click(MainUICtroler.instance.panels[2].transform.Find("QiyuUI"));
			RunUntil(() => QiYuControl.Instance != null && QiYuControl.Instance.transform.Find("DraggablePanel/UIGrid").childCount > 0);
			Click(QiYuControl.Instance.transform.Find("DraggablePanel/UIGrid/MojiaoUI"));
			RunUntil(() => QiYuControl.Instance.transform.Find("MojiaoUI").gameObject.activeSelf);
			Transform tab = QiYuControl.Instance.transform.Find("MojiaoUI");
			Click(tab.Find("RightPanel/ButtonContuine"));
			// The tower counts as ready once the run's floor data is set.
			RunUntil(() => School.chuang.guanQia != null);
			return Gui.Find("MojiaoUI2(Clone)");
		}

		[Fact]
		public void AFloorWonMovesTheRunToTheNextFloor() {
			Transform tower = OpenTower();
			Assert.Equal(KindUtil.GetNumTexture(1), tower.Find("group/ge").GetComponent<UISprite>().spriteName);
			// The first floor holds three guanQia entries.
			Assert.Equal(3, School.chuang.guanQia.Count);
			Assert.Equal("银币：5000", Label(Mount.Find("money")));

			Click(tower.Find("Button3"));
			RunUntil(() => School.chuang.nowGuanQian == 2);
			Assert.Equal(2, School.chuang.nowGuanQian);
			Assert.Equal(3, School.chuang.nowStar);
			// the battle's result closes back to the tower, which shows the next floor
			Transform result = null;
			// The ?. keeps the wait false rather than throwing while battleUI does not exist yet.
			RunUntil(() => (result = GameObject.Find("UI Root (2D)/Camera/Anchor/UI/battleUI")?.transform.Find("BattleResult(Clone)")) != null);
			Click(result.Find("ButtonContinue"));
			RunUntil(() => tower.Find("group/ge").GetComponent<UISprite>().spriteName == KindUtil.GetNumTexture(2));
			Assert.True(tower.gameObject.activeSelf);
			Assert.Equal(KindUtil.GetNumTexture(2), tower.Find("group/ge").GetComponent<UISprite>().spriteName);
			Assert.Equal("3", Label(tower.Find("group/Label12")));
			// the next floor's second guard, fought once the tower takes a new attack (two seconds on), ends the run: the result
			// shows the runs left and no rank for a school not ranked
			Frame.RunFor(2);
			Click(tower.Find("Button2"));
			RunUntil(() => (result = GameObject.Find("UI Root (2D)/Camera/Anchor/UI/battleUI")?.transform.Find("BattleResult(Clone)")) != null);
			Assert.Equal("本队今日还可以打[238e23]2[-]场", Label(result.Find("group/attrGuan")));
			// An unranked school gets an empty award label.
			Assert.Equal("", Label(result.Find("group/awardGuan")));
			// back on the main UI, the silver holds the won floor's 100
			Click(result.Find("ButtonContinue"));
			RunUntil(() => tower.gameObject.activeInHierarchy);
			Click(tower.Find("ButtonClose"));
			RunUntil(() => QiYuControl.Instance.gameObject.activeInHierarchy);
			Click(QiYuControl.Instance.transform.Find("ButtonClose"));
			Assert.True(RunUntil(() => Head.gameObject.activeInHierarchy));
			// 5000 + 100 for the won floor = 5100.
			Assert.Equal("银币：5100", Label(Mount.Find("money")));
		}

		[Fact]
		public void PickingAnAttributeSpendsItsStarsAndTheTowerShowsTheFiveSums() {
			// five stars left: the first attribute (3 stars) can be picked
			Transform tower = OpenTower(" \"tower\": { \"nowGuanQian\": 2, \"nowStar\": 5, \"shengYuStar\": 5 },");
			Transform tips = null;
			// With stars to spend, the attribute tip opens by itself when the tower opens.
			RunUntil(() => (tips = TanChuKuangControl.Instance.transform.Find("TipsMojiaoAttribute(Clone)")) != null);
			Assert.Equal("+5%", Label(tips.Find("Group/ButtonWuli/Label")));
			Click(tips.Find("Group/ButtonWuli"));
			// 5 stars − 3 for the first attribute = 2 left.
			RunUntil(() => Label(tower.Find("group/Label14")) == "2");
			Assert.Equal("2", Label(tower.Find("group/Label14")));
			Assert.Equal("气血", Label(tower.Find("group/Label1")));
			Assert.Equal("+0%", Label(tower.Find("group/Label6")));
			Assert.Equal("武功", Label(tower.Find("group/Label2")));
			Assert.Equal("[238e23]+5%", Label(tower.Find("group/Label7")));
			Assert.Equal("防御", Label(tower.Find("group/Label5")));
			Assert.Null(TanChuKuangControl.Instance.transform.Find("TipsMojiaoAttribute(Clone)"));
		}

		[Fact]
		public void TheRankingListsThePlayers() {
			Transform tower = OpenTower();
			Click(tower.Find("ButtonPaiHang"));
			Transform grid = null;
			RunUntil(() => Gui.Find("MojiaopaihangUI(Clone)") != null && (grid = Gui.Find("MojiaopaihangUI(Clone)/Panel/UIGrid")).childCount == 2);
			Assert.Equal(2, grid.childCount);
			Assert.Equal("峨眉派", Label(grid.GetChild(0).Find("info/LabelName")));
			Assert.Equal("20", Label(grid.GetChild(0).Find("info/lvNum")));
			Assert.Equal("武当派", Label(grid.GetChild(1).Find("info/LabelName")));
			// the first one's team on the disciple page; its back shows the ranking again
			Click(grid.GetChild(0).Find("ButtonLook"));
			Transform about = null;
			RunUntil(() => (about = Gui.Find("diziAboutUI(Clone)")) != null && DiZiAboutControl.Instance.CurrentDiZiInfo != null);
			Assert.True(DiZiAboutControl.Instance.isOther);
			Assert.False(Gui.Find("MojiaopaihangUI(Clone)").gameObject.activeSelf);
			Click(about.Find("diziIntroduceUI"));
			Assert.True(RunUntil(() => Gui.Find("MojiaopaihangUI(Clone)").gameObject.activeSelf));
			// each close goes back: the ranking to the tower, the tower to the adventures hub
			Click(Gui.Find("MojiaopaihangUI(Clone)/ButtonClose"));
			Assert.True(RunUntil(() => tower.gameObject.activeInHierarchy));
			Click(tower.Find("ButtonClose"));
			Assert.True(RunUntil(() => QiYuControl.Instance.gameObject.activeInHierarchy));
		}
	}
}
