/*
 * Previews and submits an upgrade of one JingMai slot by consuming level-one disciples and HunPo
 * items. InitAndData stores the slot, computes the preview and builds two clickable grids. Each
 * click in ClickDiZi or ClickHunPo adds to selectHero or selectHp and calls ChangeInfo, which
 * recomputes the previewed level and experience from the slot's stored values plus everything
 * selected. ChongZhi undoes the selection, and SendShengJi posts the selection as a network
 * notification and returns to the JingMai page. Grid items are named quality_key, and the click
 * handlers parse the key back out of that name.
 */
using UnityEngine;
using game.model.vo.HeroPlayer;
using System.Collections.Generic;
using game.model.vo.jingmai;
using System.Collections;
using PureMVC.Patterns;
using game.util;
using game.facade;
using PureMVC.Interfaces;

public class DiZiJingMaiShengJi : MonoBehaviour
{
    /// <summary>
    /// Slot data passed in by InitAndData; ChangeInfo and GetNexExp read its id, level and exp.
    /// </summary>
    private JingMaiInfoVO currentJingMai;

    //现在等级
    private int nowLv = 0;

    //被消耗掉提供值的
    private List<HeroPlayerInfoVO> selectHero = new List<HeroPlayerInfoVO>();
    //消耗魂魄的
    private Dictionary<int, int> selectHp = new Dictionary<int, int>();
   

    /// <summary>
    /// Must be called once after the UI is instantiated, as DiZiJingMaiInfo.OpenShengJi does,
    /// because every other method depends on currentJingMai.
    /// </summary>
    public void InitAndData(JingMaiInfoVO data)
    {
        currentJingMai = data;
        SchoolInfoVO school = KindUtil.GetHeroInfo();
        ChangeInfo();

        Transform hz = transform.Find("DraggablePanel1/UIGrid");
        UIGrid grid = hz.GetComponent<UIGrid>();
        Object res = Resources.Load("UI/element/XueWeiItem1");
        foreach (KeyValuePair<int, HeroPlayerInfoVO> di in school.diZiList)
        {
            // Only disciples at level 1 whose loc is 0 or below, and not -2, are offered.
            if (di.Value.loc > 0 || di.Value.lv != 1 || di.Value.loc == -2)
            {
                continue;
            }
            GameObject go = (GameObject)Instantiate(res);
            go.transform.parent = hz;
            // The item is named quality_key, and ClickDiZi reads the part after the underscore as
            // the diZiList key.
            go.name = "" + DiZiCofigData.getSelf().dataDic[di.Key].quality + "_" + di.Key;
            // UIButtonMessage sends ClickDiZi to this object with the clicked item as the
            // argument.
            UIButtonMessage click = go.AddComponent<UIButtonMessage>();
            click.target = this.gameObject;
            click.functionName = "ClickDiZi";
            go.transform.localScale = Vector3.one;
            InitDizi(di.Value, go.transform);
        }

        hz = transform.Find("DraggablePanel2/UIGrid");
        grid = hz.GetComponent<UIGrid>();
        res = Resources.Load("UI/element/XueWeiItem2");
        foreach (KeyValuePair<int, HunPoInfoVO> hp in school.hunPoList)
        {
            GameObject go = (GameObject)Instantiate(res);
            go.transform.parent = hz;
            // HunPo keys are looked up in the disciple config table to get their quality;
            // ClickHunPo and ChongZhi parse the key back out of the name.
            go.name = "" + DiZiCofigData.getSelf().dataDic[hp.Key].quality + "_" + hp.Key;
            UIButtonMessage click = go.AddComponent<UIButtonMessage>();
            click.target = this.gameObject;
            click.functionName = "ClickHunPo";
            go.transform.localScale = Vector3.one; 
            InitHunPo(hp.Value, go.transform);
        }

        StartCoroutine(guideCheck());
    }

