/*
 * Deserializes one disciple from a byte stream into stats, skills, equipment, meridians, yuanfen
 * and cultivation data. bytesRead and bytesReadForOtherHero consume the same layout: two ids, the
 * btyesReadBase block, then counted lists of skills, equipment and meridians, four yuanfen groups
 * and cultivation pairs, so every read must keep that exact order. Only their equipment handling
 * differs: one resolves items through the SchoolInfoVO cache, the other builds EquipVO2 from the
 * bytes. Yuanfen entries are created from config tables keyed by showId before the stream marks
 * which are active, and bytesReadForYuanFen later refreshes a single group in place.
 */
using System;
using System.Collections.Generic;
using com.game.common.game.model.vo.equip;
using game.facade.data;
using game.log;
using game.model.proxy;
using game.model.vo.jingmai;
using game.model.vo.yuanfen;

namespace game.model.vo.HeroPlayer
{
	public class HeroPlayerInfoVO : IEntity
	{
		public long id;//弟子的唯一ID
		public int showId;//弟子的配置表ID
		public int lv;
		public long exp;
		public long needExp;
		public int breakLv;		
		
		public int price;// 身价
		public int nowZhenQi;// 当前真气值
		public int maxZhenQi;// 最大真气值
		
		public int qiXue;
		public int wuLi;
		public int neiLi;
		public int shenFa;
		public int fangYu;
		public int mingZhong;
		public String mingZhongPlus;
		public int shanBi;
		public String shanBiPlus;
		public int baoJi;
		public String baoJiPlus;
		public int kangBao;
		public String kangBaoPlus;
		public int huiXin;
		public String huiXinPlus;
		
		public int loc;
		
		public List<HeroPlayerSkillVO> skill;
		public List<EquipVO2> equip = new List<EquipVO2>();
		public Dictionary<int, JingMaiInfoVO> jingmai;
		public Dictionary<int, Dictionary<int, YuanFenInfoVO>> yuanfen;		
		public DiZiXiuLian diziXiuLian=new DiZiXiuLian();
		
		public void bytesRead (com.game.net.IByteBuffer data)
		{
			// Fetched before any read; its equipList, keyed by the long id read for each item, is
			// the only source of equipment objects in this path.
			SchoolInfoVO sch=(SchoolInfoVO)(DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO)).Data;
			id=data.readLong();
			Log.LogError("Id》》》》"+id);
			showId=data.readInt();
			Log.LogError("showId》》》》"+showId);
			btyesReadBase(data);
			
			// Each skill uses the disciple layout of HeroPlayerSkillVO (orderId, skillId, loc, lv,
			// isTianFu), and skill is replaced rather than appended to.
			int skillLen=data.readByte();
			skill=new List<HeroPlayerSkillVO>();
			for(int i=0;i<skillLen;i++){
				HeroPlayerSkillVO vo=new HeroPlayerSkillVO();
				vo.bytesReadForDiZi(data);
				skill.Add(vo);
			}
			
			int equipLen=data.readByte();
			for(int i=0;i<equipLen;i++){
				int onlyId=data.readInt();
				long showId=data.readLong();
				int lv=data.readShort();
				// Every item costs an int, a long and a short even when it is dropped, so the
				// stream stays aligned; equip is only appended to, so a second read on the same
				// object keeps the earlier items.
				if(sch.equipList.ContainsKey(showId))
				{
					equip.Add(sch.equipList[showId]);
				}
				
			}
			//经脉
			jingmai = new Dictionary<int, JingMaiInfoVO>();
			int jingMaiLen = data.readByte();
			for (int i = 0; i < jingMaiLen; i++) {
				JingMaiInfoVO jingMaiInfo = new JingMaiInfoVO();
				jingMaiInfo.bytesRead(data);
				Log.LogError ("经脉>>"+i+">>>>>>>"+jingMaiInfo.loc);
				// Keyed by each entry's loc, so two entries sharing a loc make Add throw
				// ArgumentException.
				this.jingmai.Add(jingMaiInfo.loc, jingMaiInfo);
			}
				
