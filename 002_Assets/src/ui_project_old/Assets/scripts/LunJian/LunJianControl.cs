/*
 * Drives the ranked-arena screen. It shows the player's rank, honor and level progress, up to
 * three challengeable rivals and a ten-entry top list as clickable role models. It opens a
 * player-info popup or a rank-reward popup on demand and steps an in-game guide through indices
 * 77–81. InitAndData sets the static Instance and feeds the first LunJianInfoVO into UpdateData.
 * Later UpdateData calls may carry only a fresh rival list, which is written into that stored VO.
 * roleList holds every spawned rival model so each refresh can destroy the previous set; the
 * hero's model is built once and kept. The two popups share the single awardUI slot, so only one
 * is open at a time.
 */
using com.game.common.game.model.vo.lunjian;
using game.facade.net;
using PureMVC.Patterns;
using game.util;
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using game.model.vo.HeroPlayer;

public class LunJianControl : GUIControl {
	/// <summary>
	/// Rival and top-list role objects spawned by createBattleRole and the fill methods; UpdateData
	/// destroys and clears all of them before building new ones.
	/// </summary>
	private ArrayList roleList = new ArrayList();
    private Transform ActiveSlot;
    private Transform uiGrid;
	/// <summary>
	/// Set in InitAndData and never cleared here, so Instance keeps pointing at this component
	/// after destruction; isDestroy is what reports that state.
	/// </summary>
	private static LunJianControl lunJian;
	public static bool isDestroy = true;
	public static LunJianControl Instance {
		get {
			return lunJian;
		}
	}
    private void Update()
    {


    }
    /// <summary>
    /// Re-enables dragging each time the screen is shown, because guide step 77 turns it off. At
    /// guide index 79 or 80 CheckGuide is scheduled 0.1 s later, but CheckGuide acts only on 77,
    /// 78, 80 and 81.
    /// </summary>
    private void OnEnable()
    {
        roleOnDrag = true;
        if (GuideManager.NowIndex == 80 || GuideManager.NowIndex == 79)
        {
            Invoke("CheckGuide", 0.1f);
        }
    }
	protected override void InitData ()
	{

	}
	/// <summary>
	/// Entry point given a Dictionary whose "data" entry is expected to be a LunJianInfoVO. It runs
	/// pending external callbacks, registers this instance, fills the screen, then broadcasts
	/// InitUI to this object's components (no error if none listens) and sets the scene background.
	/// </summary>
	protected void InitAndData (Dictionary d)
	{
        Debug.LogError(">>>>>>>>>>>>>>>>>进入论及ian");
        if (ZhuShouController.meiriRenWuQianWangHideCallBack != null)
        {
            ZhuShouController.meiriRenWuQianWangHideCallBack();
        }
        // This one-shot callback is invoked and then nulled. UpdateData does the same, so
        // whichever of the two runs first consumes it.
        if (TipsGuideControl.SpecialCallBackForJingJi != null)
        {
            TipsGuideControl.SpecialCallBackForJingJi();
            TipsGuideControl.SpecialCallBackForJingJi = null;
        }
		isDestroy = false;
		lunJian = this;
		UpdateData (new object[]{d ["data"]});
		base.SendMessage ("InitUI",SendMessageOptions.DontRequireReceiver);
        PublicBGCtroler.instance.ShowTextureBG("Icons/scene/29");
	}
	LunJianInfoVO lunJianInfoVO;
	void clickHead(GameObject gameObj){
        Debug.Log("GET_ZHENGBA_LIST_C");
        PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification("GET_ZHENGBA_LIST_C");
	}

