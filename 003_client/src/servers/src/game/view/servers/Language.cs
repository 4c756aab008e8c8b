/*
 * Holds the client's display strings in two key-to-text tables, one for tooltips and one for
 * general interface text, both filled once when the object is constructed. getInstance creates one
 * shared instance on its first call and returns that same instance afterwards, so through that
 * path the tables are built only once. getTipLanguage hands back the raw table value, while
 * getLanguage turns a missing key into the literal text "null". Keys are dotted strings grouped by
 * a prefix such as common, chat or jiazu. Values are stored exactly as written, including spaces,
 * line breaks and inline markup.
 */
using game.util;

namespace game.view.servers
{

    public class Language
    {
        /// <summary>
        /// Cached instance behind getInstance; it stays null until the first call.
        /// </summary>
        private static Language language;

        /// <summary>
        /// Tooltip texts keyed by attribute or mode name; this class reads it only through
        /// getTipLanguage.
        /// </summary>
        private HashMap tipMap;

        /// <summary>
        /// General interface texts; this class reads it only through getLanguage, which maps a
        /// missing key to "null".
        /// </summary>
        private HashMap languageMap;

        /// <summary>
        /// The constructor is public, so code can also build instances outside getInstance, and
        /// each such instance fills its own fresh tables.
        /// </summary>
        public Language()
        {
            // Each table is created before its init method runs because the init methods call put
            // on it; running an init first would throw a NullReferenceException on the first put.
            tipMap = new HashMap();
            initTipLanguage();
            languageMap = new HashMap();
            initLanguage();

        }

        /// <summary>
        /// The first call runs the constructor and caches the result in language; every later call
        /// returns that same object without rebuilding the tables.
        /// </summary>
        public static Language getInstance()
        {
            if (language == null)
            {
                language = new Language();
            }

            return language;
        }

        public string getTipLanguage(string v)
        {
            // A null key is returned as null straight away and never reaches the table.
            if (v == null)
            {
                return v;
            }

            // There is no fallback here: whatever tipMap.get yields for the key is cast to string
            // and returned as is.
            return (string)tipMap.get(v);
        }

        public string getLanguage(string v)
        {
            // Same null shortcut as getTipLanguage, so only a null key produces a null result from
            // this method.
            if (v == null)
            {
                return v;
            }
            // The string cast holds for every shown entry because initLanguage stores only string
            // literals.
            string _language = (string)languageMap.get(v);
            // A miss returns the four-letter string "null" instead of a null reference. For
            // example, getLanguage("home.7") gives "null" because the table only has home.07, and
            // that word is what appears if the result is displayed directly.
            if (_language == null)
            {
                return "null";
            }
            return _language;
        }

