using com.game.net;
using game.model.vo;

/// <summary>
/// 一项每日任务的进度。服务器的顺序：int id，int 进度，byte 状态（3 已领取）。
/// </summary>
public class MeiRiRenWuInfoVO : IEntity
{
	public int id;
	public int rate;//进度
	public int zhuangTai;//状态，3 已领取
	public bool lingQuChengGong;//本次登录里领取成功

	public MeiRiRenWuInfoVO() {
	}

	public MeiRiRenWuInfoVO(int id, int rate) {
		this.id = id;
		this.rate = rate;
	}

	public void bytesRead(IByteBuffer data) {
		id = data.readInt();
		rate = data.readInt();
		zhuangTai = data.readByte();
	}

	public void bytesWrite(IByteBuffer data) {
	}
}
