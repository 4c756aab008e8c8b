/*
 * Per-frame dispatcher. AddUpdate registers callbacks on a host object created on first use,
 * Update adds up elapsed time per entry and fires each one every interval frames, and RemoveUpdate
 * drops entries by delegate.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 每帧调用登记的更新函数（战斗里角色的跳跃、移动），参数是经过的秒数
/// </summary>
public class MyUpdateManager : MonoBehaviour
{
	public delegate void OnUpdate(float time);

	class Entry
	{
		public int interval;
		public int frames;
		public float time;
		public OnUpdate update;
	}

	static MyUpdateManager self;
	List<Entry> entries = new List<Entry>();

	/// <summary>
	/// 登记一个更新函数，每 interval 帧调用一次
	/// </summary>
	public static void AddUpdate(object owner, int interval, OnUpdate update)
	{
		if (update == null) {
			return;
		}
		if (self == null) {
			self = new GameObject("MyUpdateManager").AddComponent<MyUpdateManager>();
		}
		Entry e = new Entry();
		// Intervals below 1 are raised to 1, meaning every frame.
		e.interval = Mathf.Max(1, interval);
		e.update = update;
		self.entries.Add(e);
	}

	public static void RemoveUpdate(OnUpdate update)
	{
		if (self != null && update != null) {
			self.entries.RemoveAll(e => e.update == update);
		}
	}

	void Update()
	{
		// Iterates a copy so callbacks can add or remove entries. The Contains check skips entries
		// removed earlier in the same frame.
		foreach (Entry e in entries.ToArray()) {
			if (!entries.Contains(e)) {
				continue;
			}
			e.time += Time.deltaTime;
			// The callback gets the seconds summed since its last call; for example, interval 3
			// with 0.02 s frames passes 0.06.
			if (++e.frames < e.interval) {
				continue;
			}
			float time = e.time;
			e.frames = 0;
			e.time = 0;
			e.update(time);
		}
	}
}
