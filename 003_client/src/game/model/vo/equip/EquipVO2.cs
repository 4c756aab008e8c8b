/*
 * Describes one equipment instance, filled either from a network message by bytesRead or from
 * local config by getEquipVO. Both paths append to the attribute lists rather than replacing them,
 * so each instance should be filled only once.
 */
using System.Collections.Generic;
using com.game.net;
using game.model.vo;

namespace com.game.common.game.model.vo.equip
{
    public class EquipVO2 : IEntity
    {
        public long onlyId;
        public int equipId;
        public int lv;
        public int smaQuality;
        public int chushi;
        public string chengzhang;
        public int nextLv;
        public int money;
        public string name;
        public List<Attribute> listBasic = new List<Attribute>();
        public List<Attribute> listAppend = new List<Attribute>();
        public List<Attribute> listNextQiangHua = new List<Attribute>();

        public void bytesWrite(IByteBuffer data)
        {
        }

        /// <summary>
        /// The wire order is basic, then next-strengthen, then appended attributes, with the name
        /// last. This differs from the field declaration order and must match the server.
        /// </summary>
        public void bytesRead(IByteBuffer data)
        {
            onlyId = data.readLong();
            equipId = data.readInt();
            lv = data.readShort();
            smaQuality = data.readByte();
            chushi = data.readInt();
            chengzhang = data.readUTF();
            nextLv = data.readShort();
            money = data.readInt();
            SetAttr(listBasic, data);
            SetAttr(listNextQiangHua, data);
            SetAttr(listAppend, data);
            name = data.readUTF();
        }

        /// <summary>
        /// Byte count followed by that many pairs of UTF strings, appended to the given list.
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

        /// <summary>
        /// Builds a level-1, quality-1 item from EquipConfigData. shuXingDef "type:value_x" gives
        /// one basic attribute; for example, "atk:100_5" yields typeAttr "atk", valueAttr "100" and
        /// chushi 100. int.Parse throws FormatException if the value is not numeric. onlyId,
        /// nextLv, money and name are not set here.
        /// </summary>
        public void getEquipVO(int id)
        {
            equipId = id;
            lv = 1;
            smaQuality = 1;
            EquipData equipData = EquipConfigData.getSelf().getEquipData(equipId);
            string[] parts = equipData.shuXingDef.Split(':');
            Attribute basic = new Attribute();
            basic.typeAttr = parts[0];
            basic.valueAttr = parts[1].Split('_')[0];
            chushi = int.Parse(basic.valueAttr);
            listBasic.Add(basic);
            chengzhang = equipData.chengZhang.Split('_')[0];
            // "-1" means no appended attributes. Otherwise the entries are ';'-separated
            // "type:value" pairs, so "hp:20;def:5" adds two entries. A pair without ':' throws
            // IndexOutOfRangeException.
            if (equipData.shuXingFuJia != "-1")
            {
                parts = equipData.shuXingFuJia.Split(';');
                for (int i = 0; i < parts.Length; i++)
                {
                    string[] pair = parts[i].Split(':');
                    Attribute append = new Attribute();
                    append.typeAttr = pair[0];
                    append.valueAttr = pair[1];
                    listAppend.Add(append);
                }
            }
        }
    }
}