    /// <summary>
    /// Also restarted after each pick, so guide step 98 or 99 can advance once the player has
    /// chosen something.
    /// </summary>
    private IEnumerator guideCheck()
    {
        yield return new WaitForSeconds(0.2f);
        //增加经脉引导对象
        if (GuideManager.NowIndex == 98 && DataManager.GetGuild("98") == 0)
        {
            GameObject target = null;
            if (transform.FindChild("DraggablePanel2/UIGrid").childCount > 0)
            {
                int max = transform.FindChild("DraggablePanel2/UIGrid").childCount;
                for (int i = 0; i < max; i++)
                {
                    // The guide target is the HunPo item whose key part is 10088.
                    if (transform.FindChild("DraggablePanel2/UIGrid").GetChild(i).name.Split('_')[1] == "10088")
                    {
                        target = transform.FindChild("DraggablePanel2/UIGrid").GetChild(i).gameObject;
                        break;
                    }
                }
            }
            if (target != null)
            {
                GuideManager.Instance.showGuide(98, target, Vector2.zero, Vector3.zero);
            }
            else
            {
                Debug.LogError("经脉开启引导无魂魄或弟子，后面的引导全部关闭");
                // When no target is found, the PlayerPrefs keys 96 to 105 are all set to 1.
                PlayerPrefs.SetInt("96", 1);
                PlayerPrefs.SetInt("97", 1);
                PlayerPrefs.SetInt("98", 1);
                PlayerPrefs.SetInt("99", 1);
                PlayerPrefs.SetInt("100", 1);
                PlayerPrefs.SetInt("101", 1);
                PlayerPrefs.SetInt("102", 1);
                PlayerPrefs.SetInt("103", 1);
                PlayerPrefs.SetInt("104", 1);
                PlayerPrefs.SetInt("105", 1);
            }
        }
        //提升引导
        else if (GuideManager.NowIndex == 99 && DataManager.GetGuild("99") == 0)
        {
            GuideManager.Instance.showGuide(99, transform.FindChild("ButtonUpgrade").gameObject, Vector2.zero, Vector3.zero);
        }
    }


    //刷新信息
    private void ChangeInfo()
    {
        XueWeiData xw = XueWeiConfigData.getSelf().dataDic[currentJingMai.id];
        SchoolInfoVO school = KindUtil.GetHeroInfo();

        int currentLv = (nowLv == 0) ? currentJingMai.lv : nowLv;
        int currentExp = currentJingMai.exp;
        int cuntrance = currentExp;
        // nowLv is reset to the stored level on every call. The preview is therefore rebuilt from
        // the stored slot plus the full current selection, rather than stacking on the previous
        // preview.
        nowLv = currentJingMai.lv;
        //弟子经验
        for (int i = 0; i < selectHero.Count; i++)
        {
            DiZiData di2= DiZiCofigData.getSelf().dataDic[selectHero[i].showId];
            JingMaiXiShuData jmxs = JingMaiXiShuConfigData.getSelf().data[di2.quality];
            // Each disciple adds its shenJia times the coefficient for its quality, rounded.
            currentExp += (int)System.Math.Round( di2.shenJia * jmxs.xiShu);
        }

        //魂魄经验
        foreach (KeyValuePair<int, int> hp in selectHp)
        {
            DiZiData di2 = DiZiCofigData.getSelf().dataDic[hp.Key];
            JingMaiXiShuData jmxs = JingMaiXiShuConfigData.getSelf().data[di2.quality];
            // The HunPo value is rounded once per item, then multiplied by how many were picked.
            currentExp += (int)System.Math.Round(di2.shenJia * jmxs.hpXiShu) * hp.Value;
        }
        //扣除满级部分
        int sum = 0;
        // Walks up the levels from nowLv, adding each level's requirement until the total exceeds
        // the available experience. Example: shengjiExp 5, stored level 2, total experience 150.
        // Level 2 needs 100 (sum 100, not above 150), level 3 needs 150 (sum 250, above), so
        // cuntrance is 150 - 100 = 50 and nowLv ends at 3. Because the test is strictly greater,
        // an exact total of 100 also reaches level 3, with 0 left over.
        while (true)
        {
            int exp = GetNexExp(nowLv++);
            sum += exp;
            if (sum > currentExp)
            {
                cuntrance = currentExp - (sum - exp);
                // nowLv++ has already moved past the level that could not be completed, so this
                // steps back to it.
                nowLv--;
                break;
            }
        }

        string[] strs = xw.shuxing.Split(':');
        ShuXingJianSuoData attr = ShuXingJianSuoConfigData.getSelf().data[strs[0]];
        float value = System.Convert.ToSingle(strs[1]) * nowLv;

        Transform info = transform.Find("info");
        info.Find("LabelName").GetComponent<UILabel>().text = "" + KindUtil.getQualityColor(xw.pinZhi) + xw.name;
        info.Find("Label3").GetComponent<UILabel>().text = "" + nowLv;
        info.Find("Label6").GetComponent<UILabel>().text = attr.show + "+" + (attr.isPer ? value * 100 + "%" : value + "");

        // Label7 shows the bonus at the next level for comparison.
        value = System.Convert.ToSingle(strs[1]) * (nowLv + 1);
        info.Find("Label7").GetComponent<UILabel>().text = attr.show + "+" + (attr.isPer ? value*100 + "%" : value+"");

        //经验信息
        int currentMaxExp = xw.shengjiExp*10 * nowLv;
        info.Find("Label10").GetComponent<UILabel>().text = "" + cuntrance + "/" + currentMaxExp;
        //经验条
        transform.Find("Progress Bar").GetComponent<UISlider>().sliderValue = (float)cuntrance / (float)currentMaxExp;

        transform.Find("GameObject/Label").GetComponent<UILabel>().text = "" + (nowLv+1);
        transform.Find("Sprite (18)").GetComponent<UISprite>().spriteName = KindUtil.getQualitySpriteName(xw.pinZhi);
    }

