/*
 * Keeps start-up values in static fields shared by all callers. init sets only autoLogin, host,
 * id, key, offectW and offectH, from the body keys canshu, host, id, t, offectW and offectH; the
 * screen, map, readiness, JINENGKUANG and world fields keep their defaults.
 */
using UnityEngine;
using game.util;

namespace game.model.webdata
{
	public class WebDataModel{
		public static string autoLogin;
		public static string host;
		public static string id;
		public static string key;
		
		public static int offectW = 0;
		public static int offectH = 0;

		public static int SCREEN_WIDTH;
		public static int SCREEN_HEIGHT;
		public static int MAP_WIDTH;
		public static int MAP_HEIGHT;
		public static bool isAssetsReady = false;
		public static bool isMapReady = false;
		public static int JINENGKUANG_X = 0;
		public static int JINENGKUANG_Y = 0;

		public static decimal worldX = 0;
		public static decimal worldY = 0;

		public static void init(Dictionary body) {
			autoLogin = (string)body["canshu"];
			host = (string)body["host"];
			id = (string)body["id"];
			key = (string)body["t"];
			offectW = (int)body["offectW"];
			offectH = (int)body["offectH"];
		}
	}
}
