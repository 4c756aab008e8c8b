/*
 * Holds the local player's current status, with one protected field per kind of status, each read
 * and written through a getter/setter pair that does no checking. The int codes come from
 * ActionState, FightState, MouseState, TradeState and the related classes, and the ACTION_STATE to
 * TEAM_STATE constants name which kind a caller means. canChangeToState is the only place that
 * applies rules: it judges a new code against the present action and trade codes. Setters accept
 * any value, so the rules only take effect when a caller asks canChangeToState before setting.
 */
using PureMVC.Interfaces;
using UnityEngine;

namespace game.model.gamestatus
{
    public class GameState
    {
        /// <summary>
        /// These select the kind in canChangeToState's type argument; only ACTION_STATE,
        /// MOUSE_STATE and TRADE_STATE have rules, and every other value is allowed.
        /// </summary>
        public static int ACTION_STATE = 1;
        public static int FIGHT_STATE = 2;
        public static int MOUSE_STATE = 3;
        public static int TRADE_STATE = 4;
        public static int STOP_STATE = 5;
        public static int PLY_PET = 6;
        public static int SELF_FIGHT_STATE = 7;
        public static int TEAM_STATE = 8;
        /// <summary>
        /// The int codes start at 0, which matches no ActionState, FightState, MouseState,
        /// TradeState, StopState or PlyPetState code. 0 does equal TeamState.NOTTEAM and
        /// SelfFightState.NOSELFFIGHT.
        /// </summary>
        protected int actionState;
        protected int fightState;
        protected int mouseState;
        protected int trade;     //游戏状态包括3个状态 正常  摆摊 交易
        protected int stopState;
        protected int plypet;   //宠物状态包括 2个状态  宠物在线  宠物不在线
        protected int selfFightState;

        protected int teamState;//队伍状态包括 2个状态  有队伍    没队伍

        /// <summary>
        /// canChangeToState never reads this; only its get/set pair touches it.
        /// </summary>
        protected int npctrade;  //NPC交易状态

        protected bool hideShow;   //隐身状态

        protected bool isChangeCamp;   //是否换阵营
        protected bool isShift;   //是否shift
        protected bool caijiState = false;//是否在采集
        protected bool isDaZuoState = false;   //是否坐下打坐

        public GameState()
        {

        }


        /// <summary>
        /// The dazuo and caiji flags are booleans kept apart from actionState, so setting them does
        /// not change the ActionState.DAZUO or CAIJI code, or the reverse.
        /// </summary>
        public void setIsDaZuoState(bool isDaZuoState)
        {
            this.isDaZuoState = isDaZuoState;
        }

        public bool getIsDaZuoState()
        {
            return isDaZuoState;
        }

        public bool getCaijiState()
        {
            return caijiState;
        }

        public void setCaijiState(bool value)
        {
            caijiState = value;
        }

        /// <summary>
        /// 获取是否shift
        /// @return 
        /// </summary>		
        public bool getIsShift()
        {
            return isShift;
        }

        /// <summary>
        /// 设置是否shift
        /// @param value
        /// </summary>
        public void setIsShift(bool value)
        {
            isShift = value;
        }

        /// <summary>
        /// 获取换阵营按钮
        /// @return 
        /// </summary>	
        public bool getIsChangeCamp()
        {
            return isChangeCamp;
        }

        /// <summary>
        /// 设置换阵营
        /// @param value
        /// </summary>
        public void setIsChangeCamp(bool value)
        {
            isChangeCamp = value;
        }

        /// <summary>
        /// 隐身状态
        /// </summary>
        /// <returns></returns>
        public bool getHideShowState()
        {
            return hideShow;
        }

        /// <summary>
        /// 隐身状态
        /// </summary>
        /// <param name="value"></param>
        public void setHideShowState(bool value)
        {
            hideShow = value;
        }

        /// <summary>
        /// 获取NPC交易状态
        /// @return 
        /// </summary>
        public int getNpcTradeState()
        {
            return npctrade;
        }

        /// <summary>
        /// 设置NPC交易状态
        /// @param state
        /// </summary>
        public void setNpcTradeState(int state)
        {
            npctrade = state;
        }


        /// <summary>
        /// 获取队伍状态
        /// @return 
        /// </summary>
        public int getTeamState()
        {
            return teamState;
        }

        /// <summary>
        /// 设置队伍状态
        /// @param state
        /// </summary>
        public void setTeamState(int state)
        {
            teamState = state;
        }



        /// <summary>
        /// 获取用户死亡状态
        /// @return 
        /// </summary>
        public int getSelfFightState()
        {
            return selfFightState;
        }

        /// <summary>
        /// 设置用户死亡状态
        /// @param state
        /// </summary>
        public void setSelfFightState(int state)
        {
            selfFightState = state;
        }

