/*
 * Registration replies are parsed exactly like login replies.
 */
using com.game.net;

namespace game.model.response.dc.login{

	  public class RegistDCResponse : LoginDCResponse
	  {
		public RegistDCResponse(){
		}
	  }
}
