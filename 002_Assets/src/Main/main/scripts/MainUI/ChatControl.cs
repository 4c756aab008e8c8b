/*
 * Runs a chat window that keeps recent messages in a static cache shared by every instance and
 * draws them into a fixed pool of 30 row objects. The static ChatInit and chatFrush take server
 * data and guard the cache with the dataLock flag. They trim the cache to 30 through checkTheMount
 * and, if the window is open, redraw it through show. InitData requests the initial batch once per
 * session and otherwise redraws from the cache. AddChater scrolls the rows up by one per message,
 * and FaYan sends typed text after masking and length checks. An unsent draft survives closing
 * through TempText.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using PureMVC.Patterns;
using game.facade;
using System.Linq;
using System;
public class ChatControl : GUIControl
{
    /// <summary>
    /// Serves as both the number of ChatItem_ rows in the grid and the cap on cached messages;
    /// InitData expects rows ChatItem_0 to ChatItem_29 to exist.
    /// </summary>
    private const int maxMount = 30;

    /// <summary>
    /// Goods id whose count show writes into DaoJuMount.
    /// </summary>
    private const int daoJuID = 11000022;


    public UILabel inputLabel;

    public UIInput input;

    public UILabel DaoJuMount;

    public UIScrollBar scrollbar;



    public static ChatControl instance = null;

    /// <summary>
    /// Static, so it stays set after the window closes and only the first InitData sends CHAT_INIT.
    /// </summary>
    static bool HadInit = false;
    static bool HadRegister = false;

    //cache前的list
    static LinkedList<chater> chatList = new LinkedList<chater>();

    //输入框里的字
    static string TempText = string.Empty;

    /// <summary>
    /// Skips restoring TempText on the first InitData only.
    /// </summary>
    static bool thisISFirstTime = true;

    List<GameObject> listView = new List<GameObject>();

    /// <summary>
    /// True means the cache is free; ChatInit and chatFrush clear it while they edit the cache, and
    /// checkTheMount sets it back.
    /// </summary>
    static bool dataLock = true;
    protected override void InitData()
    {
        // Only the first window becomes instance, and the static handlers draw into it.
        if (instance == null)
        {
            instance = this;
        }

        Transform listGrid = transform.Find("DraggablePanel/UIGrid");
        listView.Clear();
        for (int i = 0; i < maxMount; i++)
        {
            listView.Add(listGrid.Find("ChatItem_" + i).gameObject);
            listView[i].SetActive(false);
        }
        Debug.LogError("现在listview 的数量是" + listView.Count);
        input.selected = true;
        if (thisISFirstTime)
        {
            
            thisISFirstTime = false;
        }
        else
        {
            inputLabel.text = TempText;
        }
        
        if (!HadInit)//如果没有初始化过说明是第一次进聊天窗口，需要请求初始化
        {
            Debug.LogError("开始初始化聊天窗口");
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("CHAT_INIT");
            HadInit = true;
           
        }
        else
        {
            // Later openings rebuild all rows from the cached messages without asking the server.
            show(true, null);
        }


    }

    //初始化刷新
    void show(bool init, chater _chater)
    {
        // Does nothing while the window is inactive; the cache is redrawn on the next InitData.
        if (instance != null && instance.gameObject.activeSelf) {
            game.model.vo.HeroPlayer.SchoolInfoVO roleVO = KindUtil.GetHeroInfo();
            int DaoJuCount = 0;
            if (roleVO.goodsList != null)
            {
                foreach (KeyValuePair<int, game.model.vo.goods.GoodsVO> it in roleVO.goodsList)
                {
                    // If several goods entries share the id, the last one's num wins.
                    if (it.Value.id == daoJuID)
                    {
                        DaoJuCount = it.Value.num;
                    }
                }
            }
            if (DaoJuMount != null)
            {
                DaoJuMount.text = DaoJuCount.ToString();
            }


            Transform listGrid = transform.Find("DraggablePanel/UIGrid");
            var draggablePanel = transform.Find("DraggablePanel").GetComponent<UIDraggablePanel>();
            List<chater> chaters = chatList.ToList<chater>();
            int mcount = chaters.Count();
            if (init)
            {
                Debug.LogError("开始初始化聊天窗口>>>" + chaters.Count());
                // Pushes every cached message through the 30 rows in order, so the newest ones end
                // in the last rows; e.g. 12 messages fill rows 18 to 29.
                for (int i = 0; i < mcount; i++)
                {
                    AddChater(chaters[i], true);
                }
                listGrid.GetComponent<UIGrid>().Reposition();
                // With more than 7 messages the view is set to the bottom now and set again 0.1 s
                // later through SetDragAmount.
                if (chaters.Count() > 7)
                {
                    draggablePanel.verticalScrollBar.scrollValue = 1;
                }

                DelayManager.instance.delayToFunction(0.1f, () =>
                {
                    if (chaters.Count() > 7)
                    {
                        draggablePanel.SetDragAmount(0, 1, false);
                    }
                });
            }
            else if (_chater != null)
            {
                Debug.LogError("单独增加一个玩家");
                AddChater(_chater, false);
            }
        }

    }

  
    /// <summary>
    /// Coroutine that adds one message as a live, non-init message after waitTime seconds.
    /// </summary>
    IEnumerator delayAddChater(float waitTime , chater chater)
    {
        yield return new WaitForSeconds(waitTime);
        AddChater(chater, false);
    }

    //增加单个chater
    void AddChater(chater _chater , bool init)
    {

        // In init mode the grid is not repositioned for each message; show does that once after
        // its loop.
        if(init){
          
                // Every add copies each row's name, VIP level and visibility to the row above,
                // dropping row 0, and writes the new message into the last row; LabelText is
                // always emptied.
                for (int i = 0; i < listView.Count-1; i++)
                {
                    Transform upperTransform = listView[i].transform;
                    Transform downTransform = listView[i + 1].transform;
                    upperTransform.Find("LabelName").GetComponent<UILabel>().text = downTransform.Find("LabelName").GetComponent<UILabel>().text;
                    upperTransform.Find("LabelText").GetComponent<UILabel>().text = string.Empty;
                    upperTransform.Find("vipLv").GetComponent<UILabel>().text = downTransform.Find("vipLv").GetComponent<UILabel>().text;
                    upperTransform.gameObject.SetActive(downTransform.gameObject.activeSelf);
                }
                Transform lastTransform = listView[listView.Count-1].transform;
                // The message text follows the sender's name with NGUI symbols stripped; the local
                // player's own messages are wrapped in an NGUI color tag.
                lastTransform.Find("LabelName").GetComponent<UILabel>().text = _chater.roleName + " : " + ((_chater.roleId == KindUtil.GetHeroInfo().id) ? ("[02d705]" + (NGUITools.StripSymbols(_chater.count) + "[-]")) : NGUITools.StripSymbols(_chater.count));
                lastTransform.Find("LabelText").GetComponent<UILabel>().text = string.Empty;
                lastTransform.Find("vipLv").GetComponent<UILabel>().text = _chater.vipLevel.ToString();
                lastTransform.gameObject.SetActive(true);}
        //如果是滑到最下面了
        else
        if ((scrollbar.scrollValue > 0.99 && scrollbar.scrollValue <= 1) || chatList.Count <= 7)
        {
            Debug.LogError("我要增加chater我现在的位置是最下面");
            for (int i = 0; i < listView.Count-1; i++)
            {
                Transform upperTransform = listView[i].transform;
                Transform downTransform = listView[i + 1].transform;
                upperTransform.gameObject.SetActive(downTransform.gameObject.activeSelf);
                upperTransform.Find("LabelName").GetComponent<UILabel>().text = downTransform.Find("LabelName").GetComponent<UILabel>().text;
                upperTransform.Find("LabelText").GetComponent<UILabel>().text = string.Empty;
                upperTransform.Find("vipLv").GetComponent<UILabel>().text = downTransform.Find("vipLv").GetComponent<UILabel>().text;
            }
            Transform lastTransform = listView[listView.Count-1].transform;
            Debug.LogError("addchater3");
            lastTransform.Find("LabelName").GetComponent<UILabel>().text = _chater.roleName + " : " + ( (_chater.roleId == KindUtil.GetHeroInfo().id )? ("[02d705]"+NGUITools.StripSymbols(_chater.count)+"[-]") :NGUITools.StripSymbols(_chater.count));
            lastTransform.Find("LabelText").GetComponent<UILabel>().text = string.Empty;
            lastTransform.Find("vipLv").GetComponent<UILabel>().text = _chater.vipLevel.ToString();
            lastTransform.gameObject.SetActive(true);
            Transform listGrid = transform.Find("DraggablePanel/UIGrid");
            listGrid.GetComponent<UIGrid>().Reposition();
            if (chatList.Count >7)
            {
                scrollbar.scrollValue = 1;
            }
        }
        else//不是滑到最下面
        if (scrollbar.scrollValue != 1)
        {
            float cachedScrollValue = scrollbar.scrollValue;
            Debug.LogError("我要增加的chat不在最下面");
            for (int i = 0; i < listView.Count-1; i++)
            {
                Transform upperTransform = listView[i].transform;
                Transform downTransform = listView[i + 1].transform;
                upperTransform.gameObject.SetActive(downTransform.gameObject.activeSelf);
                upperTransform.Find("LabelName").GetComponent<UILabel>().text = downTransform.Find("LabelName").GetComponent<UILabel>().text;
                upperTransform.Find("LabelText").GetComponent<UILabel>().text = string.Empty;
                upperTransform.Find("vipLv").GetComponent<UILabel>().text = downTransform.Find("vipLv").GetComponent<UILabel>().text;
            }
            Transform lastTransform = listView[listView.Count-1].transform;
            lastTransform.Find("LabelName").GetComponent<UILabel>().text = _chater.roleName + " : " + ((_chater.roleId == KindUtil.GetHeroInfo().id) ? ("[02d705]" + (NGUITools.StripSymbols(_chater.count) + "[-]")) : NGUITools.StripSymbols(_chater.count));
            lastTransform.Find("LabelText").GetComponent<UILabel>().text = string.Empty;
            lastTransform.Find("vipLv").GetComponent<UILabel>().text = _chater.vipLevel.ToString();
            lastTransform.gameObject.SetActive(true);
            Transform listGrid = transform.Find("DraggablePanel/UIGrid");
            var draggablePanel = transform.Find("DraggablePanel").GetComponent<UIDraggablePanel>();
            draggablePanel.verticalScrollBar.scrollValue = cachedScrollValue;

            DelayManager.instance.delayToFunction(0.1f, () =>
            {
                draggablePanel.SetDragAmount(0, cachedScrollValue, false);
            });
        }




    }


  
    /// <summary>
    /// 初始服务器初始化的消息
    /// </summary>
    public static void ChatInit(List<chater> list)
    {
        Debug.LogError("收到服务端初始化的数据" + (list != null ? list.Count : 0));
        // If the flag is already cleared the incoming list is ignored, and a null list leaves the
        // cache as it was.
        if (dataLock)
        {
            dataLock = false;
            if (list != null)
            {
                chatList.Clear();
                for (int i = 0; i < list.Count; i++)
                {
                    chatList.AddLast(list[i]);
                }    
            }
        }
        // After this call dataLock is true in both cases, so the redraw check below depends only
        // on the window.
        checkTheMount();
        if (instance != null && instance.gameObject.activeSelf&& dataLock)
        {
            instance.show(true, null);
        }
        
    }

    /// <summary>
    /// Logs the cached count and each message's content.
    /// </summary>
    static void debug()
    {
        List<chater> chaters = chatList.ToList<chater>();
        Debug.LogError("总共有+"+chaters.Count);
        for (int i = 0; i < chaters.Count; i++)
        {
            Debug.LogError("chater :index"+i+"count" + chaters[i].count);
        }
    }
    /// <summary>
    /// 帧刷新
    /// </summary>
    public static void chatFrush(chater chat)
    {
        Debug.LogError("收到服务端广播过来的数据" + chat.count);
        // A broadcast arriving while the flag is cleared is dropped, not queued.
        if (dataLock)
        {
            dataLock = false;
            chatList.AddLast(chat);
            Debug.LogError(chatList.Count);
            checkTheMount();
            if (instance != null && instance.gameObject.activeSelf && dataLock)
            {
                // The redraw appends just this message instead of rebuilding all rows.
                instance.show(false, chat);
            }
        }
    }



    public override void UpdateData(params object[] v)
    {
    }

    /// <summary>
    /// Drops the oldest messages until at most 30 remain, then sets dataLock to true; e.g. 32
    /// cached messages lose the first 2. Does nothing while dataLock is already true.
    /// </summary>
    static void checkTheMount()
    {
        if (!(dataLock))
        {

            // Monitor lock on chatList, so trimming does not interleave with other code that locks
            // the same list.
            lock (chatList)
            {
                if (chatList.Count > maxMount)
                {
                    for (int i = 0, excess = chatList.Count - maxMount; i < excess; i++)
                    {
                        chatList.RemoveFirst();
                    }
                }

            }
            dataLock = true;
        }
       
    }
	void FaYan()
	{
		// If inputLabel is null the string stays empty and nothing is sent.
		string str = string.Empty;
		if (inputLabel != null)
		{
			// The text comes from SensitiveScreen's own input, masked only when its Sensitive flag
			// is false, and NGUI symbols are stripped before the 60-character check.
			str = SensitiveScreen.instance.replaceInputStr();
			str = NGUITools.StripSymbols(str);
            if (str.Length > 60)
            {
                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.MaxShuLu60Char));
                return;
            }
			else if (string.IsNullOrEmpty(str.Trim()))
			{
                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.BuDongNiDeYiSi));
				return;
			}
			
		}
		if (!string.IsNullOrEmpty(str.Trim()))
		{
			// TempText takes the sent text here, but Close later replaces it with whatever the
			// input then holds.
			TempText = str.Trim();
			input.text = string.Empty;
			Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("CHAT_SENDLIAOTIAN", str.Trim());
		}
	}

    void Close()
    {
        // Saving the draft lets the next InitData put it back into the input label.
        TempText = input.text;
        base.Close();
    }
}
