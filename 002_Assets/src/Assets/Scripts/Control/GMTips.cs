/*
 * A UIControl whose lifecycle overrides are almost all empty, so its visible behaviour comes from
 * two members. SystemShowInfo passes a system message on to the shared SystemInfoControl while the
 * control is enabled. Close removes the panel by destroying its own GameObject.
 */
using UnityEngine;
using System.Collections.Generic;
using game;
/// <summary>
/// 系统公告
/// </summary>
public class XiTongGongGaoControl : UIControl
{
    void OnEnable()
    {
        base.OnEnable();
    }

    void OnDisable()
    {
        base.OnDisable();
    }

    void Start()
    {
        Debug.LogError("XiTongGongGao");
    }

    #region override function
    protected override void InitData()
    {

    }

    protected override void InitAndData(System.Object data)
    {

    }

    public override void UpdateData()
    {

    }

    public override void UpdateAndData(params object[] data)
    {

    }

    protected override void InitUI()
    {



    }

    protected override void InitAndDataUI(params System.Object[] data)
    {

    }

    public override void UpdateUI()
    {

    }

    public override void UpdateAndDataUI(params object[] data)
    {

    }

    public override void SystemShowInfo(string data)
    {
        // isEnable is inherited from UIControl; when it is false the message is dropped, not
        // queued or retried.
        if (isEnable)
        {
            SystemInfoControl.Instance.ShowInfo(data);
        }        
    }

    public override void Close()
    {
        // This destroys the whole GameObject, not just this component, so the panel and all of its
        // children are gone after Close.
        UITools.destroyGameObject(this.gameObject);
    }

    public override void Return()
    {
    }
    #endregion
    #region time----------------
    /// <summary>
    /// 改变UI显示样式
    /// </summary>
    /// <param name="checkboxdata">传入类</param>
    void ChangeUI(object checkboxdata)
    {
        if (checkboxdata is game.util.Dictionary)
        {
            
        }
    }
    #endregion
}
