/*
 * Holds the fields of one skill row and a static map from skill id to AllSkillInfo, built once
 * from the Skill text table that TxtsProxy supplies through the data facade. getInstance and
 * getMSkill both call initData first while the table is not loaded. getInstance returns null for
 * an unknown id. getMSkill collects every skill whose scholl equals the given value. initData
 * reads columns 0 to 28 of each row from the third row on, converting numeric columns with
 * Convert.ToInt32 and splitting list columns at commas.
 */
using System;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using game.model.proxy.txts;
using game.model.proxy;
using game.facade;
using game.util;
namespace game.model.config
{
    public class AllSkillInfo
    {
        public int skillId;//技能id
        public string skillName;//技能名称
        public string skillDic;//描述
        public string value;//效果参数
        public int levelNeed; //解锁等级:10
        public int frontShow;//前摇之后是否显示特效
        public int scholl;//属性职业
        public int targetType; //目标类型
        public int rightDistance; //施放距离
        public string[] skillTarget;//对应目标类型
        public string skillIco; 
        public int outAction;//攻击动作
        public int skillPicId;
        /// <summary>
        /// learnLevel and moneyCost keep the raw cell text; they are neither split nor parsed.
        /// </summary>
        public string learnLevel;
        public string moneyCost;
        public int maxLevel;
        public string shifangType; 
        /// <summary>
        /// cd, cost and skillGroup hold the comma-separated pieces of columns 17, 18 and 22, still
        /// as strings.
        /// </summary>
        public string[] cd;
        public string[] cost;
        public int cdGroup;
        public int cdGroupTime;
        public int continueTime;
        public string[] skillGroup;
        public int skillAddDel;
        public string outSound;                   
        public string hitSound;
        public int isGuajiShow;
        public int isPuGong;
        public string describe;

        /// <summary>
        /// Arguments follow the Skill table's column order, not the field order: skillIco comes
        /// third, right after skillName, matching column 2.
        /// </summary>
        public AllSkillInfo(int skillId, string skillName,string skillIco, string skillDic, string value, int levelNeed,
                            int frontShow, int scholl, int targetType, int rightDistance, string[] skillTarget,int outAction,int skillPicId,
                            string learnLevel, 
                            string moneyCost, int maxLevel, string shifangType, string[] cd, string[] cost, int cdGroup, int cdGroupTime, int continueTime, string[] skillGroup,
                            int skillAddDel, string outSound, string hitSound, int isGuajiShow, int isPuGong, string describe) 
        {
            this.skillId = skillId;
            this.skillName = skillName;
            this.skillIco = skillIco;
            this.skillDic = skillDic;
            this.value = value;
            this.levelNeed = levelNeed;
            this.frontShow = frontShow;
            this.scholl = scholl;
            this.targetType = targetType;
            this.rightDistance = rightDistance;
            this.skillTarget = skillTarget;
            this.outAction = outAction;
            this.skillPicId = skillPicId;
            this.learnLevel = learnLevel;
            this.moneyCost = moneyCost;
            this.maxLevel = maxLevel;
            this.shifangType = shifangType;
            this.cd = cd;
            this.cost = cost;
            this.cdGroup = cdGroup;
            this.cdGroupTime = cdGroupTime;
            this.continueTime = continueTime;
            this.skillGroup = skillGroup;
            this.skillAddDel = skillAddDel;
            this.outSound = outSound;
            this.hitSound = hitSound;
            this.isGuajiShow = isGuajiShow;
            this.isPuGong = isPuGong;
            this.describe = describe;
        }

		/// <summary>
		/// Returns the stored instance itself, so a caller that changes its fields changes what
		/// every later lookup sees.
		/// </summary>
		public static AllSkillInfo getInstance(int id) 
		{
			if (!inited) {
				initData();
			}			
			// Checked first so that an unknown id yields null rather than depending on the Map
			// indexer.
			if (!skills.ContainsKey(id)) {
				return null;
			}			
			return skills[id];
		}

