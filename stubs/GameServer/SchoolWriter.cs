// Stand-in for the game's servers, written for this project: a school written field by field as SchoolInfoVO.bytesRead reads it.
namespace StandIn
{
	public static class SchoolWriter
	{
		// YuanFenType's values (DIZI, ZHUANGBEI, JINENG, ZHENFA): HeroPlayerInfoVO.bytesRead stores the type bytes it reads back into them.
		private static readonly int[] YuanFenTypes = { 5, 7, 6, 4 };

		public static byte[] Write(School s, int id)
		{
			WireWriter w = new WireWriter();
			// bytesWriteForBaseInfo: int id; UTF campName; (bytesWriteForUpLv) long campWeiWang; int campLv; int maxDiZiLv; int maxDiZiStrengthenLv;
			// long money; long yuanBao; int ShengWang; int tiLi; int nextTiLi; int allTiLi; int yuanQi; int nextYuanQi; int allYuanQi
			w.Int(id).UTF(s.campName).Long(s.weiWang).Int(s.level).Int(s.maxDiZiLv).Int(0);
			w.Long(s.money).Long(s.yuanBao).Int(s.shengWang).Int(s.tiLi).Int(0).Int(s.allTiLi).Int(s.yuanQi).Int(0).Int(s.allYuanQi);
			// bytesWriteForHead: UTF headId
			w.UTF(s.headId);
			// goods: short n, n x GoodsVO (short loc = place in the list; int id; short num); a goods used up (num 0) is not in the bag
			w.Short(s.goods.FindAll(g => g.num > 0).Count);
			for (int i = 0; i < s.goods.Count; i++) if (s.goods[i].num > 0) w.Short(i + 1).Int(s.goods[i].id).Short(s.goods[i].num);
			// equips: short n, n x EquipVO2
			w.Short(s.equips.Count);
			foreach (Equip e in s.equips) EquipReplies.Equip(w, s, e);
			// skills: short n, n x HeroPlayerSkillVO
			w.Short(s.skills.Count);
			foreach (Skill k in s.skills) WuXueReplies.Write(w, k);
			// zhenfa: short n, n x ZhenFaInfoVO (int orderId; long zhenFaId; short zhenFaLv)
			w.Short(s.zhenfa.Count);
			foreach (ZhenFa z in s.zhenfa) w.Int(z.orderId).Long(z.id).Short(z.lv);
			// long nowZhenFaId; int nowChuZhanShenJia
			w.Long(s.nowZhenFaId).Int(ShenJia(s));
			// the line-up: byte n, n x (int diziId; byte loc)
			int placed = 0;
			foreach (Disciple d in s.disciples) if (d.loc > 0) placed++;
			w.Byte(placed);
			foreach (Disciple d in s.disciples) if (d.loc > 0) w.Int(d.id).Byte(d.loc);
			// disciples: byte n, n x HeroPlayerInfoVO
			w.Byte(s.disciples.Count);
			foreach (Disciple d in s.disciples) Disciple(w, s, d);
			// hunpo: byte n, n x HunPoInfoVO (int id; int num); big levels: int n, n x BigLevelInfoVO (int id; byte n, n x (byte type; BigLevelTypeInfoVO))
			w.Byte(s.hunpo.Count);
			foreach (HunPo h in s.hunpo) w.Int(h.id).Int(h.num);
			w.Int(s.bigLevels.Count);
			foreach (BigLevel b in s.bigLevels) BigLevel(w, b);
			// byte vipLvl; int chongZhiGold; int getUpLevelGold; vip list byte n x VipInfoVO (StoreReplies)
			StoreReplies.Vip(w, s);
			// byte hasChickenNum; byte hasYuanQiDanNum (noodles and yuanqi pills that may still be used today)
			w.Byte(s.hasChickenNum).Byte(s.hasYuanQiDanNum);
			// YongChuangInfo: byte yiChuang; byte maxChuang; short maxYiChuang; short maxStar; short nowStar; short shengYuStar; short nowGuanQian;
			// byte shengYuGetAward; byte shengYuGetAttr; int paiMing; attributes byte n, n x (UTF name; UTF data)
			YongChuangReplies.Info(w, s.tower);
			// guide: byte n, n x byte (step 1..n: 1 done, 0 not yet); chengjiu and meiri (ZhuShouReplies); int YuanShen
			w.Byte(s.guide.Count);
			foreach (int step in s.guide) w.Byte(step);
			ZhuShouReplies.Write(w, s);
			w.Int(s.yuanShen);
			return w.ToArray();
		}

		// The line-up's battle worth: the placed disciples' shenJia from the data file
		public static int ShenJia(School s)
		{
			int sum = 0;
			foreach (Disciple d in s.disciples) if (d.loc > 0) sum += d.shenJia;
			return sum;
		}

		// BigLevelInfoVO.bytesRead; BigLevelTypeInfoVO: bool isUseNoodles; byte n, n x SmallLevelInfoVO
		// (int id; byte isNanDu; byte count; byte maxCount; byte starLv; byte goods 0; int weiWang; int exp; int money)
		public static void BigLevel(WireWriter w, BigLevel b)
		{
			w.Int(b.id).Byte(b.types.Count);
			foreach (LevelType t in b.types) {
				w.Byte(t.type).Bool(t.noodles).Byte(t.small.Count);
				foreach (SmallLevel l in t.small) w.Int(l.id).Byte(t.type).Byte(l.count).Byte(l.maxCount).Byte(l.star).Byte(0).Int(0).Int(0).Int(0);
			}
		}

		// HeroPlayerInfoVO.bytesRead
		public static void Disciple(WireWriter w, School s, Disciple d)
		{
			// long id; int showId (the DiZiCofigData id)
			w.Long(d.id).Int(d.id);
			// btyesReadBase: int lv; int breakLv; long exp; long needExp; int price (shenjia); int nowZhenQi; int maxZhenQi
			w.Int(d.lv).Int(d.breakLv).Long(d.exp).Long(0).Int(d.shenJia).Int(0).Int(0);
			// bytesReadForAttr: int qiXue, wuLi, neiLi, shenFa, fangYu; then (int, UTF) for mingZhong, shanBi, baoJi, kangBao, huiXin
			w.Int(d.qiXue).Int(d.wuLi).Int(d.neiLi).Int(d.shenFa).Int(d.fangYu);
			for (int i = 0; i < 5; i++) w.Int(0).UTF("");
			// byte loc
			w.Byte(d.loc);
			// skills: byte n, n x (int orderId; long skillId; byte loc; short lv; bool); equips: byte n, n x (int id; long onlyId; short lv); jingmai: byte n, n x JingMaiInfoVO (byte loc; int id; short lv; int exp)
			DiZiAboutReplies.Worn(w, s, d);
			EquipReplies.Worn(w, s, d);
			w.Byte(d.jingmai.Count);
			foreach (JingMai j in d.jingmai) w.Byte(j.loc).Int(j.id).Short(j.lv).Int(j.exp);
			// yuanfen: per type, byte type; byte n, n x int the active ones' DiZiYuanFenConfigData ids
			foreach (int t in YuanFenTypes) {
				System.Collections.Generic.List<YuanFen> on = d.yuanfen.FindAll(y => y.type == t);
				w.Byte(t).Byte(on.Count);
				foreach (YuanFen y in on) w.Int(y.id);
			}
			// xiulian: int xinQing; int chengGongLv; byte n x (short attr; UTF value)
			XiuLianReplies.Write(w, d);
		}
	}
}
