/*
 * One achievement's progress as sent by the server, read in a fixed order: id and progress as
 * ints, then the claimed flag as one byte, nonzero meaning true.
 */
using com.game.net;
using game.model.vo;

namespace com.game.common.game.ZhuShou
{
	/// <summary>
	/// 一项成就的进度。服务器的顺序：int id，int 进度，bool 奖励已领取。
	/// </summary>
	public class ChengJiuInfoVO : IEntity
	{
		public int id;
		public int rate;//进度
		public bool lingQuChengGong;//奖励已领取

		public ChengJiuInfoVO() {
		}

		public ChengJiuInfoVO(int id, int rate) {
			this.id = id;
			this.rate = rate;
		}

		public void bytesRead(IByteBuffer data) {
			id = data.readInt();
			rate = data.readInt();
			lingQuChengGong = data.readBoolean();
		}

		public void bytesWrite(IByteBuffer data) {
		}
	}
}
