/*
 * Handles a PureMVC notification by showing layer 0, hiding loading and switching the "Create"
 * object's UI to school creation.
 */
using game.controller;
using UnityEngine;

public class CreatCommand : GameBaseCommand
{
    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        GUIManage.Instance.ShowLayer(0);//显示主界面
        LoadingControl.Instance.Hide();
        GameObject.FindWithTag("Create").GetComponent<CreatPlayerUI>().ChangeToCreateShool();
    }
}