	int leftRankCount;
	GameObject heroBattleRole;
	/// <summary>
	/// Accepts either a full LunJianInfoVO or a List&lt;PlayerInfo&gt; holding only new rivals. The
	/// list form needs a LunJianInfoVO stored by an earlier call, since it writes into
	/// lunJianInfoVO.playerList. Both forms end by rebuilding rivals and the top ten from the
	/// stored VO and then running CheckGuide.
	/// </summary>
	public override void UpdateData (params System.Object[] v)
	{
        if (TipsGuideControl.SpecialCallBackForJingJi != null)
        {
            TipsGuideControl.SpecialCallBackForJingJi();
            TipsGuideControl.SpecialCallBackForJingJi = null;
        }
        Debug.Log("-----------------   " + roleList.Count);

        // The loading indicator stays on for the whole rebuild and is switched off just before
        // CheckGuide.
        Loading.Instance.isLoading(true);
        // Old role models are destroyed first so the rebuilt rival and top-ten slots don't stack
        // new models on top of previous ones.
        for (int i = 0; i < roleList.Count; i++)
        {
            GameObject gameObject = (GameObject)roleList[i];
            GameObject.Destroy(gameObject);
        }
        roleList.Clear();
        Debug.LogError("LunJianControl-------->>>UpdateData");
		if(v[0] is LunJianInfoVO){
			lunJianInfoVO = (LunJianInfoVO)v[0];
            Transform trans = transform.FindChild("zhujiao");
            // index is zero-based, so index 0 is shown as rank 1.
            UITools.SetUILabel(trans.FindChild("Labelnumber1"),(lunJianInfoVO.index+1)+"");
			UITools.SetUILabel(trans.FindChild("Labelnumber2"),lunJianInfoVO.honor+"");
            UITools.SetUILabel(trans.FindChild("Label"), "（每10分钟+" + lunJianInfoVO.award_honor + "声望）");

            // The bar has three level markers. Below level 3 they are fixed at 1, 2 and 3, and the
            // fill starts at 0 for level 1 or at the midpoint for level 2. Example: level 2 with
            // expScale 0.4 gives 0.5 + 0.2 = 0.7, while level 1 with 0.4 gives 0.2.
            if (lunJianInfoVO.level < 3)
            {
                UITools.SetUILabel(trans.FindChild("Label1"), "1");
                UITools.SetUILabel(trans.FindChild("Label2"), "2");
                UITools.SetUILabel(trans.FindChild("Label3"), "3");
                if (lunJianInfoVO.level < 2)
                {
                    trans.FindChild("Progress Bar").GetComponent<UISlider>().sliderValue = 0.5f * lunJianInfoVO.expScale;
                }
                else
                {
                    trans.FindChild("Progress Bar").GetComponent<UISlider>().sliderValue = 0.5f + 0.5f * lunJianInfoVO.expScale; 
                }
            }
            else
            {
                // From level 3 up, the current level always sits on the middle marker. Example:
                // level 5 shows 4, 5, 6, and expScale 0.4 fills the bar to 0.7.
                UITools.SetUILabel(trans.FindChild("Label1"), (lunJianInfoVO.level - 1) + "");
                UITools.SetUILabel(trans.FindChild("Label2"), (lunJianInfoVO.level + 0) + "");
                UITools.SetUILabel(trans.FindChild("Label3"), (lunJianInfoVO.level + 1) + "");
                trans.FindChild("Progress Bar").GetComponent<UISlider>().sliderValue = 0.5f + 0.5f * lunJianInfoVO.expScale; 
            }

            // The mark is shown only when a reward is claimable and at least one match has been
            // played; setAward applies the same rule again when the reward popup is rebuilt.
            if (lunJianInfoVO.isHasGetLJAward&& lunJianInfoVO.totalMatch !=0)
            {

                transform.FindChild("left/Spritemark").gameObject.SetActive(true);
            }
            else
            {
                transform.FindChild("left/Spritemark").gameObject.SetActive(false);
            }
            

            
            UITools.SetUILabel(transform.FindChild("labelHero/Labellevel"),lunJianInfoVO.level+"级");
			UITools.SetUILabel(transform.FindChild("labelHero/Labelname"),KindUtil.GetHeroInfo().campName);
			SchoolInfoVO heroInfo = KindUtil.GetHeroInfo();
			// The hero model is created only on the first full update. Its PlayerInfo has isHero
			// set, so createBattleRole leaves it out of roleList and it survives later refreshes.
			// The name "labelHero" is what OnClick checks to open the own-info popup.
			if(heroBattleRole==null){
				PlayerInfo pI = new PlayerInfo();
                pI.isHero = true;
				heroBattleRole=createBattleRole(heroInfo.headId,"labelHero",pI,transform);
				heroBattleRole.name = "labelHero";
			}
            UITools.SetUILabel(transform.FindChild("BottomRight/LabelLeft"), lunJianInfoVO.rankCount+"");
			UITools.SetUILabel(transform.FindChild("BottomRight/LabelRight"),lunJianInfoVO.rankLimCount+"");
            // Kept so the info popup can be told how many challenges remain; updateTiaoZhanCount
            // changes it too.
            leftRankCount = lunJianInfoVO.rankCount;
			}else if(v[0] is List<PlayerInfo>){
            Debug.Log("UpdateData:"+v[0]);
            lunJianInfoVO.playerList = (List<PlayerInfo>)v[0];
		}
        Debug.LogError("lunJianInfoVO.playerList:" + lunJianInfoVO.playerList.Count);
		// Runs for both input forms, after the old models were destroyed above.
		setPlayer(lunJianInfoVO.playerList);
		setTopPlayer(lunJianInfoVO.topTenList,transform.FindChild("RivalPlayer/back2"));

        Loading.Instance.isLoading(false);
        // Runs after the rivals are rebuilt, because guide step 77 needs roleList[0] to exist.
        CheckGuide();
	}

