/*
 * Sends header bytes 9 and 31, then loc as one byte, diziID as an int and diziOnlyID as a long,
 * all from the notification's dictionary. Unlike the refresh reply, success has no leading flag:
 * the whole body is read as a xiaohuobanVO and posted as XIAOHUOBAN_SHANGZHEN on ZHENFA_FACADE. A
 * fault shows the server message.
 */
using com.game.net;
using game.controller;
using game.facade.data;
using game.log;
using game.util;
using PureMVC.Interfaces;
using System.Collections.Generic;

public class XiaohuobanShangzhenCommand : NetBaseCommand
{

	public override void execute(INotification notification)
	{

		Dictionary dic = (Dictionary)notification.Body;
		IByteBuffer buf = this.getByteBuffer();
		buf.writeByte(9);
		buf.writeByte(31);
		buf.writeByte((int)dic["loc"]);
		buf.writeInt((int)dic["diziID"]);
        buf.writeLong((long)dic["diziOnlyID"]);
		this.getConnect().sendBlock(buf, new XiaohuobanShangzhenRespone(),2);
	}
}

public class XiaohuobanShangzhenRespone : BaseResponse
{
	public override void onFault(IByteBuffer data)
	{
		Log.LogError("onFault");
		LanguageData back = LanguageKit.getLanguageReponse(data);
		NoticeManager.sendSysWindow(back);
	}

	public override void onSuccess(IByteBuffer data){
        Log.LogError("onSuccess");

		xiaohuobanVO vo = new xiaohuobanVO();
		vo.bytesRead(data);
		DataFacade.GetInstance("ZHENFA_FACADE").SendNotification("XIAOHUOBAN_SHANGZHEN", vo);

	
	}

}
