/*
 * Builds scripted battle replays from a tab-separated table in which consecutive rows sharing a
 * key in column 0 form one battle and each row is one turn. init first scans the rows after the
 * two header lines to record the line where each new key starts. It then walks each span between
 * consecutive start lines, turning every row into a turnInfo that holds left and right roleInfo
 * lists and one BattleData per role with its Effetive targets. Positions are remapped by
 * convertTheWeizhi, with right-side slots offset by 100. Finished battles are kept on a lazily
 * created single instance and fetched through getThedata, which returns null for unknown keys.
 */
using System;
using System.Collections.Generic;

namespace com.game.common.config.configData
{
    public class virtrualBattalConfigData
    {
        /// <summary>
        /// Battles keyed by the column 0 value; this stays null until init runs, which is why
        /// getThedata checks for null.
        /// </summary>
        private Dictionary<int, virtrualBattalConfig> allDatas = null;
        /// <summary>
        /// Maps the line index where a key is first met to that key; ContainsValue scans all stored
        /// keys for each row.
        /// </summary>
        private Dictionary<int, int> firstApperaIndexs = null;
        private static virtrualBattalConfigData instance = null;
        public static virtrualBattalConfigData getSelf()
        {
            if (instance == null)
            {
                instance = new virtrualBattalConfigData();
            }
            return instance;
        }

        public virtrualBattalConfig getThedata(int smallID)
        {
            if (allDatas != null && allDatas.ContainsKey(smallID))
            {
                return allDatas[smallID];
            }
            return null;
        }

        /// <summary>
        /// Start line of each battle in file order; the span for entry i ends just before entry
        /// i+1, or at the end of the file for the last entry.
        /// </summary>
        private List<int> indexs = new List<int>();

        /// <summary>
        /// For the left side, position 1..9 maps to 22, 21, 20, 12, 11, 10, 2, 1, 0. The right side
        /// returns the same value plus 100, e.g. position 4 on the right gives 100 + 12 = 112, so
        /// left results lie in 0..22 and right ones in 100..122.
        /// </summary>
        private int convertTheWeizhi(int weizhi,bool isRight)
        {
            if (!isRight)
            {
                switch (weizhi)
                {
                    case 1: return 22;
                    case 2: return 21;
                    case 3: return 20;
                    case 4: return 12;
                    case 5: return 11;
                    case 6: return 10;
                    case 7: return 2;
                    case 8: return 1;
                    case 9: return 0;
                    // Any position outside 1..9 gets the same result as position 9.
                    default: return 0;
                }
            }
            // Recurses once with isRight false, so both sides always share the same table.
            return 100 + convertTheWeizhi(weizhi, false);
        }