    /// <summary>
    /// Each case shows one guide hint and moves GuideManager.NowIndex to the next step, so a step
    /// fires once per pass. Other indices do nothing.
    /// </summary>
    private void CheckGuide()
    {
        switch (GuideManager.NowIndex)
        {
            case 77:
                roleOnDrag = false;
                // Points at the first spawned rival model and disables dragging so the highlighted
                // model stays under the hint.
                GuideManager.Instance.showGuide(77, (GameObject)roleList[0], new Vector2(-168.0646f, 10.20236f), new Vector3(-329, -4, 0));
                GuideManager.NowIndex = 78;
                break;
            // Needs an open popup in awardUI that has a "tiaozhan/Checkbox" child; OnClick
            // schedules this call after opening the player popup.
            case 78:
                GuideManager.Instance.showGuide(78, awardUI.transform.Find("tiaozhan/Checkbox").gameObject, new Vector2(168.0646f, 29.20236f), new Vector3(-329f, -4f, 0f));
                GuideManager.NowIndex = 79;
                break;
            case 80:
                GuideManager.Instance.showGuide(80, transform.Find("left/Buttonreaward").gameObject, new Vector2(168.0646f, 29.20236f), new Vector3(-329f, -4f, 0f));
                GuideManager.NowIndex = 81;
                break;
            // ActiveSlot is assigned only in setAward, so this step relies on the reward popup
            // having been built.
            case 81:
                GuideManager.Instance.showGuide(81, ActiveSlot.transform.Find("Checkbox").gameObject, new Vector2(168.0646f, 29.20236f), new Vector3(-329f, -4f, 0f));
                GuideManager.NowIndex = 82;
                break;
        }
    }

	/// <summary>
	/// Updates the remaining and maximum challenge counts without a full refresh, and keeps
	/// leftRankCount in step for the next popup.
	/// </summary>
	public void updateTiaoZhanCount(int left,int max){
		UITools.SetUILabel(transform.FindChild("BottomRight/LabelLeft"),left+"");
		UITools.SetUILabel(transform.FindChild("BottomRight/LabelRight"),max+"");
        leftRankCount =  left;
	}

