/*
 * Declares a static CHECK_DELAY of 5000 and an init method whose body is empty; nothing else here
 * runs or keeps per-instance state.
 */
using UnityEngine;
using PureMVC.Interfaces;


using game.log;
using PureMVC.Patterns;
using game.model.proxy;
using game.model.vo.HeroPlayer;

using game.facade;

namespace game.model.dto
{
    /// <summary>
    /// 防刷
    /// </summary>
    public class CheatChecker
    {

        public static readonly double CHECK_DELAY = 5000;

        /// <summary>
        /// 初始化方法
        /// </summary>
        public void init()
        {
        }
    }
}
