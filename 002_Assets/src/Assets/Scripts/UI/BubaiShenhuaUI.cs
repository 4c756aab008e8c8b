/*
 * Drives a boss-challenge screen. InitAndData records this object as the static instance and sends
 * a state request through the network facade. It fills labels from hero info and
 * BubaiShenhuaPanel.Instance.info, spawns the boss and player models, and points six buttons at
 * handlers on this object. UpdateData and two once-per-second invokes keep the buttons, cooldowns
 * and timers current. The handlers send "QIYU_BUBAI" notifications tagged with a QyBuBaiType.
 * UpdatePaiming, othersfight and ClearOthers depend on state that InitAndData saves: the Boss
 * transform and the ranking panel's original position and clip. InitAndData must therefore run
 * before them.
 */
using UnityEngine;
using System.Collections.Generic;
using game.util;
using game.model.vo;
using game.facade;
using PureMVC.Patterns;

public class BubaiShenhuaUI : MonoBehaviour 
{
    /// <summary>
    /// Set by GuWu from the pressed button's data, so it holds 1 or 2 after a cheer request.
    /// </summary>
    public int type;

	/// <summary>
	/// Only Fight assigns this, and always to true.
	/// </summary>
	public bool delay;

    /// <summary>
    /// Damage to the boss, read from the "shanghai" entry in InitAndData. ShowPaiming shows it as a
    /// share of max HP.
    /// </summary>
    public int shanghai; //对BOSS伤害

    /// <summary>
    /// Seconds left in the challenge, counted down by UpdateTimeT.
    /// </summary>
    private int TiaozhanTime;

	/// <summary>
	/// Seconds left before revival, counted down by UpdateTimeF.
	/// </summary>
	private int FuhuoTime;

    /// <summary>
    /// Root of the spawned boss model. othersfight plays attacks and damage numbers on it;
    /// ClearOthers removes those numbers.
    /// </summary>
    private Transform Boss;

	/// <summary>
	/// Null until InitAndData runs on some instance. A later InitAndData call replaces it.
	/// </summary>
	private static BubaiShenhuaUI instance;