	/// <summary>
	/// Loads the prefab at role/{showId}/{showId}_model, parents it under patent and places it 80
	/// right and 80 down from the named anchor child's local position. Example: anchor at (100, 50)
	/// puts the model at (180, -30). The "Xuetiao" child is hidden.
	/// </summary>
	GameObject createBattleRole(string showId,string positionTrans,PlayerInfo data,Transform patent){
		GameObject gameObj=(GameObject)GameObject.Instantiate(Resources.Load("role/"+showId+"/"+showId+"_model"));
		gameObj.transform.parent = patent;
        gameObj.transform.localScale = new Vector3(1, 1, 1);
        UISpriteAnimation anima = gameObj.transform.Find("spriteRole").gameObject.GetComponent<UISpriteAnimation>();
        anima.framesPerSecond = 10;
        Vector3 pos = patent.FindChild(positionTrans).localPosition;
        pos.x += 80;
        pos.y -= 80;
        gameObj.transform.localPosition = pos;
		GameObject go = gameObj.transform.Find("Xuetiao").gameObject;
		go.SetActive(false);
        if (data != null)
        {
			UIButtonEvents btEvent = gameObj.AddComponent<UIButtonEvents>();
            btEvent.init(this.gameObject, data);
			btEvent.init(true,true);
            // Non-hero models are mirrored on x and recorded in roleList here so UpdateData can
            // destroy them later.
            if (!data.isHero)
            {
                roleList.Add(gameObj);
                gameObj.transform.localScale = new Vector3(-1, 1, 1);
            }
            // Gives the model a 73 by 118 hit box so clicks reach the UIButtonEvents that was
            // initialised with this screen's object and the player data.
            BoxCollider collider = gameObj.AddComponent<BoxCollider>();
            Vector3 size = Vector3.one;
            size.x = 73;
            size.y =118;
            collider.size = size;
        }
		return gameObj;
	}
    /// <summary>
    /// roleOnDrag gates OnDrag; downMax and upMax bound the y position of the RivalPlayer
    /// container.
    /// </summary>
    bool roleOnDrag = true; 
    float downMax = 160;
    float upMax = -2893;
    Transform rivalPlayerTran;
    /// <summary>
    /// Scrolls the RivalPlayer container vertically by the drag delta and clamps it to [upMax,
    /// downMax]. Example: y = 150 with delta 20 would reach 170, so it is set to 160 instead.
    /// </summary>
    void OnDrag(Vector2 delte) {
        if (!roleOnDrag)
        {
        return;
        }
        if (rivalPlayerTran==null){
            rivalPlayerTran = transform.FindChild("RivalPlayer");
        }
        if (rivalPlayerTran.localPosition.y + delte.y > downMax)
        {
            rivalPlayerTran.localPosition = new Vector3(rivalPlayerTran.localPosition.x,downMax,rivalPlayerTran.localPosition.z);
		} else if (rivalPlayerTran.localPosition.y + delte.y < upMax) {
            rivalPlayerTran.localPosition = new Vector3(rivalPlayerTran.localPosition.x,upMax,rivalPlayerTran.localPosition.z);
		} else {
            rivalPlayerTran.localPosition = new Vector3(rivalPlayerTran.localPosition.x,rivalPlayerTran.localPosition.y+delte.y,rivalPlayerTran.localPosition.z);
		}
    }
    /// <summary>
    /// Fills the ten tapPlayer0..9 slots under parent from the list. Missing entries get their
    /// level and sprite hidden, the placeholder name and null click data, so clicking an empty slot
    /// opens nothing.
    /// </summary>
    void setTopPlayer(List<PlayerInfo> list,Transform parent){
		if(list==null||list.Count==0){
			for(int i =0;i<10;i++){
                Transform player = parent.Find("tapPlayer" + i);
                player.Find("Labellevel").gameObject.SetActive(false);
                player.Find("Sprite").gameObject.SetActive(false);
                UITools.SetUILabel(player.Find("Labelname"), "暂无");
                player.GetComponent<UIButtonEvents>().data = null;
			}
			return;
		}
        // Entries past the tenth are ignored; the else branch fills what exists and blanks the
        // rest.
        if (list.Count >= 10)
        {
            for (int i = 0; i < 10; i++)
            {
                parent.FindChild("tapPlayer" + i).GetComponent<UIButtonEvents>().data = list[i];
                UITools.SetUILabel(parent.FindChild("tapPlayer" + i + "/Labellevel"), list[i].level + "级");
                UITools.SetUILabel(parent.FindChild("tapPlayer" + i + "/Labelname"), list[i].playerName);
                GameObject go = createBattleRole(list[i].showId, "tapPlayer" + i, list[i], parent);
                roleList.Add(go);
            }
        }
        else
        {
            for (int i = 0, m = list.Count; i < m; i++)
            {
                parent.FindChild("tapPlayer" + i).GetComponent<UIButtonEvents>().data = list[i];
                UITools.SetUILabel(parent.FindChild("tapPlayer" + i + "/Labellevel"), list[i].level + "级");
                UITools.SetUILabel(parent.FindChild("tapPlayer" + i + "/Labelname"), list[i].playerName);
                GameObject go = createBattleRole(list[i].showId, "tapPlayer" + i, list[i], parent);
                roleList.Add(go);
            }
            // Blanks slots from list.Count up to 9. Example: 6 entries blank tapPlayer6 to
            // tapPlayer9.
            for (int i = list.Count; i < 10; i++)
            {
                Transform player = parent.Find("tapPlayer" + i);
                player.Find("Labellevel").gameObject.SetActive(false);
                player.Find("Sprite").gameObject.SetActive(false);
                UITools.SetUILabel(player.Find("Labelname"), "暂无");
                player.GetComponent<UIButtonEvents>().data = null;
            }
        }
    }
    /// <summary>
    /// Only flags destruction for other code that checks isDestroy; Instance is left as is.
    /// </summary>
    void OnDestroy() {
        isDestroy = true;
    }
    /// <summary>
    /// Fills the three rival slots labelPlayer1..3 under RivalPlayer/back0 from the first three
    /// entries. Slots without an entry get level "0级", a placeholder name and null click data, and
    /// no model is spawned for them. An empty list also hides their level and sprite.
    /// </summary>
    private void setPlayer(List<PlayerInfo> list){
		if(list.Count==0){
			for(int i =1;i<4;i++){
                Transform player = transform.Find("RivalPlayer/back0/labelPlayer" + i);
                player.Find("Labellevel").gameObject.SetActive(false);
                player.Find("Sprite").gameObject.SetActive(false);
                UITools.SetUILabel(player.Find("Labelname"), "暂无");
                player.GetComponent<UIButtonEvents>().data = null;
			}
			return;
		}
		transform.FindChild("RivalPlayer/back0/labelPlayer1").GetComponent<UIButtonEvents>().data = list[0];
		UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer1/Labellevel"),list[0].level+"级");
		UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer1/Labelname"),list[0].playerName);
		GameObject go = createBattleRole(list[0].showId,"labelPlayer1",list[0],transform.FindChild("RivalPlayer/back0"));
		roleList.Add(go);
        Debug.Log("list.Count:"+list.Count);
		// Nested checks fill slots in order, so a list of two fills slots 1 and 2 and blanks slot
		// 3.
		if(list.Count>1){
			UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer2/Labellevel"),list[1].level+"级");
			UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer2/Labelname"),list[1].playerName);
            transform.FindChild("RivalPlayer/back0/labelPlayer2").GetComponent<UIButtonEvents>().data = list[1];
            go = createBattleRole(list[1].showId, "labelPlayer2", list[1], transform.FindChild("RivalPlayer/back0"));
            roleList.Add(go);
			if(list.Count>2){
				UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer3/Labellevel"),list[2].level+"级");
				UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer3/Labelname"),list[2].playerName);
                transform.FindChild("RivalPlayer/back0/labelPlayer3").GetComponent<UIButtonEvents>().data = list[2];
                go = createBattleRole(list[2].showId, "labelPlayer3", list[2], transform.FindChild("RivalPlayer/back0"));
                roleList.Add(go);
			}else{
				UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer3/Labellevel"),"0级");
				UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer3/Labelname"),"暂无挑战者");
				transform.FindChild("RivalPlayer/back0/labelPlayer3").GetComponent<UIButtonEvents>().data = null;
			}
		}else{
			UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer2/Labellevel"),"0级");
			UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer2/Labelname"),"暂无挑战者");
			
			UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer3/Labellevel"),"0级");
			UITools.SetUILabel(transform.FindChild("RivalPlayer/back0/labelPlayer3/Labelname"),"暂无挑战者");
			transform.FindChild("RivalPlayer/back0/labelPlayer2").GetComponent<UIButtonEvents>().data = null;
			transform.FindChild("RivalPlayer/back0/labelPlayer3").GetComponent<UIButtonEvents>().data = null;
		}
	}

