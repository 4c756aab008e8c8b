/*
 * Feeds raw tab-separated lines straight to GoodsConfigData and LanguageConfigData, then checks
 * how many rows survive and which column lands in which member.
 */
using Xunit;

namespace Game.Tests.Config
{
	// The config tables read tab-separated rows: two header lines, empty lines skipped, each column into its member.
	public class ConfigTableParsingTests
	{
		/// <summary>
		/// Joins any values with tabs using their ToString, which gives one table row.
		/// </summary>
		static string Row(params object[] cols) { return string.Join("\t", cols); }

		[Fact]
		public void GoodsTableSkipsHeadersAndEmptyLinesAndReadsEachColumn() {
			var table = new GoodsConfigData();
			// Of the five lines, the two headers and the empty line are dropped, which leaves the
			// two rows counted below.
			table.init(new[] {
				"id\tclassPath\tname", "编号\t类\t名称",
				Row(13000005, "cls", "拉面", "icon", 1, "gai", "desc", 3, "sk", 7, 2, 1, 99, 10, "au", "e1", "e2", "e3", "e4", "e5", "e6"),
				"",
				Row(13000006, "cls", "丹药", "icon", 0, "gai", "desc", 4, "sk", 8, 0, 0, 1, 20, "au", "f1", "f2", "f3", "f4", "f5", "f6"),
			});
			Assert.Equal(2, table.getGoodsData().Count);
			var noodle = table.getGoodsData(13000005);
			Assert.Equal("拉面", noodle.name);
			// Column order, as the asserts show: the 8th column (3) is quality, the 13th (99) is
			// pileNumber and the last is effect6; in the second row, the 14th column (20) is
			// gradeBelow.
			Assert.Equal(3, noodle.quality);
			Assert.Equal(99, noodle.pileNumber);
			Assert.Equal("e6", noodle.effect6);
			Assert.Equal(20, table.getGoodsData(13000006).gradeBelow);
		}

		[Fact]
		public void LanguageTableSkipsRowsWithTooFewColumns() {
			var table = new LanguageConfigData();
			// Only row "a" has all three columns; row "b" has two and is dropped, and so is the
			// trailing empty line.
			table.init(new[] { "id\tcont\ttype", "h\th\th", "a\t你好\t1", "b\tshort", "" });
			Assert.Single(table.dataDic);
			Assert.Equal("你好", table.dataDic["a"].cont);
			// contLast equals cont here because the text has no %var% markers to fill.
			Assert.Equal("你好", table.dataDic["a"].contLast);
		}
	}
}
