/*
 * Builds module-41 requests from a ZhaoXianCommandNetwork body, whose XiaoMuKuai picks sub-module
 * 1 to 5. Each case stores that number in the static ZhaoXianFacade.CurrentXiaoMoKuai before
 * sending and hands the reply to a new ZhaoXianRespone. Only sub-module 4 adds a body, Mode then
 * XiaoHaoTag as ints. Any other body type is logged as a format error and nothing is sent.
 */
using game.controller;
using com.game.net;
using game.facade.data;
using game.log;
using game.util;
using PureMVC.Interfaces;
using game.model.proxy;
using game.model.vo.guanQia;
using game.model.vo.HeroPlayer;
using game.model.vo;
using game.facade.app;

public class ZhaoXianCommand : NetBaseCommand
{
    public  ZhaoXianCommand()
	{
		
	
	}
	public override void execute(INotification notification)
	{
		Log.log("招贤访问服务器");
		if((notification.Body is ZhaoXianCommandNetwork )){

			IByteBuffer buff =this.getByteBuffer();
			// The module byte is written before the switch, so on a default exit it stays in the
			// buffer unsent.
			buff.writeByte((int)41);
			Log.log("招贤访问服务器 小模块："+(notification.Body as ZhaoXianCommandNetwork).XiaoMuKuai);

			switch(((ZhaoXianCommandNetwork)notification.Body).XiaoMuKuai){
				case 1:
				Log.log("大模块:41  小模块:1  客户端向服务器发  拿取招贤数据");

				ZhaoXianFacade.CurrentXiaoMoKuai=1;
				//拿出招贤的数据
				buff.writeByte((int)1);
				
				getConnect().sendBlock(buff,new ZhaoXianRespone(),2);
				break;

			case 2:

				Log.log("大模块：41  小模块:2  拿取刷新时间 客户端向服务器发 ");

				ZhaoXianFacade.CurrentXiaoMoKuai=2;
				buff.writeByte((int)2);
				getConnect().sendBlock(buff,new ZhaoXianRespone(),2);
				break;

			case 3:

				Log.log("大模块：41  小模块:3  刷新弟子列表 客户端向服务器发 ");

				ZhaoXianFacade.CurrentXiaoMoKuai=3;
				buff.writeByte((int)3);
				getConnect().sendBlock(buff,new ZhaoXianRespone(),2);
				break;

			case 4:

				Log.log("大模块：41  小模块：4  招贤 "+((ZhaoXianCommandNetwork)notification.Body).Mode+"   "+((ZhaoXianCommandNetwork)notification.Body).XiaoHaoTag);
				ZhaoXianFacade.CurrentXiaoMoKuai=4;
				buff.writeByte((int)4);//发送小模块
				buff.writeInt(((ZhaoXianCommandNetwork)notification.Body).Mode);
				buff.writeInt(((ZhaoXianCommandNetwork)notification.Body).XiaoHaoTag);
				getConnect().sendBlock(buff,new ZhaoXianRespone(),2);
				break;

			case 5:

				Log.log("大模块：41  小模块：5  获取活动列表数据  客户端向服务器发（活动榜单)");

				ZhaoXianFacade.CurrentXiaoMoKuai=5;
				buff.writeByte((int)5);
				getConnect().sendBlock(buff,new ZhaoXianRespone(),2);
				break;
			// An unknown sub-module returns without sending and leaves CurrentXiaoMoKuai
			// unchanged.
			default:
				return;

			}
			
		}
		else{
			Log.log("招贤访问服务器  数据格式错误");
		}
	}

}

/// <summary>
/// Mode and XiaoHaoTag are written only for sub-module 4, and they stay 0 when the one-argument
/// constructor is used.
/// </summary>
public class ZhaoXianCommandNetwork
{
	public int XiaoMuKuai;
	public int Mode;

	public int XiaoHaoTag;
	// 获得招贤面板
	public ZhaoXianCommandNetwork(int xiaoMuKuai)
	{
		this.XiaoMuKuai = xiaoMuKuai;
	}

	// 面板上确定后选中模式后的操作
	public ZhaoXianCommandNetwork(int xiaoMuKuai,int mode,int xiaohaoTag)
	{
		this.XiaoMuKuai = xiaoMuKuai;
		this.Mode = mode;
		this.XiaoHaoTag=xiaohaoTag;
	}

}