    //获得升级所需的经验
    private int GetNexExp(int lv)
    {
        // The requirement to leave level lv is linear, shengjiExp * 10 * lv, so level 0 needs
        // nothing.
        int Exp = 0;
        XueWeiData xw = XueWeiConfigData.getSelf().dataDic[currentJingMai.id];
        Exp = xw.shengjiExp * 10 * lv;
        return Exp;
    }

    //初始化弟子列表
    private void InitDizi(HeroPlayerInfoVO dz, Transform t)
    {
        DiZiData di = DiZiCofigData.getSelf().dataDic[dz.showId];
        t.Find("name").GetComponent<UILabel>().text = KindUtil.getQualityColor(di.quality) + di.name;
        // Quality above 1 gets a white outline, otherwise black.
        if (di.quality > 1)
        {
            t.Find("name").GetComponent<UILabel>().effectColor = Color.white;
        }
        else
        {
            t.Find("name").GetComponent<UILabel>().effectColor = Color.black;
        }
        SetUISprite(t.Find("pinzhi"), di.quality);
        // Quality above 4 shows a badge. Qualities 5 and 6 set its sprite, and higher qualities
        // keep the prefab's sprite.
        if (di.quality > 4)
        {
            t.Find("biaozhi").gameObject.SetActive(true);
            if (di.quality == 5)
            {
                t.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
            }
            else if (di.quality == 6)
            {
                t.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
            }
        }
        else
        {
            t.Find("biaozhi").gameObject.SetActive(false); 
        }
        // The portrait is loaded from role/showId/showId_touxiang under Resources.
        t.Find("show").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("role/" + di.showId + "/" + di.showId + "_touxiang");
    }