        /// <summary>
        /// Needs more than two lines; with two or fewer, only the dictionaries are created. Each
        /// parsed row needs at least 19 tab-separated columns (0 to 18), and Convert.ToInt32 throws
        /// on non-numeric cells, including blank lines, which are not skipped here.
        /// </summary>
        public void init(string[] allLines)
        {
            if (allDatas == null)
                allDatas = new Dictionary<int, virtrualBattalConfig>();
            if(firstApperaIndexs == null)
                firstApperaIndexs = new Dictionary<int, int>();

            if (allLines != null && allLines.Length > 2)
            {
                Action action = () =>
                {
                    for (int i = 2; i < allLines.Length; i++)
                    {
                        string str = allLines[i];
                        string[] txtDatas = str.Split('\t');
                        int tempKey = Convert.ToInt32(txtDatas[0]);
                        if (!firstApperaIndexs.ContainsValue(tempKey))
                        {
                            firstApperaIndexs.Add(i, tempKey);
                            indexs.Add(i);
                        }
                    }
                };
                action();
                // Second pass, which builds one virtrualBattalConfig per recorded start line.
                for (int i = 0; i < indexs.Count; i++)
                {
                    // Every battle but the last ends at the next start line. The else branch runs
                    // to the end of the file and, unlike this branch, logs an error when a side's
                    // lists disagree in length.
                    if (i != indexs.Count - 1)
                    {
                        virtrualBattalConfig temp = new virtrualBattalConfig();
                        temp.TurnInfos = new List<turnInfo>();
                        // Each row j in the span becomes one turn, added in file order.
                        for (int j = indexs[i], max = indexs[i + 1]; j < max; j++)
                        {
                            string str = allLines[j];
                            string[] txtDatas = str.Split('\t');
                            // The first row of a span supplies the battle's key and takes the
                            // right group name from column 10; the left group name is always
                            // empty.
                            if (j == indexs[i])
                            {
                                temp.smallGuanQiaID = Convert.ToInt32(txtDatas[0]);
                                temp.leftGroupName = "";
                                temp.rightGroupName = txtDatas[10];
                            }
                            turnInfo temp_turnInfo = new turnInfo();
                            // Column 1 gives the turn number and column 18 the JuQingId.
                            temp_turnInfo.turnNumber = Convert.ToInt32(txtDatas[1]);
                            temp_turnInfo.JuQingId = Convert.ToInt32(txtDatas[18]);
                            temp_turnInfo.Datas = new List<BattleData>();
                            temp_turnInfo.LeftRoleInfos = new List<roleInfo>();
                            // Columns 3 to 9 describe the left side as semicolon lists with one
                            // entry per role; entry k of each list belongs to the same role.
                            string[] leftTempZhanWei = txtDatas[3].Split(';');
                            string[] leftID = txtDatas[4].Split(';');
                            string[] leftcurhp = txtDatas[5].Split(';');
                            string[] leftSkillID = txtDatas[6].Split(';');

                            string[] leftbattletargetPos = txtDatas[7].Split(';');
                            string[] leftbattletargetvalue = txtDatas[8].Split(';');
                            string[] leftbattletargetFlags = txtDatas[9].Split(';');
                            // If any of the seven lists has a different length, the left side gets
                            // no roles and no actions for this turn.
                            if (leftTempZhanWei.Length == leftID.Length && leftTempZhanWei.Length == leftcurhp.Length &&
                                leftTempZhanWei.Length == leftSkillID.Length && leftTempZhanWei.Length == leftbattletargetPos.Length
                                && leftTempZhanWei.Length == leftbattletargetvalue.Length && leftTempZhanWei.Length == leftbattletargetFlags.Length)
                            {
                                for (int k = 0; k < leftTempZhanWei.Length; k++)
                                {
                                    roleInfo roleinfo = new roleInfo();
                                    // Role ids are written type_id, e.g. "2_1005" gives type 2 and
                                    // Id 1005.
                                    roleinfo.Id = Convert.ToInt32(leftID[k].Split('_')[1]);
                                    roleinfo.type = Convert.ToInt32(leftID[k].Split('_')[0]);
                                    // Positions are written position_flag, e.g. "4_1" gives
                                    // zhanwei 12 through convertTheWeizhi and marks the role as
                                    // newly added because the flag is 1.
                                    roleinfo.zhanwei = convertTheWeizhi(Convert.ToInt32(leftTempZhanWei[k].Split('_')[0]), false);
                                    roleinfo.isNewAdded = Convert.ToInt32(leftTempZhanWei[k].Split('_')[1]) == 1;
                                    roleinfo.currentHp = Convert.ToInt32(leftcurhp[k]);
                                    roleinfo.isRight = false;
                                    temp_turnInfo.LeftRoleInfos.Add(roleinfo);

                                    BattleData data = new BattleData();
                                    // The acting role is identified by its converted position, so
                                    // sourceId uses the same numbering as targetId.
                                    data.sourceId = roleinfo.zhanwei;
                                    data.skillId = Convert.ToInt32(leftSkillID[k]);
                                    data.Effetives = new List<Effetive>();
                                    // A role's target, value and flag entries are underscore lists
                                    // with one element per hit target.
                                    string[] leftTargetZhanWei = leftbattletargetPos[k].Split('_');
                                    string[] leftTargetChange = leftbattletargetFlags[k].Split('_');
                                    string[] leftTargetChangeTp = leftbattletargetvalue[k].Split('_');
                                    // Effects are built only when all three underscore lists agree
                                    // in length; otherwise the action keeps an empty effect list.
                                    if(leftTargetZhanWei.Length == leftTargetChange.Length && leftTargetZhanWei.Length == leftTargetChangeTp.Length){
									    for(int p = 0;p<leftTargetZhanWei.Length;p++){
										    Effetive effetive = new Effetive();
										    effetive.counter = 0;
										    effetive.counterType = 0;
										    // Left attackers target the right side, so target
										    // positions are converted with isRight true, e.g. "1"
										    // becomes 122.
										    effetive.targetId = convertTheWeizhi(Convert.ToInt32(leftTargetZhanWei[p]),true);
										    // damageType is read from the value column 8 and
										    // damage from the flag column 9.
										    effetive.damageType = Convert.ToInt32(leftTargetChangeTp[p]);
										    effetive.damage = Convert.ToInt32(leftTargetChange[p]);
                                            effetive.isCurTurnCheck = false;
										    data.Effetives.Add(effetive);
									    }	
								    }	
                                    // Each action is appended right after its role, so Datas holds
                                    // left actions first, then right ones, each in list order.
                                    temp_turnInfo.Datas.Add(data);
                                }
                            }

                            temp_turnInfo.RightRoleInfos = new List<roleInfo>();
                            // Columns 11 to 17 describe the right side in the same layout as
                            // columns 3 to 9.
                            string[] RightTempZhanWei = txtDatas[11].Split(';');
                            string[] RightID = txtDatas[12].Split(';');
                            string[] Rightcurhp = txtDatas[13].Split(';');
                            string[] RightSkillID = txtDatas[14].Split(';');

                            string[] Rightbattletargetpos = txtDatas[15].Split(';');
                            string[] Rightbattletargetvalue = txtDatas[16].Split(';');
                            string[] Rightbattletargetflags = txtDatas[17].Split(';');
                            if (RightTempZhanWei.Length == RightID.Length && RightTempZhanWei.Length == Rightcurhp.Length &&
                                RightTempZhanWei.Length == RightSkillID.Length && RightTempZhanWei.Length == Rightbattletargetpos.Length
                                && RightTempZhanWei.Length == Rightbattletargetvalue.Length && RightTempZhanWei.Length == Rightbattletargetflags.Length)
                            {
                                for (int k = 0; k < RightTempZhanWei.Length; k++)
                                {
                                    roleInfo roleinfo = new roleInfo();
                                    roleinfo.Id = Convert.ToInt32(RightID[k].Split('_')[1]);
                                    roleinfo.type = Convert.ToInt32(RightID[k].Split('_')[0]);
                                    // Right roles are placed with isRight true, giving positions
                                    // of 100 and above.
                                    roleinfo.zhanwei = convertTheWeizhi(Convert.ToInt32(RightTempZhanWei[k].Split('_')[0]), true);
                                    roleinfo.isNewAdded = Convert.ToInt32(RightTempZhanWei[k].Split('_')[1]) == 1;
                                    roleinfo.currentHp = Convert.ToInt32(Rightcurhp[k]);
                                    roleinfo.isRight = true;
                                    temp_turnInfo.RightRoleInfos.Add(roleinfo);

                                    BattleData data = new BattleData();
                                    data.sourceId = roleinfo.zhanwei;
                                    data.skillId = Convert.ToInt32(RightSkillID[k]);
                                    data.Effetives = new List<Effetive>();
                                    // On the right side, target positions come from column 15,
                                    // damage from the flag column 17 and damageType from the value
                                    // column 16.
                                    string[] RightTargetChange = Rightbattletargetpos[k].Split('_');
                                    string[] RightPos = Rightbattletargetflags[k].Split('_');
                                    string[] RightChangeTp = Rightbattletargetvalue[k].Split('_');
                                    // Only the position and flag lists are compared here; when
                                    // they differ the action keeps an empty effect list.
                                    if (RightTargetChange.Length == RightPos.Length)
                                    {
                                        for (int p = 0; p < RightTargetChange.Length; p++)
                                        {
                                            Effetive effetive = new Effetive();
                                            effetive.counter = 0;
                                            effetive.counterType = 0;
                                            // Right attackers target the left side, so positions
                                            // are converted with isRight false.
                                            effetive.targetId = convertTheWeizhi(Convert.ToInt32(RightTargetChange[p]),false);
                                            effetive.damageType = Convert.ToInt32(RightChangeTp[p]);
                                            effetive.damage = Convert.ToInt32(RightPos[p]);
                                            effetive.isCurTurnCheck = false;
                                            data.Effetives.Add(effetive);
                                        }
                                    }
                                    temp_turnInfo.Datas.Add(data);
                                }
                            }

                            temp.TurnInfos.Add(temp_turnInfo);
                        }
                        // Dictionary.Add throws ArgumentException if this key is already stored.
                        allDatas.Add(temp.smallGuanQiaID, temp);
                    }
                    else
                    {
                        virtrualBattalConfig temp = new virtrualBattalConfig();
                        temp.TurnInfos = new List<turnInfo>();
                        // The last battle runs to the final line of the file.
                        for (int j = indexs[i], max = allLines.Length; j < max; j++)
                        {
                            string str = allLines[j];
                            string[] txtDatas = str.Split('\t');
                            if (j == indexs[i])
                            {
                                temp.smallGuanQiaID = Convert.ToInt32(txtDatas[0]);
                                temp.leftGroupName = "";
                                temp.rightGroupName = txtDatas[10];
                            }
                            turnInfo temp_turnInfo = new turnInfo();
                            temp_turnInfo.turnNumber = Convert.ToInt32(txtDatas[1]);
                            temp_turnInfo.JuQingId = Convert.ToInt32(txtDatas[18]);
                            temp_turnInfo.Datas = new List<BattleData>();
                            temp_turnInfo.LeftRoleInfos = new List<roleInfo>();
                            string[] leftTempZhanWei = txtDatas[3].Split(';');
                            string[] leftID = txtDatas[4].Split(';');
                            string[] leftcurhp = txtDatas[5].Split(';');
                            string[] leftSkillID = txtDatas[6].Split(';');

                            string[] leftbattletargetPos = txtDatas[7].Split(';');
                            string[] leftbattletargetvalue = txtDatas[8].Split(';');
                            string[] leftbattletargetFlags = txtDatas[9].Split(';');
                            if (leftTempZhanWei.Length == leftID.Length && leftTempZhanWei.Length == leftcurhp.Length &&
                                leftTempZhanWei.Length == leftSkillID.Length && leftTempZhanWei.Length == leftbattletargetPos.Length
                                && leftTempZhanWei.Length == leftbattletargetvalue.Length && leftTempZhanWei.Length == leftbattletargetFlags.Length)
                            {
                                for (int k = 0; k < leftTempZhanWei.Length; k++)
                                {
                                    roleInfo roleinfo = new roleInfo();
                                    roleinfo.Id = Convert.ToInt32(leftID[k].Split('_')[1]);
                                    roleinfo.type = Convert.ToInt32(leftID[k].Split('_')[0]);
                                    roleinfo.zhanwei = convertTheWeizhi(Convert.ToInt32(leftTempZhanWei[k].Split('_')[0]), false);
                                    roleinfo.isNewAdded = Convert.ToInt32(leftTempZhanWei[k].Split('_')[1]) == 1;
                                    roleinfo.currentHp = Convert.ToInt32(leftcurhp[k]);
                                    roleinfo.isRight = false;
                                    temp_turnInfo.LeftRoleInfos.Add(roleinfo);

                                    BattleData data = new BattleData();
                                    data.sourceId = roleinfo.zhanwei;
                                    data.skillId = Convert.ToInt32(leftSkillID[k]);
                                    data.Effetives = new List<Effetive>();
                                    string[] leftTargetZhanWei = leftbattletargetPos[k].Split('_');
                                    string[] leftTargetChange = leftbattletargetFlags[k].Split('_');
                                    string[] leftTargetChangeTp = leftbattletargetvalue[k].Split('_');
                                    // In this branch only the target and flag lists are compared;
                                    // a mismatch logs an error and leaves the action without
                                    // effects.
                                    if (leftTargetZhanWei.Length == leftTargetChange.Length)
                                    {
                                        for (int p = 0; p < leftTargetZhanWei.Length; p++)
                                        {
                                            Effetive effetive = new Effetive();
                                            effetive.counter = 0;
                                            effetive.counterType = 0;
                                            effetive.targetId = convertTheWeizhi(Convert.ToInt32(leftTargetZhanWei[p]),true);
                                            effetive.damageType = Convert.ToInt32(leftTargetChangeTp[p]);
                                            effetive.damage = Convert.ToInt32(leftTargetChange[p]);
                                            effetive.isCurTurnCheck = false;
                                            data.Effetives.Add(effetive);
                                        }	
								    } else {
                                        global::game.log.Log.LogError("左边技能配置文件有错误+++++++++++++++++++++++++++");
                                    }	
                                    temp_turnInfo.Datas.Add(data);
                                }
                            }
                            else
                            {
                                // Logged when the left column lists disagree in length; the turn
                                // then has no left roles or actions.
                                global::game.log.Log.LogError("左边人物配置文件出现错误___________________________");
                            }

                            temp_turnInfo.RightRoleInfos = new List<roleInfo>();
                            string[] RightTempZhanWei = txtDatas[11].Split(';');
                            string[] RightID = txtDatas[12].Split(';');
                            string[] Rightcurhp = txtDatas[13].Split(';');
                            string[] RightSkillID = txtDatas[14].Split(';');

                            string[] Rightbattletargetpos = txtDatas[15].Split(';');
                            string[] Rightbattletargetvalue = txtDatas[16].Split(';');
                            string[] Rightbattletargetflags = txtDatas[17].Split(';');
                            if (RightTempZhanWei.Length == RightID.Length && RightTempZhanWei.Length == Rightcurhp.Length &&
                                RightTempZhanWei.Length == RightSkillID.Length && RightTempZhanWei.Length == Rightbattletargetpos.Length
                                && RightTempZhanWei.Length == Rightbattletargetvalue.Length && RightTempZhanWei.Length == Rightbattletargetflags.Length)
                            {
                                for (int k = 0; k < RightTempZhanWei.Length; k++)
                                {
                                    roleInfo roleinfo = new roleInfo();
                                    roleinfo.Id = Convert.ToInt32(RightID[k].Split('_')[1]);
                                    roleinfo.type = Convert.ToInt32(RightID[k].Split('_')[0]);
                                    roleinfo.zhanwei = convertTheWeizhi(Convert.ToInt32(RightTempZhanWei[k].Split('_')[0]), true);
                                    roleinfo.isNewAdded = Convert.ToInt32(RightTempZhanWei[k].Split('_')[1]) == 1;
                                    roleinfo.currentHp = Convert.ToInt32(Rightcurhp[k]);
                                    roleinfo.isRight = true;
                                    temp_turnInfo.RightRoleInfos.Add(roleinfo);

                                    BattleData data = new BattleData();
                                    data.sourceId = roleinfo.zhanwei;
                                    data.skillId = Convert.ToInt32(RightSkillID[k]);
                                    data.Effetives = new List<Effetive>();
                                    string[] RightTargetChange = Rightbattletargetpos[k].Split('_');
                                    string[] RightPos = Rightbattletargetflags[k].Split('_');
                                    string[] RightChangeTp = Rightbattletargetvalue[k].Split('_');
                                    if (RightTargetChange.Length == RightPos.Length)
                                    {
                                        for (int p = 0; p < RightTargetChange.Length; p++)
                                        {
                                            Effetive effetive = new Effetive();
                                            effetive.counter = 0;
                                            effetive.counterType = 0;
                                            effetive.targetId = convertTheWeizhi(Convert.ToInt32(RightTargetChange[p]),false);
                                            effetive.damageType = Convert.ToInt32(RightChangeTp[p]);
                                            effetive.damage = Convert.ToInt32(RightPos[p]);
                                            effetive.isCurTurnCheck = false;
                                            data.Effetives.Add(effetive);
                                        }
                                    }
                                    else
                                    {
                                        // Logged when the right side's target and flag lists
                                        // disagree; the action keeps no effects.
                                        global::game.log.Log.LogError("左边技能配置文件有错误lllllllllllllllllllllllll");
                                    }
                                    temp_turnInfo.Datas.Add(data);
                                }
                            }
                            else
                            {
                                // Logged for a right-side length mismatch; the turn keeps an empty
                                // right role list.
                                global::game.log.Log.LogError("右边人物配置文件出现错吴lkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkkk");
                            }

                            temp.TurnInfos.Add(temp_turnInfo);
                        }
                        allDatas.Add(temp.smallGuanQiaID, temp);
                    }
                }
            }
        }