	/// <summary>
	/// Only sends the refresh request to the net facade; the screen updates when new data is pushed
	/// back through UpdateData.
	/// </summary>
	public void clickUpdate(GameObject gameObj){
        NetFacade.GetInstance().SendNotification("UPDATE_PLAYER_C");
	}

	GameObject paiHang;
	/// <summary>
	/// Opens the ranking screen, tells it the player's own zero-based index and hides this screen.
	/// isShow(true) is the counterpart that destroys the ranking screen and restores the
	/// background.
	/// </summary>
	void clickPaiMing(GameObject gameObj){
        PublicBGCtroler.instance.HideTheTextureBG();
		paiHang = GUIManage.Instance.RequestFirstUI2("lunjianpaihangUI");
		LunJianPaiMingControl lunjian = paiHang.GetComponent<LunJianPaiMingControl>();
		if(lunJianInfoVO!=null){
			lunjian.setSelfPaiMing(lunJianInfoVO.index);
		}
		// Deactivating this object also means OnEnable runs again when isShow(true) brings it
		// back.
		isShow(false);
	}

	/// <summary>
	/// Stores allHonor as the new total, refreshes the honor label and spawns a floating "+honor"
	/// label that flies to the centre and fades. The label is destroyed by onFlyOver when the move
	/// tween finishes. The label update reads lunJianInfoVO, so it needs a VO from an earlier
	/// UpdateData.
	/// </summary>
	public void showHonor(int honor,int allHonor){
        if (lunJianInfoVO != null)
        {
            lunJianInfoVO.honor = allHonor;
        }
		Transform trans = transform.FindChild("zhujiao");
		UITools.SetUILabel(trans.FindChild("Labelnumber2"),lunJianInfoVO.honor+"");
		GameObject txt = (GameObject)GameObject.Instantiate(Resources.Load("UI/element/lunjianTxt"));

		UILabel lbl = txt.GetComponent<UILabel>();
		lbl.text = "+"+honor+"声望";
		Color c = Color.green;
		lbl.color = c;
		lbl.transform.parent = transform;
		Vector3 vec = new Vector3(44,44,1);
		lbl.transform.localScale = vec;
		Vector3 pos = Vector3.zero;
		// Integer division sets the start below centre. Example: Screen.height 640 starts the
		// label at y = -160.
		pos.y -= Screen.height/4;
		pos.z = -190;
		lbl.transform.localPosition = pos;
		Vector3 to = Vector3.zero;
		// The move takes 1.5 s and the fade 1.7 s. Destruction is tied to the shorter move tween,
		// whose data carries the object to destroy.
		TweenPosition tpos = TweenPosition.Begin(txt,1.5f,to);
		tpos.onFinished = onFlyOver;
        tpos.data = txt;
		TweenAlpha.Begin(txt,1.7f,0);
	}

    void onFlyOver(UITweener tween) {
        GameObject.Destroy((GameObject)tween.data);
    }

    /// <summary>
    /// Showing also tears down the ranking screen opened by clickPaiMing and restores the
    /// background; hiding only deactivates this screen.
    /// </summary>
    public void isShow(bool bl) {
        if (bl)
        {
            NGUITools.Destroy(paiHang);
            paiHang = null;
            PublicBGCtroler.instance.ShowTextureBG("Icons/scene/29");
        }
        this.gameObject.SetActive(bl);
    }

    /// <summary>
    /// Click handler for role models and slots. A click on the hero model opens the info popup with
    /// the player's own VO; any other click carrying "data" opens it for that player. If a popup
    /// (either kind) is already in awardUI, nothing happens until closeAward clears it.
    /// </summary>
    void OnClick(Dictionary btDic) {
        if ((btDic["gameobject"] as GameObject).name == "labelHero")
        {
            if (awardUI == null)
            {
                awardUI = (GameObject.Instantiate(Resources.Load("UI/Tips/luanjianPopup")) as GameObject).transform;
                awardUI.FindChild("ButtonClose").GetComponent<UIButtonMessage>().target = transform.gameObject;
                awardUI.parent = this.transform;
                awardUI.localPosition = new Vector3(1, 1, -60);
                awardUI.localScale = Vector3.one;
                LJPlayerInfoControl comp = awardUI.GetComponent<LJPlayerInfoControl>();
                comp.UpdateData2(lunJianInfoVO, leftRankCount);

                // Delayed so the popup's children exist before CheckGuide looks for them in guide
                // step 78.
                Invoke("CheckGuide",0.1f);
            }

        }
        else if (btDic.ContainsKey("data"))
        {
            if (awardUI == null)
            {
                awardUI = (GameObject.Instantiate(Resources.Load("UI/Tips/luanjianPopup")) as GameObject).transform;
                awardUI.FindChild("ButtonClose").GetComponent<UIButtonMessage>().target = transform.gameObject;
                awardUI.parent = this.transform;
                awardUI.localPosition = new Vector3(1, 1, -60);
                awardUI.localScale = Vector3.one;
                LJPlayerInfoControl comp = awardUI.GetComponent<LJPlayerInfoControl>();
                comp.UpdateData2(btDic["data"], leftRankCount);
                Invoke("CheckGuide", 0.1f);
            }
        }
    }

