/*
 * Completes the connection handshake. The server sends a key string, which is decoded in place
 * with DefaultCodeKit under the client's default code key and wrapped in a new DefaultCodeKit.
 * Sysstatus.CONNECTOFLAG decides what follows: the game server gets the key via initCodeKit with 2
 * plus a join request with the role name, and the data server gets it with 1 before the stored
 * userInfo is sent to log in.
 */
using com.game.net;
using game.log;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.util;
using game.model.proxy.status;
using game.model.proxy;
using game.facade;
using com.game.util;
using game.model.proxy.app;
using game.model.proxy.roles;

namespace game.model.service.codeKit{

	
	  public class CodeKitService : IService{
		/// <summary>
		/// Static, so it persists across service instances; on a new game connection only the first
		/// handshake installs the key and joins, and later ones just return.
		/// </summary>
		public static bool NewConnectionSucess;
		
		private string codeKey = NetClient.DEFAULT_CODEKEY;
		
		public CodeKitService(){
		}
		
		public void processMessage(IByteBuffer data){
			Log.LogError("收到server的回信+ 我要设置codekitService");
			Log.RuntimeLog("握手成功-------------------------------------------------------------------3");
			string keyCode = data.readUTF();
			// Decoding works on the UTF-8 bytes, and the result is turned back into a string
			// before the key is built.
			byte[] keyCodeBytes  = System.Text.Encoding.UTF8.GetBytes(keyCode);
			int len = keyCodeBytes.Length;
			
			Log.RuntimeLog("CodeKitService（解密前）： keyCode length="+len);
			DefaultCodeKit.coding(keyCodeBytes, 0, len, codeKey);
			keyCode = StringUtils.getString(keyCodeBytes);
			 
			DefaultCodeKit key  = new DefaultCodeKit(keyCode);
			
			 if(Sysstatus.getInstance().CONNECTOFLAG==Sysstatus.CONNECT_GAME_SERVER){
				Log.LogError("收到gameserver的回信！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！");
				if(Login.getInstance().isNewConnect){
					if(!NewConnectionSucess){

			NewConnectionSucess = true;
			Log.RuntimeLog("重新建立连接成功,并且这次 连接时新的连接");
					Log.LogError("CodeKitService Sysstatus.CONNECT_GAME_SERVER");
					getConnect().initCodeKit(2,key);
					PureMVC.Patterns.Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(game.facade.net.NetFacadeCMD.JIARUGAME_GAME_C,Login.getInstance().roleName);
					return;
					}
					Log.RuntimeLog("尼玛 已经握过手了");

					return;
				}
				getConnect().initCodeKit(2,key);
				PureMVC.Patterns.Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(game.facade.net.NetFacadeCMD.JIARUGAME_GAME_C,Login.getInstance().roleName);
			}else if(Sysstatus.getInstance().CONNECTOFLAG==Sysstatus.CONNNECT_DATA_SERVER){
				Log.LogError("CodeKitService Sysstatus.CONNNECT_DATA_SERVER");
				getConnect().initCodeKit(1,key);
				game.model.netip.LoginProxy.getSelf().sendData(Login.getInstance().userInfo);
			}
		}  
		public GameConnectServer getConnect(){
			return (GameConnectServer) game.facade.net.NetFacade.GetInstance().RetrieveProxy(ProxyName.GAMESERVER_PROXY);
		}
	  }
}