    public static BubaiShenhuaUI Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Expects d["shanghai"] to be a boxed int and d["data"] to be a QyStateChanged, since it
    /// passes d on to UpdateData. A different boxed type makes the cast throw.
    /// </summary>
    public void InitAndData(Dictionary d)
    {
        instance = this;

        Dictionary info = new Dictionary();
		// Asks the network side for this screen's data by sending the SHENHUAIDUI type on the
		// shared "QIYU_BUBAI" notification.
		info ["type"] = QyBuBaiType.SHENHUAIDUI;
		Facade.GetInstance (GameFacade.NET_FACADE).SendNotification ("QIYU_BUBAI", info);

        //排行榜初始值
        localPostion = this.transform.Find("Paihangbang/DragPanel").transform.localPosition;

        // The clip range saved here and the position saved above let UpdatePaiming scroll the
        // ranking list back to where it started.
        UIPanel panel = transform.Find("Paihangbang/DragPanel").GetComponent<UIPanel>();
        clip = panel.clipRange;

        //元神、元宝
        UITools.SetUILabel(transform.Find("Panel/ysnum"), KindUtil.GetHeroInfo().YuanShen.ToString());
        UITools.SetUILabel(transform.Find("Panel/ybnum"), KindUtil.GetHeroInfo().yuanBao.ToString());
		
        //倒计时
        TiaozhanTime = BubaiShenhuaPanel.Instance.timeo;
        // Cancels any earlier countdown first so that a repeated InitAndData does not run two
        // timers that each decrement the same field.
        CancelInvoke("UpdateTimeT");
        InvokeRepeating("UpdateTimeT", 0f, 1f);

        //Boss信息
        UITools.SetUILabel(transform.Find("battle/renshu"), BubaiShenhuaPanel.Instance.info.num.ToString());
        GuaiWuData bossData = GuaiWuConfigData.getSelf().getGuaiWuData(BubaiShenhuaPanel.Instance.info.BossID);
        UITools.SetUILabel(transform.Find("battle/name"), bossData.name);
        UITools.SetUILabel(transform.Find("battle/level"), bossData.level + "级");
        UITools.SetUILabel(transform.Find("battle/xueliang"), "HP:" + BubaiShenhuaPanel.Instance.info.nowHp + "/" + BubaiShenhuaPanel.Instance.info.maxHp);
        // The fraction drives the slider, e.g. 15000 of 20000 HP gives 0.75.
        transform.Find("battle/Progress Bar").GetComponent<UISlider>().sliderValue = System.Convert.ToSingle(BubaiShenhuaPanel.Instance.info.nowHp) / System.Convert.ToSingle(BubaiShenhuaPanel.Instance.info.maxHp);
        shanghai = (int)d["shanghai"];
		
        //生成模型
        UITools.SetUILabel(transform.Find("Boss/name"), bossData.name);
        // showId is the only field set on this StartBattleData before it is handed to the model's
        // Role component.
        StartBattleData boss = new StartBattleData();
        boss.showId = bossData.showId;
        // Prefab path is "role/<id>/<id>_model". The same pattern is used for the player and for
        // other fighters.
        Boss = ((GameObject)Instantiate(Resources.Load("role/" + bossData.showId + "/" + bossData.showId + "_model"))).transform;
        Boss.Find("Xuetiao").gameObject.SetActive(false);
        Boss.parent = transform.Find("Boss");
		Boss.localPosition = Vector3.zero;
        Boss.localScale = Vector3.one;
        Boss.localRotation = new Quaternion(0f, 0f, 0f, 0f);
        Role bs = (Role)Boss.Find("spriteRole").gameObject.AddComponent("Role");
        bs.sbd = boss;
		
        UITools.SetUILabel(transform.Find("player/name"), KindUtil.GetHeroInfo().campName);
        StartBattleData hero = new StartBattleData();
        hero.showId = KindUtil.GetHeroInfo().headId;
        Transform Player = ((GameObject)Instantiate(Resources.Load("role/" + KindUtil.GetHeroInfo().headId + "/" + KindUtil.GetHeroInfo().headId + "_model"))).transform;
        Player.Find("Xuetiao").gameObject.SetActive(false);
        Player.parent = transform.Find("player");
        Player.localPosition = Vector3.zero;
        Player.localScale = Vector3.one;
        Player.localRotation = new Quaternion(0f, 0f, 0f, 0f);
        Role pr = (Role)Player.Find("spriteRole").gameObject.AddComponent("Role");
        pr.sbd = hero;

        //数据
        UpdateData(d);

        //按钮响应
        UIButtonMessage uibtn1 = transform.Find("Panel/Btnguwushiqi").GetComponent<UIButtonMessage>();
        // Each button sends its functionName to this object. data1 and data2 tell GuWu which cheer
        // kind was pressed.
        uibtn1.target = base.gameObject;
        Dictionary data1 = new Dictionary();
        data1["data"] = 1;
        uibtn1.data = data1;
		uibtn1.functionName = "GuWu";

        UIButtonMessage uibtn2 = transform.Find("Panel/Btnjixianguwu").GetComponent<UIButtonMessage>();
        uibtn2.target = base.gameObject;
        Dictionary data2 = new Dictionary();
        data2["data"] = 2;
        uibtn2.data = data2;
		uibtn2.functionName = "GuWu";

        UIButtonMessage uibtn3 = transform.Find("Panel/Btnchongsheng").GetComponent<UIButtonMessage>();
        uibtn3.target = base.gameObject;
        uibtn3.functionName = "ChongSheng";

        UIButtonMessage uibtn4 = transform.Find("Panel/BtnTiaozhan").GetComponent<UIButtonMessage>();
        uibtn4.target = base.gameObject;
        uibtn4.functionName = "Fight";
		
        UIButtonMessage uibtn5 = transform.Find("state/Btnpaihang").GetComponent<UIButtonMessage>();
        uibtn5.target = base.gameObject;
        uibtn5.functionName = "ShowPaiming";
		
        UIButtonMessage uibtn6 = transform.Find("ButtonClose").GetComponent<UIButtonMessage>();
        uibtn6.target = base.gameObject;
        uibtn6.functionName = "Close";
    }

