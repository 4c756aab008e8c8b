using game.model.proxy.roles;
using game.model.vo.HeroPlayer;
using game.util;

using com.game.net;
using game.log;
using game.model.proxy.status;

namespace game.model.response.dc.login{

	  public class RenRenLoginDCResponse : BaseResponse
	  {
		public RenRenLoginDCResponse(){
		}
		private HeroPlayerVO hero;

		public override void onFault(IByteBuffer data){
			if(Sysstatus.getInstance().FLAG==0){
				Log.log("人人 获取角色列表失败");
			}
			
			LanguageData info = LanguageKit.getLanguageReponse(data);
			NoticeManager.sendSysWindow(info);
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification(game.facade.net.NetFacadeCMD.CLOSE_C);

		}
		public override void onSuccess(IByteBuffer data){
		
			 hero = new HeroPlayerVO();
			 // The leading byte is read and discarded; the code then parses exactly one role.
			 data.readByte();
				hero.bytesRead(data);
			string sessionId = data.readUTF();
			Login.getInstance().sessionId=sessionId;
		    Login.getInstance().userInfo["realName"]=data.readUTF();
			
			Log.log("人人 获取角色列表true hero.roleName "+hero.roleName);
		   
			Dictionary info =new Dictionary();
			info["campId"]=hero.camp;
			info["roleName"]=hero.roleName;
			info["selectLine"]=1;
			info["roleId"]=hero.roleId;
			
			
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification(game.facade.net.NetFacadeCMD.JIARUGAME_C, info);
			
		}
	  }
}
