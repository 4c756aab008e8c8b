/// <summary>
/// 升级时该提示什么：到了首个 VIP 奖励的等级，或刚能上阵第三个弟子。
/// </summary>
public class ChecklevelUpCenter
{
	public enum EnumLevelUpEventType { None, CanShangZhenThreeDizi, FirstVipAward }

	private static ChecklevelUpCenter instance;

	public static ChecklevelUpCenter Instance
	{
		get
		{
			if (instance == null)
				instance = new ChecklevelUpCenter();
			return instance;
		}
	}

	/// <summary>
	/// FirstVipAward takes precedence when both events fall on the same level.
	/// </summary>
	public EnumLevelUpEventType checkTheLevel()
	{
		int lv = KindUtil.GetHeroInfo().campLv;
		if (lv == LevelAwardConfigData.getSelf().FirstViPAward)
			return EnumLevelUpEventType.FirstVipAward;
		ZhangMenData now = ZhangMenConfigData.getSelf().getZhangMenData(lv);
		ZhangMenData before = ZhangMenConfigData.getSelf().getZhangMenData(lv - 1);
		// Fires only on the level where the allowed dizi count first reaches 3. For example, 3 at
		// level 12 and 2 at level 11 gives CanShangZhenThreeDizi at 12; a missing row for either
		// level gives None.
		if (now != null && before != null && now.diziNum == 3 && before.diziNum < 3)
			return EnumLevelUpEventType.CanShangZhenThreeDizi;
		return EnumLevelUpEventType.None;
	}
}