			// 缘分
			Log.log("start get yuan fen info");
			// The four groups are keyed by the current YuanFenType values, which the reads below
			// overwrite, so these keys are whatever earlier reads or the initial values left in
			// them.
			this.yuanfen = new Dictionary<int, Dictionary<int, YuanFenInfoVO>>();
			this.yuanfen[YuanFenType.DIZI] = new Dictionary<int, YuanFenInfoVO>();
			this.yuanfen[YuanFenType.ZHUANGBEI] = new Dictionary<int, YuanFenInfoVO>();
			this.yuanfen[YuanFenType.JINENG] = new Dictionary<int, YuanFenInfoVO>();
			this.yuanfen[YuanFenType.ZHENFA] = new Dictionary<int, YuanFenInfoVO>();
			// The config string decides which entries exist: "-1" means none, otherwise ids
			// separated by ';'. Example: "101; 102;-1" yields 101 and 102 after Trim, and the -1
			// piece is skipped.
			String yfIdStr=DiZiCofigData.getSelf().dataDic[showId].yuanfenId;
			String[] yfIdS=new String[0];
			if(yfIdStr!="-1")
			{
				yfIdS=yfIdStr.Split(';');
			}
					DebugForGame.Log("yfid1:"+yfIdStr);
			for(int i=0;i!=yfIdS.Length;i++)
			{
				YuanFenInfoVO vo=new YuanFenInfoVO();
				// Convert.ToInt32 throws FormatException on a non-number, such as the empty piece
				// left by a trailing ';'.
				int yfid=Convert.ToInt32(yfIdS[i].Trim());
				if(yfid!=-1)
				{
					vo.yfData=DiZiYuanFenConfigData.getSelf().dataDic[yfid];
					// The entry goes into the group named by its config type, which must be one of
					// the four keys just created; a repeated id within one group makes Add throw.
					this.yuanfen[vo.yfData.type].Add(vo.yfData.id, vo);
				}
			}
			// Each group is a type byte, a count byte, then that many int ids. The type byte
			// replaces the shared YuanFenType value and becomes the lookup key, so it must match a
			// key created above, and each id must be a configured entry, or the indexer throws
			// KeyNotFoundException.
			YuanFenType.DIZI = data.readByte();
			Log.log("DIZI:"+YuanFenType.DIZI);
			int len = data.readByte();
			Log.log("DIZIlen:"+len);
			for (int i = 0; i < len; i++) {
				int configId = data.readInt();
				// Only marks entries active; entries not listed keep whatever isJiHuo they were
				// created with.
				this.yuanfen[YuanFenType.DIZI][configId].isJiHuo = true;
			}
			YuanFenType.ZHUANGBEI = data.readByte();
			Log.log("ZHUANGBEI:"+YuanFenType.ZHUANGBEI);
			len = data.readByte();
			Log.log("ZHUANGBEIlen:"+len);
			for (int i = 0; i < len; i++) {
				int configId = data.readInt();
				this.yuanfen[YuanFenType.ZHUANGBEI][configId].isJiHuo = true;
			}
			YuanFenType.JINENG = data.readByte();
			Log.log("JINENG:"+YuanFenType.JINENG);
			len = data.readByte();
			Log.log("JINENGlen:"+len);
			for (int i = 0; i < len; i++) {
				int configId = data.readInt();
				this.yuanfen[YuanFenType.JINENG][configId].isJiHuo = true;
			}
			YuanFenType.ZHENFA = data.readByte();
			len = data.readByte();
			for (int i = 0; i < len; i++) {
				int configId = data.readInt();
				this.yuanfen[YuanFenType.ZHENFA][configId].isJiHuo = true;
			}


//          弟子休炼
			Log.LogError("弟子序列化5555555555555555");
			// Cultivation block: two ints, a count byte, then that many pairs of a short key and a
			// UTF string.
			diziXiuLian.xinQing=data.readInt();
			diziXiuLian.chengGongLv=data.readInt();
			int geShu=data.readByte();
			if(geShu>0)
			{
				int inxCode=0;
				string strVal="";
				for (int i = 0; i< geShu; i++) {
					inxCode=data.readShort();
					strVal=data.readUTF();
					// shuXingDic is created once with the object, so for a key already present,
					// from this read or an earlier one, the first string stays and the new one is
					// discarded.
					if(!diziXiuLian.shuXingDic.ContainsKey(inxCode))
						diziXiuLian.shuXingDic.Add(inxCode,strVal);
				}
			}


		}
		
