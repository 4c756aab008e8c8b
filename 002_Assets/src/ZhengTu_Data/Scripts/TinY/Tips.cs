/*
 * Shows one pop-up tip panel for an equipment item, a skill or a goods item, built from the game's
 * config data. Awake stores the single instance, places it under GUIManage and indexes its child
 * panels by name in uiDic. Callers first queue buttons with addLinistener, then call the static
 * ShowTips, which picks a handler by TipsBigType; the handler fills the shared common panel
 * through SetCommonInfo and SetCommon, lays out one to three buttons through InitButton, and
 * switches to the matching child panel with ChangeTips. Equipment that belongs to a suit takes a
 * separate suit layout with its own button groups, its suit members and its bonus rows. A button
 * click runs that button's callback in MyClick and then Close, which hides the panel, empties the
 * queued buttons and blanks the common labels.
 */
using System;
using System.Collections.Generic;
using game.model.vo.HeroPlayer;
using com.game.common.game.model.vo.equip;
using game.model.vo.goods;
using UnityEngine;

/// <summary>
/// Every static entry point reaches the scene object through Instance, so Awake must have run
/// before ShowTips is called.
/// </summary>
public class Tips:MonoBehaviour
{
    /// <summary>
    /// Groups holding one, two or three buttons; InitButton shows only the group whose size equals
    /// the queued button count, and hides all three when the count is 0 or more than 3.
    /// </summary>
    public GameObject oneObj;
    public GameObject twoObj;
    public GameObject threeObj;
    /// <summary>
    /// Shared panel with the name, icon, frame, description and the Title1-4 and Value1-4 labels
    /// that all three tip kinds fill; Close blanks these labels.
    /// </summary>
    public GameObject commonObj;
    /// <summary>
    /// Child panels set in the inspector; Awake copies them into uiDic and then sets this array to
    /// null, so it holds nothing after Awake.
    /// </summary>
    public GameObject[] allTipsObj;
    /// <summary>
    /// Suit layout; SetCommon hides it, and the suit branch of ZhuangBeiTips hides the other
    /// children and shows it.
    /// </summary>
    public GameObject taozhuangObj;

    /// <summary>
    /// Equipment currently shown; each equipment request first resets it to null, so it stays null
    /// when v[0] is not an EquipVO2.
    /// </summary>
    public static EquipVO2 currentEquip;

	//存放所有UI容器
	readonly Dictionary<string,GameObject> uiDic=new Dictionary<string, GameObject>();
    //默认装备
    public String defaultTips="ZhuangBei";
    //存储按钮属性列表
    readonly List<ButtonInfo> list=new List<ButtonInfo>();
	/// <summary>
	/// Returns the live list, not a copy, so buttons added with addLinistener are what InitButton
	/// and the suit branch read at show time.
	/// </summary>
	public List<ButtonInfo> GetButtonInfos
	{
		get{ return list; }
	}

    //TIPS单例
    private static Tips tips;
    /// <summary>
    /// Holds whichever instance last ran Awake; it is null before that, and the static methods
    /// would then throw a NullReferenceException.
    /// </summary>
    public static Tips Instance
    {
        get
        {
            return tips;
        }
    }

	/// <summary>
	/// Reparents under the GUI root, then sets local position (0, 0, -100) and unit scale so the
	/// panel sits in front of the GUI at its authored size.
	/// </summary>
	private void Awake(){
		transform.parent = GUIManage.Instance.transform;
		transform.localPosition = -Vector3.forward * 100;
		transform.localScale = Vector3.one;
        // Drops the clone suffix of an instantiated object: "Tips(Clone)" splits on '(' to "Tips".
        name = name.Split('(')[0];
        tips = this;
        // Panels whose name differs from defaultTips ("ZhuangBei" unless changed in the inspector)
        // start hidden; every panel is keyed by its name, and two panels sharing a name make
        // Dictionary.Add throw ArgumentException.
        for (int i = 0; i < allTipsObj.Length; i++)
        {
            if (!defaultTips.Equals(allTipsObj[i].name))
            {
                allTipsObj[i].SetActive(false);
            }
            uiDic.Add(allTipsObj[i].name, allTipsObj[i]);
        }
        allTipsObj = null;
        // Starts the tip hidden, with an empty button list and blank common labels.
        Close();
	}

    /// <summary>
    /// Activates the one panel whose key equals uiName and deactivates all others; a name with no
    /// key hides every panel, and a null or empty name changes no panel but is still stored in
    /// defaultTips.
    /// </summary>
    public void ChangeTips(String uiName)
    {
        if (uiName != null && !uiName.Equals(""))
        {
            foreach (KeyValuePair<string, GameObject> item in uiDic)
            {
                if (item.Key != uiName)
                {
                    item.Value.SetActive(false);
                }
                else
                {
                    item.Value.SetActive(true);
                }
            }
        }
        defaultTips = uiName;
    }

    /// <summary>
    /// 显示物体的具体信息
    /// </summary>
    /// <param name="tipsBigType"></param>
    /// <param name="v"></param>
    public static void ShowTips(TipsBigType tipsBigType, params object[] v)
    {
        // Any other TipsBigType does nothing; each handler also returns silently when v[0] is not
        // its own value type.
        switch (tipsBigType)
        {
            case TipsBigType.ZhuangBie:
                ZhuangBeiTips(v);
                break;
            case TipsBigType.WuGong:
                SkillTips(v);
                break;
            case TipsBigType.WuPin:
                GoodsTips(v);
                break;
        }
    }


