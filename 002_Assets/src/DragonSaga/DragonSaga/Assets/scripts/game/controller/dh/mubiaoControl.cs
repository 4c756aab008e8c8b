/*
 * Shows a scrollable row of slots, one for each entry in a MuBiaoInfoVO, and a detail area for the
 * selected entry with its sub-goals, rewards and a claim button. UpdateData creates or reuses the
 * slots, selects the last open entry, fills the detail area through setXiaomubiao and scrolls the
 * drag panel so that slot can be seen. Slot clicks go to ShowInfo, which reverses the old
 * selection's tween, plays the new one forward and refills the details. The claim button goes to
 * GetAward, and UpdateAward resets the button and requests the data again.
 */
using UnityEngine;
using System.Collections.Generic;
using game.facade;

/// <summary>
/// 大目标控制类，可转移至xml配置
/// </summary>
public class mubiaoControl : GUIControl
{
    /// <summary>
    /// Set in Awake, so Instance is null until an instance has woken and then refers to the most
    /// recently woken one.
    /// </summary>
    static mubiaoControl mubiao;
    public static mubiaoControl Instance
    {
        get { return mubiao; }
    }
    void Awake()
    {
        mubiao = this;
    }

    int selectIndex = 0;//当前UI显示的页码
    /// <summary>
    /// The slot whose tween was last played forward; ShowInfo compares its name with the clicked
    /// slot's name to ignore repeat clicks.
    /// </summary>
    GameObject currentSlot = null;
    MuBiaoInfoVO mubiaoinfo;
    public Transform uiGrid;

    protected override void InitData()
    {

    }

    /// <summary>
    /// Expects the MuBiaoInfoVO under the key "vo"; any other type fails the cast.
    /// </summary>
    public void InitAndData(game.util.Dictionary data)
    {
        UpdateData((MuBiaoInfoVO)data["vo"]);
    }