    public void UpdateData(Dictionary dic)
    {
        // now starts at 10 and cishu at 0. These defaults stay if the cheer count is negative, so
        // the bonus label then reads "0%".
        int now = 10;
        int cishu = 0;

        UITools.SetUILabel(transform.Find("Panel/ybnum"), KindUtil.GetHeroInfo().yuanBao.ToString());

        // QyStateChanged carries the cooldown and button prices. A value of zero selects the "off"
        // branch; a negative value matches neither branch, so those widgets keep their last state.
        QyStateChanged id = (QyStateChanged)dic["data"];

        //复活倒计时
        CancelInvoke("UpdateTimeF");
        if (id.gongjiBtn > 0)
        {
            FuhuoTime = id.gongjiBtn;
            InvokeRepeating("UpdateTimeF", 0f, 1f);
            transform.Find("Panel/Btnchongsheng").gameObject.SetActive(true);
            transform.Find("Panel/BtnTiaozhan").gameObject.SetActive(false);
            transform.Find("state/Spritebg").gameObject.SetActive(true);
            transform.Find("state/time").gameObject.SetActive(true);
            transform.Find("player").gameObject.SetActive(false);
        }
        else if (id.gongjiBtn == 0)
        {
            transform.Find("Panel/Btnchongsheng").gameObject.SetActive(false);
            transform.Find("Panel/BtnTiaozhan").gameObject.SetActive(true);
            transform.Find("state/Spritebg").gameObject.SetActive(false);
            transform.Find("state/time").gameObject.SetActive(false);
            transform.Find("player").gameObject.SetActive(true);
        }

        if (id.guwuBtn > 0)
        {
            // For guwuBtn = 4: now = 10 − 2 = 8 is shown on the cishu label, and cishu = 2 × 5 =
            // 10 becomes the "10%" bonus text. guwuBtn also becomes the price that GuWu reads back
            // from the yb label.
            now = now - (id.guwuBtn - 2);
            cishu = (id.guwuBtn - 2) * 5;

            UITools.SetUILabel(transform.Find("Panel/Btnguwushiqi/cishu"), now.ToString());
            UITools.SetUILabel(transform.Find("Panel/Btnguwushiqi/yb"), id.guwuBtn.ToString());
            transform.Find("Panel/Btnguwushiqi/Background").GetComponent<UISprite>().spriteName = "CourageMojiaoScatterR";
            transform.Find("Panel/Btnguwushiqi").GetComponent<BoxCollider>().enabled = true;
        }
        else if (id.guwuBtn == 0)
        {
            // When cheering is unavailable, the bonus shows 50% and the button's collider is
            // disabled, so it cannot be clicked.
            cishu = 50;

            UITools.SetUILabel(transform.Find("Panel/Btnguwushiqi/cishu"), 0.ToString());
            transform.Find("Panel/Btnguwushiqi/Background").GetComponent<UISprite>().spriteName = "CourageMojiaoScatter08";
            transform.Find("Panel/Btnguwushiqi").GetComponent<BoxCollider>().enabled = false;
        }

        if (id.jixianguwuBtn > 0)
        {
            // This yb label is the price that GuWu compares against the player's yuanBao for type
            // 2.
            UITools.SetUILabel(transform.Find("Panel/Btnjixianguwu/yb"), id.jixianguwuBtn.ToString());
            transform.Find("Panel/Btnjixianguwu/Background").GetComponent<UISprite>().spriteName = "CourageMojiaoScatterY";
            transform.Find("Panel/Btnjixianguwu").GetComponent<BoxCollider>().enabled = true;
        }
        else if (id.jixianguwuBtn == 0)
        {
            transform.Find("Panel/Btnjixianguwu/Background").GetComponent<UISprite>().spriteName = "CourageMojiaoScatter08";
            transform.Find("Panel/Btnjixianguwu").GetComponent<BoxCollider>().enabled = false;
        }

        UITools.SetUILabel(transform.Find("state/show1"), id.yuanbaoUsed + ",可获得额外竞技声望" + id.shengwangAdded);

        UITools.SetUILabel(transform.Find("state/jiacheng"), System.Convert.ToSingle(cishu) + "%");

        // Remaining runs out of 10, clamped at zero: AttackTimes 3 gives "7/10", and 12 gives
        // "0/10".
        int count = 10 - id.AttackTimes;
        if (count < 0)
        {
            count = 0;
        }

        // The extra prestige shown is max HP times setting 601 from ClientSpecialLimintCenter,
        // converted to an int.
        UITools.SetUILabel(transform.Find("state/show2"), "再战一场可额外获得" +
        System.Convert.ToInt32(BubaiShenhuaPanel.Instance.info.maxHp * ClientSpecialLimintCenter.getSelf().getCanShu(601)) +
        "声望("+count+"/10)");
    }

