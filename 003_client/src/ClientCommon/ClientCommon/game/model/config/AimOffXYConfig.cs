/*
 * Creates a game.util.Dictionary on the first getConfig call and returns whatever it holds for the
 * given id.
 */
using game.util;

namespace game.model.config
{
	public class AimOffXYConfig
	{
		private static Dictionary dic;
		
		public AimOffXYConfig ()
		{
		}
		
		public static object getConfig(string id)
		{
			if(dic == null)
			{
				initOffXYConfig();	
			}
			if(dic[id]==null)return null;
			return dic[id];
		}
		public static void initOffXYConfig()
		{
			// Each call replaces the dictionary with a new one, so any entries stored earlier are
			// dropped.
			dic = new Dictionary();
		}
	}
}
