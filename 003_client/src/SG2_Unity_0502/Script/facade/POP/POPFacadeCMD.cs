/*
 * Notification names used with the PureMVC facade for popup-level events such as loading overlays,
 * chat, login return, rankings and refresh signals. PureMVC matches observers and commands by
 * exact string, so every value here has to stay distinct from the others and from any other name
 * sent through the same facade. Most values equal their constant's name.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using game.view;
using game.log;
using game.util;
using UnityEngine;
using game.model.proxy;
using game.facade.data;
using game.model.vo.HeroPlayer;
using game.model.vo.goods;


namespace game.facade
{
    namespace pop
    {
        
        public class POPFacadeCMD
        {
            /// <summary>
            /// These first three names are the short strings "0", "1" and "2", not their constant
            /// names, so a new constant must not reuse those digits.
            /// </summary>
            public const string POP_INIT = "0";
            public const string OPENLAYER = "1";
            public const string SET_SCENE = "2";
            public const string EAT_NOODEL_BACK = "EAT_NOODEL_BACK";
            public const string SCHOOLINFO_FRUSH = "SCHOOLINFO_FRUSH";
            public const string YUANFENINFO_FRUSH = "YUANFENINFO_FRUSH";
            public const string BUYATTR_FRUSH = "BUYATTR_FRUSH";
            public const string RETURN_LOGIN = "RETURN_LOGIN";
            public const string SHOW_SYSTEM_INFO = "SHOW_SYSTEM_INFO";
            public const string DIZI_JINGMAI_FRUSH = "DIZI_JINGMAI_FRUSH";
            public const string YONGCHUANG_PANEL = "YONGCHUANG_PANEL";
            public const string YONGCHUANG_PAIHANG_FRUSH = "YONGCHUANG_PAIHANG_FRUSH";
            public const string YONGCHUANG_PAIHANG_SHOWINFO = "YONGCHUANG_PAIHANG_SHOWINFO";
            public const string SHOW_HIDE_LOADING = "SHOW_HIDE_LOADING";
            public const string QIYU_OPEN = "QIYU_OPEN";
            public const string QIYU_FRUSH = "QIYU_FRUSH";
            public const string CHAT_INIT = "CHAT_INIT";
            public const string CHAT_FRUSH = "CHAT_FRUSH";
            /// <summary>
            /// This value has a leading and a trailing space. It matches only senders and observers
            /// that use this constant, not a literal typed without the spaces.
            /// </summary>
            public const string SHOW_LOADING_CONNECT_AGAIN = " SHOW_LOADING_CONNECT_AGAIN ";
            public const string HIDE_LOADING_CONNET_AGAIN = "HIDE_LOADING_CONNET_AGAIN";
            public const string ShengWang_Update = "ShengWang_Update";
            public const string SERVER_TIREN = "SERVER_TIREN";
            public const string Update_DiZiLevel = "Update_DiZiLevel";
            public const string TEST_MSG = "TEST_MSG";// 测试
            public const string FrushJiaoBiao = "FrushJiaoBiao";
            public const string GET_BOSS = "GET_BOSS";
            public const string ENYUAN_FRUSH= "ENYUAN_FRUSH";// 刷新缘分
        }
    }
}
