/*
 * Decodes a role's SuiPian holdings in three groups, in this order: equipment, formation and
 * skill. Each group has a short count and is read through readSuiPianInfo into its own dictionary
 * keyed by SuiPianId. All three dictionaries are rebuilt on every read.
 */
using System.Collections.Generic;
using game.model;
using game.model.vo;

namespace com.game.common.game.model.vo.lveduo
{
    public class LveDuoInfoVO : IEntity
    {
        public int roleId;
        public int equipNumber;
        public Dictionary<int, SuiPianItem> equipItem;
        public int ZhenFaNumber;
        public Dictionary<int, SuiPianItem> ZhenFaItem;
        public int SkillNumber;
        public Dictionary<int, SuiPianItem> SkillItem;

        public void bytesRead(com.game.net.IByteBuffer data)
        {
            roleId = data.readInt();
            equipNumber = data.readShort();
            equipItem = new Dictionary<int,SuiPianItem>();
            for (int i = 0; i < equipNumber; i++)
            {
                readSuiPianInfo(equipItem,data);
            }
            ZhenFaNumber = data.readShort();
            ZhenFaItem = new Dictionary<int, SuiPianItem>();
            for (int i = 0; i < ZhenFaNumber; i++)
            {
                readSuiPianInfo(ZhenFaItem, data);
            }
            SkillNumber = data.readShort();
            SkillItem = new Dictionary<int, SuiPianItem>();
            for (int i = 0; i < SkillNumber; i++)
            {
                readSuiPianInfo(SkillItem, data);
            }
        }

        private void readSuiPianInfo(Dictionary<int, SuiPianItem> dic,com.game.net.IByteBuffer data)
        {
            SuiPianItem  info = new SuiPianItem();

            info.SuiPianType = data.readByte();
            info.SuiPianId = data.readInt();
            info.removeTime = data.readLong();
            info.enableCreateNumber = data.readInt();
            info.HeChengNeedNumber = data.readByte();
            // The byte just read both sizes the array and counts the ints that follow, so zero
            // yields an empty array.
            info.SuiPianNumber = new int[info.HeChengNeedNumber];
            for (int j = 0; j < info.HeChengNeedNumber; j++)
            {
                info.SuiPianNumber[j] = data.readInt();
            }

            // A repeated SuiPianId within one group makes Dictionary.Add throw.
            dic.Add(info.SuiPianId,info);
        }
		
		public void bytesWrite(com.game.net.IByteBuffer data)
		{		
			
		}
		
    }
}
