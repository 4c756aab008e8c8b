/*
 * Builds a battle reply byte by byte in the order StartBattleResponse reads it, lets the response
 * turn it into a StartBattleInfo that is caught on the NET facade, then hands that info to a
 * BattleManager and runs frames until the result panel receives it. The tables are loaded first,
 * and the test adds the one skill and its effect row that the actions name. The final asserts
 * check that the same info object reaches the result with its win flag set, and they check the hit
 * points and blood bars left by the replayed actions.
 */
using com.config;
using com.game.net;
using game.facade;
using game.facade.app;
using game.facade.net;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using Xunit;

namespace Game.Tests.Battle
{
	// A BATTLE block read by StartBattleResponse and replayed by the first commit's AttackCommand and CommanComand.
	[Collection("Engine")]
	public class BattleReplayTests
	{
		/// <summary>
		/// Keeps the last notification, so the test can read the StartBattleInfo body that the
		/// response sent.
		/// </summary>
		class Recorder : SimpleCommand
		{
			public INotification Got;
			public override void Execute(INotification notification) { Got = notification; }
		}

		// Stands for the result panel on the missing prefab: the battle sends it InitData.
		class ResultProbe : MonoBehaviour
		{
			/// <summary>
			/// This field is static because the battle creates the panel from the prefab itself;
			/// the test can reach the panel only through this field, and resets it before the run.
			/// </summary>
			public static StartBattleInfo Got;
			void InitData(StartBattleInfo sbi) { Got = sbi; }
		}

		const int Skill = 990001;
		const int TeXiao = 990001;

		/// <summary>
		/// Writes one fighter in the order the response reads it: the id, a show name built from
		/// the id, the name, a zero byte, hp twice, and then two action names.
		/// </summary>
		static void WriteFighter(IByteBuffer b, int id, string name, int hp)
		{
			b.writeInt(id); b.writeUTF("show" + id); b.writeUTF(name); b.writeByte(0);
			b.writeInt(hp); b.writeInt(hp); b.writeUTF("atk"); b.writeUTF("hit");
		}

		/// <summary>
		/// src and tgt are battle positions, with 0 for the left fighter and 100 for the right, as
		/// getBattleRole below shows; counter is the damage dealt back to src.
		/// </summary>
		static void WriteAction(IByteBuffer b, int src, int skill, int tgt, int type, int dmg, int ctype, int counter)
		{
			b.writeInt(src); b.writeBoolean(false); b.writeInt(skill);
			b.writeByte(1);
			b.writeInt(tgt); b.writeShort(type); b.writeInt(dmg); b.writeShort(ctype); b.writeInt(counter);
		}

		// The disciples come from the shipped table; the skill and effect tables are not shipped, so the test adds one skill.
		static void Tables()
		{
			HashMap index = new HashMap();
			GameConfigLoader.load(ref index);
			JiNengData skill = new JiNengData();
			skill.id = Skill;
			skill.name = "skill";
			skill.TeXiaoID = TeXiao;
			skill.qiShouDongZuo = "atk";
			skill.chuShouDongZuoId = "atk";
			skill.shouJiDongZuoId = "atk";
			JiNengConfigData.getSelf().dataDic[Skill] = skill;
			// Init runs only when the effect is absent, so a second run in the same process does
			// not add the row twice; the two empty strings fill the two header lines that the
			// tables skip.
			if (TeXiaoConfigData.GetSelf().GetTheTexiao(TeXiao) == null)
				TeXiaoConfigData.GetSelf().Init(new[] { "", "", TeXiao + "\tpicture_8_faqi\t-1\t-1;-1\t-1;-1\t-1\t1\t1\t1\t1\t1\t-1\t0" });
		}

		[Fact]
		public void TwoTurnsLeaveTheBlockBloodAndTheWinReachesTheResult() {
			// The frame loop and the facades are reset, and the factory is reinstalled, so that
			// objects and commands from earlier tests do not leak into this battle.
			Frame.Reset();
			Facade.RemoveAll();
			Facade.FacadeFactory = GameFacade.CreateFacade;
			new GameObject("DelayManager").AddComponent<DelayManager>();
			Tables();
			Recorder recorder = new Recorder();
			// The recorder is registered before the response runs, so the START_BATTLE
			// notification it sends lands in the recorder.
			NetFacade.GetInstance().RegisterCommand(ApplicationCMD.START_BATTLE, recorder);

			IByteBuffer b = ByteBufferFactory.getNewByteBuffer();
			b.writeUTF("left"); b.writeByte(1); WriteFighter(b, 10001, "hero", 1000);
			b.writeUTF("right"); b.writeByte(1); WriteFighter(b, 10002, "enemy", 800);
			// turn 1: a plain attack of 120, countered for 50; turn 2: a skill of 200 (critical), a plain attack of 80
			b.writeByte(1); b.writeByte(1); WriteAction(b, 0, 0, 100, 0, 120, 1, 50);
			// In turn 2, the right fighter (100) uses Skill on the left fighter (0) for 200 as
			// type 2, and then the left fighter hits the right one for 80.
			b.writeByte(2); b.writeByte(2); WriteAction(b, 100, Skill, 0, 2, 200, 0, 0); WriteAction(b, 0, 0, 100, 0, 80, 0, 0);
			// The -1 closes the turn list before the result block is written.
			b.writeByte(-1);
			b.writeBoolean(true); b.writeByte(3); b.writeInt(10); b.writeBoolean(false); b.writeInt(5); b.writeInt(100); b.writeByte(0);
			b.writeByte(0); b.writeInt(0);
			new StartBattleResponse(new Dictionary()).onSuccess(b);
			StartBattleInfo sbi = (StartBattleInfo)recorder.Got.Body;

			ResultProbe.Got = null;
			((GameObject)Resources.Load("battleAssets/BattleResult")).AddComponent<ResultProbe>();
			BattleManager bm = (BattleManager)GameObject.Find("UI Root (2D)/Camera").AddComponent("BattleManager");
			bm.initData(sbi);
			// Runs at most 1000 frames and stops as soon as the probe holds the info; if the info
			// never arrives, the Same assert below fails on null.
			for (int i = 0; i < 1000 && ResultProbe.Got == null; i++) Frame.Run();

			Assert.Same(sbi, ResultProbe.Got);
			Assert.True(ResultProbe.Got.isWin);
			Role left = bm.getBattleRole(0).logicRole, right = bm.getBattleRole(100).logicRole;
			// Worked numbers: the left fighter loses 50 to the counter in turn 1 and 200 to the
			// skill in turn 2, so 1000-50-200=750; the right fighter loses 120 and 80, so
			// 800-120-80=600.
			Assert.Equal(1000 - 50 - 200, left.sbd.curHP);
			Assert.Equal(800 - 120 - 80, right.sbd.curHP);
			// Both bars end at 0.75, which is the current hp divided by the starting hp, compared
			// to three decimals.
			Assert.Equal(750f / 1000f, left.blood.sliderValue, 3);
			Assert.Equal(600f / 800f, right.blood.sliderValue, 3);
		}
	}
}
