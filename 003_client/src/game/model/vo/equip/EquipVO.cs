/*
 * Decodes equipment goods from the network: the shared GoodsVO fields in this message's own
 * widths, then quality, type, owner name, level, growth and two attribute lists. Attribute holds a
 * type and value string pair and is also used by EquipVO2.
 */
using System.Collections.Generic;
using com.game.net;
using game.model.vo.goods;

namespace com.game.common.game.model.vo.equip
{
    public class EquipVO : GoodsVO
    {
        public int bigQuality;
        public int smaQuality;
        public int ztype;
        public string diziName;
        public int level;
        public string chengZhang;
        public List<Attribute> listBasic = new List<Attribute>();
        public List<Attribute> listAppend = new List<Attribute>();

        /// <summary>
        /// Overrides GoodsVO's layout without calling base: loc and num are bytes here, not shorts,
        /// and lastTimes and isLock are also read.
        /// </summary>
        public override void bytesRead(IByteBuffer data)
        {
            loc = data.readByte();
            id = data.readInt();
            num = data.readByte();
            lastTimes = data.readInt();
            isLock = data.readBoolean();
            bigQuality = data.readByte();
            smaQuality = data.readByte();
            ztype = data.readByte();
            diziName = data.readUTF();
            level = data.readByte();
            chengZhang = data.readUTF();
            SetAttr(listBasic, data);
            SetAttr(listAppend, data);
        }

        /// <summary>
        /// Reads a byte count, then one type and value pair of UTF strings per entry. It appends
        /// without clearing, so reading into the same instance twice doubles the lists.
        /// </summary>
        private void SetAttr(List<Attribute> list, IByteBuffer data)
        {
            int len = data.readByte();
            for (int i = 0; i < len; i++)
            {
                Attribute attr = new Attribute();
                attr.typeAttr = data.readUTF();
                attr.valueAttr = data.readUTF();
                list.Add(attr);
            }
        }
    }

    public class Attribute
    {
        public string typeAttr;
        public string valueAttr;
    }
}
