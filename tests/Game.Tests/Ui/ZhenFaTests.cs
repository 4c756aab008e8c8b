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
	}
}
