/*
 * Shows a list of plunder opponents. InitAndData stores the request dictionary and the static
 * instance, shows the loading indicator and requests the roles list. UpdateData fills fixed prefab
 * slots with each opponent's name, level and up to three portraits, and gives every attack button
 * its own dictionary with that opponent's roleID. It also shows the current yuanqi against the VIP
 * cap. Change repeats the request with the same data, and qiangduo checks yuanqi and a two-second
 * throttle before asking for the battle report.
 */
using UnityEngine;
using PureMVC.Patterns;
using game.facade;
using com.game.common.config.configData;
using game.model.vo;
using com.game.common.config;
using PureMVC.Interfaces;
using System.Collections.Generic;
//竞技抢夺界面
public class GetRolesListControl : GUIControl {
    /// <summary>
    /// Holds the request keys "type", "id" and "index"; UpdateData copies them onto each button,
    /// renaming "id" to "suipianID".
    /// </summary>
    private game.util.Dictionary data = new game.util.Dictionary();
    /// <summary>
    /// Time.time of the last accepted attack. It starts at 0, so a click is accepted only once 2
    /// seconds of game time have passed.
    /// </summary>
    private float CurrentTime;
    private static GetRolesListControl lvduo;

    public static GetRolesListControl Instance
    {
        get
        {
            return lvduo;
        }
    }
    private LveDuoRolesVO roles;
    private List<RolesInfo> rolesList;
    private int yuanqi;

    /// <summary>
    /// 初始化数据
    /// </summary>
    protected override void InitData()
    {

    }
    protected void InitAndData( game.util.Dictionary d ) {
        lvduo = this;


        data = d;

        // DontRequireReceiver means no error is raised if no component has an InitUI method.
        this.SendMessage("InitUI", SendMessageOptions.DontRequireReceiver);

        Loading.Instance.isLoading(true);

        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("LVEDUO_GET_ROLESLIST", data);
    }
    public override void UpdateData(params object[] v) 
    {
        Loading.Instance.isLoading(true);
        
        roles = (LveDuoRolesVO)v[0];

        rolesList = roles.playerList;

        // Uses roles.num as the count, so the prefab needs slots duishouItem_0 onward and
        // playerList needs at least num entries.
        for (int i = 0; i < roles.num; i++)
        {
            Transform tran = gameObject.transform.FindChild("duishouList/duishouItem_" + i);
            UITools.SetUILabel(tran.Find("LabelName"), rolesList[i].nickName);
            UITools.SetUILabel(tran.Find("LabelLevel"), rolesList[i].level.ToString());
            int num = rolesList[i].diziNumber;
            // Only three portrait slots exist: an opponent with 5 disciples fills touxiang0 to
            // touxiang2.
            if (num > 3)
            {
                num = 3;
            }
            for (int j = 0; j < num; j++)
            {
                DiZiData diZiData = DiZiCofigData.getSelf().dataDic[rolesList[i].diziID[j]];
                Transform picTran = tran.transform.FindChild("touxiang" + j);
                // The portrait path is built from showId as "role/{showId}/{showId}_touxiang".
                picTran.FindChild("Texture").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("role/" + diZiData.showId +"/" + diZiData.showId + "_touxiang");
                UITools.SetUISprite4(picTran.FindChild("Sprite (MPXX0039)"), diZiData.quality);
            }

            // A new dictionary for each button, so each one carries its own roleID while sharing
            // the request's type, id and index.
            game.util.Dictionary dataD = new game.util.Dictionary();
            dataD["type"] = data["type"];
            dataD["suipianID"] = data["id"];
            dataD["index"] = data["index"];
            dataD["roleID"] = rolesList[i].roleId;
            UIButtonMessage msg = tran.FindChild("ButtonQiangDuo").GetComponent<UIButtonMessage>();
            msg.target = gameObject;
            msg.functionName = "qiangduo";
            msg.data = dataD;
        }

        game.model.vo.HeroPlayer.SchoolInfoVO hero = KindUtil.GetHeroInfo();

        // The float casts avoid integer division: 3 yuanqi with a cap of 10 gives 0.3, where
        // integer math would give 0.
        gameObject.transform.Find("ProgressBaryuanqi").GetComponent<UISlider>().sliderValue = (float)(hero.yuanQi) / (float)(VipConfigData.getSelf().getVipData(hero.vipLvl).yuanqi);
        gameObject.transform.Find("yuanqi").GetComponent<UILabel>().text = hero.yuanQi + "/" + VipConfigData.getSelf().getVipData(hero.vipLvl).yuanqi;
        // Cached for the check in qiangduo; it changes only on the next UpdateData.
        yuanqi = hero.yuanQi;

        UIButtonMessage m = gameObject.transform.Find("ButtonChange").GetComponent<UIButtonMessage>();
        m.target = gameObject;
        m.functionName = "Change";
        m.data = data;
        Loading.Instance.isLoading(false);

        //引导 
        if (!GuideManager.isShow && GuideManager.NowIndex == 46)
        {
            
            // Guide step 46 is anchored on the fourth slot's attack button, so that slot must
            // exist.
            GameObject g = transform.Find("duishouList/duishouItem_3/ButtonQiangDuo").gameObject;
            GuideManager.Instance.showGuide(46, g, new Vector2(-207.748f, 29.20236f), Vector3.zero);
            
        } 
    }

    void Back()
    {
        NGUITools.Destroy(gameObject);
        GUIManage.Instance.removeUIFromList(gameObject);
        // Reactivates the parent plunder screen, found by its instantiated name under GUIManage.
        GUIManage.Instance.transform.Find("lveduoUI(Clone)").gameObject.SetActive(true);
    }

    void Change(game.util.Dictionary dic)
    {
        Loading.Instance.isLoading(true);
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("LVEDUO_GET_ROLESLIST", dic);
    }

    void qiangduo(game.util.Dictionary dic)
    {
        // The yuanqi check runs first and shows a message. A click within 2 seconds of the last
        // accepted one then returns silently, since CurrentTime moves only when a request is sent.
        if (yuanqi <= 0)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.yuanqibuzu));
            return;
        }

        if (Time.time - CurrentTime < 2)
        {
            return;
        }
        CurrentTime = Time.time;

        Loading.Instance.isLoading(true);
        MainUICtroler.BegainTime = (int)Time.realtimeSinceStartup;
        MainUICtroler.isCheck = true;
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("LVEDUO_GET_ZHANBAO", dic);
    }

    public void DestroyUI()
    {
        NGUITools.Destroy(gameObject);
        GUIManage.Instance.removeUIFromList(gameObject);
    }

    public void CloseUI()
    {
        // Closes this screen and then closes the parent plunder screen as well.
        Close();
        lveduoControl.Instance.CloseUI();
    }
}
