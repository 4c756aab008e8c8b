/*
 * Decodes the broadcast of prize-draw winners. Sub-code 5 holds a byte count of entries, each a
 * name, a goods id and a number, which are collected and posted as QIYU_FRUSH after the loading
 * indicator is hidden; other sub-codes are ignored.
 */
using game.log;
using com.game.net;
using System.Collections.Generic;
using PureMVC.Patterns;

using game.facade;
using game.util;

public class QiYuChouJiangServer : IService
{
	private const int BROCAST = 5;
	
	public void processMessage(IByteBuffer data)
	{
		int ibyte = data.readByte();
		switch(ibyte)
		{
			case BROCAST:
			{
				// 广播
				Log.LogError("shoudao  广播 抽奖!!!!!!!!!!!!!!!!!!!!");
				ChouJiangBrocast Vo=new ChouJiangBrocast();
				// The list is cleared first so that only this broadcast's entries are posted.
				Vo.persons.Clear();
				int num = data.readByte();
				for (int i=0;i<num;i++)
				{
					ChouJiangPerson person=new ChouJiangPerson();
					person.name=data.readUTF();
					person.GoodsId=data.readInt();
					person.Number=data.readInt();
					Vo.persons.Add(person);
				}
				Dictionary dic=new Dictionary();
				dic["data"]=Vo;
				dic["type"]=QyChouJiangType.Brocast;
				Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
				Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH",dic);
				break;
			}
		}
		
	}
}
