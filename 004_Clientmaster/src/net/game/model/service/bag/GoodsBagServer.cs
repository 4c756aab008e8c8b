/*
 * Applies pushed bag changes to the shared SchoolInfoVO's goodsList and tells the bag facade "13".
 * Type 1 updates one slot by loc, and type 4 reports a batch of obtained items; other types are
 * ignored.
 */
using com.game.net;
using com.game.common.game.model.vo.goods;
using game.facade.data;
using game.log;
using game.model.proxy;
using game.model.vo.goods;
using game.model.vo.HeroPlayer;
using PureMVC.Patterns;
using System.Collections.Generic;

	public class GoodsBagServer : IService
	{
		private const int GOODS_UPDATA = 1;
		private const int GOODS_GET = 4;

		public GoodsBagServer(){
		}

		public void processMessage(IByteBuffer data){
			SchoolInfoVO info = (SchoolInfoVO)((Facade)DataFacade.GetInstance()).RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
			int type = data.readByte();
			switch(type){
				case GOODS_UPDATA:
					if(info == null){
						break;
					}
					GoodsVO goods = new GoodsVO();
					goods.bytesRead(data);
					// An existing slot is updated, or removed at zero or below, and the
					// notification carries the GoodsVO itself. A new slot instead sends a
					// Dictionary keyed by goods id, so BAG_USE_GOODS listeners get either shape.
					if(info.goodsList.ContainsKey(goods.loc)){
						if(goods.num <= 0){
							info.goodsList.Remove(goods.loc);
						}else{
							info.goodsList[goods.loc].num = goods.num;
						}
						Facade.GetInstance("13").SendNotification("BAG_USE_GOODS", goods);
						break;
					}
					Log.log("gVo.num 44444444444444444444444444444444 "+goods.id+"  "+goods.num);
					info.goodsList.Add(goods.loc, goods);
					Dictionary<int, GoodsVO> newGoods = new Dictionary<int, GoodsVO>();
					newGoods.Add(goods.id, goods);
					Facade.GetInstance("13").SendNotification("BAG_USE_GOODS", newGoods);
					break;
				case GOODS_GET:
					List<GoodsItem> itemList = new List<GoodsItem>();
					int num = data.readByte();
					// Each item is a type byte, an id int, a count int and an onlyid long, in that
					// order.
					for(int i=0;i<num;i++){
						GoodsItem item = new GoodsItem();
						item.type = data.readByte();
						item.id = data.readInt();
						item.num = data.readInt();
						item.onlyid = data.readLong();
						itemList.Add(item);
					}
					Facade.GetInstance("13").SendNotification("BAG_GET_GOODS", itemList);
					break;
			}
		}
	}
