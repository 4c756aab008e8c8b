/*
 * Drives a tabbed window where selecting a tab sends a network request and the reply, passed to
 * CallBack, fills the panel. The tab's "Sprite (3)" child marks the current selection, and
 * defaultGameObj remembers the last selected tab. Only SystemPanel is wired to a request; any
 * other tab just shows a message.
 */
using UnityEngine;
using System.Collections.Generic;
using game.util;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using game.facade;

public class enyuanUIcontrol : GUIControl {

    /// <summary>
    /// Set in Awake, so it stays null until this component has woken.
    /// </summary>
    private static enyuanUIcontrol instance;
    public static enyuanUIcontrol Instance
    {
        get
        {
            return instance;
        }
    }

	private void  Awake (){
        instance = this;

        defaultGameObj = transform.Find("Tab/SystemPanel").gameObject;
	}
	
	protected override void InitData (){
        Tab(defaultGameObj);
	}

    protected void InitAndData(Dictionary d)
    {
        string s = d["data"].ToString();
        // d["data"] must name a child of Tab; otherwise Find returns null and the .gameObject
        // access throws.
        defaultGameObj = transform.Find("Tab/" + s).gameObject;
        Tab(defaultGameObj);
    }

	public override void UpdateData (params object[] v){
		
	}

    //Tab切换事件
    void Tab(GameObject obj)
    {
        // An active marker means the tab is already selected, so reselecting it sends no request.
        if (!obj.transform.Find("Sprite (3)").gameObject.activeSelf)
        {
            //记录上次显示，并隐藏
            if (obj.name == "SystemPanel")
            {
                if (defaultGameObj != null)
                {
                    defaultGameObj.transform.FindChild("Sprite (3)").gameObject.SetActive(false);
                    // The panel stays hidden until CallBack reopens it. On the first call obj is
                    // itself defaultGameObj, so its own panel is hidden and its marker is turned
                    // back on.
                    transform.FindChild(defaultGameObj.name).gameObject.SetActive(false);
                }
                defaultGameObj = obj;
                defaultGameObj.transform.FindChild("Sprite (3)").gameObject.SetActive(true);
            }
            switch (obj.name)
            {
                case "SystemPanel":
                    Dictionary d = new Dictionary();
                    d["type"] = EnYuanType.SYSTEM;
                    GameFacade.GetInstance(GameFacade.NET_FACADE).SendNotification("ENYUAN", d);
                    break;
				default:
					SystemInfoControl.Instance.ShowInfo("功能暂未开放" );
                    break;
            }
        }
    }

    //回调
    public void CallBack(Dictionary d)
    {
        EnYuanType type = (EnYuanType)(int)d["type"];
        switch (type)
        {
                //系统数据
            case EnYuanType.SYSTEM:
                transform.FindChild("SystemPanel").gameObject.SetActive(true);
                transform.FindChild("SystemPanel").GetComponent<SystemPanel>().InitData(d);
                break;
            case EnYuanType.UPDATAOVERSUCCESS:
                // For this type, d["data"] must hold a bool or the cast throws.
                if ((bool)d["data"])
                {
                    SystemPanel.Instance.UpdataData();
                }
                break;
        }
    }
}