    /// <summary>
    /// Records the claimable rank and the claim flag. If a popup is open, setAward rebuilds the
    /// reward list and updates the mark.
    /// </summary>
    public void updateAward(bool isLin,int paiMing){
        lunJianInfoVO.LjAwardRank = paiMing;
        lunJianInfoVO.isHasGetLJAward = isLin;
        if (awardUI != null)
        {
            setAward();
        }

    }
    /// <summary>
    /// Opens the reward popup once and caches its grid, panel, panel position and clip range.
    /// setAward restores the cached position and clip before shifting them again, so repeated
    /// rebuilds don't add up the offset.
    /// </summary>
    void clickAward(GameObject gameObj){
        if (awardUI == null)
        {
            awardUI = (GameObject.Instantiate(Resources.Load("UI/Tips/luanjianAward")) as GameObject).transform;
            awardUI.FindChild("ButtonClose").GetComponent<UIButtonMessage>().target = transform.gameObject;
            awardUI.parent = this.transform;
            awardUI.localPosition = new Vector3(1, 1, -50);
            awardUI.localScale = Vector3.one;

            uiGrid = awardUI.Find("Panel/UIGrid");
            ug = uiGrid.GetComponent<UIGrid>();
            up = uiGrid.parent.GetComponent<UIPanel>();
            loc = uiGrid.parent.transform.localPosition;
            clip = up.clipRange;
            setAward();
            Invoke("CheckGuide", 0.1f);
        }

    }
    /// <summary>
    /// Cached by clickAward for setAward: the grid, its clipping panel, and the panel's original
    /// position and clip range.
    /// </summary>
    UIGrid ug;
    UIPanel up;
    Vector3 loc;
    Vector4 clip;
    /// <summary>
    /// Rebuilds the reward list: destroys existing rows, adds rows "1".."10" for each rank's
    /// reward, "11" for the next reward band and "12" for the claimable or current reward. It then
    /// sorts the rows numerically and scrolls the panel so the view starts 10 rows down.
    /// </summary>
    void setAward()
    {
        if (lunJianInfoVO.isHasGetLJAward && lunJianInfoVO.totalMatch != 0)
        {

            transform.FindChild("left/Spritemark").gameObject.SetActive(true);
        }
        else
        {
            transform.FindChild("left/Spritemark").gameObject.SetActive(false);
        }
        // Resets to the cached originals first; the shift at the end of this method is always
        // applied from these base values.
        uiGrid.parent.localPosition = loc;
        up.clipRange = clip;
        for (int i = 0, m = uiGrid.childCount; i < m; i++)
        {
            Transform tf = uiGrid.GetChild(i);
            GameObject.Destroy(tf.gameObject);
        }
        // Row i shows the reward for rank i. "wei" stays visible only on rows above the player's
        // rank. Example: index 3 (rank 4) hides it on rows 4 to 10 and keeps it on rows 1 to 3.
        for(int i = 1;i<=10;i++){
            Transform awardSlot = ((GameObject)GameObject.Instantiate(Resources.Load("UI/element/lunjianAwardSlot"))).transform;
            awardSlot.parent = uiGrid;
            awardSlot.localPosition = Vector3.zero;
            awardSlot.localScale = Vector3.one;
            awardSlot.name = i+"";
            AwardData awardData = LunJianAwardConfigData.getSelf().getAwardData(i);
			UITools.SetUILabel(awardSlot.Find("tip"),"竞技第"+i+"名可领取奖励");
			List<Transform> transformList = new List<Transform>();
            transformList.Add(awardSlot.Find("slot1"));
            transformList.Add(awardSlot.Find("slot2"));
            transformList.Add(awardSlot.Find("slot3"));
			setAward(awardData.AwardItems,transformList);
            if (lunJianInfoVO.index + 1 <= i)
            {
                awardSlot.Find("wei").gameObject.SetActive(false);
            }
        }

        #region 下一阶段奖励
        // Row "11" shows a reward band other than the player's current one. At index 0 it uses the
        // band for rank 1. Otherwise it looks up the band for the current rank and shows the band
        // with the preceding id.
        Transform awardSlot1 = ((GameObject)GameObject.Instantiate(Resources.Load("UI/element/lunjianAwardSlot"))).transform;
        awardSlot1.parent = uiGrid;
        awardSlot1.localPosition = Vector3.zero;
        awardSlot1.localScale = Vector3.one;
        awardSlot1.name = "11";
        AwardData awardData1 = null;
        if (lunJianInfoVO.index == 0)
        {
            awardSlot1.Find("wei").gameObject.SetActive(false);
            AwardData next = LunJianAwardConfigData.getSelf().getAwardData(lunJianInfoVO.index + 1);
            awardData1 = next;
            UITools.SetUILabel(awardSlot1.FindChild("tip"), "下一阶段奖励(第" + awardData1.start + "-第" + awardData1.end+"名)");
        }
        else
        {
            AwardData next = LunJianAwardConfigData.getSelf().getAwardData(lunJianInfoVO.index + 1);
            awardData1 = LunJianAwardConfigData.getSelf().getAwardDataById(next.id - 1);
            
            UITools.SetUILabel(awardSlot1.FindChild("tip"), "下一阶段奖励(第" + awardData1.start + "-第" + awardData1.end+"名)");
        }


       
        List<Transform> transformList1 = new List<Transform>();
        transformList1.Add(awardSlot1.Find("slot1"));
        transformList1.Add(awardSlot1.Find("slot2"));
        transformList1.Add(awardSlot1.Find("slot3"));
        if (awardData1 == null || awardData1.AwardItems.Count == 0)
        {
            setAward(null, transformList1);
        }
        else
        {
            setAward(awardData1.AwardItems, transformList1);
        }
        #endregion

        #region 昨日奖励
        Transform awardSlot2 = ((GameObject)GameObject.Instantiate(Resources.Load("UI/element/lunjianAwardSlot"))).transform;
        awardSlot2.parent = uiGrid;
        awardSlot2.localPosition = Vector3.zero;
        awardSlot2.localScale = Vector3.one;
        awardSlot2.name = "12";
        // Row "12" first takes the band for LjAwardRank. ActiveSlot points at this row so
        // OnActivate and guide step 81 can reach its checkbox.
        AwardData awardData2 = LunJianAwardConfigData.getSelf().getAwardData(lunJianInfoVO.LjAwardRank);
        ActiveSlot = awardSlot2;
        // When a reward is claimable, the checkbox is enabled and ticked and its events go to this
        // object; unticking it triggers OnActivate and the claim request. Otherwise the row shows
        // the current rank's band and the checkbox is unticked and disabled.
        if (lunJianInfoVO.isHasGetLJAward)
        {
            UITools.SetUILabel(awardSlot2.FindChild("tip"), "可领取昨日奖励(第"+awardData2.start+"-第"+awardData2.end+"名)");
            
            UITools.SetUILabel(awardUI.FindChild("LabelName"), "可领取昨日排名奖励");
            ActiveSlot.FindChild("Checkbox").GetComponent<UICheckbox>().enabled = true;
            ActiveSlot.FindChild("Checkbox").GetComponent<UICheckbox>().isChecked = true;
            ActiveSlot.FindChild("Checkbox").GetComponent<UICheckbox>().eventReceiver = transform.gameObject;
        }
        else
        {
            awardData2 = LunJianAwardConfigData.getSelf().getAwardData(lunJianInfoVO.index+1);
            UITools.SetUILabel(awardSlot2.FindChild("tip"), "现阶段奖励(第" + awardData2.start + "-第" + awardData2.end + "名)");
            UITools.SetUILabel(awardUI.FindChild("LabelName"), "每天可在24点整领取当日奖励");
            ActiveSlot.FindChild("Checkbox").GetComponent<UICheckbox>().isChecked = false;
            ActiveSlot.FindChild("Checkbox").GetComponent<UICheckbox>().enabled = false;
        }

        // With no matches played the checkbox stays disabled even when a claim flag is set; this
        // matches the rule for the left mark above.
        if (lunJianInfoVO.totalMatch == 0)
        {
            ActiveSlot.FindChild("Checkbox").GetComponent<UICheckbox>().isChecked = false;
            ActiveSlot.FindChild("Checkbox").GetComponent<UICheckbox>().enabled = false;
        }
            ActiveSlot.Find("Checkbox").gameObject.SetActive(true);
            awardSlot2.Find("wei").gameObject.SetActive(false);
        
        List<Transform> transformList2 = new List<Transform>();
        transformList2.Add(awardSlot2.Find("slot1"));
        transformList2.Add(awardSlot2.Find("slot2"));
        transformList2.Add(awardSlot2.Find("slot3"));
        setAward(awardData2.AwardItems, transformList2);
        #endregion
        // Row names are numeric strings. A plain string sort would order "1", "10", "11", "12",
        // "2", so sort parses them as integers instead.
        uiGrid.GetComponent<UIGrid>().sortByCustom = sort;
        uiGrid.GetComponent<UIGrid>().repositionNow = true;
        // Moves the panel up by 10 rows and offsets the clip by the same amount the other way, so
        // the visible window starts at row "11". Example: cellHeight 100 gives +1000 on the panel
        // and -1000 on the clip y.
        uiGrid.parent.localPosition = new Vector3(loc.x, loc.y + ug.cellHeight * 10, loc.z);
        up.clipRange = new Vector4(clip.x, clip.y - ug.cellHeight * 10, clip.z, clip.w);
    }
    /// <summary>
    /// Shows one reward item per slot transform and hides unused slots. Each shown slot gets a
    /// click message that calls ShowTips with its item. The item count must not exceed the slot
    /// count, since slots are indexed by item position.
    /// </summary>
    void setAward(List<LunjianAwardItem> lunjianAwardItems, List<Transform> transforms)
    {

        // With no items, all slots and the row's "wei" child are hidden.
        if (lunjianAwardItems == null || lunjianAwardItems.Count == 0)
        {
            foreach (Transform item in transforms)
            {
                item.gameObject.SetActive(false);
            }
            transforms[0].parent.Find("wei").gameObject.SetActive(false);
        }
        else
        {
            // All slots are hidden first, so a row with fewer items than slots leaves the trailing
            // ones hidden.
            for (int i = 0, m = transforms.Count; i < m; i++)
            {
                GameObject t = transforms[i].gameObject;
                t.SetActive(false);
            }

            for (int i = 0, m = lunjianAwardItems.Count; i < m; i++)
            {
                GameObject t = transforms[i].gameObject;
                t.SetActive(true);
                UIButtonMessage uiButton = t.AddComponent<UIButtonMessage>();
                uiButton.trigger = UIButtonMessage.Trigger.OnClick;
                uiButton.functionName = "ShowTips";
                Dictionary uiDate = new Dictionary();
                uiDate["data"] = lunjianAwardItems[i];
                uiButton.data = uiDate;
                uiButton.target = gameObject;
                setSlot(transforms[i], lunjianAwardItems[i]);
            }
            
        }

    }
    /// <summary>
    /// Opens the item tooltip for the reward item stored under "data" by setAward's click message.
    /// </summary>
    void ShowTips(Dictionary dictionary) {
        LunjianAwardItem itemData = (LunjianAwardItem)dictionary["data"];
        UITools.showTips(itemData.GoodsID, itemData.Number);
    }
    /// <summary>
    /// Delegates the slot's name, quality frame, icon, count and "hunpo" display to
    /// UITools.setSoltHelper using the item's id and number.
    /// </summary>
    void setSlot(Transform tf, LunjianAwardItem awardItem)
    {
        UITools.setSoltHelper(tf, tf.Find("name"), tf.Find("Sprite (MPXX0039)"), UITools.GetQuality1, tf.Find("Texture"), tf.Find("num"), awardItem.Number, awardItem.GoodsID, tf.Find("hunpo"));
    }

