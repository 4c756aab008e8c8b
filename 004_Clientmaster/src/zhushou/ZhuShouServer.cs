/*
 * Applies server pushes for achievements and daily tasks to the player's SchoolInfoVO. A leading
 * byte selects add (2), rate update (3) or removal (4), and then the item's id is read. The type,
 * read after init is called with the notification name, picks the collection: 1 for chengJiuInfos
 * and 2 for meiRiRenWuInfoVOs. Each handled case then sends the same-named notification to
 * ZhuShou_FACADE.
 */
using System.Collections.Generic;
using com.game.common.game.ZhuShou;
using game.facade.data;
using game.log;
using game.model;
using game.model.proxy;
using game.model.vo.HeroPlayer;

public class ZhuShouServer :com.game.net.IService{
	public void processMessage(com.game.net.IByteBuffer data){
		int id=data.readByte();
		SchoolInfoVO myself = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
		// Without player data nothing further is read and no notification is sent, though the id
		// byte is already consumed.
		if(myself==null) return;
		switch(id){
			//加载
			case 2:
				ZhuShouInfoVO fInfo=new ZhuShouInfoVO ();
				fInfo.id=data.readInt();
				fInfo.rate=data.readInt();
				fInfo.init("ZhuShouZengJia");
				Log.log("增加成就或每日任务:"+fInfo.type+"   "+fInfo.id+"  "+fInfo.rate);
				// An id already present is left unchanged. Type values other than 1 and 2 touch no
				// collection but still send the notification.
				switch(fInfo.type){
					case 1:
						if(!myself.chengJiuInfos.ContainsKey(fInfo.id)){
							Log.log("增加成就:"+fInfo.type+"   "+fInfo.id+"  "+fInfo.rate);
							myself.chengJiuInfos.Add(fInfo.id, new ChengJiuInfoVO(fInfo.id,fInfo.rate));
						}
						break;
					case 2:
						if(!myself.meiRiRenWuInfoVOs.ContainsKey(fInfo.id)){
							Log.log("增加每日任务:"+fInfo.type+"   "+fInfo.id+"  "+fInfo.rate);
							myself.meiRiRenWuInfoVOs.Add(fInfo.id,new MeiRiRenWuInfoVO( fInfo.id,fInfo.rate));
						}
						break;
						
				}
				PureMVC.Patterns.Facade.GetInstance("ZhuShou_FACADE").SendNotification("ZhuShouZengJia",fInfo);
				break;
			//刷新
			case 3:
				ZhuShouInfoVO gInfo=new ZhuShouInfoVO ();
				gInfo.id=data.readInt();
				gInfo.rate=data.readInt();
				gInfo.init("ZhuShouGengXin");
				Log.log("更新成就或每日任务:"+gInfo.type+"   "+gInfo.id+"  "+gInfo.rate);
				
				// Only the rate of an existing entry changes; unknown ids are not added.
				switch(gInfo.type){
					case 1:
						if(myself.chengJiuInfos.ContainsKey(gInfo.id)){
							Log.log("更新成就:"+gInfo.type+"   "+gInfo.id+"  "+gInfo.rate);
							myself.chengJiuInfos[gInfo.id].rate=gInfo.rate;
						}
						break;
					case 2:
						if(myself.meiRiRenWuInfoVOs.ContainsKey(gInfo.id)){
							Log.log("更新每日任务:"+gInfo.type+"   "+gInfo.id+"  "+gInfo.rate);
							myself.meiRiRenWuInfoVOs[gInfo.id].rate=gInfo.rate;
						}
						break;
		
				}
				PureMVC.Patterns.Facade.GetInstance("ZhuShou_FACADE").SendNotification("ZhuShouGengXin",gInfo);
				break;
			//移除某个
			case 4:
				ZhuShouInfoVO nInfo=new ZhuShouInfoVO ();
				// A removal carries only the id, with no rate.
				nInfo.id=data.readInt();
				nInfo.init("ZhuShouYiChu");
				Log.log("移除某项成就或每日任务:"+nInfo.type+"   "+nInfo.id+"  ");
				switch(nInfo.type){
					case 1:
						if(myself.chengJiuInfos.ContainsKey(nInfo.id)){
							Log.log("移除某项成就:"+nInfo.type+"   "+nInfo.id+"  ");
							myself.chengJiuInfos.Remove(nInfo.id);
						}
						break;
					case 2:
						if(myself.meiRiRenWuInfoVOs.ContainsKey(nInfo.id)){
							Log.log("移除某项每日任务:"+nInfo.type+"   "+nInfo.id+"  ");
							myself.meiRiRenWuInfoVOs.Remove(nInfo.id);
						}
						break;
							
				}

				PureMVC.Patterns.Facade.GetInstance("ZhuShou_FACADE").SendNotification("ZhuShouYiChu",nInfo);
				break;
		}
	}
}
