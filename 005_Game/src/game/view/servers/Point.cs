namespace game.view.servers
{
	/// <summary>
	/// 场景的宽和高。
	/// </summary>
	public class Point
	{
		public int x;
		public int y;
	}
}
