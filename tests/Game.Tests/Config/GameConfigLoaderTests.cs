/*
 * Runs the same GameConfigLoader.load that the game runs at start and spot-checks one value in
 * each of several singleton tables, all of which are read from the config files copied beside the
 * build output. load also returns the raw texts keyed by table name, and a second call returns
 * that same map object.
 */
using com.config;
using game.util;
using Xunit;

namespace Game.Tests.Config
{
	// The loader fills every table at start from 005_Game/Resources/config (copied beside the build output).
	[Collection("Engine")]
	public class GameConfigLoaderTests
	{
		[Fact]
		public void LoadFillsTheTablesTheScreensRead() {
			HashMap index = new HashMap();
			HashMap texts = GameConfigLoader.load(ref index);

			Assert.Equal("元气丹", GoodsConfigData.getSelf().getGoodsData(GoodsConfigData.YUANQIDAN_ID).name);
			Assert.Equal("挑战令", GoodsConfigData.getSelf().getGoodsData(GoodsConfigData.COMPETITION_ID).name);
			Assert.Equal(GoodsConfigData.COMPETITION_ID, ClientSpecialLimintCenter.getSelf().getDaoJuXiaoIDLimit(101));
			Assert.Equal(5, ClientSpecialLimintCenter.getSelf().getLevelLimit((int)ClientSpecialLimintCenter.LEVELLIMITE.QIANDAO));
			Assert.Equal("关闭", FountController.instance.getInfo(FountController.instance.GuanBin));
			Assert.Equal(3, ZhangMenConfigData.getSelf().getZhangMenData(1).diziNum);
			// An id that is absent from the table returns null rather than throwing.
			Assert.Null(ZhaoXianKaChiConfigData.getSelf().getZhaoXianKaChi(99999));
			Assert.Equal(new[] { 2100001, 2100002 }, ZhuangbeituijianConfigData.getSelf().getZhuangbeituijianData(10001).lvEquipID);
			Assert.Equal("看招", zhandouneiJuqingConfigData.GetSelf().getTheData(1).LeftDL[3]);
			// The texts map is keyed by the table names exactly as the loader spells them.
			Assert.True(texts.containsKey("DiZiCofigData"));
			// The second load returns the very map it built the first time, not a new one.
			Assert.Same(texts, GameConfigLoader.load(ref index));
		}
	}
}
