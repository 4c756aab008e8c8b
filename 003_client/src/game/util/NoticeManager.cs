/*
 * Static helpers for showing notices. sendSysWindow logs a message and forwards it to the pop-up
 * facade as a SHOW_SYSTEM_INFO notification. A static flag, read and written through
 * getWindowState and setWindowState, records a window state that all callers share.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.facade;
using game.log;

namespace game.util
{
    public class NoticeManager
    {
		/// <summary>
		/// One value shared by every caller because it is static; in this class only setWindowState
		/// changes it, and closeWindow does not touch it.
		/// </summary>
		private static bool windowState = false;

        public static decimal HUANG_COLOR = 0xF4FB33;
        public static decimal ZI_COLOR = 0xF56DF0;
        public static decimal LAN_COLOR = 0x5DEEFB;
        public static decimal LV_COLOR = 0x00FF00;

        public static void sendGoogGao(String msg, decimal noticeColor)
        {

            Dictionary obj = new Dictionary();
            obj["content"] = msg;
            obj["color"] = noticeColor;

        }

        public static void sendHtmlGoogGao(String msg)
        {
        }
        
		public static void sendHuDong(String msg)
        {
        }

        public static void sendSysWindow(LanguageData msg)
        {
            Log.log("error info: \n" + msg.contLast);
            // Fetches the PureMVC facade registered under GameFacade.POP_FACADE, so only observers
            // registered on that facade instance receive the notification below.
            IFacade op = Facade.GetInstance(GameFacade.POP_FACADE);
            op.SendNotification("SHOW_SYSTEM_INFO", msg);

        }

        public static void closeWindow()
        {

        }

		public static bool getWindowState()
		{
			return NoticeManager.windowState;
		}

		public static void setWindowState(bool _state)
		{
			NoticeManager.windowState = _state;
		}	

    }
}