        /// <summary>
        /// 获取宠物状态
        /// @return 
        /// </summary>
        public int getPlyPet()
        {
            return plypet;
        }

        /// <summary>
        /// 设置宠物状态
        /// @param state
        /// </summary>
        public void setPlyPet(int state)
        {
            plypet = state;
        }

        /// <summary>
        /// 获取人物停止移动状态
        /// @return 
        /// </summary>
        public int getStopState()
        {
            return stopState;
        }

        /// <summary>
        /// 设置人物停止移动状态
        /// @param state
        /// </summary>
        public void setStopState(int state)
        {
            stopState = state;
        }

        /// <summary>
        /// 得到操作状态
        /// @return 
        /// <p>1.站立</p>
        /// 2.运动
        /// 3.攻击
        /// 4.咏唱
        /// 5.施放
        /// 6.死亡
        /// 7.采集
        /// 8.打坐
        /// 9.跳跃
        /// </summary>
        public int getActState()
        {
            return actionState;
        }

        /// <summary>
        /// 设置动作状态
        /// @param state
        /// </summary>
        public void setActState(int state)
        {
            // Stores the code unchecked; validateAction runs only through canChangeToState.
            actionState = state;
        }

        /// <summary>
        /// 获取战斗状态
        /// @return 
        /// </summary>
        public int getFightState()
        {
            return fightState;
        }

        /// <summary>
        /// 设置战斗状态
        /// @param state
        /// </summary>
        public void setFightState(int state)
        {
            fightState = state;
        }

        /// <summary>
        /// 获取鼠标状态
        /// @return 
        /// </summary>	
        public int getMouseState()
        {
            return mouseState;
        }

        /// <summary>
        /// 设置鼠标状态
        /// @param state
        /// </summary>
        public void setMouseState(int state)
        {
            mouseState = state;
        }

        /// <summary>
        /// 获取交易状态
        /// @return 
        /// </summary>
        public int getTradeState()
        {
            return trade;
        }

        /// <summary>
        /// 设置交易状态
        /// @param state
        /// </summary>
        public void setTradeState(int state)
        {
            trade = state;
        }

        /// <summary>
        /// 是否可以切换到该状态
        /// @return 
        /// </summary>
        public bool canChangeToState(int type, int state)
        {
            // Dispatches on the kind. For example, canChangeToState(ACTION_STATE,
            // ActionState.WALK) runs validateAction(2), while canChangeToState(TEAM_STATE, 1)
            // falls through to true.
            if (type == ACTION_STATE)
            {
                return validateAction(state);
            }
            else if (type == FIGHT_STATE)
            {
                return true;
            }
            else if (type == MOUSE_STATE)
            {
                return mousedateAction(state);
            }
            else if (type == TRADE_STATE)
            {
                // This branch is not read-only: tradeAction resets mouseState to COMMON before it
                // answers.
                return tradeAction(state);
            }
            // STOP_STATE, PLY_PET, SELF_FIGHT_STATE, TEAM_STATE and any unknown kind are always
            // allowed.
            return true;
        }

        /// <summary>
        /// Judges an action request against the current action and trade codes; it reads state but
        /// never changes it.
        /// </summary>
        protected bool validateAction(int state)
        {
            // INTONATE and ZHIYIN requests are refused while the current action is INTONATE or
            // DIE, or while trade is BAITAN or TRADE. ATTACK does not block them: current ATTACK
            // (3) plus a request for INTONATE (4) returns true.
            if (state == ActionState.INTONATE || state == ActionState.ZHIYIN)
            {
                if (actionState == ActionState.INTONATE ||
                    actionState == ActionState.DIE ||
                    trade == TradeState.BAITAN ||
                    trade == TradeState.TRADE)
                {
                    return false;
                }
            }
            else
            {
                // Every other request is restricted while attacking, dead, or with trade at BAITAN
                // or TRADE, and then only STAND passes. Example: current DIE (6) with a request
                // for WALK (2) returns false, and a request for STAND (1) returns true.
                if (actionState == ActionState.ATTACK ||
                    actionState == ActionState.DIE ||
                    trade == TradeState.BAITAN ||
                    trade == TradeState.TRADE)
                {
                    if (state != ActionState.STAND)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Mouse changes are refused only while the action code is DIE; the requested mouse code
        /// itself is never checked.
        /// </summary>
        protected bool mousedateAction(int state)
        {
            if (actionState == ActionState.DIE)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Always returns true, but first forces mouseState back to COMMON, so just asking about a
        /// trade change cancels any other mouse mode such as POINTSKILL.
        /// </summary>
        protected bool tradeAction(int state)
        {
            if (mouseState != MouseState.COMMON)
            {
                mouseState = MouseState.COMMON;
            }
            return true;
        }

    }
}