    /// <summary>
    /// Called every second from InitAndData. With timeo 3 it shows 3, 2, 1, 0. After that the field
    /// is −1, and the label stays at its last text while the invoke keeps running.
    /// </summary>
    private void UpdateTimeT()
    {
        if (TiaozhanTime >= 0)
        {
            UITools.SetUILabel(transform.Find("battle/time"), KindUtil.getTime(TiaozhanTime));
            TiaozhanTime--;
        }
    }

    /// <summary>
    /// With FuhuoTime 2, the first three ticks show 2, 1 and 0. The fourth tick restores the
    /// challenge button, hides the timer, shows the player again and stops itself.
    /// </summary>
    private void UpdateTimeF()
    {
        if (FuhuoTime >= 0)
        {
            UITools.SetUILabel(transform.Find("state/time"), "等待复活" + FuhuoTime + "秒");
            FuhuoTime--;
        }
        else
        {
            transform.Find("Panel/Btnchongsheng").gameObject.SetActive(false);
            transform.Find("Panel/BtnTiaozhan").gameObject.SetActive(true);
            transform.Find("state/Spritebg").gameObject.SetActive(false);
            transform.Find("state/time").gameObject.SetActive(false);
            transform.Find("player").gameObject.SetActive(true);
            CancelInvoke("UpdateTimeF");
        }
    }

    private void GuWu(Dictionary d)
    {
        // The cast assumes the button data holds a boxed int, as set up in InitAndData.
        type = (int)d["data"];

        game.model.vo.HeroPlayer.SchoolInfoVO senderInfo = KindUtil.GetHeroInfo();

        if (type == 1)
        {
            // The price comes from the label text that UpdateData wrote, so this check only
            // matches the server price if UpdateData has run. Text that is not numeric makes the
            // conversion throw.
            int money = System.Convert.ToInt32(transform.Find("Panel/Btnguwushiqi/yb").GetComponent<UILabel>().text);

            if (senderInfo.yuanBao < money)
            {
                SystemInfoControl.Instance.ShowInfo("元宝不足");
                return;
            }
        }
        else if (type == 2)
        {
            int money2 = System.Convert.ToInt32(transform.Find("Panel/Btnjixianguwu/yb").GetComponent<UILabel>().text);

            if (senderInfo.yuanBao < money2)
            {
                SystemInfoControl.Instance.ShowInfo("元宝不足");
                return;
            }
        }


        // A type other than 1 or 2 skips the coin check and is still sent to the server unchanged.
        Dictionary data = new Dictionary();
        data["type"] = QyBuBaiType.GUWU;
        data["data"] = (int)d["data"];
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_BUBAI", data);
    }

    private void ChongSheng()
    {
        // The revival price is read from the button's yb label; text that is not numeric makes the
        // conversion throw.
        int money = System.Convert.ToInt32(transform.Find("Panel/Btnchongsheng/yb").GetComponent<UILabel>().text);
        game.model.vo.HeroPlayer.SchoolInfoVO senderInfo = KindUtil.GetHeroInfo();

        if (senderInfo.yuanBao < money)
        {
            SystemInfoControl.Instance.ShowInfo("元宝不足");
            return;
        }

        Dictionary data = new Dictionary();
        data["type"] = QyBuBaiType.LIJICHONGSHENG;
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_BUBAI", data);
    }

    /// <summary>
    /// Saved in InitAndData and restored in UpdatePaiming.
    /// </summary>
    private Vector3 localPostion;

