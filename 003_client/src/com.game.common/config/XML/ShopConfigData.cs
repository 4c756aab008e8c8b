/*
 * Parses shop rows into two dictionaries. One is keyed by shop entry id. The other is keyed by
 * goods id, and for each goods id the first row in file order wins. Prices come from a semicolon
 * field holding the normal price and an optional discounted price, and the discounted price
 * defaults to the normal one. getShopData throws for unknown entry ids, while getShopDataGoodsId
 * returns null for unknown goods ids.
 */
using System.Collections.Generic;

namespace com.game.common.config.configData
{
	//商店class
	public class ShopConfigData
    {
        private static ShopConfigData shop;

        private Dictionary<int, ShopData> dic;

        /// <summary>
        /// This field is public and mutable, so outside code can change the goods-id index that
        /// getShopDataGoodsId reads.
        /// </summary>
        public Dictionary<int, ShopData> dicForGoodsId;

        public ShopConfigData()
        {
            dic = new Dictionary<int, ShopData>();
            dicForGoodsId = new Dictionary<int, ShopData>();
        }

        public static ShopConfigData getSelf()
        {
            if (shop == null)
            {
                shop = new ShopConfigData();
            }

            return shop;
        }
		
		/**
		 * 根据ID获取商店配置
		 * 
		 * 
		 * */
		public ShopData getShopData(int id)
		{
			// Throws KeyNotFoundException for an entry id that init did not load.
			return dic [id];
		}


        /// <summary>
        /// 根据物品id获取商店配置
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, ShopData> getShopDataGoodsId()
		{
            // Returns the live goods-id dictionary rather than a copy.
            return dicForGoodsId;
		}

        /// <summary>
        /// Returns null both when the map is missing and when the goods id is unknown.
        /// </summary>
        public ShopData getShopDataGoodsId(int goodsid)
        {
            if (dicForGoodsId == null)
            {
                return null;
            }
            if (!dicForGoodsId.ContainsKey(goodsid))
            {
                return null;
            }

            return dicForGoodsId[goodsid];
        }

        public void init(string[] txts)
        {
                for (int i = 2; i < txts.Length; i++)
                {
                    string txt = txts[i];

                    if (txt.Length == 0)
                    {
                        continue;
                    }


                    // Only columns 0, 1, 5, 6, 8, 9 and 12 are read, so each row needs at least 13
                    // columns.
                    string[] strs = txt.Split('\t');
                    ShopData data = new ShopData();
                    data.id = int.Parse(strs[0]);
                    //商店商品名称
                    data.name = strs[1];
                    //对应的物品ID
                    data.goodsId = System.Convert.ToInt32(strs[5]);
                    //数量
                    data.num = System.Convert.ToInt32(strs[6]);
                    //价格
                    string[] prces = strs[8].Split(';');
                    //原始价格
                    data.price = System.Convert.ToInt32(prces[0]);
                    // For example, '500;100' gives price 500 and zkPrice 100, while '500' sets
                    // both to 500. Pieces after the second are ignored.
                    if (prces.Length > 1)
                    {
                        //限时促销价格，如普通原价500，促销价100
                        data.zkPrice = System.Convert.ToInt32(prces[1]);
                    }
                    else
                    {
                        data.zkPrice = data.price;
                    }
                    //简介
                    data.des = strs[9];
                    //要求VIP等级
                    data.needVIP = System.Convert.ToInt32(strs[12]);

                    // dic rejects a repeated entry id with ArgumentException, while dicForGoodsId
                    // silently keeps the earlier row for a repeated goods id.
                    dic.Add(data.id, data);
                    if (!dicForGoodsId.ContainsKey(data.goodsId))
                    {
                        dicForGoodsId.Add(data.goodsId, data);
                    }
                }
        }
    }

    public class ShopData
    {
        /// <summary>
        /// 商店商品id
        /// </summary>
        public int id;

        /// <summary>
        /// 商品名字
        /// </summary>
        public string name;


        /// <summary>
        /// 商品简介
        /// </summary>
        public string des;


        /// <summary>
        /// 商品价格
        /// </summary>
        public int price;


        /// <summary>
        /// 促销价格
        /// </summary>
        public int zkPrice;


        /// <summary>
        /// 对应的物品ID
        /// </summary>
        public int goodsId;

        /// <summary>
        /// 对应的物品数量
        /// </summary>
        public int num;

        /// <summary>
        /// 需要vip等级
        /// </summary>
        public int needVIP;
    }
}
