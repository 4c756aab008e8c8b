/*
 * Plain holders: CampInfoVO starts with empty roleList and campInfo lists and an empty campDic;
 * PersonVO carries id, name and password.
 */
using UnityEngine;
using game.util;

namespace game.model.vo.login
{
	public class CampInfoVO{
		public ArryList<HeroPlayer.HeroPlayerVO> roleList = new ArryList<HeroPlayer.HeroPlayerVO>();
		public ArryList<Dictionary> campInfo=new ArryList<Dictionary>();
		public Dictionary campDic = new Dictionary();
		public CampInfoVO ()
		{
		}
	}
	public class PersonVO {
		public int id;
		public string name;
		public string password;
		public PersonVO (){
		}
	}
}
