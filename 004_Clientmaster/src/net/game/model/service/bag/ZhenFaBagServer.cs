/*
 * Keeps the formation list in the shared SchoolInfoVO in step with server pushes, picking the
 * action from a leading type byte: add, remove, level update, set the equipped formation, or
 * refresh nowChuZhanShenJia. Only the last two notify ZHENFA_FACADE; other type bytes are ignored.
 */
using com.game.net;
using game.facade.data;
using game.log;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using PureMVC.Patterns;

	public class ZhenFaBagServer : IService
	{
		public const int ADD_ZHENFA = 1;
		public const int REM_ZHENFA = 2;
		public const int UPDATE_ZHENFA = 3;
		private const int ZhuangBeiZhenFa = 4;
		private const int RefrushChuZhanShenJia = 10;

		public ZhenFaBagServer(){
		}

		public void processMessage(IByteBuffer data){
			SchoolInfoVO info = (SchoolInfoVO)((Facade)DataFacade.GetInstance()).RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
			int type = data.readByte();
			Log.log("communicate====================== id: "+type);
			switch(type){
				case ADD_ZHENFA:
					if(info == null){
						break;
					}
					ZhenFaInfoVO zhenFa = new ZhenFaInfoVO();
					zhenFa.bytesRead(data);
					info.zhenFaList.Add(zhenFa.zhenFaId, zhenFa);
					break;
				case REM_ZHENFA:
					if(info == null){
						break;
					}
					int num = data.readByte();
					// Each removed entry is a skipped int and an id; Remove passes over ids not in
					// the list.
					for(int i=0;i<num;i++){
						data.readInt();
						long removeId = data.readLong();
						info.zhenFaList.Remove(removeId);
					}
					break;
				case UPDATE_ZHENFA:
					if(info == null){
						break;
					}
					data.readInt();
					long updateId = data.readLong();
					int zhenFaLv = data.readShort();
					// The id must already be in zhenFaList, or the indexer throws
					// KeyNotFoundException; the update also marks the formation as used.
					info.zhenFaList[updateId].zhenFaLv = zhenFaLv;
					info.zhenFaList[updateId].shiYong = true;
					break;
				case ZhuangBeiZhenFa:
					if(info == null){
						break;
					}
					// nowZhenFaId is stored even when the id is not in the list; only a known
					// formation gets shiYong set.
					info.nowZhenFaId = data.readLong();
					if(info.zhenFaList.ContainsKey(info.nowZhenFaId)){
						info.zhenFaList[info.nowZhenFaId].shiYong = true;
					}
					Facade.GetInstance("ZHENFA_FACADE").SendNotification("ZHENFA_ZHUANGBEI");
					break;
				case RefrushChuZhanShenJia:
					info.nowChuZhanShenJia = data.readInt();
					Facade.GetInstance("ZHENFA_FACADE").SendNotification("REFRESH_ChuZhanShenJia");
					break;
			}
		}
	}
