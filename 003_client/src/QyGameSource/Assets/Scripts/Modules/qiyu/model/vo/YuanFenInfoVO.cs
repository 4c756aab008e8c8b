/*
 * The buffer methods of YuanFenInfoVO do nothing, so its fields change only by direct assignment.
 * YuanFenType holds four int type codes as plain static fields, which can be reassigned.
 */
using System.Collections.Generic;
using com.game.net;
using game.model.vo;
using UnityEngine;
namespace game.model.vo.yuanfen
{
    public class YuanFenInfoVO : IEntity
    {
        public bool isJiHuo = false;
        public DiZiYuanFenData yfData;
        public Dictionary<string, string> attr;
        public void bytesRead(IByteBuffer data)
        {

        }

        public void bytesWrite(IByteBuffer data)
        {
        }
    }

    public class YuanFenType
    {
        public static int DIZI = 5;
        public static int ZHUANGBEI = 7;
        public static int JINENG = 6;
        public static int ZHENFA = 4;
    }
}