    private Vector4 clip;
    /// <summary>
    /// Expects d["data"] to be a List&lt;QyBubaiPaihang&gt;.
    /// </summary>
    public void UpdatePaiming(Dictionary d)
    {
        //清除
        Transform grid = transform.Find("Paihangbang/DragPanel/UIGrid");
        // Destroy takes effect at the end of the frame, so childCount does not change during this
        // loop and every index stays valid.
        for (int i = 0; i < grid.childCount; i++)
        {
            Transform childTransform = grid.GetChild(i);
            Destroy(childTransform.gameObject);
        }
		
        //添加
        List<QyBubaiPaihang> paiming = (List<QyBubaiPaihang>)d["data"];
		for (int j = 0; j < paiming.Count; j++)
        {
            // Entries with index −1 are skipped, so they get no row.
            if (paiming[j].index != -1)
            {
                Transform paihang = ((GameObject)Instantiate(Resources.Load("UI/element/paihangItem"))).transform;
                paihang.parent = grid;
                paihang.localPosition = Vector3.zero;
                paihang.localRotation = Quaternion.identity;
                paihang.localScale = Vector3.one;

                UITools.SetUILabel(paihang.Find("index"), paiming[j].index.ToString());
                UITools.SetUILabel(paihang.Find("name"), paiming[j].name.ToString());
                // attackhpbi is in hundredths of a percent: 1234 is shown as "12.34%".
                UITools.SetUILabel(paihang.Find("shanghai"), paiming[j].attackhp + "(" + (System.Convert.ToDouble(paiming[j].attackhpbi) / 100.0).ToString("0.00") + "%)");
            }
        }

		//重置
		grid.transform.parent.localPosition = localPostion;
        // Restoring the saved panel position and clip range scrolls the list back to its starting
        // view. repositionNow then asks the UIGrid to lay out the rows again.
        UIPanel panel1 = grid.transform.parent.GetComponent<UIPanel>();
		panel1.clipRange = clip;
		grid.GetComponent<UIGrid>().repositionNow = true;
    }

    /// <summary>
    /// Toggles the ranking panel. The damage line is refreshed only when it opens and shanghai is
    /// nonzero. For example, 500 of 20000 max HP reads "2.50%".
    /// </summary>
    private void ShowPaiming()
    {
        Transform paihangbang = transform.Find("Paihangbang");

        if (paihangbang.gameObject.activeSelf)
        {
            paihangbang.gameObject.SetActive(false);
        }
        else
        {
            if (shanghai != 0)
            {
                UITools.SetUILabel(transform.Find("Paihangbang/Label"), "你对BOSS造成" + shanghai + "(" + (System.Convert.ToDouble(shanghai) / System.Convert.ToDouble(BubaiShenhuaPanel.Instance.info.maxHp) * 100.0).ToString("0.00") + "%)的伤害");
            }

            paihangbang.gameObject.SetActive(true);
        }
    }

    private void Fight()
	{
	    //防止按钮
	    delay = true;

        Dictionary data = new Dictionary();
        data["type"] = QyBuBaiType.ZHANDOU;

        // Records the start time and sets isCheck on MainUICtroler before the battle request is
        // sent.
        MainUICtroler.BegainTime = (int)Time.realtimeSinceStartup;
        MainUICtroler.isCheck = true;
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_BUBAI", data);
    }

    public void othersfight(Dictionary d)
    {
        // Expects d["data"] to be a QyBuBaiZhanDou.
        QyBuBaiZhanDou zhandou = (QyBuBaiZhanDou)d["data"];

        //挑战他人面板
		if (zhandou.roleId != KindUtil.GetHeroInfo().id && transform.Find("Others").childCount == 0)
        {
            GameObject fighter = Instantiate(Resources.Load("UI/element/fighter")) as GameObject;
            fighter.transform.parent = transform.Find("Others");
            fighter.name = "fighter";
            fighter.transform.localPosition = new Vector3(-650f, 270f, -4f);
            fighter.transform.localRotation = Quaternion.identity;
            fighter.transform.localScale = Vector3.one;

            // The fighter prefab's TweenPosition carries it in. Its onFinished callback is
            // replaced at each stage to chain the steps of the animation.
            TweenPosition pos = fighter.transform.GetComponent<TweenPosition>();
            UITools.SetUILabel(fighter.transform.Find("name"), zhandou.roleName);

			DiZiData dz01 = DiZiCofigData.getSelf().GetDiziData(zhandou.diziId);
            StartBattleData hero = new StartBattleData();
            hero.showId = dz01.showId;
            Transform Player = ((GameObject)Instantiate(Resources.Load("role/" + hero.showId + "/" + hero.showId + "_model"))).transform;
            Player.Find("Xuetiao").gameObject.SetActive(false);
            Player.parent = fighter.transform;
            Player.localPosition = Vector3.zero;
            Player.localScale = Vector3.one;
            Player.localRotation = Quaternion.identity;
            Role pr = (Role)Player.Find("spriteRole").gameObject.AddComponent("Role");
            pr.sbd = hero;

            fighter.SetActive(true);
			
			//进入动画
            pos.onFinished = delegate(UITweener tween)
            {
                // When the entry tween ends, the boss plays its attack action and a damage number
                // with the "w" prefix appears above it.
                Boss.Find("spriteRole").GetComponent<Role>().play(Role.ACTION_ATK);

                showHeadBlood(Boss.gameObject, System.Convert.ToInt32(zhandou.attackHp), "w");

                // After 0.2 s the fighter tilts 40° about z and tweens out toward (−550, 108).
                // Reset followed by disabling and enabling the tween restarts it from the new
                // from/to values.
                DelayManager.instance.delayToFunction(0.2f, delegate()
                {
                    Quaternion roation = fighter.transform.localRotation;
                    roation *= Quaternion.Euler(0, 0, 40);
                    fighter.transform.localRotation = roation;

                    pos.from = fighter.transform.localPosition;
                    pos.to = new Vector3(-550f, 108f, -4f);
                    pos.Reset();
                    pos.enabled = false;
                    pos.enabled = true;

                    // After the exit tween, every child of Others is destroyed. This empties the
                    // container, so the next attack can animate again.
                    pos.onFinished = delegate(UITweener t)
                    {
						//清除
						for (int i = 0; i < transform.Find("Others").childCount; i++)
						{
							Transform childTransform = transform.Find("Others").GetChild(i);
							Destroy(childTransform.gameObject);
						}
                    };
                }
                );
            };
        }
		
		//更新HP
		if (zhandou.nowHp > 0)
		{
			UITools.SetUILabel(transform.Find("battle/xueliang"), "HP:" + zhandou.nowHp + "/" + BubaiShenhuaPanel.Instance.info.maxHp);
            transform.Find("battle/Progress Bar").GetComponent<UISlider>().sliderValue = System.Convert.ToSingle(zhandou.nowHp) / System.Convert.ToSingle(BubaiShenhuaPanel.Instance.info.maxHp);
		}
    }

