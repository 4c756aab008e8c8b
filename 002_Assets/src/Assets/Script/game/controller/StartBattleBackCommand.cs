/// <summary>
/// Reacts to the battle-start notification by hiding loading and freeing unused assets, then either
/// stops early or starts the battle. It stops when MainUICtroler.isCheck is set and at least
/// MiniTime whole seconds have passed since MainUICtroler.BegainTime; both values are cleared on
/// every path. Otherwise it shows only battleUI under the UI anchor. It then hands the
/// StartBattleInfo to a BattleManager on the camera as a virtual or normal battle.
/// </summary>
public class StartBattleBackCommand : game.controller.GameBaseCommand
{
    /// <summary>
    /// 副本答题超时时间
    /// </summary>
    private const int MiniTime= 8;
    /// <summary>
    /// Battle data from the notification body, assigned only after the early-return check.
    /// </summary>
    StartBattleInfo sbi;
    public StartBattleBackCommand()
        : base()
    { 

    }

    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        game.log.Log.LogError("比赛开始！");
        Loading.Instance.isLoading(false);
        UnityEngine.Resources.UnloadUnusedAssets();
        System.GC.Collect();

        //如果是副本状态直接开始
        if ((int)UnityEngine.Time.realtimeSinceStartup - MainUICtroler.BegainTime >= MiniTime && MainUICtroler.isCheck)
        {
            game.log.Log.LogError("is from fuben");
            // Example: realtimeSinceStartup 118.9 truncates to 118, and with BegainTime 110 the
            // difference is 8, which meets MiniTime, so no battle starts.
            MainUICtroler.BegainTime = 0;
            MainUICtroler.isCheck = false;
            return;
        }

        MainUICtroler.BegainTime = 0;
        MainUICtroler.isCheck = false;

        sbi = (StartBattleInfo)notification.Body;

        UnityEngine.GameObject UIroot = UnityEngine.GameObject.Find("UI Root (2D)/Camera/Anchor/UI");


        //刚开始的时候隐藏之前的过关界面
        GuanQiaManager.getSelf().removeGuanQiaUI();

        // Every child except battleUI is deactivated, and battleUI is moved back to the anchor's
        // origin.
        foreach (UnityEngine.Transform child in UIroot.transform)
        {
            if (child.gameObject.name == "battleUI")
            {
                child.gameObject.SetActive(true);
                child.localPosition = UnityEngine.Vector3.zero;
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }
        UnityEngine.GameObject BattleManager = UnityEngine.GameObject.Find("UI Root (2D)/Camera");



        if (GuanQiaUIControl.ISvirtrualBattal)
        {
            // The flag is cleared before the battle starts, so the next start notification runs a
            // normal battle unless the flag is set again.
            GuanQiaUIControl.ISvirtrualBattal = false;
            game.log.Log.LogError("进入到虚拟战斗里面");
            // The component is added only if missing; an existing one is reused and initialised
            // again.
            if (BattleManager.GetComponent("BattleManager") == null)
            {
                global::BattleManager BM = (global::BattleManager)BattleManager.AddComponent("BattleManager");
                BM.viRtualBattleInit(System.Convert.ToInt32(sbi.gqData["big"]), System.Convert.ToInt32(sbi.gqData["small"]),sbi);
            }
            else
            {
                global::BattleManager BM = BattleManager.GetComponent<global::BattleManager>();
                BM.viRtualBattleInit(System.Convert.ToInt32(sbi.gqData["big"]), System.Convert.ToInt32(sbi.gqData["small"]),sbi);
            }
        }
        else
        {
            game.log.Log.LogError("进入到正常战斗里面");
            if (BattleManager.GetComponent("BattleManager") == null)
            {
                global::BattleManager bm = (global::BattleManager)BattleManager.AddComponent("BattleManager");
                bm.initData(sbi);
            }
            else
            {
                global::BattleManager BM = BattleManager.GetComponent<global::BattleManager>();
                BM.initData(sbi);
            }
        }





    }


}