    /// <summary>
    /// Chooses the plain layout when the config suitID is -1 and the suit layout otherwise; both
    /// layouts read the same EquipVO2 fields.
    /// </summary>
    private static void ZhuangBeiTips(params object[] v)
    {
        currentEquip = null;
        if (v.Length > 0 && v[0] is EquipVO2)
        {
            EquipVO2 evo = (EquipVO2)v[0];
            currentEquip = evo;

            // suitID of -1 means the item is in no suit, so the shared common panel and the
            // ZhuangBei panel are used.
            EquipData ed = EquipConfigData.getSelf().getEquipData(evo.equipId);
            //如果没有套装
            if (ed.suitID == -1)
            {
                // The loading indicator wraps the whole fill and is switched off only after the
                // panel is shown.
                Loading.Instance.isLoading(true);
                // Buttons are laid out before the common info; both read shared state, not v's
                // contents, for buttons.
                InitButton();
                SetCommonInfo(v);
                Transform trans = Instance.commonObj.transform;
                UITools.SetUILabel(trans.FindChild("FenLei/Label"), EquipControl.GetEquipType(ed.ztype));
                UITools.SetUILabel(trans.FindChild("Title2"), "等  级:");
				UITools.SetUILabel(trans.FindChild("Value2"), evo.lv + "级");
                // The first basic attribute is required; its value is rounded, so "12.6" becomes
                // 12.6f, then 13, shown as "+13".
                UITools.SetUILabel(trans.FindChild("Title1"), UITools.GetEquipAttributeInfo(evo.listBasic[0].typeAttr).show);
				UITools.SetUILabel(trans.FindChild("Value1"), "+" + Mathf.RoundToInt(Convert.ToSingle(evo.listBasic[0].valueAttr)));
                UITools.SetUILabel(trans.FindChild("Title3"), "附属性:");

                // Value3 and Value4 show "无" unless the loop below overwrites them; appended
                // attribute i goes to Value(3+i), so the first two land in Value3 and Value4.
                UITools.SetUILabel(trans.FindChild("Value3"), "无");
                UITools.SetUILabel(trans.FindChild("Value4"), "无");

                for (int i = 0; i < evo.listAppend.Count; i++)
                {
                    com.game.common.game.model.vo.equip.Attribute attr = evo.listAppend[i];
                    ShuXingJianSuoData equipAttr = UITools.GetEquipAttributeInfo(attr.typeAttr);
                    // Percentage attributes are scaled by 100 and marked: a value "0.5" shows as
                    // name+"50%"; other values are appended as their own text.
                    string valueStr = equipAttr.show + "+" + (equipAttr.isPer?Convert.ToSingle(attr.valueAttr) * 100 + "%" : attr.valueAttr);
                    UITools.SetUILabel(trans.FindChild("Value" + (3 + i)), valueStr);
                }

				// The ZhuangBei panel gets the quality sprite, the initial and growth line with
				// growth rounded to two decimals (1.256 shows as 1.26), and the value from
				// UITools.GetShenJia with multiplier 1.
				Transform transEquipTips = Instance.transform.FindChild("ZhuangBei");
				SetPinJi(transEquipTips.FindChild("PinJi"), evo.smaQuality);
                UITools.SetUILabel(transEquipTips.FindChild("Label1"), "初始" + evo.chushi + " 成长" + Math.Round(Convert.ToSingle(evo.chengzhang), 2));
                UITools.SetUILabel(transEquipTips.FindChild("Value"), UITools.GetShenJia(ed.shenJia, evo.lv, 1).ToString());


                // The root object is activated before ChangeTips so the chosen child panel becomes
                // visible.
                Instance.gameObject.SetActive(true);
                Instance.ChangeTips("ZhuangBei");
                Loading.Instance.isLoading(false);

                // At guide step 70 the guide points at Button2 of the three-button group, so that
                // group is expected to be the one showing.
                if (GuideManager.NowIndex == 70)
                {
                    GuideManager.Instance.showGuide(70, Instance.threeObj.transform.Find("Button2").gameObject, new Vector2(168.0646f, 29.20236f), Vector3.zero);
                }
            }
            //如果有套装先显示套装
            else
            {
                // The suit branch skips InitButton and SetCommonInfo; it lays out the same queued
                // buttons in the suit layout's own One, Two and Three groups, hiding all three for
                // any other count.
                Transform transTaozhuang = Instance.taozhuangObj.transform;
                List<ButtonInfo> list = Instance.GetButtonInfos;

                Transform transOne = transTaozhuang.transform.FindChild("One");
                Transform transTwo = transTaozhuang.transform.FindChild("Two");
                Transform transThree = transTaozhuang.transform.FindChild("Three");

                switch (list.Count)
                {
                    case 1:
                        transOne.gameObject.SetActive(true);
                        transTwo.gameObject.SetActive(false);
                        transThree.gameObject.SetActive(false);
                        Transform transButton = transOne.Find("Button");
                        SetButton(transButton, list[0]);
                        break;
                    case 2:
                        transOne.gameObject.SetActive(false);
                        transTwo.gameObject.SetActive(true);
                        transThree.gameObject.SetActive(false);
                        for (int i = 0; i < list.Count; i++)
                        {
                            Transform trans = transTwo.Find("Button" + (i + 1));
                            SetButton(trans, list[i]);
                        }
                        break;
                    case 3:
                        transOne.gameObject.SetActive(false);
                        transTwo.gameObject.SetActive(false);
                        transThree.gameObject.SetActive(true);
                        for (int i = 0; i < list.Count; i++)
                        {
                            Transform trans = transThree.Find("Button" + (i + 1));
                            SetButton(trans, list[i]);
                        }
                        break;
                    default:
                        transOne.gameObject.SetActive(false);
                        transTwo.gameObject.SetActive(false);
                        transThree.gameObject.SetActive(false);
                        break;
                }

                // Hides every direct child except "Box" and "taozhuang" without going through
                // ChangeTips, so defaultTips keeps its previous value.
                for (int i = 0; i < Instance.transform.childCount; i++)
                {
                    Transform trans = Instance.transform.GetChild(i);
                    if (trans.name != "Box" && trans.name != "taozhuang")
                    {
                        trans.gameObject.SetActive(false);
                    }
                }
                transTaozhuang.gameObject.SetActive(true);

                // The header repeats what SetCommon does for the common panel, but writes into the
                // suit layout's own labels, icon, frame and quality sprite.
                UITools.SetUILabel3(transTaozhuang.FindChild("LabelName"), ed.name, ed.pinZhi);
                UITools.SetUITexture(transTaozhuang.FindChild("Slot/Texture"), "Icons/icon/" + ed.icon);
                UITools.SetUISprite6(transTaozhuang.FindChild("Slot/taozhuang/kuang"), ed.pinZhi);
                UITools.SetUISprite2(transTaozhuang.FindChild("Slot/PinJi"), ed.pinZhi);
                UITools.SetUILabel(transTaozhuang.FindChild("Desc"), ed.desc);
                UITools.SetUILabel(transTaozhuang.FindChild("FenLei/Label"),EquipControl.GetEquipType(ed.ztype));
                SetPinJi(transTaozhuang.FindChild("PinJi"), evo.smaQuality);
                UITools.SetUILabel(transTaozhuang.FindChild("Label1"), "初始" + evo.chushi + " 成长" + Math.Round(Convert.ToSingle(evo.chengzhang), 2));
                UITools.SetUILabel(transTaozhuang.FindChild("Value"), "" + UITools.GetShenJia(ed.shenJia, evo.lv, 1));
                UITools.SetUILabel(transTaozhuang.FindChild("Value2"), evo.lv + "级");
                UITools.SetUILabel(transTaozhuang.FindChild("Title1"), UITools.GetEquipAttributeInfo(evo.listBasic[0].typeAttr).show);
				UITools.SetUILabel(transTaozhuang.FindChild("Value1"), "+" + Mathf.RoundToInt(Convert.ToSingle(evo.listBasic[0].valueAttr)));
                UITools.SetUILabel(transTaozhuang.FindChild("Value3"), "无");
                UITools.SetUILabel(transTaozhuang.FindChild("Value4"), "无");

                for (int i = 0; i < evo.listAppend.Count; i++)
                {
                    com.game.common.game.model.vo.equip.Attribute attr = evo.listAppend[i];
                    ShuXingJianSuoData equipAttr = UITools.GetEquipAttributeInfo(attr.typeAttr);
                    String valueStr = equipAttr.show + "+" + (equipAttr.isPer ? Convert.ToSingle(attr.valueAttr)*100 + "%" : attr.valueAttr);
                    UITools.SetUILabel(transTaozhuang.FindChild("Value"+(3+i)), valueStr);
                }
                // Rows Taozhuang1 to Taozhuang11 are all hidden first so rows from a previously
                // shown suit do not stay visible; row 1 is the suit name, row 2 the owned count,
                // rows from 3 the members and rows from 8 the bonuses.
                for (int i = 0; i < 11; i++)
                {
                    transTaozhuang.FindChild("Taozhuang" + (i + 1)).gameObject.SetActive(false);
                }
                SuitData suitData = SuitConfigData.getSelf().getSuitData(ed.suitID);
                transTaozhuang.FindChild("Taozhuang1").gameObject.SetActive(true);
                transTaozhuang.FindChild("Taozhuang2").gameObject.SetActive(true);
                UITools.SetUILabel3(transTaozhuang.FindChild("Taozhuang1"), suitData.name, suitData.quality);
                int number = suitData.number;
                // contain is a ';'-separated list of equipment ids, and every entry must convert
                // with Convert.ToInt32; member i is written to row 3+i.
                string[] equipId = suitData.contain.Split(';');

                int num = 0;
                for (int i = 0; i < equipId.Length; i++)
                {
                    EquipData equipData = EquipConfigData.getSelf().getEquipData(Convert.ToInt32(equipId[i]));
                    transTaozhuang.FindChild("Taozhuang" + (3 + i)).gameObject.SetActive(true);
                    // Members the hero owns are counted in num and get the first colour tag; the
                    // rest get the second, so the count row reads for example "(2/5)" when num is
                    // 2 and number is 5.
                    if (KindUtil.isHaveEquip(equipData.id, evo.name))
                    {
                        num++;
                        UITools.SetUILabel(transTaozhuang.FindChild("Taozhuang" + (3 + i)), "[1d8400]" + equipData.name);
                    }
                    else
                    {
                        UITools.SetUILabel(transTaozhuang.FindChild("Taozhuang" + (3 + i)), "[696969]" + equipData.name);
                    }
                }
                UITools.SetUILabel3(transTaozhuang.FindChild("Taozhuang2"), "(" + num + "/" + number + ")", suitData.quality);
                // Four bonus texts map to 2, 3, 4 and 5 pieces, "-1" marks a missing tier, and
                // counter starts at row 8 and moves only past shown rows, so rows pack without
                // gaps; tiers needing no more than num pieces get the owned colour, and a num
                // above 5 shows no bonus rows at all.
                if (num <= 1)
                {
					int counter=8;
                    if (!suitData.gain_disc1.Equals("-1"))
                    {
						transTaozhuang.FindChild("Taozhuang" + counter).gameObject.SetActive(true);
						UITools.SetUILabel(transTaozhuang.FindChild("Taozhuang" + (counter)), "[696969]2件:" + suitData.gain_disc1);
							counter++;
                    }
                    if (!suitData.gain_disc2.Equals("-1"))
                    {
						transTaozhuang.FindChild("Taozhuang" + counter).gameObject.SetActive(true);
						UITools.SetUILabel(transTaozhuang.FindChild("Taozhuang" + (counter)), "[696969]3件:" + suitData.gain_disc2);
							counter++;
                    }
                    if (!suitData.gain_disc3.Equals("-1"))
                    {
						transTaozhuang.FindChild("Taozhuang" + counter).gameObject.SetActive(true);
						UITools.SetUILabel(transTaozhuang.FindChild("Taozhuang" + (counter)), "[696969]4件:" + suitData.gain_disc3);
							counter++;
                    }
                    // Only the last bonus text is end-trimmed before the "-1" check and before
                    // display, so trailing whitespace after it still counts as missing.
                    if (!suitData.gain_disc4.TrimEnd().Equals("-1"))
                    {
						transTaozhuang.FindChild("Taozhuang" + counter).gameObject.SetActive(true);
						UITools.SetUILabel(transTaozhuang.FindChild("Taozhuang" + (counter)), "[696969]5件:" + suitData.gain_disc4.TrimEnd());
							
                    }
                }
                else if (num == 2)
                {
					int counter=8;
                    if (!suitData.gain_disc1.Equals("-1"))
                    {
						transTaozhuang.FindChild("Taozhuang" + counter).gameObject.SetActive(true);
						UITools.SetUILabel(transTaozhuang.FindChild("Taozhuang" +(counter)), "[1d8400]2件:" + suitData.gain_disc1);
							counter++;
                    }
                    if (!suitData.gain_disc2.Equals("-1"))
                    {
						transTaozhuang.FindChild("Taozhuang" + counter).gameObject.SetActive(true);
						UITools.SetUILabel(transTaozhuang.FindChild("Taozhuang" + (counter)), "[696969]3件:" + suitData.gain_disc2);
							counter++;
                    }
                    if (!suitData.gain_disc3.Equals("-1"))
                    {
						transTaozhuang.FindChild("Taozhuang" + counter).gameObject.SetActive(true);
						UITools.SetUILabel(transTaozhuang.FindChild("Taozhuang" +(counter)), "[696969]4件:" + suitData.gain_disc3);
							counter++;
                    }
                    if (!suitData.gain_disc4.TrimEnd().Equals("-1"))
                    {
                        transTaozhuang.FindChild("Taozhuang" + counter).gameObject.SetActive(true);
						UITools.SetUILabel(transTaozhuang.FindChild("Taozhuang" +(counter)), "[696969]5件:" + suitData.gain_disc4.TrimEnd());
							
                    }
                }
                else if (num == 3)
                {
					int counter=8;
                    if (!suitData.gain_disc1.Equals("-1"))
                    {
						transTaozhuang.FindChild("Taozhuang" +(counter)).gameObject.SetActive(true);
						UITools.SetUILabel(transTaozhuang.FindChild("Taozhuang" + (counter)), "[1d8400]2件:" + suitData.gain_disc1);
							counter++;
                    }
                    if (!suitData.gain_disc2.Equals("-1"))
                    {
						transTaozhuang.FindChild("Taozhuang" + (counter)).gameObject.SetActive(true);
						UITools.SetUILabel(transTaozhuang.FindChild("Taozhuang" +(counter)), "[1d8400]3件:" + suitData.gain_disc2);
							counter++;
                    }
                    if (!suitData.gain_disc3.Equals("-1"))
                    {
						transTaozhuang.FindChild("Taozhuang" + (counter)).gameObject.SetActive(true);
						UITools.SetUILabel(transTaozhuang.FindChild("Taozhuang" +(counter)), "[696969]4件:" + suitData.gain_disc3);
							counter++;
                    }
                    if (!suitData.gain_disc4.TrimEnd().Equals("-1"))
                    {
						transTaozhuang.FindChild("Taozhuang" + (counter)).gameObject.SetActive(true);
						UITools.SetUILabel(transTaozhuang.FindChild("Taozhuang" + (counter)), "[696969]5件:" + suitData.gain_disc4.TrimEnd());
						
                    }
                }
                else if (num == 4)
                {
					int counter=8;
                    if (!suitData.gain_disc1.Equals("-1"))
                    {
						transTaozhuang.FindChild("Taozhuang" + (counter)).gameObject.SetActive(true);
						UITools.SetUILabel(transTaozhuang.FindChild("Taozhuang" +(counter)), "[1d8400]2件:" + suitData.gain_disc1);
							counter++;
                    }
                    if (!suitData.gain_disc2.Equals("-1"))
                    {
						transTaozhuang.FindChild("Taozhuang" + (counter)).gameObject.SetActive(true);
						UITools.SetUILabel(transTaozhuang.FindChild("Taozhuang" +(counter)), "[1d8400]3件:" + suitData.gain_disc2);
							counter++;
                    }
                    if (!suitData.gain_disc3.Equals("-1"))
                    {
						transTaozhuang.FindChild("Taozhuang" +( counter)).gameObject.SetActive(true);
						UITools.SetUILabel(transTaozhuang.FindChild("Taozhuang" + (counter)), "[1d8400]4件:" + suitData.gain_disc3);
							counter++;
                    }
                    if (!suitData.gain_disc4.TrimEnd().Equals("-1"))
                    {
						transTaozhuang.FindChild("Taozhuang" +(counter)).gameObject.SetActive(true);
						UITools.SetUILabel(transTaozhuang.FindChild("Taozhuang" +(counter)), "[696969]5件:" + suitData.gain_disc4.TrimEnd());
						
                    }
                }
                else if (num == 5)
                {
					int counter=8;
                    if (!suitData.gain_disc1.Equals("-1"))
                    {
						transTaozhuang.FindChild("Taozhuang" +(counter)).gameObject.SetActive(true);
						UITools.SetUILabel(transTaozhuang.FindChild("Taozhuang" + (counter)), "[1d8400]2件:" + suitData.gain_disc1);
							counter++;
                    }
                    if (!suitData.gain_disc2.Equals("-1"))
                    {
						transTaozhuang.FindChild("Taozhuang" + (counter)).gameObject.SetActive(true);
						UITools.SetUILabel(transTaozhuang.FindChild("Taozhuang" + (counter)), "[1d8400]3件:" + suitData.gain_disc2);
							counter++;
                    }
                    if (!suitData.gain_disc3.Equals("-1"))
                    {
						transTaozhuang.FindChild("Taozhuang" + (counter)).gameObject.SetActive(true);
						UITools.SetUILabel(transTaozhuang.FindChild("Taozhuang" + (counter)), "[1d8400]4件:" + suitData.gain_disc3);
							counter++;
                    }
                    if (!suitData.gain_disc4.TrimEnd().Equals("-1"))
                    {
						transTaozhuang.FindChild("Taozhuang" + (counter)).gameObject.SetActive(true);
						UITools.SetUILabel(transTaozhuang.FindChild("Taozhuang" + (counter)), "[1d8400]5件:" + suitData.gain_disc4.TrimEnd());
						
                    }
                }
                // Unlike the plain branch, this path neither touches the loading indicator nor
                // calls ChangeTips.
                Instance.gameObject.SetActive(true);

                // Guide step 70 here targets Button2 of the suit layout's three-button group
                // rather than threeObj.
                if (GuideManager.NowIndex == 70)
                {
                    GuideManager.Instance.showGuide(70, transThree.transform.Find("Button2").gameObject, new Vector2(168.0646f, 29.20236f), Vector3.zero);
                }
            }
        }
    }