		/**
		 * 只读取别的人弟子信息
		 * */
		public void bytesReadForOtherHero(com.game.net.IByteBuffer data)
		{
			// Reads the same layout as bytesRead but never touches the SchoolInfoVO proxy.
			id=data.readLong();
			Log.log("id = "+id);
			showId=data.readInt();
			Log.log("showId = "+showId);
			btyesReadBase(data);
			
			int skillLen=data.readByte();
			skill=new List<HeroPlayerSkillVO>();
			for(int i=0;i<skillLen;i++){
				HeroPlayerSkillVO vo=new HeroPlayerSkillVO();
				vo.bytesReadForDiZi(data);
				skill.Add(vo);
			}
			
			int equipLen = data.readByte();
			for (int i = 0; i < equipLen; i++) {
				// Same int, long and short widths as the cached path, stored directly as equipId,
				// onlyId and lv; every item is kept.
				EquipVO2 equip = new EquipVO2();
				equip.equipId = data.readInt();
				equip.onlyId = data.readLong();
				equip.lv = data.readShort();
				this.equip.Add(equip);
			}

			//经脉
			jingmai = new Dictionary<int, JingMaiInfoVO>();
			int jingMaiLen = data.readByte();
			for (int i = 0; i < jingMaiLen; i++) {
				JingMaiInfoVO jingMaiInfo = new JingMaiInfoVO();
				jingMaiInfo.bytesRead(data);
				this.jingmai.Add(jingMaiInfo.loc, jingMaiInfo);
			}
 
			// 缘分
			this.yuanfen = new Dictionary<int, Dictionary<int, YuanFenInfoVO>>();
			this.yuanfen[YuanFenType.DIZI] = new Dictionary<int, YuanFenInfoVO>();
			this.yuanfen[YuanFenType.ZHUANGBEI] = new Dictionary<int, YuanFenInfoVO>();
			this.yuanfen[YuanFenType.JINENG] = new Dictionary<int, YuanFenInfoVO>();
			this.yuanfen[YuanFenType.ZHENFA] = new Dictionary<int, YuanFenInfoVO>();
			String yfIdStr=DiZiCofigData.getSelf().dataDic[showId].yuanfenId;
			String[] yfIdS=new String[0];
			if(yfIdStr!="-1")
			{
				yfIdS=yfIdStr.Split(';');
			}
			for(int i=0;i!=yfIdS.Length;i++)
			{
				YuanFenInfoVO vo=new YuanFenInfoVO();
				int yfid=Convert.ToInt32(yfIdS[i].Trim());
				if(yfid!=-1)
				{
					vo.yfData=DiZiYuanFenConfigData.getSelf().dataDic[yfid];
					this.yuanfen[vo.yfData.type].Add(vo.yfData.id, vo);
				}
			}
			// Same type-byte-then-ids blocks, with the same key and id rules as in bytesRead.
			YuanFenType.DIZI = data.readByte();
			Log.log("DIZI:"+YuanFenType.DIZI);
			int len = data.readByte();
			Log.log("DIZIlen:"+len);
			for (int i = 0; i < len; i++) {
				int configId = data.readInt();
				this.yuanfen[YuanFenType.DIZI][configId].isJiHuo = true;
			}
			YuanFenType.ZHUANGBEI = data.readByte();
			Log.log("ZHUANGBEI:"+YuanFenType.ZHUANGBEI);
			len = data.readByte();
			Log.log("ZHUANGBEIlen:"+len);
			for (int i = 0; i < len; i++) {
				int configId = data.readInt();
				this.yuanfen[YuanFenType.ZHUANGBEI][configId].isJiHuo = true;
			}
			YuanFenType.JINENG = data.readByte();
			Log.log("JINENG:"+YuanFenType.JINENG);
			len = data.readByte();
			Log.log("JINENGlen:"+len);
			Log.log("jineng ID:"+showId+"  "+wuLi+"   "+shenFa+"   "+neiLi);
			for (int i = 0; i < len; i++) {
				Log.log("jineng i:"+i);
				int configId = data.readInt();
				this.yuanfen[YuanFenType.JINENG][configId].isJiHuo = true;
			}
			Log.log("ZHENFA:1111111");
			YuanFenType.ZHENFA = data.readByte();
			Log.log("ZHENFA:"+YuanFenType.ZHENFA);
			len = data.readByte();
			for (int i = 0; i < len; i++) {
				int configId = data.readInt();
				this.yuanfen[YuanFenType.ZHENFA][configId].isJiHuo = true;
			}
			Log.log("stop get yuan fen info");
			//弟子休炼
			diziXiuLian.xinQing=data.readInt();
			diziXiuLian.chengGongLv=data.readInt();
			int geShu=data.readByte();
			if(geShu>0)
			{
				int inxCode=0;
				string strVal="";
				for (int i = 0; i< geShu; i++) {
					inxCode=data.readShort();
					strVal=data.readUTF();
					if(!diziXiuLian.shuXingDic.ContainsKey(inxCode))
						diziXiuLian.shuXingDic.Add(inxCode,strVal);
				}
			}
		}

