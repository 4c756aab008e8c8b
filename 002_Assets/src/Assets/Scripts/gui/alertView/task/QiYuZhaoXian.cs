/*
 * Shows a recruitment roster with a refresh countdown and a scrollable grid of disciple portraits.
 * Enabling the view sends network command 2, plus command 1 when a reload was flagged. Replies
 * arrive through ZhaoXianMeDiator.ZhaoXianMeatorEvent, which Start subscribes to UpdateAndData and
 * OnDestroy unsubscribes. UpdateAndData merges each reply into the cached zhaoXianClent according
 * to its XiaoMoKuai code, restarting the per-second countdown and rebuilding the grid when needed.
 * Grid cells are reused by name and send clicks back to ShowTipsDiZi, which opens the disciple
 * tips panel.
 */
using game.facade.net;
using UnityEngine;

public class QiYuZhaoXian : UIControl
{
    /// <summary>
    /// Cached server state; null until the first reply, after which partial replies are merged into
    /// it.
    /// </summary>
    ZhaoXianClent zhaoXianClent;
    /// <summary>
    /// Seconds left on the roster refresh countdown, never below zero.
    /// </summary>
    int time;
    private void OnEnable()
    {
        base.OnEnable();
        // ChanageUI sets this flag so that re-enabling after switching screens also reloads the
        // full data with command 1. The flag is cleared first so the reload happens once.
        if (isEnableUpdate)
        {
            isEnableUpdate = false;
            UpdateData();
        }
        Loading.Instance.isLoading(true);

        // Command 2 is sent on every enable, whether or not a full reload was requested.
        NetFacade.GetInstance().SendNotification("ZhaoXian", new ZhaoXianCommandNetwork(2));
    }
    private void OnDisable()
    {
        base.OnDisable();
    }

    private void Start()
    {
        ZhaoXianMeDiator.ZhaoXianMeatorEvent += UpdateAndData;
    }

    private void OnDestroy()
    {
        ZhaoXianMeDiator.ZhaoXianMeatorEvent -= UpdateAndData;
    }

    protected override void InitData()
    {
        if (zhaoXianClent == null)
            UpdateData();
    }

    protected override void InitAndData(object data)
    {

    }

    public override void UpdateData()
    {
        Loading.Instance.isLoading(true);
        NetFacade.GetInstance().SendNotification("ZhaoXian", new ZhaoXianCommandNetwork(1));
    }

    public override void UpdateAndData(params object[] data)
    {
        if (data != null && data[0] is ZhaoXianClent)
        {
            ZhaoXianClent serverClent = data[0] as ZhaoXianClent;
            // The first reply is kept whole whatever its code, so the field copies below always
            // have an object to write into.
            if (zhaoXianClent == null)
            {
                zhaoXianClent = serverClent;
            }

            switch (serverClent.XiaoMoKuai)
            {
                // Codes 1 and 6 replace the whole cached state, restart the countdown and rebuild
                // the grid. Code 2 copies only the two countdown values. Code 3 copies the refresh
                // flag and takes the new roster only when that flag is true. Codes 4 and 5 each
                // copy a single field without touching the UI.
                case 1:
                    {
                        zhaoXianClent = serverClent;
                        zhaoXianLieSXDJS(zhaoXianClent.zhaoXianLieBianSXDJS);
                        InitUI();
                    }
                    break;
                case 2:
                    {
                        zhaoXianClent.zhaoXianLieBianSXDJS = serverClent.zhaoXianLieBianSXDJS;
                        zhaoXianClent.zhaoXianWuPinSXDJS = serverClent.zhaoXianWuPinSXDJS;
                        zhaoXianLieSXDJS(zhaoXianClent.zhaoXianLieBianSXDJS);
                    }
                    break;
                case 3:
                    {
                        zhaoXianClent.isShuaxinLieBian = serverClent.isShuaxinLieBian;
                        if (zhaoXianClent.isShuaxinLieBian)
                        {  
                            zhaoXianClent.zhaoXianBangDanClent = serverClent.zhaoXianBangDanClent;      
                        }
                    }
                    break;
                case 4:
                    {
                        zhaoXianClent.zhaoXianSucced = serverClent.zhaoXianSucced;
                    }
                    break;
                case 5:
                    {
                        zhaoXianClent.huoDongBangDanClent = serverClent.huoDongBangDanClent;
                    }
                    break;
                case 6:
                    { 
                        zhaoXianClent = serverClent;
                        zhaoXianLieSXDJS(zhaoXianClent.zhaoXianLieBianSXDJS);
                        InitUI();
                    }
                    break;
            }
        }
    }