        /// <summary>
        /// Builds a new list on every call by scanning all loaded skills. The order follows the
        /// map's Values enumeration, and an unmatched mid gives an empty list.
        /// </summary>
        public static ArryList<AllSkillInfo> getMSkill(int mid)
        {
            ArryList<game.model.config.AllSkillInfo> result = new ArryList<game.model.config.AllSkillInfo>();
			if (!inited) {
				initData();
			}			
			foreach (game.model.config.AllSkillInfo skill in AllSkillInfo.skills.Values) {
				if(skill.scholl == mid){
					result.Add(skill);
				}
			}
			return result;
        }

        /// <summary>
        /// Guards initData. It is set to true before parsing starts, so the table is never
        /// reloaded, even if parsing stopped partway.
        /// </summary>
        protected static bool inited = false;
        protected static Map<int, AllSkillInfo> skills = new Map<int, AllSkillInfo>();

        protected static void initData()
        {
            if (inited)
            {
                return;
            }
            TxtsProxy txts = Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.TXTS_PROXY).Data as TxtsProxy;

            string[][] strArr = txts.GetData("Skill");
            // No row is caught individually. A row with fewer than 29 cells, or non-numeric text
            // in a numeric column, throws out of initData and stops the loop. Rows parsed before
            // it remain in the map, and later calls do not retry.
            inited = true;

            // Rows 0 and 1 are skipped; data starts at index 2.
            for (int i = 2; i < strArr.Length; i++)
            {
                // Column 0 is parsed once for the key and again for skillId, so the key always
                // equals the stored skillId.
                skills[Convert.ToInt32(strArr[i][0])] = new AllSkillInfo(
                    Convert.ToInt32(strArr[i][0]),  // skillId;//技能id
                    strArr[i][1],                   // skillName;//技能名称
                    strArr[i][2],                   // skillIco;
                    strArr[i][3],                   // skillDic;//描述
                    strArr[i][4],                   // value;伤害
                    Convert.ToInt32(strArr[i][5]),  // levelNeed:10解锁等级            
                    Convert.ToInt32(strArr[i][6]),  // frontShow;//前摇之后是否显示特效
                    Convert.ToInt32(strArr[i][7]),  // scholl 属性职业//属性
                    Convert.ToInt32(strArr[i][8]),  // targetType 目标类型
                    Convert.ToInt32(strArr[i][9]),  // rightDistance 施放距离
                    targetArr(strArr[i][10]),      // skillTarget;//对应目标类型                    
                    Convert.ToInt32(strArr[i][11]), // outAction;//攻击动作
                    Convert.ToInt32(strArr[i][12]),  // skillPicId 
                    strArr[i][13],                       // learnLevel
                    strArr[i][14],                       // moneyCost
                    Convert.ToInt32(strArr[i][15]),      // maxLevel
                    strArr[i][16],                      // shifangType
                    targetArr(strArr[i][17]),           // cd
                    targetArr(strArr[i][18]),           // cost
                    Convert.ToInt32(strArr[i][19]),     // cdGroup
                    Convert.ToInt32(strArr[i][20]),     // cdGroupTime
                    Convert.ToInt32(strArr[i][21]),     // continueTime
                    targetArr(strArr[i][22]),           // skillGroup                    
                    Convert.ToInt32(strArr[i][23]),     // skillAddDel
                    strArr[i][24],                      // outSound
                    strArr[i][25],                      // hitSound
                    Convert.ToInt32(strArr[i][26]),     // isGuajiShow
                    Convert.ToInt32(strArr[i][27]),     // isPuGong
                    strArr[i][28]                       // describe
                    
                );                

                
			}			
        }

        /// <summary>
        /// Splits at commas without trimming, so "1, 2" gives ["1", " 2"], and a cell with no comma
        /// gives a one-element array.
        /// </summary>
        protected static string[] targetArr(string str)
        {
            string[] tmpArr = str.Split(',');
            return tmpArr;
        }

        /// <summary>
        /// Splits rows at '\n' and cells at '\t'. A '\r' before each newline stays at the end of
        /// that row's last cell; for example "a\tb\r\nc" gives [[a, "b\r"], [c]].
        /// </summary>
        protected static string[][] getTxtsArr(string str) 
        {
			string[] arr = str.Split('\n');
			
			string[][] tmpArr = new string[arr.Length][];
			for (int i = 0; i < arr.Length; i++) {
				tmpArr[i] = arr[i].Split('\t');
			}
			return tmpArr;
		}


    }
}
