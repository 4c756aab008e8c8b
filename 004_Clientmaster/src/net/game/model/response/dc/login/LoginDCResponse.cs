/*
 * Parses the login reply from the data server into a CampInfoVO and decides where the player goes
 * next. The buffer holds, in order, the role count and roles, a session id, the real name and the
 * server line table, and it must be read in that order. The result is stored in the ROLES_LIST
 * proxy and LOGINBOOLEAN is sent. With no role the app switches to role selection; otherwise the
 * first role joins the game with the ip and port of its line.
 */
using game.model.proxy;
using game.model.proxy.roles;
using game.model.vo.HeroPlayer;
using game.model.vo.login;
using game.util;

using com.game.net;
using game.log;

namespace game.model.response.dc.login{

	  public class LoginDCResponse : BaseResponse
	  {
		public LoginDCResponse(){
		}
		private HeroPlayerVO hero;

		public override void onFault(IByteBuffer data){
			Log.log("获取角色列表失败");
			LanguageData info = LanguageKit.getLanguageReponse(data);
			NoticeManager.sendSysWindow(info);
			// After a failed list fetch, the connection is closed via NET_FACADE CLOSE_C.
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification(game.facade.net.NetFacadeCMD.CLOSE_C);

		}
		public override void onSuccess(IByteBuffer data){
			Log.log("获取角色列表成功 ");

			RolesProxy rolesProxy = PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.ROLES_LIST) as RolesProxy;

			//读取共有多少个角色
			int roleNum = data.readByte();
			int totalRoles = roleNum;
			
			Log.log("角色数量是："+roleNum);
			
			// At most one role is kept: with 3 roles, roleNum becomes 1, all 3 are still parsed to
			// advance the buffer, and only the first goes into roleList.
			if(roleNum>1){
				roleNum = 1;
			}
			CampInfoVO camp = new CampInfoVO();

			//读取角色列表
			int i;
			for(i=0;i<totalRoles;i++){

				HeroPlayerVO playerVo = new HeroPlayerVO();
				playerVo.bytesRead(data);
				
				Log.log(playerVo.roleName+" "+playerVo.roleId+" "+playerVo.camp);
				if(i<roleNum){
					camp.roleList.push(playerVo);
				}

			}
			
			string sessionId = data.readUTF();
			Login.getInstance().sessionId=sessionId;
			
			Login.getInstance().userInfo["realName"]=data.readUTF();
		
			
			//服务器列表
			int campNum = data.readByte();
			int j;
			int line;
			int state;
			int maintainInfo;
			string ip1;
			int port1;
			for(j=0;j<campNum;j++){
			
				maintainInfo = data.readByte();
			    line = data.readByte();
				state = data.readByte();
				
				ip1 = data.readUTF();
				port1 = data.readInt();
				Dictionary lineInfo = new Dictionary();
				lineInfo["ip"]=ip1;
				lineInfo["port"]=port1;
				camp.campDic[line+":"+state]=lineInfo;
				
				
			}
			rolesProxy.setData(camp);
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.LOGIN_FACADE).SendNotification(game.facade.login.LoginFacadeCMD.LOGINBOOLEAN);
			//监听是否没有角色
			if(roleNum<=0){
				Log.log("玩家没有角色");//到选择角色页面
				PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.APPLICATION_FACADE).SendNotification(game.facade.app.ApplicationCMD.CHANGE_TO_SELECT_ROLE);
			
				return;
			}
			else{
				Log.log("有角色，自动登入游戏！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！！");
				Dictionary info =new Dictionary();
				info["roleName"]=camp.roleList[0].roleName;
				info["roleId"]=camp.roleList[0].roleId;
				info["campId"]=camp.roleList[0].camp;
				info["selectLine"]=1;
				Dictionary campInfo =new Dictionary();
				campInfo = (Dictionary)camp.campDic[camp.roleList[0].jionServer];
				info["ip"]=campInfo["ip"];
				info["port"]=campInfo["port"];
				
				game.facade.net.NetFacade.GetInstance().SendNotification(game.facade.net.NetFacadeCMD.JIARUGAME_C, info);
				
				
				
			}
			
			
		
			
			
			
		}
	  }
}
