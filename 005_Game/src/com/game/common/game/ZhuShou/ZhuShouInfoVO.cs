namespace com.game.common.game.ZhuShou
{
	/// <summary>
	/// 助手推送（模块 36）的一项：成就（type 1）或每日任务（type 2）的 id 与进度。
	/// </summary>
	public class ZhuShouInfoVO
	{
		public int id;
		public int rate;//进度
		public int type;//1 成就，2 每日任务
		public string zhushouMody;//通知名：ZhuShouZengJia、ZhuShouGengXin、ZhuShouYiChu、ZhuShouLingQu
		public bool lingQuChengGong;//领取成功

		/// <summary>
		/// 记下通知名；成就表里有这个 id 的是成就，否则是每日任务。
		/// </summary>
		public void init(string mody) {
			// id must be set before init, because the type is derived from it.
			zhushouMody = mody;
			type = ChengJiuConfigData.getSelf().getDataDic().ContainsKey(id) ? 1 : 2;
		}
	}
}
