/*
 * Decodes server pushes for this boss-battle activity. A sub-code byte picks the case. The battle,
 * state, ranking and end cases each decode a payload object, hide the loading indicator and post
 * QIYU_FRUSH on the pop facade, with the object under "data" and a QyBuBaiType under "type". The
 * boss update instead posts GET_BOSS with separate id, open-flag and end-time entries, and leaves
 * the loading indicator as it is.
 */
using game.log;
using com.game.net;
using game.util;
using System.Collections.Generic;
using PureMVC.Patterns;
using game.facade;

// 1：布拜界面返回值得处理
public class QiYuBuBaiServer : IService
{
	private const int BubaiBattle = 6;   // 战斗
	private const int BubaiState = 7;   // 状态变更
	private const int BubaiPaihangbang = 8;//排行榜
	private const int UpdateBoss = 11;
	private const int BubaiOver = 12;  //布拜结束
	public void processMessage(IByteBuffer data)
	{
		Log.LogError ("bu bai  shen  hua!!!!!!!");
		int ibyte = data.readByte();
		
		Log.LogError ("bu bai  shen  hua!!!!!!!" + ibyte);
		
		switch (ibyte)
		{
			case BubaiBattle :
			{
			// 战斗播放
				QyBuBaiZhanDou vo=new QyBuBaiZhanDou();
				vo.bytesRead(data);
			
				Dictionary dic=new Dictionary();
				dic["data"]=vo;
				dic["type"]=QyBuBaiType.Othersfight;
				Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
				Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH",dic);
				break;
			}
			case BubaiState:
			{	
			// 状态变化
				QyStateChanged state=new QyStateChanged();
				state.bytesRead(data);
				
				Dictionary dic=new Dictionary();
				dic["data"]=state;
				dic["type"]=QyBuBaiType.BtnStateChanged;
				Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
				Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH",dic);
				break;
			}
			case BubaiPaihangbang:
			{
				// 排行数据改变
				int num = data.readByte();
				List<QyBubaiPaihang> paihang = new List<QyBubaiPaihang>();
				for (int i=0;i<num;i++)
				{
					QyBubaiPaihang  vo=new QyBubaiPaihang();
					vo.bytesRead(data);
					paihang.Add(vo);
				}
				
				Dictionary dic=new Dictionary();
				dic["data"]=paihang;
				dic["type"]=QyBuBaiType.FrushPaiHang;
				Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
				Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH",dic);
				break;
			}
			case UpdateBoss:
			{
				// The three fields are read in wire order: int id, boolean open flag, then int end
				// time. GET_BOSS receivers get them by these keys and not under "data".
				Dictionary dic=new Dictionary();
				dic["id"]=data.readInt();//bubaiid
				dic["isOpen"]=data.readBoolean();//是不是开启了
				dic["time"]=data.readInt();//结束时间
				Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("GET_BOSS",dic);
				break;
			}
			case BubaiOver:
			{
				QyBuBaiEnd state=new QyBuBaiEnd();//最后的boss人数
				state.bytesRead(data);
				
				Dictionary dic=new Dictionary();
				dic["data"]=state;
				dic["type"]=QyBuBaiType.End;
				Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
				Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH",dic);

				break;
			}
			
		}
	}
}
