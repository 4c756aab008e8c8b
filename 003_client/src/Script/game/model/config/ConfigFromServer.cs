/*
 * Stores server-sent configuration in static fields that the accessors below return. readBytes
 * fills them from five optional sections in a fixed order. An accessor returns null until a
 * readBytes call has filled its section, and a later call replaces only the sections it carries.
 */
using System.Collections.Generic;
using com.game.net;
using game.util;

namespace com.game.common.game.model.config
{
    public class ConfigFromServer
    {
        /// <summary>
        /// Maps a required count to a skill position; filled by section 1.
        /// </summary>
        static Dictionary _skillNum = null;
        //伙铜，五行，成长
        static ArryList<int> _ht = null, _wx = null, _cz = null,_jw=null;

        /// <summary>
        /// Each section begins with a marker byte that is consumed whether or not it matches. A
        /// matching marker (1 to 5, in order) is followed by an int count and that many entries. A
        /// non-matching marker reads nothing more for that section, leaves its field unchanged, and
        /// the next byte is taken as the following section's marker.
        /// </summary>
        public static void readBytes(IByteBuffer data)
        {
            int i = 0;
            if (data.readByte() == 1)//hasP==1
            {
                int N=data.readInt();

                Dictionary p = new Dictionary();
                for ( i = 0; i < N; i++)
                {
                    int pos = data.readInt();
                    int needNum = data.readInt();
                    // Keys by needNum, not pos, so two entries with the same needNum keep only the
                    // last pos. For example, pairs (pos 2, need 5) and (pos 3, need 5) give {5:
                    // 3}.
                    p[needNum] = pos; 
                }
                _skillNum = p;
            }

            #region 装备提升道具

            if (data.readByte() == 2)
            {
                int N = data.readInt();
                ArryList<int> lst = new ArryList<int>();

                for ( i = 0; i < N; i++)
                {
                    lst.push(data.readInt());
                }
                _ht = lst;
            }
            if (data.readByte() == 3)
            {
                int N = data.readInt();
                ArryList<int> lst = new ArryList<int>();

                for ( i = 0; i < N; i++)
                {
                    lst.push(data.readInt());
                }
                _wx = lst;
            }
            if (data.readByte() == 4)
            {
                int N = data.readInt();
                ArryList<int> lst = new ArryList<int>();

                for ( i = 0; i < N; i++)
                {
                    lst.push(data.readInt());
                }
                _cz = lst;
            }
            if (data.readByte() == 5)
            {
                int N = data.readInt();
                // Unlike sections 2 to 4, this writes into the field as it reads instead of
                // swapping in a finished list.
                _jw = new ArryList<int>();
                for (i = 0; i < N; i++)
                {
                    _jw.push(data.readInt());
                }
            }
            
            #endregion
        }

        #region 配表

        /// <summary>
        /// 伙伴数量：技能位置
        /// </summary>
        public static Dictionary skillNum()
        {
            return _skillNum;
        }
        /// <summary>
        /// 伙星道具id 
        /// </summary>
        public static ArryList<int> petHuanTongItem()
        {
            return _ht;
        }

        /// <summary>
        /// 五行道具ID
        /// </summary>
        public static ArryList<int> petWuXingItem()
        {
            return _wx;
        }

        /// <summary>
        /// 成长道具ID
        /// </summary>
        public static ArryList<int> petChengZhangItem()
        {
            return _cz;
        }
        //武学升级需要五行
        public static ArryList<int> skillNeedWuXing()
        {
            return _jw;
        }

        #endregion 
    }
}