    /// <summary>
    /// Receives the ActiveSlot checkbox change. A tick while the box reads as checked is ignored.
    /// An untick sends GET_AWARD_C and disables and clears the box, so one claim request goes out
    /// per untick.
    /// </summary>
    void OnActivate(bool state) {
        if (state && ActiveSlot.FindChild("Checkbox").GetComponent<UICheckbox>().isChecked)
        {
            return;
        }
        if (!state)
        {
            NetFacade.GetInstance().SendNotification("GET_AWARD_C");
            ActiveSlot.transform.FindChild("Checkbox").GetComponent<UICheckbox>().enabled = false;
            ActiveSlot.FindChild("Checkbox").GetComponent<UICheckbox>().isChecked = false;
        }
    }

    /// <summary>
    /// Holds whichever popup is open, the player-info popup or the reward popup; the null checks in
    /// OnClick and clickAward make them mutually exclusive.
    /// </summary>
    Transform awardUI;
    /// <summary>
    /// Destroys the open popup and clears the slot so OnClick or clickAward can open a new one.
    /// </summary>
    public void closeAward(GameObject gameObj){
        if(awardUI!=null){
            NGUITools.Destroy(awardUI.gameObject);
            awardUI = null;
        }
    }

	/// <summary>
	/// Closes this screen through GUIControl.Close and then removes the scene background set in
	/// InitAndData.
	/// </summary>
	private void CloseUI()
	{

		Close ();

        PublicBGCtroler.instance.HideTheTextureBG();
	}
    
    /// <summary>
    /// Opens help entry 1007 and passes callbacks that hide this screen and show it again.
    /// </summary>
    private void Helper()
    {
        SetUpUIControler.showHelper(1007, () => 
        {
            gameObject.SetActive(false);
        }, () => 
        {
            gameObject.SetActive(true);
        });
    }

    /// <summary>
    /// Custom comparer for UIGrid that orders rows by their integer names. Every row name must
    /// parse as an int, which setAward ensures by naming rows 1 to 12.
    /// </summary>
    List<Transform> sort(ref List<Transform> trans)
    {
        trans.Sort(
            (a, b)
            =>
            {
                int i = int.Parse(a.name);
                int v = int.Parse(b.name);
                return (i.CompareTo(v));
            });
        return trans;
    }

}
