using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Game.Tests.GameSession;

namespace Game.Tests.Ui
{
	// J06: the line-up and the formations, opened from the main UI's Shiji/Manoeuver button.
	[Collection("Engine")]
	public class ZhenFaTests : IDisposable
	{
		readonly GameSession session = new GameSession();

		public void Dispose() { session.Dispose(); }

		static Transform Screen { get { return GUIManage.Instance.transform.Find("Manoeuver(Clone)"); } }

		static void OpenManoeuver() {
			LogInAsHero();
			Click(MainUICtroler.instance.panels[2].transform.Find("Manoeuver"));
			RunUntil(() => ManoeuverControl.Instance != null);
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
			Assert.Equal(10002, School.locDic[1]);
			Assert.Contains("张无忌", Label(left.Find("2/Label")));
			Assert.Contains("赵敏", Label(left.Find("1/Label")));
		}

		[Fact]
		public void AFormationPutInUseAndLevelledUpShowsItsNewLevel() {
			OpenManoeuver();
			Click(Screen.Find("Tab/ZhenFa"));
			Transform zhenFa = Screen.Find("ZhenFa");
			Assert.True(zhenFa.gameObject.activeSelf);
			Assert.Contains("一字长蛇阵", Label(zhenFa.Find("LabeName")));
			Assert.Equal("1", Label(zhenFa.Find("Label1")));

			Click(zhenFa.Find("ButtonUse/ButtonUse"));
			RunUntil(() => School.nowZhenFaId == 1);
			Assert.True(zhenFa.Find("ButtonUse/ButtonUsed").gameObject.activeSelf);

			// level it up, eating the other 一字长蛇阵 (the first in the list: lower pinZhi first)
			Click(zhenFa.Find("ButtonLvUp"));
			Transform lvUp = Screen.Find("ZhenFaShenji");
			Transform box = lvUp.Find("Panel/Grid/zfLevelItem_0/Item0/Checkbox");
			Click(box);
			lvUp.gameObject.SendMessage("ClickBox", box.gameObject);
			Click(lvUp.Find("1/ButtonLevel"));
			RunUntil(() => School.zhenFaList[1].zhenFaLv == 2 && !School.zhenFaList.ContainsKey(3));

			Assert.True(lvUp.Find("2").gameObject.activeSelf);
			Assert.Equal("2", Label(lvUp.Find("2/Label8")));
			Assert.Equal(2, School.zhenFaList.Count);
		}
	}
}
