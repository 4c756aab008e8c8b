/*
 * Fills the main scene's header with the hero's team level, resources and member counts, using
 * config tables for level and VIP caps. It then marks four buttons as not open through GUIManage
 * and starts a guide step when GuideManager.NowIndex is 5, 9 or 18. Start runs on the Unity start
 * event and again whenever InitData is called, so the labels can be refreshed on demand. The
 * remaining methods are button targets that send PureMVC notifications.
 */
using System.Linq;
using game.log;
using game.model.vo.HeroPlayer;
using UnityEngine;

public class SceneInfoControl : MonoBehaviour
{
	public SceneInfoControl()
	{
	}

	/// <summary>
	/// Re-runs Start so the labels pick up changed hero data; the button and guide checks run again
	/// as well.
	/// </summary>
	public void InitData()
	{
		Start();
	}

    void Update()
    {
    }

	private void Start()
	{
		SchoolInfoVO heroInfo = KindUtil.GetHeroInfo();
        // Without hero info, the labels keep their previous text, but the button and guide steps
        // below still run.
        if (heroInfo != null)
        {
			Log.log("scene start");
			Transform transform = base.transform.Find("mengpaixinxiUI");
			UITexture component = transform.Find("show").GetComponent<UITexture>();
            // Reads the first team member's entry, so diZiList must be non-empty or ToArray()[0]
            // throws.
            string showId = DiZiCofigData.getSelf().dataDic[heroInfo.diZiList.ToArray()[0].Value.showId].showId;
			component.mainTexture = (Resources.Load("role/" + heroInfo.headId + "/" + heroInfo.headId + "_touxiang") as Texture2D);
			transform.Find("name1").GetComponent<UILabel>().text = heroInfo.campName;
			transform.Find("Level").GetComponent<UILabel>().text = heroInfo.campLv.ToString();
			// The level's needExp is the denominator for both the label and the exp slider;
			// campWeiWang 50 with needExp 200 shows 50/200 and 0.25.
			int needExp = ZhangMenConfigData.getSelf().getZhangMenData(heroInfo.campLv).needExp;
			transform.Find("Label1").GetComponent<UILabel>().text = heroInfo.campWeiWang.ToString() + "/" + needExp;
			transform.Find("Label2").GetComponent<UILabel>().text = heroInfo.yuanQi + "/" + com.game.common.config.configData.VipConfigData.getSelf().getVipData(heroInfo.vipLvl).yuanqi;
			transform.Find("Label3").GetComponent<UILabel>().text = heroInfo.tiLi + "/" + com.game.common.config.configData.VipConfigData.getSelf().getVipData(heroInfo.vipLvl).tili;
			transform.Find("exp").GetComponent<UISlider>().sliderValue = (float)heroInfo.campWeiWang / (float)needExp;
			// The yuanqi and tili bars use the VIP level's caps and are clamped to 1, so 150 of a
			// 100 cap fills the bar while the label still shows 150/100.
			transform.Find("yuanqi").GetComponent<UISlider>().sliderValue = ((float)heroInfo.yuanQi / (float)com.game.common.config.configData.VipConfigData.getSelf().getVipData(heroInfo.vipLvl).yuanqi > 1f) ? 1f : ((float)heroInfo.yuanQi / (float)com.game.common.config.configData.VipConfigData.getSelf().getVipData(heroInfo.vipLvl).yuanqi);
			transform.Find("tili").GetComponent<UISlider>().sliderValue = ((float)heroInfo.tiLi / (float)com.game.common.config.configData.VipConfigData.getSelf().getVipData(heroInfo.vipLvl).tili > 1f) ? 1f : ((float)heroInfo.tiLi / (float)com.game.common.config.configData.VipConfigData.getSelf().getVipData(heroInfo.vipLvl).tili);
			transform.FindChild("ButtonVip/Label").GetComponent<UILabel>().text = "VIP" + heroInfo.vipLvl;
			base.transform.Find("money").GetComponent<UILabel>().text = "银两：" + heroInfo.money;
			base.transform.Find("yuanbao").GetComponent<UILabel>().text = "元宝：" + heroInfo.yuanBao;
			base.transform.Find("dizi").GetComponent<UILabel>().text = "队员：" + heroInfo.diZiList.Count;
			// Counts members with loc above zero for the 出战 label, shown against the level's
			// diziNum limit.
			int num = 0;
			foreach (var current in heroInfo.diZiList)
			{
				if (current.Value.loc > 0)
				{
					num++;
				}
			}
			base.transform.Find("chuzhan").GetComponent<UILabel>().text = string.Concat(new object[]
			{
				"出战：",
				num,
				"/",
				ZhangMenConfigData.getSelf().getZhangMenData(heroInfo.campLv).diziNum
			});
		}
		GUIManage.Instance.ShowNoFunction(base.transform.Find("Button_X/Panel/Buttonenyuan"), FountController.instance.getInfo(FountController.instance.GongNengWeiKaiFang));
		GUIManage.Instance.ShowNoFunction(base.transform.Find("Button_X/Panel/Buttonset"), FountController.instance.getInfo(FountController.instance.GongNengWeiKaiFang));
		GUIManage.Instance.ShowNoFunction(base.transform.Find("Button_X/Panel/Buttonzhushou"), FountController.instance.getInfo(FountController.instance.GongNengWeiKaiFang));
		GUIManage.Instance.ShowNoFunction(base.transform.Find("Buttonluntan"), FountController.instance.getInfo(FountController.instance.GongNengWeiKaiFang));
		Debug.Log("GuideManager.NowIndex:" + GuideManager.NowIndex);
		// Each guide index points at a different target with its own offsets; any other index
		// shows no guide.
		if (GuideManager.NowIndex == 5)
		{
			GuideManager.Instance.showGuide(5, base.transform.Find("StoreUI").gameObject, new Vector2(85f, 29.20236f), new Vector3(-70f, 0f, 0f));
		}
		else if (GuideManager.NowIndex == 9)
		{
			GuideManager.Instance.showGuide(9, base.transform.Find("Shiji/Manoeuver").gameObject, new Vector2(-90f, 29.20236f), new Vector3(425f, 210f, 0f));
		}
		else if (GuideManager.NowIndex == 18)
		{
			GuideManager.Instance.showGuide(18, base.transform.Find("Shiji/diziListUI").gameObject, new Vector2(-90f, 29.20236f), new Vector3(487f, 210f, 0f));
		}
	}

