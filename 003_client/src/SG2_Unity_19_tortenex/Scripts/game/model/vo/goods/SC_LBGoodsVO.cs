/*
 * Decodes a gift-pack or exchange shop item from the network into the GoodsVO fields id and num
 * plus shop pricing and purchase limits. bytesRead and bytesDuiHuanRead read different layouts, so
 * the caller must pick the one that matches the message. Fields a layout skips keep whatever they
 * held before.
 */
using System;
using com.game.net;

namespace game.model.vo.goods
{
    public class SC_LBGoodsVO : GoodsVO
    {
        public int SP_Type;//奖品类型
        public int SP_Id;  //奖品ID
        public int price_Type;//价格类型
        public int price; //价格 
        public Boolean isDiscount = false;//是否打折
        public int discount_Price;//打折价格
        public int label; //特殊标签
        public int buyLimitNum; //总库存
        public int ShengyuNum;//剩余数目
        public int buyLimitType; //购买限制类型
        public int buy_Type;  //刷新时间类型
        public int buy_Limit; //限购数量
        public int item_Num; //道具数量
        public int DelayTime;
        /// <summary>
        /// Replaces GoodsVO's layout entirely without calling base, so loc and lastTimes are left
        /// untouched. Price and discount are shorts here.
        /// </summary>
        public override void bytesRead(IByteBuffer data)
        {
            SP_Type = data.readByte();
            SP_Id = data.readInt();
            id = data.readInt();
            item_Num = data.readInt();
            num = data.readByte();
            label = data.readByte();
            price_Type = data.readByte();
            price = data.readShort();
            isDiscount = data.readBoolean();
            // The discount price is on the wire only when the flag is true. If it is false, the
            // next byte read is buyLimitNum.
            if (isDiscount)
                discount_Price = data.readShort();
            buyLimitNum = data.readByte();
            buy_Type = data.readByte();
            // A per-item limit byte follows only for the Week_MAX and Forever_MAX refresh types.
            // For any other type, reading stops after buy_Type.
            if (buy_Type == (int)LBTimeEnum.Week_MAX || buy_Type == (int)LBTimeEnum.Forever_MAX )
                buy_Limit = data.readByte();   
        }

        
       

        /// <summary>
        /// Exchange-shop layout: price and discount are ints rather than shorts, and ShengyuNum and
        /// buyLimitType come between buyLimitNum and buy_Type. Time_MAX adds an int DelayTime in
        /// place of the limit byte.
        /// </summary>
        public void bytesDuiHuanRead(IByteBuffer data)
        {
            SP_Type = data.readByte();
            SP_Id = data.readInt();
            id = data.readInt();
            item_Num = data.readInt();
            num = data.readByte();
            label = data.readByte();
            price_Type = data.readByte();
            price = data.readInt();
            isDiscount = data.readBoolean();
            if (isDiscount)
                discount_Price = data.readInt();
          
            buyLimitNum = data.readByte();
            ShengyuNum = data.readByte();
            buyLimitType = data.readByte();   
            buy_Type = data.readByte();
            if (buy_Type == (int)LBTimeEnum.Week_MAX || buy_Type == (int)LBTimeEnum.Forever_MAX)
                buy_Limit = data.readByte();
            else if (buy_Type == (int)LBTimeEnum.Time_MAX)
                DelayTime = data.readInt();  
        }
    }
    
}
