/*
 * Base for battle commands, with empty exec and update hooks and an empty effect-name list;
 * subclasses override them and report completion through CommandCompleteDelegate.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 命令的基类
/// </summary>
public class BaseCommand
{
    public delegate void ZiEffectCompleteDelegate(GameObject obj);
    public delegate void RefUIEffectCompleteDelegate();
    public delegate void CommandCompleteDelegate(float delay);

    public string name { get; set; }

    public bool updateTurn;

    public virtual void exec()
    {

    }

    public virtual List<string> getTheEffetiveNames()
    {
        return new List<string>();
    }

    public virtual void update()
    {

    }

}
