/*
 * Parses the reply to WuLinPuCommand's request: a short count, then that many records of a tag
 * byte and an int id. Each record becomes a WuLinPuItem marked with WuLinPuFacadeCMD.have. The
 * list is posted on the WuLinPu_FACADE facade under WuLinPuFacede.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.game.net;
using PureMVC.Interfaces;
using game.log;
using game.model;

namespace com.game.net.game.controller.WuLinPu
{
    public class WuLinPuRespone : BaseResponse
    {
        public override void onFault(IByteBuffer data)
        {
            // On a fault no notification is sent, so listeners receive no list.
            Log.log("===================================武林谱连接失败 :");
        }

        

        public override void onSuccess(IByteBuffer data)
        {

            int num = data.readShort();

            Log.log("================================武林谱返回成功 :" + num);


            List<WuLinPuItem> list = new List<WuLinPuItem>();
            for (int i = 0; i < num; i++)
            {
                WuLinPuItem wul = new WuLinPuItem();
                wul.tag = data.readByte();

                wul.id = data.readInt();

                wul.have = WuLinPuFacadeCMD.have;


                // WuLinPuItem defines no Equals, so Contains compares references. Each item is a
                // new object, so no item is skipped and repeated tag/id pairs are all kept.
                if (!list.Contains(wul))
                {
                    list.Add(wul);
                }
                Log.log("=================== 武林谱信息 tag:" + wul.tag + " id:" + wul.id);
            }

            PureMVC.Patterns.Facade.GetInstance("WuLinPu_FACADE").SendNotification(WuLinPuFacadeCMD.WuLinPuFacede, list);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public WuLinPuRespone()
        {
        }
    }

}

/// <summary>
/// WuLinPuItem defines no Equals or GetHashCode, so two items with the same tag and id are still
/// different objects to list and dictionary lookups.
/// </summary>
public class WuLinPuItem
{
    /// <summary>
    /// 数据类型: 1: 地支 2:装备 3:武功 4:阵法
    /// </summary>
    public int tag;
    /// <summary>
    /// 物品id
    /// </summary>
    public int id;
    /// <summary>
    /// 物品状态
    /// </summary>
    public int have;
}