    public void ClearOthers()
	{
		//Others
        Transform Others = transform.Find("Others");
        for (int i = 0; i < Others.childCount; i++)
        {
            Transform childTransform = Others.GetChild(i);
            Destroy(childTransform.gameObject);
        }
		
		//Boss
		for (int i = 0; i < Boss.childCount; i++)
        {
            Transform childTransform = Boss.GetChild(i);
			
			if (childTransform.name == "Number")
			{
				Destroy(childTransform.gameObject);
			}
		}
	}

    private void Close()
    {
        // The UI is closed locally first, then the CLOSE type is sent on the shared notification.
        GUIManage.Instance.CloseRequestUI(base.gameObject);

        Dictionary data = new Dictionary();
        data["type"] = QyBuBaiType.CLOSE;
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIYU_BUBAI", data);
    }
	
	//头顶数字
	private void showHeadBlood(GameObject roleSprite, int damage, string prefix)
    {
        GameObject tangerineTxtEffect1 = (GameObject)Instantiate(Resources.Load("UI/element/Number1"));
		// The name "Number" lets ClearOthers find and remove these effects later.
		tangerineTxtEffect1.name = "Number";
        tangerineTxtEffect1.transform.parent = roleSprite.transform;
        tangerineTxtEffect1.transform.position = new Vector3(0, 0, 0);
        // localPosition overrides the world position set just before it. The −1 x scale mirrors
        // the number under the parent.
        tangerineTxtEffect1.transform.localPosition = new Vector3(0f, 70f, 10f);
        tangerineTxtEffect1.transform.localRotation = Quaternion.identity;
        tangerineTxtEffect1.transform.localScale = new Vector3(-1f, 1f, 1f);

        //获得div
        GameObject div = tangerineTxtEffect1.transform.Find("Number1").gameObject;
        //获得图标
        UISprite uis = div.transform.Find("flag").GetComponent<UISprite>();
        uis.spriteName = prefix + "_" + "minus";//生成图标的名字

        //把int 转换为char[]
        string s1 = damage.ToString();
        char[] cs = s1.ToCharArray();
        for (int i = 0; i < cs.Length; i++)
        {
            //每次需要将uigameObject重新赋值
            uis = div.transform.Find(i.ToString()).GetComponent<UISprite>();
            // Digit sprites are activated one by one, so any beyond the damage's length keep the
            // state they have in the prefab.
            uis.transform.gameObject.SetActive(true);
            uis.spriteName = prefix + "_" + cs[i];
        }

        // HeadTxtEffectControl is added to the digit container and started immediately with no
        // delay and no callback.
        HeadTxtEffectControl htec = (HeadTxtEffectControl)div.AddComponent<HeadTxtEffectControl>();
        htec.play(0.0f, null);
    }
}
