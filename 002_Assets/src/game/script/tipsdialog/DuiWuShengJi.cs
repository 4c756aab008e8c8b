/*
 * Shows a level-up panel and then may chain a guide. ShowInfo plays a sprite effect, loads a tips
 * prefab, fills its labels from the data for the player's campLv and wires the close button to
 * CloseItem. Closing waits 0.2 seconds and destroys the panel. CheckGuide may then open a guide
 * dialog and hand it the stored callback. Instance is whichever object last ran Awake.
 */
using UnityEngine;
using System.Collections;
using System;
using game.facade.data;
using PureMVC.Patterns;
using game.model.vo.HeroPlayer;
using game.model.proxy;



public class DuiWuShengJi : MonoBehaviour
{
    System.Action callback;
	
    private GameObject obj;


    private static DuiWuShengJi dwsj = null; //静态单例

    private int campLv;

    public static DuiWuShengJi Instance
    {

        get
        {

            return dwsj;
        }

    }
	
	void Awake()
	{
		
		dwsj = this;
		
	}
    public void ShowInfo(System.Action callback)
    {
        SpriteEffectAnimation effect = new SpriteEffectAnimation(gameObject, "picture_11_shengji", 8, true);
        // The effect object is looked up as a child by its clone name and placed 80 units up at z
        // -20.
        transform.Find("picture_11_shengji(Clone)").localPosition = new Vector3(0, 80, -20); //播放特效 
        // The callback is not called here; it is only handed to a guide dialog if CheckGuide opens
        // one.
        this.callback = callback;
        obj = (GameObject)Instantiate(Resources.Load("UI/Tips/TipsDuiWushengji"));
        SchoolInfoVO info = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;


        campLv = info.campLv;
        // The added-count label subtracts the previous level's diziNum: with 20 at campLv 5 and 17
        // at level 4, it shows +3 after the color tag.
        ZhangMenData now = ZhangMenConfigData.getSelf().getZhangMenData(campLv);
        // 掌门数据
        obj.transform.Find("LabelRenShu").GetComponent<UILabel>().text = "[238e23]+" + (now.diziNum - ZhangMenConfigData.getSelf().getZhangMenData(campLv - 1).diziNum); //增加的弟子的数量 
        obj.transform.Find("Labelduiwudengji").GetComponent<UILabel>().text = now.lv.ToString(); //队伍等级
        obj.transform.Find("Labelweiwang").GetComponent<UILabel>().text = info.campWeiWang.ToString() + "/" + now.needExp;     //威望
        obj.transform.Find("Labelduiyuandengji").GetComponent<UILabel>().text = now.maxLv.ToString(); //队员等级
        obj.transform.Find("Labelqianghuadengji").GetComponent<UILabel>().text = now.maxStrLv.ToString(); //强化等级
        obj.transform.Find("Labeljin").GetComponent<UILabel>().text = now.rewardYuanBao.ToString();    //金币
        obj.transform.Find("Labelyin").GetComponent<UILabel>().text = now.reward2.ToString();   //银币
     
    
       

        // 确定按钮
        UIButtonMessage btn_message = obj.transform.Find("ButtonTurnoff").gameObject.AddComponent<UIButtonMessage>();
        // Clicking sends CloseItem to this object; the button belongs to the new instance, so it
        // is added once per panel.
        btn_message.target = gameObject;
        btn_message.functionName = "CloseItem";


        if (obj != null)
        {
            obj.transform.parent = this.transform;
          obj.transform.localPosition = new Vector3(0, 0, -5);
            obj.transform.localScale = Vector3.one;
            gameObject.SetActive(true);
            Debug.Log("显示 tips ======>>>" + gameObject.name);
        }

    }
    /// <summary>
    /// /点击后直接关闭 界面
    /// </summary>
    /// <param name="target"></param>
    void CloseItem(GameObject target)
    {      
        // Teardown runs 0.2 seconds after the click, not on the click itself.
        StartCoroutine(delayChangePanel(0.2f));
    }
    IEnumerator delayChangePanel(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        gameObject.SetActive(false);
        obj.transform.parent = null;
        Destroy(obj);
        obj = null;


        // The guide check runs only after the panel is gone.
        CheckGuide();

    }

    /// <summary>
    /// The checks stop at the first guide opened. At campLv 12 with guides 76 and 36 both at 0,
    /// guide 76 opens and 36 waits for a later check. After those, the level-up center's result
    /// picks guide 31, or guide 51 when 51 is current or its stored state is 0 or 1.
    /// </summary>
    private void CheckGuide()
    {
        Debug.LogError("check level up panel ! "+GuideManager.NowIndex);
		
		//战术
		if(DataManager.GetGuild("76") == 0 && KindUtil.GetHeroInfo().campLv >= 9)
		{
			GuideManager.NowIndex = 76;
			TipsGuideControl guideControl = GUIManage.Instance.RequestFirstUI3("TipsGuide").GetComponent<TipsGuideControl>();
	        guideControl.setCallback(callback);
			return;
		} 
		//寻宝
		if(DataManager.GetGuild("36") == 0 && KindUtil.GetHeroInfo().campLv >= 12)
		{
			GuideManager.NowIndex = 36;
			TipsGuideControl guideControl = GUIManage.Instance.RequestFirstUI3("TipsGuide").GetComponent<TipsGuideControl>();
	        guideControl.setCallback(callback);
			return;
		}
		
		if(ChecklevelUpCenter.Instance.checkTheLevel() == ChecklevelUpCenter.EnumLevelUpEventType.FirstVipAward)
		{
			GuideManager.NowIndex = 31;
			TipsGuideControl guideControl = GUIManage.Instance.RequestFirstUI3("TipsGuide").GetComponent<TipsGuideControl>();
	        guideControl.setCallback(callback);
		}
		else if(ChecklevelUpCenter.Instance.checkTheLevel() == ChecklevelUpCenter.EnumLevelUpEventType.CanShangZhenThreeDizi)
		{
			if(GuideManager.NowIndex == 51 || DataManager.GetGuild("51") == 0 || DataManager.GetGuild("51") == 1)
			{
				GuideManager.NowIndex = 51;
				TipsGuideControl guideControl = GUIManage.Instance.RequestFirstUI3("TipsGuide").GetComponent<TipsGuideControl>();
		        guideControl.setCallback(callback);
			}
		}
    }
   
}