        /// <summary>
        /// Attribute tips come in pairs: a player key such as tizhi and a pet key formed by
        /// prefixing pet, such as pettizhi. qianneng and petqianneng follow the same pattern.
        /// </summary>
        private void initTipLanguage()
        {
            tipMap.put("tizhi", "影响相应职业的气血值上限，物理防御 ，法术防御。");
            tipMap.put("liliang", "影响相应职业的相应职业物理攻击。");
            tipMap.put("zhili", "影响相应职业的法术攻击，魔法值上限。");
            tipMap.put("shenfa", "影响相应职业的命中，闪避。");
            tipMap.put("minjie", "影响相应职业的致命，韧性。");
            tipMap.put("qianneng", "目前尚未分配的潜能点数，可用于提升自身的五项基础属性。");
            tipMap.put("pettizhi", "影响宠物的气血值上限，物理防御 ，法术防御。");
            tipMap.put("petliliang", "影响宠物的物理攻击。");
            tipMap.put("petzhili", "影响宠物的法术攻击，魔法值上限。");
            tipMap.put("petshenfa", "影响宠物的命中，闪避。");
            tipMap.put("petminjie", "影响宠物的致命，韧性。");
            tipMap.put("petqianneng", "目前尚未分配的潜能点数，可用于提升宠物自身的五项基础属性。");
            // The five zizhi keys all map to the same text. The fifth key is spelled mijiezizhi,
            // as written, so a lookup must use that exact spelling to find it.
            tipMap.put("tizhizizhi", "资质决定宠物各项能力及称号中缀\n中缀：地（标准值以下）→天（标准值以上）");
            tipMap.put("liliangzizhi", "资质决定宠物各项能力及称号中缀\n中缀：地（标准值以下）→天（标准值以上）");
            tipMap.put("zhilizizhi", "资质决定宠物各项能力及称号中缀\n中缀：地（标准值以下）→天（标准值以上）");
            tipMap.put("shenfazizhi", "资质决定宠物各项能力及称号中缀\n中缀：地（标准值以下）→天（标准值以上）");
            tipMap.put("mijiezizhi", "资质决定宠物各项能力及称号中缀\n中缀：地（标准值以下）→天（标准值以上）");
            // These values contain \n escapes, so each tooltip spans several lines when shown.
            tipMap.put("chengzhanglv", "成长率决定宠物名称颜色及称号前缀\n前缀：镇邪（普通优秀杰出）→诛魔（卓越完美）");
            tipMap.put("petwuxing", "悟性决定宠物资质的加成及称号后缀\n后缀：妖兽（0-4）→珍兽（5-8）→灵兽（9-10）");
            // The mode.* values are FONT markup with COLOR, size and face attributes. They are
            // returned unchanged, so the control that shows them must interpret the tags, or the
            // tags appear as text.
            tipMap.put("mode.zhenying", "<FONT COLOR='#00ff06' size='12' face='宋体'>阵营模式：</FONT><FONT COLOR='#ffffff' size='12' face='宋体'>无法攻击本阵营玩家，可直接攻击</FONT><FONT COLOR='#ff0000' size='12' face='宋体'>其他阵营任何玩家。</FONT>");
            tipMap.put("mode.shane", "<FONT COLOR='#ffea00' size='12' face='宋体'>善恶模式：</FONT><FONT COLOR='#ffffff' size='12' face='宋体'>可直接攻击</FONT><FONT COLOR='#ff0000' size='12' face='宋体'>任何红黄名玩家。</FONT>");
            tipMap.put("mode.tusha", "<FONT COLOR='#ff0000' size='12' face='宋体'>屠杀模式：</FONT><FONT COLOR='#ffffff' size='12' face='宋体'>可直接攻击</FONT><FONT COLOR='#ff0000' size='12' face='宋体'>任何玩家。</FONT>");
            tipMap.put("mode.bangpai", "<FONT COLOR='#29a7ff' size='12' face='宋体'>帮会模式：</FONT><FONT COLOR='#ffffff' size='12' face='宋体'>无法攻击本帮会玩家，可直接攻击</FONT><FONT COLOR='#ff0000' size='12' face='宋体'>其他帮会任何玩家。</FONT>");
            tipMap.put("mode.heping", "<FONT COLOR='#00ffff' size='12' face='宋体'>和平模式：</FONT><FONT COLOR='#ffffff' size='12' face='宋体'>无法攻击其他人</FONT>");
            // The starChain keys end in 26star, 27star and 28star. Each value is one FONT block
            // whose \n-separated lines give the same percentage for all five entries: 6, 9 and 18
            // respectively.
            tipMap.put("starChain.26star", "<FONT COLOR='#e600e9' size='12' face='宋体'>属性增益：\n人物物理攻击  +6%\n人物法术攻击  +6%\n人物物理防御  +6%\n人物法术防御  +6%\n气血百分比  +6%</FONT>");
            tipMap.put("starChain.27star", "<FONT COLOR='#e600e9' size='12' face='宋体'>属性增益：\n人物物理攻击  +9%\n人物法术攻击  +9%\n人物物理防御  +9%\n人物法术防御  +9%\n气血百分比  +9%</FONT>");
            tipMap.put("starChain.28star", "<FONT COLOR='#e600e9' size='12' face='宋体'>属性增益：\n人物物理攻击  +18%\n人物法术攻击  +18%\n人物物理防御  +18%\n人物法术防御  +18%\n气血百分比  +18%</FONT>");
        }

