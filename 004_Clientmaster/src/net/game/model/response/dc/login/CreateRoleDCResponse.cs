/*
 * Handles the reply to role creation. The new role is parsed, marked and appended to the
 * CampInfoVO held by the ROLES_LIST proxy. A join-game request is then sent through NET_FACADE,
 * using the camp and line taken from the role's jionServer.
 */
using game.model.proxy;
using game.model.proxy.roles;
using game.model.vo.HeroPlayer;
using game.model.vo.login;
using game.util;

using com.game.net;

namespace game.model.response.dc.login{

	  public class CreateRoleDCResponse : BaseResponse
	  {
		
		public CreateRoleDCResponse(int selectLine=1)
		{
			this.selectLine = selectLine;
			
		}
		/// <summary>
		/// Set by the constructor; onSuccess takes the line from jionServer instead.
		/// </summary>
		private int selectLine=1;
		
		public override void onFault(IByteBuffer data){
			LanguageData info = LanguageKit.getLanguageReponse(data);
			NoticeManager.sendSysWindow(info);
			

		}
		public override void onSuccess(IByteBuffer data){
			RolesProxy rolesProxy = (RolesProxy) PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.ROLES_LIST);
			HeroPlayerVO playerVo = new HeroPlayerVO();
			playerVo.bytesRead(data);
			playerVo.value = true;
			CampInfoVO campInfo =(CampInfoVO) rolesProxy.getData(); 
			campInfo.roleList.push(playerVo); 
			rolesProxy.setData(campInfo);
			
			Dictionary info =new Dictionary();
			// jionServer is expected as "camp:line", e.g. "3:2" gives campId 3 and selectLine 2; a
			// string without a colon or with non-numeric parts throws.
			string[] str = playerVo.jionServer.Split(':');
			int camp = System.Convert.ToInt32(str[0]);
			int line = System.Convert.ToInt32(str[1]);
			info["campId"] = camp;
			info["roleName"] = playerVo.roleName;
			info["selectLine"] = line;
			info["roleId"] = playerVo.roleId;
			
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification(game.facade.net.NetFacadeCMD.JIARUGAME_C, info);
			
		}
	  }
}