    //初始化魂魄列表
    private void InitHunPo(HunPoInfoVO hp, Transform t)
    {
        DiZiData di = DiZiCofigData.getSelf().dataDic[hp.id];
        t.Find("name").GetComponent<UILabel>().text = KindUtil.getQualityColor(di.quality) + di.name;
        if (di.quality > 1)
        {
            t.Find("name").GetComponent<UILabel>().effectColor = Color.white;
        }
        else
        {
            t.Find("name").GetComponent<UILabel>().effectColor = Color.black;
        }
        SetUISprite(t.Find("pinzhi"), di.quality);

        if (di.quality > 4)
        {
            t.Find("biaozhi").gameObject.SetActive(true);
            if (di.quality == 5)
            {
                t.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
            }
            else if (di.quality == 6)
            {
                t.Find("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
            }
        }
        else
        {
            t.Find("biaozhi").gameObject.SetActive(false);
        }

        t.Find("show").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("role/" + di.showId + "/" + di.showId + "_touxiang");

        // Shows the owned count. ClickHunPo and ChongZhi treat this label text as the remaining
        // count.
        t.Find("GameObject/Label").GetComponent<UILabel>().text = "" + hp.num;
    }

    //关闭界面
    private void Close()
    {
        // Destroys this UI and returns to the main UI without re-showing the JingMai page.
        Destroy(this.gameObject);
        GUIManage.Instance.showMainUI();
    }

    //返回到弟子经脉页面
    private void Back()
    {
        // Re-shows the JingMai page, then destroys this UI and removes it from the GUIManage list.
        DiZiAboutControl.Instance.IsShow(true);
        Destroy(this.gameObject);
        GUIManage.Instance.removeUIFromList(this.gameObject);
    }

    //重置选择经验的列表
    private void ChongZhi()
    {
        //恢复弟子经验的数值
        Transform dzList = this.transform.Find("DraggablePanel1/UIGrid");
        for (int i = 0; i < dzList.childCount; i++)
        {
            Transform dz = dzList.GetChild(i);
            // A disabled button marks a disciple that was picked, so it is turned back to white
            // and made clickable.
            if (dz.GetComponent<UIButtonMessage>().enabled == false)
            {
                dz.Find("show").GetComponent<UITexture>().color = Color.white;
                dz.GetComponent<UIButtonMessage>().enabled = true;
            }
        }

        //恢复魂魄的数值
        Transform hpList = this.transform.Find("DraggablePanel2/UIGrid");
        for (int i = 0; i < hpList.childCount; i++)
        {
            Transform hp = hpList.GetChild(i);
            int index = System.Convert.ToInt32(hp.name.Split('_')[1]);
            // Reads the displayed remaining count before restoring it; zero means ClickHunPo
            // greyed the item out.
            int num = System.Convert.ToInt32(hp.Find("GameObject/Label").GetComponent<UILabel>().text);
            if (num <= 0)
            {
                hp.Find("show").GetComponent<UITexture>().color = Color.white;
                hp.GetComponent<UIButtonMessage>().enabled = true;
            }
            // Restores the count from the owned HunPo data.
            hp.Find("GameObject/Label").GetComponent<UILabel>().text = "" + KindUtil.GetHeroInfo().hunPoList[index].num;
        }

        // Clears both selections, then ChangeInfo recomputes the preview from the stored slot
        // alone.
        this.selectHero.Clear();
        this.selectHp.Clear();
        ChangeInfo();
    }

    //发送提升请求
    private void SendShengJi()
    {
        DebugForGame.Log("SendShengJi");
        //如果没有选择任何东西
        if (selectHero.Count == 0 && selectHp.Count == 0)
        {
            // With nothing selected, a message is shown and nothing is sent.
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.MeiFangLuDiZiHuoHunPo));
        }
        else
        {
            Dictionary dict = new Dictionary();
            // The hero comes from DiZiAboutControl. The dictionary holds references to selectHero
            // and selectHp themselves, not copies.
            dict["target"] = DiZiAboutControl.Instance.CurrentDiZiInfo;
            dict["diziList"] = selectHero;
            dict["hunpoList"] = selectHp;
            dict["targetLoc"] = currentJingMai.loc;

            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("JINGMAI_SHENGJI", dict);
            // Returns to the JingMai page right after sending, which destroys this UI.
            this.Back();
        }
    }

    private void ClickDiZi(GameObject target)
    {
        // Picks are refused once the preview level in info/Label3 is 35 or more.
        if (checkUpLevel() == false)
        {
            return;
        }
        int index = System.Convert.ToInt32(target.name.Split('_')[1]);
        // A disciple can be added only once; its button is also disabled below.
        if (selectHero.Contains(KindUtil.GetHeroInfo().diZiList[index]) == false)
        {
            selectHero.Add(KindUtil.GetHeroInfo().diZiList[index]);
            UITexture tureText = target.transform.Find("show").GetComponent<UITexture>();
            tureText.color = Color.gray;
            tureText.enabled = false;
            tureText.enabled = true;
            target.transform.GetComponent<UIButtonMessage>().enabled = false;
            ChangeInfo();
            StartCoroutine(guideCheck());
        }
    }

    //检查是否已达经脉等级上限
    private bool checkUpLevel()
    {
        //经脉等级35级上限
        string lv = this.transform.Find("info/Label3").GetComponent<UILabel>().text;
        // The cap is checked against the previewed level text. That level includes experience from
        // items already picked, not just the stored level.
        if (System.Convert.ToInt32(lv) >= 35)
        {
            SystemInfoControl.Instance.ShowInfo("经脉最高等级为35级");
            return false;
        }
        return true;
    }

    private void ClickHunPo(GameObject target)
    {
        if (checkUpLevel() == false)
        {
            return;
        }
        int index = System.Convert.ToInt32(target.name.Split('_')[1]);
        UILabel num = target.transform.Find("GameObject/Label").GetComponent<UILabel>();
        // The label text is the remaining count. Each click consumes one and records it in
        // selectHp under the item key.
        int value = System.Convert.ToInt32(num.text);
        if (value > 0)
        {
            if (selectHp.ContainsKey(index))
            {
                selectHp[index]++;
            }
            else
            {
                selectHp.Add(index, 1);
            }
            num.text = "" + (--value);
            // When the last one is taken, the item is greyed out and its button disabled until
            // ChongZhi.
            if (value <= 0)
            {
                UITexture tureText = target.transform.Find("show").GetComponent<UITexture>();
                tureText.color = Color.gray;
                tureText.enabled = false;
                tureText.enabled = true;
                target.transform.GetComponent<UIButtonMessage>().enabled = false;
            }
            ChangeInfo();
            StartCoroutine(guideCheck());
        }
    }

    private void SetUISprite(Transform trans, int quality)
    {
        string pinzhi = string.Empty;
        // Maps quality to a sprite name. Qualities 0 and 1 share one sprite, and any quality
        // outside 0 to 4 gets an empty name.
        switch (quality)
        {
            case 0:
            case 1:
                pinzhi = "17";
                break;
            case 2:
                pinzhi = "19";
                break;
            case 3:
                pinzhi = "18";
                break;
            case 4:
                pinzhi = "16";
                break;
        }
        trans.GetComponent<UISprite>().spriteName = pinzhi;
    }
}