        /// <summary>
        /// Fills languageMap with plain interface text, grouped by key prefix; the comments in the
        /// body mark the groups.
        /// </summary>
        private void initLanguage()
        {
            // common.* includes single characters and sentence pieces such as common.nidui and
            // common.duinishui. This class never joins them, so building a chat line from them is
            // up to the caller.
            languageMap.put("common.queding", "确定");
            languageMap.put("common.quxiao", "取消");
            languageMap.put("common.guanbi", "关闭");
            languageMap.put("common.queding", "确定");
            languageMap.put("common.songti", "宋体");
            languageMap.put("common.ming", "名");
            languageMap.put("common.shui", "说");
            languageMap.put("common.nidui", "你对");
            languageMap.put("common.duinishui", "对你说");
            //表情
            languageMap.put("home.00", "傲慢");
            // The home.* keys use a two-digit, zero-padded suffix from 00 to 49. A lookup for
            // index 7 must therefore use home.07, because home.7 misses and getLanguage returns
            // "null".
            languageMap.put("home.01", "白眼");
            languageMap.put("home.02", "鄙视");
            languageMap.put("home.03", "闭嘴");
            languageMap.put("home.04", "擦汗");
            languageMap.put("home.05", "呲牙");
            languageMap.put("home.06", "大哭");
            languageMap.put("home.07", "得意");
            languageMap.put("home.08", "发呆");
            languageMap.put("home.09", "奋斗");
            languageMap.put("home.10", "尴尬");
            languageMap.put("home.11", "傲慢");
            languageMap.put("home.12", "鼓掌");
            languageMap.put("home.13", "害羞");
            languageMap.put("home.14", "憨笑");
            languageMap.put("home.15", "哈欠");
            languageMap.put("home.16", "坏笑");
            languageMap.put("home.17", "饥饿");
            languageMap.put("home.18", "惊恐");
            languageMap.put("home.19", "惊讶");
            languageMap.put("home.20", "可爱");
            languageMap.put("home.21", "可怜");
            languageMap.put("home.22", "抠");
            languageMap.put("home.23", "酷");
            languageMap.put("home.24", "骷髅");
            languageMap.put("home.25", "困");
            languageMap.put("home.26", "冷汗");
            languageMap.put("home.27", "流汗");
            languageMap.put("home.28", "流泪");
            languageMap.put("home.29", "难过");
            languageMap.put("home.30", "呕吐");
            languageMap.put("home.31", "撇嘴");
            languageMap.put("home.32", "亲亲");
            languageMap.put("home.33", "糗大了");
            languageMap.put("home.34", "色");
            languageMap.put("home.35", "衰");
            languageMap.put("home.36", "睡觉");
            languageMap.put("home.37", "调皮");
            languageMap.put("home.38", "偷笑");
            languageMap.put("home.39", "委屈");
            languageMap.put("home.40", "微笑");
            languageMap.put("home.41", "吓");
            languageMap.put("home.42", "嘘");
            languageMap.put("home.43", "阴险");
            languageMap.put("home.44", "疑问");
            languageMap.put("home.45", "晕");
            languageMap.put("home.46", "再见");
            languageMap.put("home.47", "折磨");
            languageMap.put("home.48", "咒骂");
            languageMap.put("home.49", "抓狂");
            languageMap.put("home.49", "抓狂");

            //聊天         

            languageMap.put("chat.shijie", "世界");
            // Channel suffixes such as zhenying, bangpai and jiazu also appear under other
            // prefixes, for example mode.zhenying in the tooltip table. They are separate keys in
            // separate tables and hold different text.
            languageMap.put("chat.zhenying", "阵营");
            languageMap.put("chat.bangpai", "帮会");
            languageMap.put("chat.jiazu", "家族");
            languageMap.put("chat.duiwu", "队伍");
            languageMap.put("chat.fujin", "附近");
            languageMap.put("chat.siliao", "私聊");
            languageMap.put("chat.laba", "喇叭");
            languageMap.put("chat.xitong", "系统");
            languageMap.put("chat.zonghe", "综合");
            languageMap.put("chat.geren", "个人");
            languageMap.put("chat.xiaolaba", "小喇叭");
            // The 32-character cap in chat.tishi and the level 20 in chat.zhenyingdengji and
            // chat.shijiedengji exist only inside the text. Nothing in this class checks them, so
            // changing such a rule elsewhere means editing these strings to match.
            languageMap.put("chat.tishi", "请输入您要说的话(最多只能输入32个汉字)");
            languageMap.put("chat.meiyoujiazu", "没有家族，不能在家族聊天里说话");
            languageMap.put("chat.bangpaigongneng", "帮会功能未开通，请拭目以待！");
            languageMap.put("chat.zhenyingdengji", "阵营聊天必须玩家到20级以后才能使用，你当前等级不到20级！");
            languageMap.put("chat.shijiedengji", "世界聊天必须玩家到20级以后才能使用，你当前等级不到20级！");
            //家族

            languageMap.put("jiazu.shangyiye", "上一页");
            // Paging labels and the single-character pieces jiazu.di and jiazu.ye are stored as
            // separate entries; any page-number text built from them is assembled outside this
            // table.
            languageMap.put("jiazu.xiayiye", "下一页");
            languageMap.put("jiazu.detail", "查看详细信息");
            languageMap.put("jiazu.shenqingjiaru", "申请加入");
            languageMap.put("jiazu.jiazuliebiao", "家族列表");
            languageMap.put("jiazu.ID", "ID");
            languageMap.put("jiazu.mingcheng", "名称");
            languageMap.put("jiazu.zuchang", "族长");
            languageMap.put("jiazu.fuzuchang", "副族长");
            languageMap.put("jiazu.zuyuan", "族员");
            languageMap.put("jiazu.fanrongdu", "繁荣度");
            languageMap.put("jiazu.bangpaidengji", "帮会等级");
            languageMap.put("jiazu.renshu", "人数");
            languageMap.put("jiazu.di", "第");
            languageMap.put("jiazu.ye", "页");
            languageMap.put("jiazu.qingxianxuanzejiazu", "请先选择家族！");
            languageMap.put("jiazu.shengqingjiebiao", "申请列表");
            languageMap.put("jiazu.wanjiaming", "玩家名");
            languageMap.put("jiazu.dengji", "等级");
            languageMap.put("jiazu.mengpai", "门派");
            languageMap.put("jiazu.tongyi", "同意");
            languageMap.put("jiazu.qingkong", "清空");
            languageMap.put("jiazu.junjue", "拒绝");
            languageMap.put("jiazu.yaoqingnijiaru", "邀请你加入");
            languageMap.put("jiazu.likaijiazu", "离开家族");
            languageMap.put("jiazu.dedaoxinzuyuanjiarujiazuxingxishi", "得到新族员加入家族信息是：");
            languageMap.put("jiazu.jiarujiazu", "加入家族");
            languageMap.put("jiazu.bunengrenmianziji", "不能任免自己，只能把副族长任免为族长！");
            languageMap.put("jiazu.qingxuanzeniyaorenmianderen", "请先选择你要任免的人！");
            languageMap.put("jiazu.nimeiyoujiazu", "你没有家族，无法捐赠");
            languageMap.put("jiazu.xiaxian", "下线！");
            languageMap.put("jiazu.shangxian", "上线");

            // Values from jiazu.jiauzumingcheng onward often end in a full-width colon, so a
            // caller placing data after such a label needs no separator of its own.
            languageMap.put("jiazu.jiauzumingcheng", "家族名称：");
            languageMap.put("jiazu.jiazuzuchang", "家族族长：");
            languageMap.put("jiazu.jiazudengji", "家族等级：");
            languageMap.put("jiazu.jiazurenshu", "家族人数：");
            languageMap.put("jiazu.jiazufanrongdu", "家族繁荣度：");
            languageMap.put("jiazu.jiazuzijing", "家族资金：");
            languageMap.put("jiazu.juankuan", "捐款");
            languageMap.put("jiazu.name", "姓名");
            languageMap.put("jiazu.dengji", "等级");
            languageMap.put("jiazu.mengpai", "门派");
            languageMap.put("jiazu.jiazugongxiandu", "家族贡献度");
            languageMap.put("jiazu.zhiwei", "职位");
            languageMap.put("jiazu.jiazunezheng", "家族内政");
            languageMap.put("jiazu.banghuixianguan", "帮会相关");
            languageMap.put("jiazu.zhaoren", "招 人");
            languageMap.put("jiazu.shengheshengqing", "审核申请");
            languageMap.put("jiazu.fabugonggao", "发布公告");
            languageMap.put("jiazu.querenfabu", "确认发布");
            languageMap.put("jiazu.tiren", "踢人");
            languageMap.put("jiazu.zhiweirenmian", "职位任免");
            languageMap.put("jiazu.shanrangzuchang", "禅让族长");
            languageMap.put("jiazu.jiazuli", "家族里");
            languageMap.put("jiazu.jiesanjiazu", "解散家族");
            languageMap.put("jiazu.chuangjianjiazu", "创建家族");
            languageMap.put("jiazu.shenqinjiaru", "申请加入");
            languageMap.put("jiazu.zhaoshouchengyuan", "招收成员");
            languageMap.put("jiazu.qingshuruwaijiamingzi", "请输入玩家名字：");
            languageMap.put("jiazu.qingxurumingzi", "请输入名字");
            // jiazu.shifouyaoshenqingjiaru and jiazu.jiazuwenhao are each only part of a question.
            // Since this class does no joining, a caller must concatenate them around a name to
            // form one sentence.
            languageMap.put("jiazu.shifouyaoshenqingjiaru", "是否要申请加入");
            languageMap.put("jiazu.jiazuwenhao", "家族？");
            languageMap.put("jiazu.chengyuan", "成员");
            languageMap.put("jiazu.tichuchengyuan", "踢除成员");
            // jiazu.shifoujiang and jiazu.congjiazuzhongtichu are likewise fragments that leave a
            // gap between them for a name.
            languageMap.put("jiazu.shifoujiang", "是否将");
            languageMap.put("jiazu.congjiazuzhongtichu", "从家族中踢除？");
            languageMap.put("jiazu.jiazujuanxianjingqian", "家族捐献金钱");
            languageMap.put("jiazu.jiazujuanxianjingqiantishi", "请输入您要捐献的金钱数，1非绑定金等于1家族金锭，同时您还可以获得帮贡。");
            languageMap.put("jiazu.shurujine", "输入金额：");
            languageMap.put("jiazu.danqianbaoguojinqian", "当前包裹金钱:");
            languageMap.put("jiazu.jiazuxuanyan", "家族宣言：");
            languageMap.put("jiazu.jiazuxiangxixinxi", "家族详细信息");
            languageMap.put("jiazu.suoshubanghui", "所属帮会：");
            languageMap.put("jiazu.danqianyanjiu", "当前研究：");
            languageMap.put("jiazu.ceshineirong", "测试内容");
            // The appointment texts start mid-sentence after jiazu.ninshifouyaojiang, and each
            // stores its ending punctuation exactly as written.
            languageMap.put("jiazu.ninshifouyaojiang", "您是否要将");
            languageMap.put("jiazu.wanjiarenmingweifuzuzhang", "玩家任命为副族长？");
            languageMap.put("jiazu.wanjiarenmingweizuyuan", "玩家任命为族员？,");
            languageMap.put("jiazu.muqianweifuzuzhang", "目前为副族长。");
            languageMap.put("jiazu.wanjiarenmingweizuzhang", "玩家任命为族长？你现在是族长！");
            languageMap.put("jiazu.tuichujiazu", "退出家族");
            languageMap.put("jiazu.ninshifoutuichujiazu", "您是否退出家族？");
            languageMap.put("jiazu.zuzhangbukeyituichujiazu", "族长不可以退出家族");
            // This value begins with a full-width comma, so it reads as a continuation of another
            // string rather than a sentence on its own.
            languageMap.put("jiazu.qingxianzhuangrangzuzhang", "，请先于家族NPC处转让族长身份后，再退出家族！");

            //好友

            languageMap.put("friend.tianjiahaoyou", "添加好友");
            // friend.qingshuruyaochazhaoduixiangmingcheng and
            // friend.qingshuruyaochazhaoduixianmingcheng1 differ in spelling and in the trailing
            // colon. The table matches keys exactly, so each lookup must use the precise key.
            languageMap.put("friend.qingshuruyaochazhaoduixiangmingcheng", "请输入要查找对像名称：");
            languageMap.put("friend.qingshurumingzi", "请输入名字");
            languageMap.put("friend.qingshuruyaochazhaoduixianmingcheng1", "请输入要查找对像名称");
            languageMap.put("friend.jiaheimingdan", "加黒名单");

            // This value starts with a space and ends with a colon. getLanguage returns it
            // untrimmed, so the space stays when the text is appended after a name.
            languageMap.put("friend.shu", " 说：");
            languageMap.put("friend.qingshuruyaofasongdenerong", "请输入要发送内容");
            languageMap.put("friend.fasong", "发送");
            languageMap.put("friend.waijiadeduihua", "【玩家】的对话");
            languageMap.put("friend.yu", "与");
            // These two-character values hold two spaces between the characters, and the shehui.*
            // labels hold one; the spacing comes from the stored text itself.
            languageMap.put("friend.haoyoufengzuyi", "密  友");
            languageMap.put("friend.haoyoufengzuer", "好  友");
            languageMap.put("friend.linshihaoyou", "临  时");
            languageMap.put("friend.blacklist", "黑名单");
            languageMap.put("friend.boy", "男");
            languageMap.put("friend.gril", "女");
            languageMap.put("friend.youqingrudui", "邀请入队");
            languageMap.put("friend.chakanxinxi", "查看信息");
            languageMap.put("friend.shenqingrudui", "申请入队");
            languageMap.put("friend.kaiqiduihua", "开启对话");
            languageMap.put("friend.shiweisiliao", "设为私聊");
            languageMap.put("friend.shanchuhaoyou", "删除好友");
            languageMap.put("friend.jiaheimingdan", "加黑名单");
            languageMap.put("friend.shanchuqiuren", "删除仇人");
            languageMap.put("friend.lianxiren", "联系人");
            languageMap.put("friend.qunliaotian", "群聊天");
            languageMap.put("friend.qiudi", "最近");
            languageMap.put("friend.qingshuru", "请输入");
            languageMap.put("friend.chenggong", "成功！");
            languageMap.put("friend.shanchuhaoyou1", "删除好友");
            languageMap.put("friend.jiaruheimingdan", "加入黑名单");
            languageMap.put("friend.haoyouli", "好友里");
            languageMap.put("friend.xiaxianle", "下线了");
            languageMap.put("friend.xiaxian", "下线");
            // Online and offline messages each exist in two forms, with and without a trailing 了,
            // for example friend.shangxianle beside friend.shangxian.
            languageMap.put("friend.shangxianle", "上线了");
            languageMap.put("friend.shangxian", "上线");

            languageMap.put("friend.nidehaoyou", "你的好友");
            // friend.ninyinjingbei and friend.jiaweihaoyou are pieces of one notice with a gap
            // between them, so the name that completes the sentence has to be inserted by the
            // caller.
            languageMap.put("friend.tianjianiweihaoyou", "增加你为好友");
            languageMap.put("friend.ninyinjingbei", "您已经被");
            languageMap.put("friend.jiaweihaoyou", "加为好友，您也可以加他为好友");
            languageMap.put("friend.jiaruhaoyouquerenkuan", "加入好友确认框");

            //帮会

            languageMap.put("bangpai.bangpaimingcheng", "帮会名称");
            // bangpai.* repeats several jiazu.* labels, such as dengji, mengpai and zhiweirenmian,
            // under its own prefix. They are separate entries, so editing one leaves the other
            // unchanged.
            languageMap.put("bangpai.bangzhu", "帮主");
            languageMap.put("bangpai.chakanjiazu", "查看家族");
            languageMap.put("bangpai.bangpaidengji", "帮会等级");
            languageMap.put("bangpai.bangpaifanrongdu", "帮会繁荣度");
            languageMap.put("bangpai.chakangeren", "查看个人");
            languageMap.put("bangpai.bangpairenshu", "帮会人数");
            languageMap.put("bangpai.bangpaizijin", "帮会资金");
            languageMap.put("bangpai.xianshilixianchenyuan", "显示离线成员");
            languageMap.put("bangpai.bangpaichengyuan", "帮会成员");
            languageMap.put("bangpai.dengji", "等级");
            languageMap.put("bangpai.mengpai", "门派");
            languageMap.put("bangpai.bangpaigongxiandu", "帮会贡献度");
            languageMap.put("bangpai.zhiye", "职业");
            languageMap.put("bangpai.lishujiazu", "隶属家族");
            languageMap.put("bangpai.bangpaiyanjiu", "帮会研究");
            languageMap.put("bangpai.bangpaizhanzheng", "帮会战争");
            languageMap.put("bangpai.zhaoshoujiazu", "招收家族");
            languageMap.put("bangpai.shengheshenqing", "审核申请");
            languageMap.put("bangpai.fabugongao", "发布公告");
            languageMap.put("bangpai.zhiweirenmian", "职位任免");
            languageMap.put("bangpai.shenjibangpai", "升级帮会");
            languageMap.put("bangpai.jiesanbangpai", "解散帮会");

            //社区

            languageMap.put("shehui.geren", "个 人");
            // The shehui.* tab labels put a single space between characters, while shehui.shehui
            // has none.
            languageMap.put("shehui.jiazu", "家 族");
            languageMap.put("shehui.bangpai", "帮 会");
            languageMap.put("shehui.guojia", "国 家");
            languageMap.put("shehui.miyou", "密 友");
            languageMap.put("shehui.shehui", "社会");

            // Like every key in this table, guojia.* keys are flat strings; the dot is only part
            // of the key, and there is no nested lookup by prefix.
            languageMap.put("guojia.guojiashili", "国家实力");
            languageMap.put("guojia.weidui", "卫队");
            languageMap.put("guojia.zijin", "资金");
            languageMap.put("guojia.guojiarenwu", "国家任务");
            languageMap.put("guojia.datangwangchao", "大唐王朝");
            languageMap.put("guojia.guojiayunbiao", "国家运镖");
            languageMap.put("guojia.nanchengbeizhan", "南征北站");
            languageMap.put("guojia.guojiacaiji", "国家采集");
            languageMap.put("guojia.guojiarenwu", "国家任务");
            languageMap.put("guojia.guojiaqixi", "国家奇袭");
            languageMap.put("guojia.guojiakeji", "国家科技");
            languageMap.put("guojia.guowan", "国王");
            languageMap.put("guojia.wanghou", "王后");
            languageMap.put("guojia.dajiangjun", "大将军");
            languageMap.put("guojia.chengxiang", "丞相");
            languageMap.put("guojia.duwei", "都尉");
            languageMap.put("guojia.shangshu", "尚书");
            languageMap.put("guojia.xiaowei", "校尉");
            languageMap.put("guojia.canzheng", "参政");
            languageMap.put("guojia.faqitoubiao", "发起投票");
            languageMap.put("guojia.guojiakeji", "国家科技");
            languageMap.put("guojia.guojiamojuan", "国家募集");
            languageMap.put("guojia.guowufabu", "国务发布");
            languageMap.put("guojia.fabugonggao", "发布公告");
            languageMap.put("guojia.guojiazhifa", "国家执法");
            languageMap.put("guojia.zheweirenmian", "职位任免");
            languageMap.put("guojia.guojiajianjie", "国家简介");

            // 欢迎与引导
            languageMap.put("welcome.talk", " 欢迎来到热血西游的世界，在这里你将与孙悟空共同演绎大闹天宫，西天取经的传奇，亲身体会十万八千里天涯的路的波澜壮阔与激昂的雄心，你将明白理想与坚持那改变世界的力量！随时随地打开网页，我在这里恭候你的登场，一个网页读懂一部巨著！每个人来到这个世界都是为了修行自身，追求精进，提高自己面对困难的能力，小行者，去吧！斗战胜佛在召唤你，期待你也如他一般成就一代战神…. ….");
            // This value writes its tags with the full-width 《 and 》 instead of < and >, unlike
            // the mode.* tooltips. It also carries an event: link target, and getLanguage returns
            // all of it unchanged.
            languageMap.put("welcome.optiontalk", "《u》《font color='#2aff33'》《a href='event:lingXiaoBaoDian:sunWuKongLingXiaoBaoDian'》希望在这里可以得到朋友，快乐并有所收获，西游记？或许我在这里可以有更多了解。《/a》《/font》《/u》");

            // 弹出窗口的提示
            languageMap.put("tishi.flyPet", "此处无法降落。");
            languageMap.put("tishi.connectClose", "与服务器断开连接");
            languageMap.put("tishi.connectError", "服务器维护中");
            languageMap.put("tishi.grader", "恭喜你升级了！！");
            languageMap.put("tishi.qfly", "骑乘飞宠中，增加人物所有属性。");
            // The 20-second interval named in tishi.dazuo is only text and is not tied to any
            // timer in this class.
            languageMap.put("tishi.dazuo", "禅定有益身心健康。禅定每20秒可以获得一次经验和回复一次气血和魔法。");
            // The loading messages come in pairs: a key and the same key with succ appended,
            // covering the stages from tishi.login through tishi.sceneinfoaction. Each value ends
            // with three ASCII dots.
            languageMap.put("tishi.login", "正在连接游戏服务器...");
            languageMap.put("tishi.loginsucc", "连接游戏服务器成功...");
            languageMap.put("tishi.roleinfo", "正在请求角色数据...");
            languageMap.put("tishi.roleinfosucc", "请求角色数据成功...");
            languageMap.put("tishi.roleinfoaction", "正在处理角色数据...");
            languageMap.put("tishi.roleinfoactionsucc", "处理角色数据完成...");
            languageMap.put("tishi.sceneinfo", "正在请求场景信息...");
            languageMap.put("tishi.sceneinfosucc", "请求场景信息成功...");
            languageMap.put("tishi.sceneinfoaction", "正在处理场景信息...");
            // Last entry of the loading sequence; adding a stage in the same style means adding
            // both its plain key and its succ key.
            languageMap.put("tishi.sceneinfoactionsucc", "处理场景信息完成...");

            //国王
            languageMap.put("king.talk", "一座威风凛凛的雕像，是最强大的领导者，只有这样才能获得修仙者的膜拜。");
        }

    }
}
