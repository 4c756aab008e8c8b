/*
 * Decodes martial-skill messages, where the first byte selects a sub-type. WUXUE_INIT reads a
 * short count of WuXueVO records and sends the list to "WUXUE_FACADE". The other cases edit the
 * skillList of the shared SchoolInfoVO from the HERO_PLAYER_INFO proxy. UPDATE_SKILL also brings a
 * disciple's copy of the skill up to date. The shared data is fetched on every message before the
 * sub-type is read.
 */
using game.facade.data;
using game.log;
using game.model.vo.HeroPlayer;
using game.util;
using com.game.net;
using game.model.proxy;
using System.Collections.Generic;
using System;
using PureMVC.Interfaces;
using com.game.common.game.model.vo.wuxue;
using game.facade;
using PureMVC.Patterns;


/// 武学列表接收处理类
namespace com.game.net.game.model.service.wuxue
{
	public class WuXueServer : IService
	{
		
		public const int WUXUE_INIT = -1;
		
		public const int ADD_SKILL = 1;

		public const int REM_SKILL = 2;
		
		public const int UPDATE_SKILL = 3;
		
		public void processMessage(IByteBuffer data)
		{
            
            // Fetched before the sub-type byte, so the HERO_PLAYER_INFO proxy must be registered
            // even for WUXUE_INIT; without it, accessing Data throws.
            SchoolInfoVO childData = (SchoolInfoVO)DataFacade.GetInstance().
               RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO;
			
			int id = data.readByte();
			
			Log.log("communicate====================== id: "+ id);
			switch (id)
			{
				case WUXUE_INIT:
                {
                    // The count is a short, and each WuXueVO reads its own fields from the buffer.
                    int len = data.readShort();
				    Log.log("size = "+ len);
                    List<WuXueVO> equipList = new List<WuXueVO>();
					for (int i = 0; i < len; i++)
					{
                        WuXueVO equip = new WuXueVO();
						equip.bytesRead(data);
						equipList.Add(equip);
					}
                    Facade.GetInstance("WUXUE_FACADE").SendNotification("EQUIP_INIT", equipList);
                    
                    break;
                }
				case ADD_SKILL:
				{
					if (childData == null)
					{
						break;
					}
					HeroPlayerSkillVO skill = new HeroPlayerSkillVO();
					skill.bytesRead(data);
					// Contains uses HeroPlayerSkillVO's equality. On a match, entries with the
					// same skillId are removed before the new skill is appended, so the skill
					// moves to the end of the list.
					if (!childData.skillList.Contains(skill))
					{
					    childData.skillList.Add(skill);
					}
					else
					{
						for (int i = 0; i < childData.skillList.Count; i++)
						{
							if (childData.skillList[i].skillId == skill.skillId)
							{
								childData.skillList.RemoveAt(i);
							}
						}
						childData.skillList.Add(skill);
					}	
					break;
				}
                case REM_SKILL:
				{
				    if (childData == null)
					{
						break;
				    }
                    int size = data.readByte();
                    for (int i = 0; i < size; i++)
                    {
                        long orderId = data.readLong();
                        int skillId = data.readInt();
                        // Each (orderId, skillId) pair removes every skill matching both values.
                        // For example, (5, 1001) drops only the copy of skill 1001 with orderId 5.
                        childData.skillList.RemoveAll(delegate(HeroPlayerSkillVO skill)
                        {
                            return skill.orderId == orderId && skill.skillId == skillId;
                        });
                    }
					
					break;
				}
                case UPDATE_SKILL:
				{
					if (childData == null)
					{
						break;
					}
					HeroPlayerSkillVO skill = new HeroPlayerSkillVO();
					skill.bytesRead(data);
                    // Read after the skill record and used as a diZiList key.
                    int index = data.readInt();
                    Log.log(skill.orderId +" 技能等级<<<<<<<<<   " + skill.skillId +"    " + skill.lv +"   "+ index );
                    // Replaces only the first list entry with the same skillId.
                    for (int i = 0; i < childData.skillList.Count;i++ )
                    {
                        if (childData.skillList[i].skillId == skill.skillId) 
                        {
                            childData.skillList[i] = skill;
                            break;
                        }
                    }
                    // When index names a disciple, only the level of its first matching skill is
                    // copied; the disciple keeps its own skill object.
                    if (childData.diZiList.ContainsKey(index))
                    {
                        for (int i = 0; i < childData.diZiList[index].skill.Count; i++)
                        {
                            if (childData.diZiList[index].skill[i].skillId == skill.skillId)
                            {
                                Log.log(skill.lv + " 技能等级<<<<<<<<<    " + index + "   " + skill.orderId);
                                childData.diZiList[index].skill[i].lv=skill.lv;
                                break;
                            }
                        }
                       
                    }
                    else
                    {
                        // Otherwise the first disciple skill with this skillId is removed and the
                        // method returns at once, so the break below is not reached.
                        foreach (HeroPlayerInfoVO item in childData.diZiList.Values)
                        {
                            for (int i = 0, len = item.skill.Count; i < len; i++)
                            {
                                if (item.skill[i].skillId == skill.skillId)
                                {
                                    item.skill.RemoveAt(i);
                                    return;
                                }
                                
                            }
                           
                        }
                    }

                    break;
				}
                
			}
			
		}
		
	}
}