        /// <summary>
        /// Writes each element with its index as one error-level log line.
        /// </summary>
        private void debugforstringArray(string[] strings)
        {
            for (int i = 0; i < strings.Length; i++)
            {
                global::game.log.Log.LogError("i>>" + i + ">>>" + strings[i]);
            }
        }

    }

    #region config data class
    /// <summary>
    /// One battle, holding its turns in file order and the key it was stored under; fields keep
    /// their defaults until init fills them.
    /// </summary>
    public class virtrualBattalConfig
    {
        public List<turnInfo> TurnInfos;
        public int smallGuanQiaID = -1;
        public string leftGroupName = "";
        public string rightGroupName = "";
    }

    /// <summary>
    /// One table row; Datas holds one entry per role that parsed, left side first.
    /// </summary>
    public class turnInfo
    {
        public List<roleInfo> LeftRoleInfos;
        public List<roleInfo> RightRoleInfos;
        public List<BattleData> Datas;
        public int turnNumber = -1;
        public int JuQingId = -1;
    }
    /// <summary>
    /// zhanwei holds the converted position: 0..22 on the left and 100..122 on the right, matching
    /// isRight.
    /// </summary>
    public class roleInfo
    {
        public int Id = -1;
        public int type = -1;
        public int zhanwei = -1;
        public bool isRight;
        public bool isNewAdded;
        public int currentHp = -1;
    }
    /// <summary>
    /// sourceId is the acting role's converted position, and Effetives lists one entry per hit
    /// target.
    /// </summary>
    public class BattleData
    {
        public bool IsWuXu;
        public List<Effetive> Effetives;
        public int sourceId = -1;
        public int skillId = -1;
    }

    /// <summary>
    /// init sets counter and counterType to 0 and isCurTurnCheck to false for every entry it
    /// creates.
    /// </summary>
    public class Effetive
    {
        /// <summary>
        /// The three constants are distinct single bits (2, 4, 8).
        /// </summary>
        public static int DAMAGE_BAOJI = 2;
        public static int DAMAGE_SHANBI = 4;
        public static int DAMAGE_HUAJIE = 8;

        public int targetId;
        public int damageType;//伤害数值
        public int damage;//伤害属性
        public int counterType;//反击数值
        public int counter;//反击类型
        public bool isCurTurnCheck;
    }
    #endregion
}
