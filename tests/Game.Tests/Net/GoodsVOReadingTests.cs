/*
 * Builds SC_LBGoodsVO bytes in big-endian order and checks two things: the optional field after
 * the type byte is read only for the types that carry it, and reading stops exactly at the end of
 * the bytes.
 */
using game.model.vo.goods;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Net
{
	// The store's gift goods read their limit or countdown only for the refresh types that carry one (LBTimeEnum).
	public class GoodsVOReadingTests
	{
		/// <summary>
		/// The plain layout carries 80 as a short, while the exchange layout carries it as an int
		/// followed by two more bytes; in both layouts the id is the second field.
		/// </summary>
		static BigEndianBytes Head(int buyType, bool duiHuan) {
			var b = new BigEndianBytes().Byte(1).Int(501).Int(13000005).Int(3).Byte(1).Byte(0).Byte(2);
			if (duiHuan) b.Int(80).Bool(false).Byte(5).Byte(4).Byte(1);
			else b.Short(80).Bool(false).Byte(5);
			return b.Byte(buyType);
		}

		[Fact]
		public void GiftReadsTheLimitOnlyForWeekAndForeverTypes() {
			var week = new SC_LBGoodsVO();
			week.bytesRead(Head((int)LBTimeEnum.Week_MAX, false).Byte(12));
			Assert.Equal(12, week.buy_Limit);
			Assert.Equal(13000005, week.id);

			var bought = Head(3, false);
			new SC_LBGoodsVO().bytesRead(bought);
			// Type 3 carries no trailing field, so the read consumes the head exactly and leaves
			// nothing behind.
			Assert.Equal(0, bought.available());
		}

		[Fact]
		public void ExchangeReadsTheCountdownForTheTimeType() {
			var vo = new SC_LBGoodsVO();
			var bytes = Head((int)LBTimeEnum.Time_MAX, true).Int(3600);
			vo.bytesDuiHuanRead(bytes);
			Assert.Equal(3600, vo.DelayTime);
			// ShengyuNum comes from the 4 among the exchange head's extra bytes.
			Assert.Equal(4, vo.ShengyuNum);
			Assert.Equal(0, bytes.available());
		}
	}
}