	/// <summary>
	/// Parses the input as exactly three space-separated words: command, type and value. "/send
	/// gold 100" sends type gold and value 100 to SEND_DEBUG_C, and "/sendDC" goes to
	/// SEND_DEBUG_DC_C. Any other command or word count sends nothing, and a double space creates
	/// an empty word that changes the count.
	/// </summary>
	private void sendCommand(GameObject obj)
	{
		string text = base.transform.Find("Input/Label").GetComponent<UILabel>().text;
		string[] array = text.Split(new char[]
		{
			' '
		});
		if (array.Length == 3)
		{
			game.util.Dictionary dictionary = new game.util.Dictionary();
			dictionary["type"] = array[1];
			dictionary["value"] = array[2];
			Debug.Log(string.Concat(new object[]
			{
				array[0],
				":",
				dictionary["type"],
				":",
				dictionary["value"]
			}));
			if (array[0] == "/send")
			{
				PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification(game.facade.net.NetFacadeCMD.SEND_DEBUG_C, dictionary);
			}
			else if (array[0] == "/sendDC")
			{
				PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification(game.facade.net.NetFacadeCMD.SEND_DEBUG_DC_C, dictionary);
			}
		}
	}

	/// <summary>
	/// showCZ and showVip go through VIP_FACADE, while ShowQiYu uses the net facade.
	/// </summary>
	private void showCZ()
	{
		PureMVC.Patterns.Facade.GetInstance("VIP_FACADE").SendNotification("OPEN_CHONGZHI");
	}

	private void showVip()
	{
		PureMVC.Patterns.Facade.GetInstance("VIP_FACADE").SendNotification("OPEN_VIP");
	}

	public void ShowQiYu()
	{
		PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification("QIYU_OPEN");
	}
}