    /// <summary>
    /// 更改布阵界面随滑轮变化显示正确坐标
    /// </summary>
    /// <param name="v"></param>
    public override void UpdateData(params System.Object[] v)
    {
        // Passed to setXiaomubiao if no entry is open; otherwise it is overwritten and ends as the
        // last open entry.
        damubiaoVO shangci=new damubiaoVO();
         mubiaoinfo = (MuBiaoInfoVO)v[0];
        float Posx = 0;
        float size = uiGrid.GetComponent<UIGrid>().cellWidth;
        for (int i = 0; i < mubiaoinfo.damubiaoNum; i++)
        {
            damubiaoVO damubiao = mubiaoinfo.damubiaoInfo[i];
            // Slots are found by name, so repeated calls reuse existing children and only
            // instantiate the missing ones.
            Transform slot = uiGrid.Find("MubiaoSlot" + i);
            if (slot==null)
            {
                slot = ((GameObject)Instantiate(Resources.Load("UI/element/MubiaoSlot"))).transform;
                slot.parent = uiGrid;
                slot.localPosition = -Vector3.forward;
                slot.localScale = Vector3.one;
                slot.name = "MubiaoSlot" + i;
            }
            slot.GetComponent<GUIItem>().GameProperty = damubiao;
            UIButtonMessage msg = slot.GetComponent<UIButtonMessage>();
            msg.target = gameObject;
            msg.functionName = "ShowInfo";
            TweenPosition tweener = slot.transform.GetComponent<TweenPosition>();
            // Each slot tweens at a fixed x that grows by one cell each time: with a cell width of
            // 100 the slots sit at 0, 100, 200 and so on.
            tweener.from.x = Posx;
            tweener.to.x = Posx;
            Posx += size;
            UITools.SetUILabel(slot.Find("Label"), "第" + UITools.GetBigInt(i + 1) + "卷");
            damubiaoData damudata = damubiaoConfigData.getSelf().getdamubiaoData(damubiao.id);
            UITools.SetUILabel(slot.Find("Name"), damudata.name);
            // Later open entries overwrite earlier ones, so selectIndex, currentSlot and shangci
            // all end at the last open entry; closed entries keep their dark overlay.
            if (damubiao.isOpen)
            {
                selectIndex = i;
                slot.GetComponent<UIButtonTween>().enabled = true;
                slot.Find("heian").gameObject.SetActive(false);
                currentSlot = slot.gameObject;
                shangci = damubiao;
            }
        }
        setXiaomubiao(shangci);
        // currentSlot is used without a check here, so it must have been set by an open entry in
        // this call or by an earlier call.
        currentSlot.GetComponent<UIButtonTween>().playDirection = AnimationOrTween.Direction.Forward;
        currentSlot.GetComponent<UIButtonTween>().Play(true);
        UIGrid Grid = uiGrid.GetComponent<UIGrid>();
        Transform panel = transform.Find("DragPanel");
        UIPanel Panel = panel.GetComponent<UIPanel>();
        Vector4 clipregion = Panel.clipRange;
        // The clip width is scaled from a 960-wide layout to the screen width and stored in the
        // clip range's w component; a 480 clip on a 1280-pixel screen gives 640.
        float scale = (clipregion.z / 960) * Screen.width;//将改变后的scale从unity坐标转换为手机坐标
        int Index = selectIndex + 1;
        // This is the selected slot's right edge minus the visible width. With cellWidth 150, clip
        // width 600 and selectIndex 4, length is 5*150-600 = 150, so the panel moves 150 left and
        // the clip moves 150 right. A value of zero or less keeps the old clip x.
        float length = Index * Grid.cellWidth - clipregion.z;//结果分两种（超过一半时和不足一半时）
        // Dragging is enabled only when seven cells are wider than the clip region.
        float lenend = (7 * Grid.cellWidth - clipregion.z);//拖动面板长度
        panel.GetComponent<UIDraggablePanel>().enabled = lenend > 0 ? true : false;
        if (length > 0)
        {
            panel.localPosition = new Vector3(-length, panel.localPosition.y, panel.localPosition.z);
        }
        else
            length = clipregion.x;
        Panel.clipRange = new Vector4(length, clipregion.y, clipregion.z, scale);
        Grid.repositionNow = true;
        uiGrid.GetComponent<UIGrid>().repositionNow = true;
    }
    private void ShowInfo(GameObject obj)
    {
        
        if (currentSlot != null && currentSlot.name == obj.name)
            return;
        damubiaoVO damuBiao = (damubiaoVO)obj.GetComponent<GUIItem>().GameProperty;
        if (damuBiao.isOpen)
        {
            if (currentSlot != null)
            {
                  UIButtonTween temp = currentSlot.GetComponent<UIButtonTween>();
                    // A tween is played only if it is not already set to the wanted direction, so
                    // the old slot reverses once and the new one plays forward once.
                    if (temp.playDirection != AnimationOrTween.Direction.Reverse)
                    {
                        currentSlot.GetComponent<UIButtonTween>().playDirection = AnimationOrTween.Direction.Reverse;
                        currentSlot.GetComponent<UIButtonTween>().Play(true);
                    }
            }
            currentSlot = obj;
            UIButtonTween tmp = currentSlot.GetComponent<UIButtonTween>();
            if (tmp.playDirection != AnimationOrTween.Direction.Forward)
            {
                currentSlot.GetComponent<UIButtonTween>().playDirection = AnimationOrTween.Direction.Forward;
                currentSlot.GetComponent<UIButtonTween>().Play(true);
            }
            setXiaomubiao(damuBiao);
        }
        else
        {
            SystemInfoControl.Instance.ShowInfo("此卷未开启！");
        }
    }
    /// <summary>
    /// 设置小目标（服务端提供需要的数据）
    /// </summary>
    /// <param name="damubiao"></param>
    private void setXiaomubiao(damubiaoVO damubiao)
    {
        damubiaoData damudata = damubiaoConfigData.getSelf().getdamubiaoData(damubiao.id);
        string[] jiangli = damudata.jiangli;
        UITools.SetUILabel(transform.Find("des"), damudata.desc);
        // The button is wired to GetAward with this entry's id only when the entry is done and its
        // reward has not been taken. Otherwise it shows the inactive background and keeps its old
        // message settings.
        if (!damubiao.isDone || damubiao.isGet)
        {
            transform.Find("ButtonGet/Background1").gameObject.SetActive(false);
            transform.Find("ButtonGet/Background2").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("ButtonGet/Background1").gameObject.SetActive(true);
            transform.Find("ButtonGet/Background2").gameObject.SetActive(false);
            UIButtonMessage msg = transform.Find("ButtonGet").GetComponent<UIButtonMessage>();
            msg.target = gameObject;
            msg.functionName = "GetAward";
            game.util.Dictionary dic = new game.util.Dictionary();
            dic["id"] = damubiao.id;
            msg.data = dic;
        }
        // Sub-goal rows and reward slots share the index i, so jiangli needs at least
        // xiaomubiaoNum entries.
        for (int i = 0; i < damubiao.xiaomubiaoNum; i++)
        {
            xiaomubiaoVO vo = damubiao.xiaomubiaoInfo[i];
            xiaomubiaoData xmbdata = xiaomubiaoConfigData.getSelf().getxiaomubiaoData(vo.id);
            Transform slot = transform.Find("xiaomubiao" + i);
            UITools.SetUILabel(slot.Find("Label"), (i + 1) + "." + xmbdata.desc);
            if (vo.isDone)
            {
                slot.Find("Done").gameObject.SetActive(true);
            }
            else
            {
                slot.Find("Done").gameObject.SetActive(false);
            }
            Transform jl = transform.Find("Slot" + i);
            // Each reward string is split on '_' and needs two integer parts. For "3_500" the
            // helper gets 500 before 3, and the SetUISprite delegate maps a quality to a frame
            // sprite.
            string[] thisitemdata = jiangli[i].Split('_');
            UITools.setSoltHelper(jl, jl.Find("name"), jl.Find("pinzhi"), SetUISprite, jl.Find("show"), jl.Find("num"), int.Parse(thisitemdata[1]), int.Parse(thisitemdata[0]), jl.Find("hunpo"));
        }
    }

    /// <summary>
    /// 领取成就目标奖励
    /// </summary>
    /// <param name="data"></param>
    private void GetAward(game.util.Dictionary data)
    {
        int id = (int)data["id"];
        // Only the request is sent here, with the loading overlay shown; the button look is
        // changed in UpdateAward.
        PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification("GET_MUBIAOAWARD",id);
        Loading.Instance.isLoading(true);
    }

    public void UpdateAward()
    {
        SystemInfoControl.Instance.ShowInfo("奖励领取成功！");
        // Switches the claim button to its inactive look, then requests the goal data again with
        // the loading overlay shown.
        transform.Find("ButtonGet/Background1").gameObject.SetActive(false);
        transform.Find("ButtonGet/Background2").gameObject.SetActive(true);
        PureMVC.Patterns.Facade.GetInstance(game.facade.GameFacade.NET_FACADE).SendNotification("GET_MUBIAODATA");
        Loading.Instance.isLoading(true);
    }
    private string SetUISprite(int quality)
    {
        string s = string.Empty;
        // Qualities 0 and 1 share a sprite; any value outside 0 to 4 returns an empty name.
        switch (quality)
        {
            case 0:
            case 1:
                s = "17";
                break;
            case 2:
                s = "19";
                break;
            case 3:
                s = "18";
                break;
            case 4:
                s = "16";
                break;
        }

        return s;
    }

    }
