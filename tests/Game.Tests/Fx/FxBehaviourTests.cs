/*
 * Drives small MonoBehaviours through Frame's loop at a fixed step of 1/30 s, then checks what
 * they have done after a given span of simulated time. Most checks bracket a deadline by a tenth
 * of a second on either side. xUnit builds a new instance of the class for each test, so the
 * constructor resets the loop before every test.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests.Fx
{
	// The stand-alone behaviours of 001_1Min and the delayed messages, run by the frame loop.
	[Collection("Engine")]
	public class FxBehaviourTests
	{
		public FxBehaviourTests()
		{
			Frame.Reset();
			// With this fixed step, RunFor(0.9f) comes to about 27 frames of 1/30 s each.
			Frame.Step = 1f / 30f;
		}

		static void Near(Vector3 expected, Vector3 actual)
		{
			// Compares within 0.01 units, so float rounding in rotations does not fail the test.
			Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", got " + actual);
		}

		[Fact]
		public void HoraceDestroyTimeRemovesItsObjectWhenTheTimeIsUp()
		{
			GameObject go = new GameObject("fx");
			// deadTime is set while the object is inactive, so the component's Awake and OnEnable
			// wait until activation and then see 1 s.
			go.SetActive(false);
			go.AddComponent<HoraceDestroyTime>().deadTime = 1f;
			go.SetActive(true);
			Frame.RunFor(0.9f);
			Assert.True(go != null);
			Frame.RunFor(0.2f);
			// Unity's == null is true for a destroyed object, so this checks that the object is
			// gone after 1.1 s in total.
			Assert.True(go == null);
		}

		[Fact]
		public void LookatTargetTurnsTowardTheChosenTarget()
		{
			GameObject go = new GameObject("eye");
			GameObject a = new GameObject("a"), b = new GameObject("b");
			a.transform.position = new Vector3(10, 0, 0);
			b.transform.position = new Vector3(0, 0, -5);
			LookatTarget look = go.AddComponent<LookatTarget>();
			look.target = new[] { a.transform, b.transform };
			Frame.Run();
			// Rotating forward (0,0,1) by the eye's rotation gives the direction it faces: toward
			// a at (10,0,0), which is (1,0,0).
			Near(new Vector3(1, 0, 0), go.transform.rotation * Vector3.forward);
			look.SetIndex(1);
			Frame.Run();
			// After SetIndex(1), the eye faces b at (0,0,-5), which is (0,0,-1).
			Near(new Vector3(0, 0, -1), go.transform.rotation * Vector3.forward);
		}

		[Fact]
		public void RotationTargetCirclesAroundItsPoint()
		{
			GameObject go = new GameObject("moon");
			go.transform.position = new Vector3(5, 0, 0);
			RotationTarget rot = go.AddComponent<RotationTarget>();
			rot.targetPos = Vector3.zero;
			rot.rotSpeed = 90f;
			Frame.RunFor(1f);
			// At 90 degrees a second for 1 s, (5,0,0) turns a quarter of the way round the Y axis
			// to (0,0,-5).
			Near(new Vector3(0, 0, -5), go.transform.position);
		}

		[Fact]
		public void OutPosLogsItsPositionEveryThreeSeconds()
		{
			GameObject go = new GameObject("probe");
			go.transform.localPosition = new Vector3(1, 2, 3);
			go.AddComponent<OutPos>();
			TextWriter old = Console.Out;
			StringWriter log = new StringWriter();
			// Console output is captured here; the finally restores it even when an assert fails,
			// so later tests write to the real console.
			Console.SetOut(log);
			try {
				Frame.RunFor(2.9f);
				Assert.DoesNotContain("probe", log.ToString());
				// The total of 6.2 s covers the ticks at 3 s and at 6 s, so exactly two lines give
				// the object's name and position.
				Frame.RunFor(3.3f);
			} finally { Console.SetOut(old); }
			string[] lines = log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
			Assert.Equal(2, Array.FindAll(lines, l => l.Trim() == "probe(1.0, 2.0, 3.0)").Length);
		}

		class Receiver : MonoBehaviour
		{
			public int count;
			/// <summary>
			/// Ping is private, so it can be reached only by name through Unity's message.
			/// </summary>
			void Ping() { count++; }
		}

		[Fact]
		public void DelateSendMessageDeliversAfterTheDelay()
		{
			GameObject go = new GameObject("target");
			Receiver r = go.AddComponent<Receiver>();
			DelateSendMessage.Send(go, "Ping", 0.5f);
			Frame.RunFor(0.4f);
			Assert.Equal(0, r.count);
			Frame.RunFor(0.2f);
			Assert.Equal(1, r.count);
			Frame.RunFor(1f);
			Assert.Equal(1, r.count);
			// After delivering once, the component removes itself from the object, so no second
			// Ping follows.
			Assert.True(go.GetComponent<DelateSendMessage>() == null);
		}

		[Fact]
		public void DelayManagerRunsTheActionAfterTheDelayUnlessStopped()
		{
			new GameObject("delay").AddComponent<DelayManager>();
			int fired = 0;
			DelayManager.instance.delayToFunction(1f, () => fired++);
			Frame.RunFor(0.9f);
			Assert.Equal(0, fired);
			Frame.RunFor(0.2f);
			Assert.Equal(1, fired);
			DelayManager.instance.delayToFunction(1f, () => fired++);
			// The pending call is stopped before its second has passed, so fired is still 1 after
			// 2 s.
			DelayManager.instance.StopTheCurrentFunction();
			Frame.RunFor(2f);
			Assert.Equal(1, fired);
		}
	}
}
