/*
 * Static shortcut that passes any object straight to game.log.Log.log.
 */
using com.game.util;
using game.log;
using UnityEngine;

/// <summary>
/// 主要用于游戏内的调试检查输出
/// </summary>
public class DebugForGame
{

    public static void Log(object obj)
    {
        game.log.Log.log(obj);
    }
}