    /// <summary>
    /// Fills the common panel from the skill's config row found by orderId and then either a
    /// passive layout or an attribute-split layout in the Skill panel.
    /// </summary>
    private static void SkillTips(params object[] v)
    {
        if (v.Length > 0 && v[0] is HeroPlayerSkillVO)
        {
            InitButton();
            SetCommonInfo(v);
            HeroPlayerSkillVO hpsVo = (HeroPlayerSkillVO)v[0];
            JiNengData jnd = JiNengConfigData.getSelf().getWuXueData(hpsVo.orderId);
            Transform trans = Instance.commonObj.transform;
            // The category label comes from leiXing1; the value 4 selects the passive branch
            // below.
            UITools.SetUILabel(trans.FindChild("FenLei/Label"), UITools.GetSkillType(jnd.leiXing1));
            
            
            //如果是被动武学增加属性显示，是就显示，否则不显示

			if (jnd.leiXing1 == 4) {
				// For a passive skill whose damage coefficient is "-1", shuXingJiaCheng is read as
				// "key:value"; the key must exist in the ShuXingJianSuo data or the lookup throws
				// KeyNotFoundException, and the value is scaled by GetShenJia with multiplier 100
				// and a "%" when the attribute is a percentage.
				if(jnd.shangHaiXiShuStr.Equals("-1")){
					string[] shuxing = jnd.shuXingJiaCheng.Split(':');
					ShuXingJianSuoData shuxingjs = ShuXingJianSuoConfigData.getSelf().data[shuxing[0]];
					
					UITools.SetUILabel(trans.FindChild("Title1"), shuxingjs.show);
					
					UITools.SetUILabel(trans.FindChild("Value1"), "+"+UITools.GetShenJia(shuxing[1],hpsVo.lv,shuxingjs.isPer?100:1)+(shuxingjs.isPer?"%":""));
				}
				// A passive skill hides every Skill child except Back, so no attribute bar is
				// shown.
				Transform transFormSkill = Instance.transform.FindChild ("Skill");
				for (int i = 0; i < transFormSkill.childCount; i++) {
					Transform trans2 = transFormSkill.GetChild (i);
					if (trans2.name != "Back") {
						trans2.gameObject.SetActive (false);
					}
				}
			} else {
				// Non-passive skills show the leiXing2 type name and the damage coefficient scaled
				// by level through GetShenJia.
				UITools.SetUILabel(trans.FindChild("Title1"), WuXueControl.GetWuXueType(jnd.leiXing2));
				UITools.SetUILabel(trans.FindChild("Value1"), ""+UITools.GetShenJia(jnd.shangHaiXiShuStr, hpsVo.lv, 1));
			}
            UITools.SetUILabel(trans.FindChild("Title2"), "等  级");
            UITools.SetUILabel(trans.FindChild("Value2"), hpsVo.lv + "级");
            UITools.SetUILabel(trans.FindChild("Title3"), "身  价");
            UITools.SetUILabel(trans.FindChild("Value3"), "         " + UITools.GetShenJia(jnd.shenJia, hpsVo.lv, 1));
            UITools.SetUILabel(trans.FindChild("Title4"), "占真气:");
            UITools.SetUILabel(trans.FindChild("Value4"), jnd.zhenQiZhanYong + "");

            // Every skill ends on the Skill panel, passive or not.
            string uiName = "Skill";
            // All Skill children are re-enabled first because an earlier passive tip may have left
            // them hidden.
            if (jnd.leiXing1 != 4)
            {
                Transform transSkill = Instance.transform.FindChild("Skill");
                for (int i = 0; i < transSkill.childCount; i++)
                {
                    Transform trans2 = transSkill.GetChild(i);
                    trans2.gameObject.SetActive(true);
                }
                Transform progressbar = transSkill.FindChild("Progress Bar");
                //判断武功是不是阴阳系
                if (jnd.shenFa == 10 || jnd.waiGong == 10 || jnd.neiGong == 10)
                {
                    UITools.SetUILabel(transSkill.FindChild("att1"), GetSkillType(jnd.leiXing1));
                    UITools.SetUILabel(transSkill.FindChild("att2"), string.Empty);

                    progressbar.FindChild("Foreground").GetComponent<UISprite>().spriteName = "skill_" + jnd.leiXing1;
                    progressbar.GetComponent<UISlider>().sliderValue = 1;
                    String labelValue = "施展需运用十成" + GetSkillType(jnd.leiXing1);
                    UITools.SetUILabel(transSkill.FindChild("Label"), labelValue);
                }
                else
                {
                    // Otherwise two attributes are picked by leiXing1; for type 2, shenFa above 0
                    // gives speed then essence, else essence then strength; other types leave both
                    // empty.
                    string att1 = string.Empty;
                    string att2 = string.Empty;
                    switch (jnd.leiXing1)
                    {
                        case 1:
                            att1 = jnd.shenFa > 0 ? "速度" : "精气";
                            att2 = "力量";
                            break;
                        case 2:
                            att1 = jnd.shenFa > 0 ? "速度" : "精气";
							if(att1.Equals("精气")){
								att2 = "力量";
							}else{
								att2 = "精气";
							}
                            break;
                        case 3:
                            att1 = "速度";
                            att2 = jnd.neiGong > 0 ? "精气" : "力量";
                            break;
                    }
                    UITools.SetUILabel(transSkill.FindChild("att1"), att1);
                    UITools.SetUILabel(transSkill.FindChild("att2"), att2);

                    // The foreground sprite uses att1's type number and the fill is att1's stat
                    // over 10: leiXing1 3, shenFa 6, neiGong 4 gives "skill_3" over "skill_2", a
                    // fill of 0.6 and a label with GetBigInt of 6 and 4; empty names fall back to
                    // "skill_1" and a fill of 1.
                    progressbar.FindChild("Foreground").GetComponent<UISprite>().spriteName = "skill_" + GetSkillType(att1); ;
                    progressbar.FindChild("Background").GetComponent<UISprite>().spriteName = "skill_" + GetSkillType(att2);
                    progressbar.GetComponent<UISlider>().sliderValue = GetSkillReleaseItem(att1, jnd);

                    string labelValue = "施展需运用" + GetSkillReleaseScale(att1, jnd) + "成" + att1 + GetSkillReleaseScale(att2, jnd) + "成" + att2;
                    UITools.SetUILabel(transSkill.FindChild("Label"), labelValue);
                }
            }
            Instance.gameObject.SetActive(true);
            Instance.ChangeTips(uiName);
        }
    }