    protected override void InitUI()
    {
        // Logs and stops when no data has arrived, because zhaoXianLiebian dereferences
        // zhaoXianClent without a check.
        if (zhaoXianClent == null)
        {
            Debug.LogError("InitUI ZhaoXianClent Null ");
            return;
        }
        zhaoXianLiebian();
    }

    protected override void InitAndDataUI(params object[] data)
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
        if (isEnable)
            SystemInfoControl.Instance.ShowInfo(data);
    }

    public override void Close()
    {
    }

    public override void Return()
    {
    }

    public void ChanageUI()
    {
        // Marks that the next OnEnable must also request the full data, then switches to the other
        // screen.
        isEnableUpdate = true;
        GUIManage.Instance.RequestFirstUI3("ZhaoXIanUI", null, Vector3.zero, null, false, false, true);
    }

    void zhaoXianLieSXDJS(int timef)
    {
        time = timef;
        // Negative server values are clamped to zero before display.
        if (time < 0)
            time = 0;

        zhaoXianLieSXDJSUI(time);
        // The guard keeps a single repeating timer, so later refreshes only reset the value; the
        // timer keeps ticking once the count reaches zero.
        if (!IsInvoking("daoJiShi"))
        {
            InvokeRepeating("daoJiShi", 1, 1);
        }
    }

    void zhaoXianLieSXDJSUI(int time)
    {
        UITools.SetUILabel(transform.FindChild("Fond/LabelTimeValue"), getTime(time));
    }

    void daoJiShi()
    {
        time--;
        if (time <= 0)
            time = 0;

        zhaoXianLieSXDJSUI(time);

    }

    string getTime(int time)
    {
        // Example: 3725 seconds gives 1 hour with 125 left, then 2 minutes and 5 seconds, shown as
        // "01:02:05". Each part is zero-padded to two digits, but hours of 100 or more print in
        // full.
        int hour = time / 3600;
        int t = time % 3600;
        int min = t / 60;
        int second = t % 60;
        return (hour < 10 ? "0" + hour : hour.ToString()) + ":" + (min < 10 ? "0" + min : min.ToString()) + ":" + (second < 10 ? "0" + second : second.ToString());
    }

    void zhaoXianLiebian()
    {

        GameObject gameInfo = Resources.Load("UI/Tips/TipsDiziHuoInfo") as GameObject;
        if (gameInfo == null)
        {
            Debug.LogError("zhaoXian infoUI  Null Null");
            return;
        }

        // The event roster takes precedence whenever the event is open and has at least one id.
        // Otherwise the regular roster is shown, and nothing is built if that roster is missing or
        // empty.
        if (zhaoXianClent.huoDongBangDanClent != null && zhaoXianClent.huoDongBangDanClent.isHuoDongOpen && zhaoXianClent.huoDongBangDanClent.idsLen > 0)
        {
            Transform UiGrid = transform.FindChild("DragPanel/UIGrid");
            Transform current;
            for (int i = 0, j = zhaoXianClent.huoDongBangDanClent.idsLen; i < j; i++)
            {
                // Cells are looked up by their index-based name and reused. A cell is created from
                // the prefab and wired to call ShowTipsDiZi on this object only when that name is
                // not found.
                current = UiGrid.FindChild("TipsDiziHuoInfo_" + i);
                if (current == null)
                {
                    current = (Instantiate(gameInfo) as GameObject).transform;
                    current.parent = UiGrid;
                    current.localScale = Vector3.one;
                    current.localPosition = Vector3.zero;
                    current.name = "TipsDiziHuoInfo_" + i;
                    current.GetComponent<UIButtonMessage>().target = this.gameObject;
                    current.GetComponent<UIButtonMessage>().functionName = "ShowTipsDiZi";
                }
                // The disciple id is stored on the cell so ShowTipsDiZi can read it back on click.
                current.GetComponent<GUIItem>().GameProperty = zhaoXianClent.huoDongBangDanClent.ids[i];
                zhaoXianLiebianItem(current, zhaoXianClent.huoDongBangDanClent.ids[i]);
            }
            // Reposition lays the cells out after the loop, then the scroll panel is pulled back
            // inside its bounds.
            UiGrid.GetComponent<UIGrid>().Reposition();
            transform.FindChild("DragPanel").GetComponent<UIDraggablePanel>().RestrictWithinBounds(true);
        }
        else
        {
            if (zhaoXianClent.zhaoXianBangDanClent == null || zhaoXianClent.zhaoXianBangDanClent.idsLen == 0)
            {
                Debug.LogError("zhaoXianBangDanClent Null Null");
                return;
            }
            Transform UiGrid = transform.FindChild("DragPanel/UIGrid");
            Transform current;
            for (int i = 0, j = zhaoXianClent.zhaoXianBangDanClent.idsLen; i < j; i++)
            {
                current = UiGrid.FindChild("TipsDiziHuoInfo_" + i);
                if (current == null)
                {
                    current = (Instantiate(gameInfo) as GameObject).transform;
                    current.parent = UiGrid;
                    current.localScale = Vector3.one;
                    current.localPosition = Vector3.zero;
                    current.name = "TipsDiziHuoInfo_" + i;
                    current.GetComponent<UIButtonMessage>().target = this.gameObject;
                    current.GetComponent<UIButtonMessage>().functionName = "ShowTipsDiZi";
                }
                current.GetComponent<GUIItem>().GameProperty = zhaoXianClent.zhaoXianBangDanClent.ids[i];
                zhaoXianLiebianItem(current, zhaoXianClent.zhaoXianBangDanClent.ids[i]);
            }
            UiGrid.GetComponent<UIGrid>().Reposition();
            transform.FindChild("DragPanel").GetComponent<UIDraggablePanel>().RestrictWithinBounds(true);
        }

    }

    void zhaoXianLiebianItem(Transform trans, int id)
    {

        // A cell is filled only when both the recruitment config entry and the disciple data exist
        // for the id; otherwise it keeps whatever it showed before.
        if (ZhaoXianKaChiConfigData.getSelf().getZhaoXianKaChi(id) != null && getDiZiData(id)!=null)
        {
            UITools.SetUILabel3(trans.FindChild("NameLabel"), ZhaoXianKaChiConfigData.getSelf().getZhaoXianKaChi(id).name, getDiZiData(id).quality);
            UITools.SetUISprite4(trans.FindChild("PinjI"), getDiZiData(id).quality);
            // Quality above 4 shows the badge, and qualities 5 and 6 each pick their own sprite.
            // Higher qualities keep the badge's existing sprite.
            if (getDiZiData(id).quality > 4)
            {
                trans.FindChild("biaozhi").gameObject.SetActive(true);

                if (getDiZiData(id).quality == 5)
                {
                    trans.FindChild("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang7";
                }
                else if (getDiZiData(id).quality == 6)
                {
                    trans.FindChild("biaozhi/zi").GetComponent<UISprite>().spriteName = "taozhuang5";
                }
            }
            else
            {
                trans.FindChild("biaozhi").gameObject.SetActive(false);
            }          
            // The portrait path is built from showId; for example, showId 12 loads
            // "role/12/12_touxiang".
            UITools.SetUITexture(trans.FindChild("Texture"), "role/" + getDiZiData(id).showId + "/" + getDiZiData(id).showId + "_touxiang");
        }
    }

    DiZiData getDiZiData(int id)
    {
        // Returns null when the config table is not loaded or lacks the id.
        if (DiZiCofigData.getSelf().dataDic == null || !DiZiCofigData.getSelf().dataDic.ContainsKey(id)) return null;
        return DiZiCofigData.getSelf().dataDic[id];
    }

    void ShowTipsDiZi(GameObject go)
    {      
        // GameProperty must hold a boxed int id, as set in zhaoXianLiebian; anything else is
        // ignored.
        if (go.GetComponent<GUIItem>() != null && go.GetComponent<GUIItem>().GameProperty != null && go.GetComponent<GUIItem>().GameProperty is int)
        {
            DiZiData dizi = getDiZiData((int)go.GetComponent<GUIItem>().GameProperty);          
            if (dizi != null)
            {
                // The tips panel is requested before TipsDiZi.instance is used to fill it.
                GUIManage.Instance.RequestFirstUI3("WuLinPu/TipsDiZi", null, new Vector3(0, 0, -60), null, false, false, false);
                TipsDiZi.instance.diZiTips(dizi);
            }
        }
    }
}
