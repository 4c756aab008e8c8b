/*
 * Holds the fly-pet table as one tab-separated text block in code, which JinDouYunInfo.initData
 * splits with getTxtsArr and turns into one JinDouYunInfo per usable row, keyed by the id column.
 * Two header rows come first, and the loader skips them by starting at row index 2, so an added
 * header row would be read as data and a removed one would drop the first real row.
 */
namespace game.model.config
{
	/// <summary>
	/// Carries no fields; its only content is the static jindouyunTxt, so callers read the table
	/// without creating an instance.
	/// </summary>
	public class JinDouYunConfig
	{
		public JinDouYunConfig()
		{
		}

		/// <summary>
		/// Returns the same constant text on each call. Rows end in \r\n and columns are separated
		/// by single tabs, which is exactly what getTxtsArr splits on, so a value containing a tab
		/// or newline would shift every later column of that row.
		/// </summary>
		public static string jindouyunTxt()
		{
			// Columns by index are: 0 display name (not read by the loader), 1 id, 2 resource name
			// (stored as JinDouYunInfo.name), 3 and 4 offx and offy, 5 spellCount, 6 skillFrame, 7
			// direction flag (matched case-sensitively against "true"), 8 stand, 9 walk and 10
			// remove (not read). For example, the id 46 row gives id 46, name flypet_feiji, offx
			// -315, offy -300, spellCount 1, skillFrame 1, direction true, stand 1 and walk 1.
			string s = "名称\t飞宠id\t资源名\t重心x\t重心y\t帧数\t帧频\t是否有朝向\t站立帧数\t走动帧数\t删除行\r\n" +
				"skillName\tskillId\tskillUrl\tcg_xx\tcg_yy\tskillIconNum\tskillFrame\tishasDrec\tstand\twalk\tremove\r\n" +
				"飞机\t46\tflypet_feiji\t-315\t-300\t1\t1\ttrue\t1\t1\t1\r\n" +
				"八卦牌\t47\tfabao_baguapai_fly\t-250\t-300\t12\t12\ttrue\t4\t0\t1\r\n" +
				"笔\t48\tfabao_bi_fly\t-250\t-300\t12\t12\ttrue\t4\t0\t1\r\n" +
				"灯\t49\tfabao_deng_fly\t-250\t-300\t12\t12\ttrue\t4\t0\t1\r\n" +
				"葫芦\t50\tfabao_hulu_fly\t-250\t-300\t12\t12\ttrue\t4\t0\t1\r\n" +
				"莲花\t51\tfabao_lianhua_fly\t-250\t-300\t12\t12\ttrue\t4\t0\t1\r\n" +
				"山河图\t52\tfabao_shanhetu_fly\t-250\t-300\t12\t12\ttrue\t4\t0\t1\r\n" +
				"印\t53\tfabao_yin_fly\t-250\t-300\t12\t12\ttrue\t4\t0\t1\r\n" +
				"钟\t54\tfabao_zhong_fly\t-250\t-300\t12\t12\ttrue\t4\t0\t1\r\n" +
				"飞机1\t55\tflypet_feiji1\t-250\t-320\t6\t6\ttrue\t6\t1\t1\r\n" +
				"飞机2\t56\tflypet_feiji2\t-250\t-320\t6\t6\ttrue\t6\t1\t1\r\n" +
				"竹筏\t57\tflypet_zhufa\t-250\t-300\t6\t6\ttrue\t6\t1\t1\r\n" +
				"飞剑\t58\tfabao_feijian_fly\t-250\t-300\t12\t1\ttrue\t4\t0\t1\r\n" +
				"塔\t59\tfabao_ta_fly\t-250\t-300\t12\t1\ttrue\t4\t0\t1\t\t\t\t\r\n" +
				"飞剑\t60\tflypet_feijian\t-250\t-300\t6\t6\ttrue\t6\t1\t1\r\n" +
				"风火轮\t61\tflypet_fenghuolun\t-250\t-300\t6\t6\tfalse\t6\t1\t1\r\n" +
				"葫芦\t62\tflypet_hulu\t-250\t-300\t6\t6\ttrue\t6\t1\t1\r\n" +
				"莲花\t63\tflypet_lianhua\t-250\t-300\t6\t6\tfalse\t6\t1\t1\r\n" +
				"龙舟\t64\tflypet_longzhou\t-250\t-300\t6\t6\ttrue\t6\t1\t1\r\n" +
				"神风舟\t65\tflypet_shenfengzhou\t-250\t-300\t6\t6\ttrue\t6\t1\t1\r\n" +
				"\t\t\t\t\r\n" +
				"筋斗云_白免费\t1\tbai_free\t-205\t-205\t6\t4\tfalse\t0\t0\t1\r\n" +
				"筋斗云_白付费\t2\tbai_fufei\t-205\t-205\t25\t4\tfalse\t0\t0\t1\r\n" +
				"筋斗云_黑免费\t3\thei_free\t-205\t-205\t25\t4\tfalse\t0\t0\t1\r\n" +
				"筋斗云_黑付费\t4\thei_fufei\t-205\t-205\t25\t4\tfalse\t0\t0\t1\r\n" +
				"筋斗云_红免费\t5\thong_free\t-205\t-205\t25\t4\tfalse\t0\t0\t1\r\n" +
				"筋斗云_红付费\t6\thong_fufei\t-205\t-205\t25\t4\tfalse\t0\t0\t1\r\n" +
				"筋斗云_金免费\t7\tjin_free\t-205\t-205\t25\t4\tfalse\t0\t0\t1\r\n" +
				"筋斗云_金付费\t8\tjin_fufei\t-205\t-205\t25\t4\tfalse\t0\t0\t1\r\n" +
				"筋斗云_蓝免费\t9\tlan_free\t-205\t-205\t7\t4\tfalse\t0\t0\t1\r\n" +
				"筋斗云_蓝付费\t10\tlan_fufei\t-205\t-205\t25\t4\tfalse\t0\t0\t1\r\n" +
				"筋斗云_陪免费\t11\tpei_free\t-205\t-205\t25\t4\tfalse\t0\t0\t1\r\n" +
				"筋斗云_陪付费\t12\tpei_fufei\t-205\t-205\t25\t4\tfalse\t0\t0\t1\r\n" +
				"宝玉净瓶\t13\tbaoyujingping\t-205\t-205\t0\t4\ttrue\t4\t6\t1\r\n" +
				"凤凰\t14\tfenghuang\t-205\t-245\t0\t4\ttrue\t4\t6\t1\r\n" +
				"风火轮\t15\tfenghuolun\t-205\t-260\t0\t4\ttrue\t4\t6\t1\r\n" +
				"浮云鹤\t16\tfuyunhe\t-205\t-180\t0\t4\ttrue\t4\t6\t1\r\n" +
				"金针梦魇\t17\tjinzhenmengyan\t-205\t-170\t0\t4\ttrue\t4\t6\t1\r\n" +
				"烈火凤凰\t18\tliehuofenghuang\t-360\t-390\t0\t4\ttrue\t4\t6\t1\r\n" +
				"灵山莲花台\t19\tlingshanlianhuatai\t-205\t-250\t0\t4\ttrue\t4\t6\t1\r\n" +
				"如意神鹤\t20\truyishenhe\t-205\t-245\t0\t4\ttrue\t4\t6\t1\r\n" +
				"天女散花\t21\ttiannvsanhua\t-205\t-250\t0\t4\ttrue\t4\t6\t1\r\n" +
				"战象\t22\tzhanxiang\t-205\t-105\t0\t4\ttrue\t4\t6\t1\r\n" +
				"紫金葫芦\t23\tzijinhulu\t-205\t-250\t0\t4\ttrue\t4\t6\t1\r\n" +
				"冰龙\t24\tbinglong\t-355\t-270\t0\t4\ttrue\t4\t6\t1\r\n" +
				"飞剑\t25\tfeijian\t-400\t-430\t0\t4\ttrue\t8\t8\t1\r\n" +
				"升星连锁紫\t26\trole_purple_body\t-245\t-325\t0\t4\ttrue\t4\t6\t1\r\n" +
				"升星连锁绿\t27\trole_green_body\t-295\t-350\t0\t4\ttrue\t4\t6\t1\r\n" +
				"升星连锁黄\t28\trole_yellow_body\t-244\t-313\t0\t4\ttrue\t4\t6\t1\r\n" +
				"火龙\t29\thuolong\t-240\t-220\t0\t4\ttrue\t8\t8\t1\r\n" +
				"阵营特效\t30\tzhenyingtexiao\t-50\t-100\t0\t4\ttrue\t4\t6\t1\r\n" +
				"金龙\t31\tjinlong\t-280\t-240\t0\t4\ttrue\t4\t4\t1\r\n" +
				"底座\t32\tqichong_dizuo\t-102\t-63\t1\t4\tfalse\t0\t0\t1\r\n" +
				"鲤鱼\t33\tliyu\t-400\t-407\t0\t4\ttrue\t8\t8\t1\r\n" +
				"飞虎\t34\tfeihu\t-260\t-245\t0\t4\ttrue\t6\t6\t1\r\n" +
				"扇子\t35\tshanzi\t-175\t-145\t0\t4\ttrue\t6\t6\t1\r\n" +
				"打坐\t36\tdazuo\t-340\t-410\t6\t4\tfalse\t0\t0\t1\r\n" +
				"男刺客打坐\t37\tboy_cike_dazuo\t-210\t-240\t1\t4\ttrue\t0\t0\t1\r\n" +
				"男法师打坐\t38\tboy_fashi_dazuo\t-205\t-250\t1\t4\ttrue\t0\t0\t1\r\n" +
				"男牧师打坐\t39\tboy_mushi_dazuo\t-205\t-240\t1\t4\ttrue\t0\t0\t1\r\n" +
				"男战士打坐\t40\tboy_zhanshi_dazuo\t-205\t-235\t1\t4\ttrue\t0\t0\t1\r\n" +
				"女刺客打坐\t41\tgirl_cike_dazuo\t-215\t-245\t1\t4\ttrue\t0\t0\t1\r\n" +
				"女法师打坐\t42\tgirl_fashi_dazuo\t-205\t-240\t1\t4\ttrue\t0\t0\t1\r\n" +
				"女牧师打坐\t43\tgirl_mushi_dazuo\t-205\t-240\t1\t4\ttrue\t0\t0\t1\r\n" +
				"女战士打坐\t44\tgirl_zhanshi_dazuo\t-205\t-250\t1\t4\ttrue\t0\t0\t1\r\n" +
				"芭蕉扇\t101\tfabao_bajiaoshan_fly\t-170\t-280\t2\t4\ttrue\t2\t2\t1\r\n" +
				"宝葫芦\t102\tfabao_baohulu_fly\t-170\t-280\t2\t4\ttrue\t2\t2\t1\r\n" +
				"避火罩\t103\tfabao_bihuozhao_fly\t-170\t-280\t2\t4\ttrue\t2\t2\t1\r\n" +
				"风火轮\t104\tfabao_fenghuolun_fly\t-170\t-280\t2\t4\ttrue\t2\t2\t1\t\t\t\r\n" +
				"后天袋\t105\tfabao_houtiandai_fly\t-165\t-275\t2\t4\ttrue\t2\t2\t1\r\n" +
				"黄金生\t106\tfabao_huangjinsheng_fly\t-170\t-280\t2\t4\ttrue\t2\t2\t1\r\n" +
				"还魂丹\t107\tfabao_huanhundan_fly\t-170\t-280\t2\t4\ttrue\t2\t2\t1\r\n" +
				"混天绫\t108\tfabao_huntianling_fly\t-170\t-280\t2\t4\ttrue\t2\t2\t1\r\n" +
				"混元银剑\t109\tfabao_hunyuanyinjian_fly\t-170\t-280\t2\t4\ttrue\t2\t2\t1\r\n" +
				"金饶\t110\tfabao_jinrao_fly\t-170\t-280\t2\t4\ttrue\t2\t2\t1\r\n" +
				"七宝玲珑塔\t111\tfabao_qibaolinglongta_fly\t-170\t-280\t2\t4\ttrue\t2\t2\t1\r\n" +
				"青铜令\t112\tfabao_qingtongling_fly\t-170\t-280\t2\t4\ttrue\t2\t2\t1\r\n" +
				"如意\t113\tfabao_ruyi_fly\t-170\t-280\t2\t4\ttrue\t2\t2\t1\r\n" +
				"如意圈\t114\tfabao_ruyiquan_fly\t-170\t-280\t2\t4\ttrue\t2\t2\t1\r\n" +
				"三星聚气瓶\t115\tfabao_sanxingjuqiping_fly\t-170\t-280\t2\t4\ttrue\t2\t2\t1\r\n" +
				"沙和尚\t116\tfabao_shaheshang_fly\t-170\t-280\t2\t4\ttrue\t2\t2\t1\r\n" +
				"孙悟空\t117\tfabao_sunwukong_fly\t-170\t-280\t2\t4\ttrue\t2\t2\t1\r\n" +
				"唐僧\t118\tfabao_tangsheng_fly\t-170\t-280\t2\t4\ttrue\t2\t2\t1\r\n" +
				"照妖镜\t119\tfabao_zhaoyaojing_fly\t-170\t-280\t2\t4\ttrue\t2\t2\t1\r\n" +
				"猪八戒\t120\tfabao_zhubajie_fly\t-140\t-350\t2\t4\ttrue\t2\t2\t1\r\n" +
				"紫金阳钵\t121\tfabao_zijinyangbo_fly\t-170\t-280\t2\t4\ttrue\t2\t2\t1\r\n" +
				"翅膀\t122\tchibang\t-174\t-205\t4\t1\ttrue\t4\t0\t1\r\n";
			// The final \r\n leaves an empty last line after splitting, and the spacer row of tabs
			// has only five fields, so the loader skips both by its under-ten-fields check. Extra
			// trailing tabs on the id 59 and id 104 rows only add unread empty fields past column
			// 10. Ids in this table are all distinct, though names repeat (three rows are named
			// 飞剑), and getFlyPet looks rows up by id.
			return s;
		}
	}
}