    /// <summary>
    /// Shows only an owned count and a description; the other common rows are blanked because a
    /// previous tip may have filled them.
    /// </summary>
    private static void GoodsTips(params object[] v)
    {
        Debug.LogError("<<<<<<>>>>>>>>>111111111111<<<<"+v.Length);
        if (v.Length > 0 && v[0] is GoodsVO)
        {
            Debug.LogError("<<<<<<>>>>>>>>>111111111111");
			InitButton();
            Debug.LogError("<<<<<<>>>>>>>>>111111111111");
            SetCommonInfo(v);
            GoodsVO goodsVo = (GoodsVO)v[0];
            GoodsData gd = GoodsConfigData.getSelf().getGoodsData(goodsVo.id);
            Transform trans = Instance.commonObj.transform;
            Debug.LogError("<<<<<<>>>>>>>>>111111111111");
            UITools.SetUILabel(trans.FindChild("FenLei/Label"), "道具");
            UITools.SetUILabel(trans.FindChild("Title2"), string.Empty);
            UITools.SetUILabel(trans.FindChild("Value2"), string.Empty);
            Debug.LogError("<<<<<<>>>>>>>>>111111111111");
            UITools.SetUILabel(trans.FindChild("Title1"), "拥有:");

            // A second argument overrides the owned count and is shown through its ToString;
            // otherwise the count comes from the bag by goods id.
            if (v.Length == 2)
            {
                UITools.SetUILabel(trans.FindChild("Value1"), v[1].ToString());
            }
            else
            {
			    UITools.SetUILabel(trans.FindChild("Value1"),KindUtil.GetBagGoodsNum(goodsVo.id) + "");
            }
            UITools.SetUILabel(trans.FindChild("Title3"), string.Empty);
            UITools.SetUILabel(trans.FindChild("Value3"), string.Empty);
            UITools.SetUILabel(trans.FindChild("Title4"), string.Empty);
            UITools.SetUILabel(trans.FindChild("Value4"), string.Empty);
            
            // The goods description goes into the Goods panel, not the common Desc label, which
            // gets the description from SetCommonInfo.
            UITools.SetUILabel(Instance.transform.FindChild("Goods/Label"), gd.gaiShu);
            Debug.LogError("<<<<<<>>>>>>>>>111111111111");
            Instance.gameObject.SetActive(true);
            Debug.LogError("<<<<<<>>>>>>>>>111111111111");
            Instance.ChangeTips("Goods");
            Debug.LogError("<<<<<<>>>>>>>>>111111111111");
        }
    }


    
    /// <summary>
    /// Reads v[0] without a length check, so callers check it first; a value of any other type
    /// changes nothing, and only skills show the SkillShenJia object.
    /// </summary>
    private static void SetCommonInfo(params object[] v)
    {
        if (v[0] is EquipVO2)
        {
            EquipVO2 equipVo = (EquipVO2)v[0];
            EquipData ed = EquipConfigData.getSelf().getEquipData(equipVo.equipId);
            SetCommon(ed.name, ed.pinZhi, "Icons/icon/" + ed.icon, ed.desc);
            Transform trans = Instance.commonObj.transform;
            Instance.transform.FindChild("SkillShenJia").gameObject.SetActive(false);
        }
        else if (v[0] is HeroPlayerSkillVO)
        {
            HeroPlayerSkillVO hpsVo = (HeroPlayerSkillVO)v[0];
            JiNengData jnd = JiNengConfigData.getSelf().getWuXueData(hpsVo.orderId);
            SetCommon(jnd.name, jnd.pingZhi, "Icons/icon/" + jnd.tuBiao, jnd.miaoShu);
            Transform trans = Instance.commonObj.transform;
            Instance.transform.FindChild("SkillShenJia").gameObject.SetActive(true);
        }
        else if (v[0] is GoodsVO)
        {
            GoodsVO goodsVo = (GoodsVO)v[0];
            GoodsData gd = GoodsConfigData.getSelf().getGoodsData(goodsVo.id);
            SetCommon(gd.name, gd.quality, "Icons/icon/" + gd.icon2, gd.description);
            Transform trans = Instance.commonObj.transform;
            Instance.transform.FindChild("SkillShenJia").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the suit layout and shows the common one, undoing what the suit branch of
    /// ZhuangBeiTips switched.
    /// </summary>
    private static void SetCommon(string name,int pinZhi,string texturePath,string desc)
    {
        Instance.taozhuangObj.SetActive(false);
        Instance.commonObj.SetActive(true);
        Transform common = Instance.commonObj.transform;
        UITools.SetUILabel3(common.FindChild("LabelName"), name, pinZhi);
        UITools.SetUITexture(common.FindChild("Slot/Texture"), texturePath);
        SetTextureBianKuang(common.FindChild("Slot/Kuang"),pinZhi);
        // The quality sprite name comes from KindUtil for the given pinZhi.
        common.FindChild("Slot/PinJi").GetComponent<UISprite>().spriteName = KindUtil.getQualitySpriteName(pinZhi);
        UITools.SetUILabel(common.FindChild("Desc"),desc);
    }

    /// <summary>
    /// Uses the queued count at call time, so addLinistener calls made after ShowTips add no
    /// buttons to the current tip.
    /// </summary>
    private static void InitButton()
    {
        switch (Instance.GetButtonInfos.Count)
        {
            case 1:
                SetButtonGroup1(Instance.GetButtonInfos);
                Instance.oneObj.SetActive(true);
                Instance.twoObj.SetActive(false);
                Instance.threeObj.SetActive(false);
                break;
            case 2:
                SetButtonGroup2(Instance.GetButtonInfos);
                Instance.oneObj.SetActive(false);
                Instance.twoObj.SetActive(true);
                Instance.threeObj.SetActive(false);
                break;
            case 3:
                SetButtonGroup3(Instance.GetButtonInfos);
                Instance.oneObj.SetActive(false);
                Instance.twoObj.SetActive(false);
                Instance.threeObj.SetActive(true);
                break;
            default:
                Instance.oneObj.SetActive(false);
                Instance.twoObj.SetActive(false);
                Instance.threeObj.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// The single-button group names its button "Button", unlike the numbered ones in the larger
    /// groups.
    /// </summary>
    private static void SetButtonGroup1(List<ButtonInfo> list)
    {       
        Transform transButton = Instance.oneObj.transform.FindChild("Button");
        SetButton(transButton, list[0]);
    }

    /// <summary>
    /// Buttons are matched in queue order to children "Button1" and "Button2".
    /// </summary>
    private static void SetButtonGroup2(List<ButtonInfo> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            Transform trans = Instance.twoObj.transform.FindChild("Button" + (i + 1));
            SetButton(trans, list[i]);
        }
    }

    /// <summary>
    /// Buttons are matched in queue order to children "Button1" to "Button3".
    /// </summary>
    private static void SetButtonGroup3(List<ButtonInfo> list)
    {        
        for (int i = 0; i < list.Count; i++)
        {
            Transform trans = Instance.threeObj.transform.FindChild("Button" + (i + 1));
            SetButton(trans, list[i]);
        }
    }

    

    /// <summary>
    /// The ButtonInfo rides on the button's GUIItem, and UIButtonMessage calls "MyClick" on the tip
    /// object by name, so renaming MyClick cuts every button off.
    /// </summary>
    private static void SetButton(Transform transButton,ButtonInfo bi)
    {
        transButton.GetComponent<GUIItem>().GameProperty = bi;
        UITools.SetUILabel(transButton.FindChild("Label"), bi.name);
        UIButtonMessage temp = transButton.GetComponent<UIButtonMessage>();        
        temp.target = Instance.gameObject;
        temp.functionName = "MyClick";
    }

    /// <summary>
    /// Runs the stored callback with its stored arguments, which may be null, and then always
    /// closes the tip, even when the button has no ButtonInfo or no callback.
    /// </summary>
    private void MyClick(GameObject gameObj)
    {
        GUIItem item = gameObj.GetComponent<GUIItem>();
        if (item.GameProperty != null)
        {
            ButtonInfo bi = (ButtonInfo)item.GameProperty;
            if (bi.cb != null)
            {
                bi.cb(bi.v);
            }
        }
        Close();
    }

	/// <summary>
	/// Clearing the list here means each ShowTips call needs freshly queued buttons; the loop
	/// blanks Title1-4 and Value1-4.
	/// </summary>
	public void Close(){
		gameObject.SetActive(false);
		list.Clear();
		//重置文本显示
		for(int i = 1;i<5;i++){
			UITools.SetUILabel(commonObj.transform.FindChild("Title"+i),string.Empty);
			UITools.SetUILabel(commonObj.transform.FindChild("Value"+i),string.Empty);
		}
		UITools.SetUILabel(commonObj.transform.FindChild("Desc"),string.Empty);	
	}

    /// <summary>
    /// Buttons appear in the order added; a fourth button makes every button group hide.
    /// </summary>
    public void addLinistener(string buttonName, object[] v = null, CallBack cb = null)
    {
        ButtonInfo bi = new ButtonInfo();
        bi.name = buttonName;
        bi.v = v;
        bi.cb = cb;
        list.Add(bi);
    }
 
    /// <summary>
    /// Frame sprite is "kuang" plus the quality, so quality 3 uses "kuang3".
    /// </summary>
    private static void SetTextureBianKuang(Transform trans, int pinZhi)
    {
		trans.GetComponent<UISprite>().spriteName = "kuang" + pinZhi;
    }

    /// <summary>
    /// Sprite name is "dp" plus the quality number.
    /// </summary>
    private static void SetPinZhi(Transform trans, int pinZhi)
    {
        trans.GetComponent<UISprite>().spriteName = "dp" + pinZhi;
    }

    /// <summary>
    /// After the "xp" sprite swap, MakePixelPerfect resizes the widget to the new sprite's own
    /// size.
    /// </summary>
    private static void SetPinJi(Transform trans, int pinji)
    {
        trans.GetComponent<UISprite>().spriteName = "xp" + pinji;
        trans.GetComponent<UISprite>().MakePixelPerfect();
    }


    /// <summary>
    /// Maps type 1, 2 and 3 to strength, essence and speed names; other types give an empty string.
    /// </summary>
    private static string GetSkillType(int type)
    {
        string att = string.Empty;
        switch (type)
        {
            case 1:
                att = "力量";
                break;
            case 2:
                att = "精气";
                break;
            case 3:
                att = "速度";
                break;
        }
        return att;
    }

    /// <summary>
    /// Reverse of the mapping above; any other text, including an empty one, gives 1.
    /// </summary>
    private static int GetSkillType(string typeStr)
    {
        int type = 1;
        switch (typeStr) { 
            case "力量":
                type = 1;
                break;
            case "精气":
                type = 2;
                break;
            case "速度":
                type = 3;
                break;
            
        }
        return type;
    }
    

    /// <summary>
    /// Returns the matching stat (waiGong, neiGong or shenFa) through UITools.GetBigInt for the
    /// label; unknown names give an empty string.
    /// </summary>
    private static string GetSkillReleaseScale(string typeStr,JiNengData jnd)
    {
        string att = string.Empty;
        switch (typeStr)
        {
            case "力量":
                att = UITools.GetBigInt(jnd.waiGong);
                break;
            case "精气":
                att = UITools.GetBigInt(jnd.neiGong);
                break;
            case "速度":
                att = UITools.GetBigInt(jnd.shenFa);
                break;
        }
        return att;
    }

    /// <summary>
    /// Turns the matching stat into a bar fill by dividing by 10, so waiGong 7 gives 0.7; unknown
    /// names give a full bar of 1.
    /// </summary>
    private static float GetSkillReleaseItem(string typeStr, JiNengData jnd) { 
         float type=1;
        switch (typeStr)
        {
            case "力量":
                type = jnd.waiGong / 10f;
                break;
            case "精气":
                type = jnd.neiGong /10f;
                break;
            case "速度":
                type = jnd.shenFa / 10f;
                break;
        }
        return type;
    }

    /// <summary>
    /// One queued button: the label text, the callback MyClick runs, and the arguments it passes to
    /// that callback.
    /// </summary>
    public class ButtonInfo
    {
        public string name;
        public Tips.CallBack cb;
        public object[] v;
    }

    /// <summary>
    /// Signature every button callback must match; MyClick passes the stored array as the whole
    /// params argument.
    /// </summary>
    public delegate void CallBack(params object[] v);
}
