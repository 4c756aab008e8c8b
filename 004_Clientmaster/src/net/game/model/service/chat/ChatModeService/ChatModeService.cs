/*
 * Dispatches chat-channel pushes by a leading sub-command byte: 100 shows a broadcast notice in a
 * system window, 1 carries one world-chat message, 2 the initial batch of messages, and 20 a batch
 * of badge counts. Other bytes are dropped. Each handler reads its fields in wire order and sends
 * the result to POP_FACADE, so listeners get a chater, a list of chater or a list of
 * JiaobiaoFrushData.
 */
using com.game.net;

namespace game.model.service.chat.ChatModeService{
	using PureMVC.Interfaces;
	
	using game.log;
	using game.model.vo.HeroPlayer;
	using game.util;

	using game.facade.login;
	using game.facade.pop;
	

	  public class ChatModeService : IService
	  {
		public ChatModeService(){
		}
		//广播公告
		private const int GONGGAO_CMD = 100;
	    //001,世界聊天频道广播消息
		private const int SHIJIE_CMD = 1;
		private const int ChatInit = 2;
		private const int JiaoBiao = 20;
		
		

		public void processMessage(IByteBuffer data){
			
			
				
			int dataInt = data.readByte();
			switch(dataInt){
				case GONGGAO_CMD://广播公告
					gongGaoFun(data);
					break;
			    case SHIJIE_CMD:
					shiJieLiaoTian(data);
					break;
			    case ChatInit:
					ChatInitFrush(data);
					break;
				case JiaoBiao:
					JiaobiaoFrush(data);
					break;
				
			
			}
		}
		private void gongGaoFun(IByteBuffer data){
			
			LanguageData info = LanguageKit.getLanguageReponse(data);
			NoticeManager.sendSysWindow(info);

			Log.log("公告信息："+info.contLast);
		}
		/// <summary>
		/// A message is a roleId int, a roleName string, a vipLevel byte and a text string;
		/// ChatInitFrush reads each entry in the same layout.
		/// </summary>
		private void shiJieLiaoTian(IByteBuffer data){
			
			int roleId = data.readInt();
			string roleName = data.readUTF();
			int vipLevel = data.readByte();
			string count = data.readUTF();
			
			chater info = new chater();
			info.roleId=roleId;
			info.roleName=roleName;
			info.vipLevel=vipLevel;
			info.count=count;
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("CHAT_FRUSH",info);

		}
		
		
		private void ChatInitFrush(IByteBuffer data){
			System.Collections.Generic.List<chater> shijieList = new System.Collections.Generic.List<chater>();
			// num is one byte giving how many messages follow; zero sends an empty list as
			// CHAT_INIT.
			int num = data.readByte();
		
			for(int i=0;i<num;i++){
				chater info = new chater();
				info.roleId = data.readInt();
				info.roleName = data.readUTF();
				info.vipLevel = data.readByte();
				info.count = data.readUTF();
				shijieList.Add(info);
				
				
				
			}
			Log.log("");
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("CHAT_INIT",shijieList);
			
			
			
		}
		private void JiaobiaoFrush(IByteBuffer data){
			System.Collections.Generic.List<JiaobiaoFrushData> FrushList = new System.Collections.Generic.List<JiaobiaoFrushData>();
			int num = data.readByte();
		
			for(int i=0;i<num;i++){
				JiaobiaoFrushData info = new JiaobiaoFrushData();
				info.id = data.readInt();
				info.Numbers = data.readByte();
				FrushList.Add(info);
				
			}
			PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("FrushJiaoBiao",FrushList);
			
			
			
		}
	  }
}
/// <summary>
/// One chat line as sent in CHAT_FRUSH and CHAT_INIT; count holds the message text.
/// </summary>
public class chater
{
	public int roleId;
	public string roleName;
	public int vipLevel;
	public string count;
}
/// <summary>
/// One FrushJiaoBiao entry: id is read as an int and Numbers as a byte.
/// </summary>
public class JiaobiaoFrushData
{
	public int id;
	public int Numbers;
}
