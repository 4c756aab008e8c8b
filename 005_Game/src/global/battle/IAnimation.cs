/// <summary>
/// 战斗里播放的一段动画（精灵特效、3D 特效）：播完后由使用者结束
/// </summary>
public interface IAnimation
{
	/// <summary>
	/// Called by the user of the animation, not by the animation itself.
	/// </summary>
	void end();
}