		/// <summary>
		/// Shared by both full readers; the order is lv, breakLv, exp, needExp, price, current and
		/// max zhenqi, the attribute block, then loc, and it must match the sender byte for byte.
		/// </summary>
		public void btyesReadBase(com.game.net.IByteBuffer data){
			//等级
			lv=data.readInt();
			breakLv=data.readInt();
			//经验
			exp=data.readLong();
			needExp=data.readLong();
		
			bytesReadForShenJia(data);
			bytesReadForZhenQi(data);
			bytesReadForAttr(data);

			loc=data.readByte();
		}

		public void btyesReadbreakLv(com.game.net.IByteBuffer data){
			breakLv=data.readInt();
		}
		public void bytesReadForShenJia(com.game.net.IByteBuffer data){
			price=data.readInt();
		}
		
		public void bytesReadForZhenQi(com.game.net.IByteBuffer data){
			nowZhenQi=data.readInt();
			maxZhenQi=data.readInt();
		}
		
		/// <summary>
		/// Five plain ints, then five int-plus-UTF pairs: mingZhong, shanBi, baoJi, kangBao and
		/// huiXin, each followed by its Plus string.
		/// </summary>
		public void bytesReadForAttr(com.game.net.IByteBuffer data){
			qiXue=data.readInt();
			wuLi=data.readInt();
			neiLi=data.readInt();
			shenFa=data.readInt();
			fangYu=data.readInt();
			Log.log("fangYu = "+fangYu);
			mingZhong=data.readInt();//命中
			mingZhongPlus=data.readUTF();//附加
			Log.log("mingZhong = "+mingZhong);
			Log.log("mingZhongPlus = "+mingZhongPlus);
			shanBi=data.readInt();
			shanBiPlus=data.readUTF();
			baoJi=data.readInt();//暴击
			baoJiPlus=data.readUTF();
			kangBao=data.readInt();//抗暴
			kangBaoPlus=data.readUTF();
			huiXin=data.readInt();
			huiXinPlus=data.readUTF();
		}
		
		/// <summary>
		/// Needs yuanfen built by a full read first, or the indexer hits null. The whole group is
		/// reset before the listed ids are set: with A and B active and a message listing only B, A
		/// ends false and B true.
		/// </summary>
		public void bytesReadForYuanFen(com.game.net.IByteBuffer data){
			int type=data.readByte();
			foreach(KeyValuePair<int, YuanFenInfoVO> each in this.yuanfen[type]){
				each.Value.isJiHuo=false;
			}
			
			int len1 =data.readByte();
			for (int i = 0; i < len1; i++) {
				int configId = data.readInt();
				this.yuanfen[type][configId].isJiHuo=true;
			}
		}
		
		public void bytesWrite(com.game.net.IByteBuffer data)
		{
		}
	}
	
}
