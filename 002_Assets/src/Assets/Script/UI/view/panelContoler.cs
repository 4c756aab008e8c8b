/*
 * Pages a list of data items into a horizontally dragged grid, four items per page, and keeps a
 * "current/total" page label up to date. A supplied setdata callback builds grid children for a
 * half-open item range and links them into pages. init makes the first batch, and update compares
 * the scrollbar with its value from the previous call. Above maxCountOfTotal items, only a window
 * of pages exists at once: resting near one end drops a page at the other end, builds the next or
 * previous four items and recentres the scrollbar. The static show picks which controller of a set
 * is visible.
 */
using UnityEngine;
using System.Collections.Generic;
public class panelContoler<T>
{
    public int maxCountOfPages = 5;//不论怎么转描述页的时候会一直显示固定数量的容器。
    public int maxCountOfTotal = 20;//具体的每个页面需要显示的容器的个数
    public UIGrid grid;
    public UIDraggablePanel draggablePanel;
    public bool dynamicFlag = false;//是否是动态的添加，根据上下限的值来判定
    public int CurrentMaxCountPages;//当前能够表现出来的容器的容器总页数。
    public int CurrentHead = 0;//当页数超过5个时需要的，代表当前滑动到第几个界面了的坐标
    public LinkedList<Transform> pages = new LinkedList<Transform>();
    public bool reseting = false;//是否在重置
    public bool ListHadInit = false;//窗口中的面板是否已经初始化,只吃一次，初始化之后就不会进去了
    public List<T> datas = new List<T>();//存储所有的数据
    /// <summary>
    /// isAddFromTheTail is true when new items go after the existing pages (first fill and forward
    /// scrolling) and false when they are put before them on backward scrolling.
    /// </summary>
    public delegate void setdata(ref List<T> datas,int begain,int end,ref UIGrid  grid, ref LinkedList<Transform> pages,bool isAddFromTheTail);//给每个容器上装东西的方法。
    //end不算在内，由调用者自己来判断
    public setdata howToSetData=null;
    public UIGrid.SortByCustom gridSort;
    public float preFrameScrollValue = 0;
    public UILabel page;
    public int addFlag = 1;//开始初始化用的变量
    /// <summary>
    /// If any argument is null it logs an error and assigns none of them.
    /// </summary>
    public panelContoler(UIDraggablePanel draggablePanel, UIGrid grid,UILabel  page, setdata howToSetData, UIGrid.SortByCustom gridSort)
    {
        if (draggablePanel == null || grid == null || page == null || howToSetData == null || gridSort == null)
        {
            Debug.LogError("初始化数据有空的 ");
            return;
        }
        this.draggablePanel = draggablePanel;
        this.grid = grid;
        this.page = page;
        this.howToSetData = howToSetData;
        this.gridSort = gridSort;
    }
    /// <summary>
    /// 当前物体有自己控制自己显示与隐藏
    /// 只要第一遍显示的时候执行结束之后，就永恒false，知道下次force刷新或者reset
    /// </summary>
    /// <param name="allWuXuePanlesControlers"></param>
    /// <param name="index"></param>
    /// <param name="show"></param>
    /// <param name="data"></param>
    /// <param name="needForceUpdate"></param>
    public static void show(List<panelContoler<T>> allWuXuePanlesControlers,int index,bool show,ref List<T> data,bool needForceUpdate)
    {

        // Only the controller at index is initialised and shown or hidden by the show flag; every
        // other one has its panel and page label deactivated. An out-of-range index changes
        // nothing.
        if (allWuXuePanlesControlers != null && allWuXuePanlesControlers.Count > 0 && allWuXuePanlesControlers.Count > index)
        {
            for (int i = 0; i < allWuXuePanlesControlers.Count; i++)
            {
                if (i == index)
                {
                    //首先整个物体固定up大小
                    //给定的数据来源不空
                    //grid 的父物体已经组装数据
                    if (allWuXuePanlesControlers[i].draggablePanel != null && allWuXuePanlesControlers[i].page != null)
                    {
                        if (!allWuXuePanlesControlers[i].ListHadInit)
                        {
                            allWuXuePanlesControlers[i].init(ref data);
                        }
                        else
                        {
                            if (allWuXuePanlesControlers[i].ListHadInit && needForceUpdate)
                            {
                                if (allWuXuePanlesControlers[i].grid.transform.childCount > 0)
                                {
                                    // The child count is captured once and child 0 is destroyed
                                    // each pass, because DestroyImmediate removes it at once and
                                    // the remaining children shift down.
                                    for (int j = allWuXuePanlesControlers[i].grid.transform.childCount, t = 0; t < j; t++)
                                    {
                                        Transform tran = allWuXuePanlesControlers[i].grid.transform.GetChild(0);
                                        GameObject.DestroyImmediate(tran.gameObject);
                                    }
                                }
                                // reset clears the page list and sets reseting, which init clears
                                // again after rebuilding from data.
                                allWuXuePanlesControlers[i].reset();
                                allWuXuePanlesControlers[i].init(ref data);
                            }


                        }
                        allWuXuePanlesControlers[i].draggablePanel.gameObject.SetActive(show);
                        allWuXuePanlesControlers[i].page.gameObject.SetActive(show);
                    }
                }
                else
                {
                    if (allWuXuePanlesControlers[i].draggablePanel && allWuXuePanlesControlers[i].page != null)
                    {
                        allWuXuePanlesControlers[i].draggablePanel.gameObject.SetActive(false);//隐藏
                        allWuXuePanlesControlers[i].page.gameObject.SetActive(false);//隐藏


                    }
                }
            }
        }
        else
        {
            return;
        }

    }
    public void reset()
    {
        reseting = true;
        ListHadInit = false;
        CurrentHead = 0;
        dynamicFlag = false;
        addFlag = 1;
        preFrameScrollValue = 0;
        pages.Clear();
        // Needs draggablePanel and its horizontal scrollbar; neither is checked here.
        draggablePanel.horizontalScrollBar.scrollValue = 0;
    }
    /// <summary>
    /// 用来构造第一批的页面
    /// </summary>
    /// <param name="_allDatas"></param>
    private void init(ref List<T> _allDatas)
    {
        // Runs once per reset; empty data still marks the list as initialised so show does not
        // retry it.
        if (ListHadInit)
        {
            return;
        }
        Loading.Instance.isLoading(true);
        if (_allDatas == null || _allDatas.Count == 0)
        {

            Debug.LogError(" 数据的空的，或者为0个");
            Loading.Instance.isLoading(false);
            ListHadInit = true;//不影响别的逻辑
            return;
        }
        datas = _allDatas;
        if (grid.transform.childCount > 0)
        {
            for (int i = grid.transform.childCount, t = 0; t < i; t++)
            {
                GameObject.DestroyImmediate(grid.transform.GetChild(0).gameObject);
            }
        }
        // More items than maxCountOfTotal switches to windowed mode: only the first
        // maxCountOfTotal items are built now, and update loads the rest page by page.
        if (datas.Count > maxCountOfTotal)
        {
            dynamicFlag = true;//动态滑动界面需要这个
        }

        int i_end = 0;

        if (dynamicFlag)
        {
            i_end = maxCountOfTotal;
            // Total pages at four items each, rounded up: 23 items give 22/4+1 = 6. CurrentHead is
            // the index of the next page to build; with the defaults the 20 items built fill pages
            // 0 to 4, so it starts at 5.
            CurrentMaxCountPages = (datas.Count-1)/4+1;
            CurrentHead = maxCountOfPages;//当前是在第一批数据的时候

        }
        else
        {
            i_end = datas.Count;
            CurrentMaxCountPages = (datas.Count - 1) / 4 + 1;

        }
        Debug.LogError("开始初始化面板>>>>>>>>>>>>>>>>>>>>");
        Debug.LogError("初始化面板之后pages 的个数" + pages.Count);
        // Items [0, i_end) are appended; the sort is assigned before Reposition so the new
        // children are laid out in the custom order.
        howToSetData(ref datas, 0, i_end, ref grid, ref pages,true);
        page.text = "1/"+ CurrentMaxCountPages;
        grid.sortByCustom = this.gridSort;
        if(gridSort == null)
        {
            Debug.LogError("操 空的");
        }
        grid.Reposition();
        draggablePanel.horizontalScrollBar.scrollValue = 0;
        draggablePanel.UpdateScrollbars(true);
        ListHadInit = true;
        reseting = false;
        Loading.Instance.isLoading(false);


    }
    public void update()
    {

        //内部机制，当更新之前一直处于重置阶段，不允许更新
        if (reseting)
        {
            return;
        }
        // addFlag is 2 only while a page is being swapped, so a swap never starts during another.
        if (addFlag != 1)//只有处在1的时候是正常的状态，2处于添加删除状态
        {
            return;
        }
        if (dynamicFlag)
        {
            // Work happens only once drag momentum is gone and the scroll value equals last
            // call's, meaning the panel has come to rest.
            if (draggablePanel.currentMomentum.magnitude == 0)
            {
                float scrollValue = draggablePanel.horizontalScrollBar.scrollValue;
                // Resting past 0.74 means the view is at the right end of the window; a page is
                // loaded only while CurrentHead*4 < datas.Count, meaning unbuilt items remain.
                if (scrollValue == preFrameScrollValue && scrollValue > 0.74f)
                {
                    if (CurrentHead * 4 < datas.Count && addFlag == 1 )
                    {
                        addFlag = 2;
                        Loading.Instance.isLoading(true);
                        // The leftmost page is destroyed first so the window keeps the same number
                        // of pages.
                        Transform t_t = pages.First.Value;
                        pages.RemoveFirst();
                        GameObject.DestroyImmediate(t_t.gameObject);
                        t_t = null;
                        // The last page may be short: with 23 items and CurrentHead 5 the range is
                        // clipped to [20, 23).
                        if ((CurrentHead + 1) * 4 < datas.Count)
                        {
                            howToSetData(ref datas, CurrentHead * 4, (CurrentHead + 1) * 4, ref grid, ref pages, true);
                        }
                        else
                        {
                            howToSetData(ref datas, CurrentHead * 4, datas.Count, ref grid, ref pages, true);
                        }

                        CurrentHead++;
                        grid.sortByCustom = this.gridSort;
                        grid.Reposition();
                        draggablePanel.ResetPosition();
                        // Setting 0.5 after ResetPosition puts the view back mid-window so the end
                        // thresholds are not met again at once.
                        draggablePanel.horizontalScrollBar.scrollValue = 0.5f;
                        draggablePanel.UpdateScrollbars(true);
                        Loading.Instance.isLoading(false);
                        addFlag = 1;

                    }

                }
                else if (scrollValue == preFrameScrollValue && scrollValue < 0.26f && CurrentHead > maxCountOfPages && addFlag == 1)
                {
                    // Backward swap, allowed only once CurrentHead has moved past the first
                    // window: it drops the rightmost page and prepends the page just before the
                    // window. With CurrentHead 6 that is items [0, 4), and CurrentHead becomes 5.
                    addFlag = 2;
                    Transform t_t = pages.Last.Value;
                    pages.RemoveLast();
                    GameObject.DestroyImmediate(t_t.gameObject);
                    t_t = null;
                    howToSetData(ref datas, (CurrentHead - maxCountOfPages - 1) * 4, (CurrentHead - maxCountOfPages) * 4, ref grid, ref pages, false);
                    CurrentHead--;
                    grid.sortByCustom = this.gridSort;
                    grid.Reposition();
                    draggablePanel.ResetPosition();
                    draggablePanel.horizontalScrollBar.scrollValue = 0.5f;
                    draggablePanel.UpdateScrollbars(true);
                    Loading.Instance.isLoading(false);
                    addFlag = 1;

                }
                if (scrollValue == preFrameScrollValue)
                {
                    // With 5 pages in the window the scrollbar spans 4 steps of 0.25, and the
                    // rounded step is the page offset inside the window. Example: CurrentHead 6
                    // and scroll 0.5 give step 2 and label 6-5+2+1 = 4.
                    float perScrollValue = 1 / ((float)(maxCountOfPages - 1));
                    float tempraScrollFloat = draggablePanel.horizontalScrollBar.scrollValue / perScrollValue;
                    int tempScrollInt = Mathf.RoundToInt(tempraScrollFloat);
                    page.text = (CurrentHead - maxCountOfPages + tempScrollInt + 1).ToString() + "/" + ((datas.Count - 1) / 4 + 1).ToString();
                }


            }
            // Stored on every call, even while moving, so the next call can tell whether the panel
            // has stayed still.
            preFrameScrollValue = draggablePanel.horizontalScrollBar.scrollValue;
        }
        else
        {
            if (pages.Count == 0)
            {
                return;
            }
            else
            {
                if (draggablePanel.currentMomentum.magnitude == 0)
                {
                    float scrollValue = draggablePanel.horizontalScrollBar.scrollValue;
                    if (scrollValue == preFrameScrollValue)
                    {
                        // Without windowing every page exists, so the rounded fraction of
                        // pages.Count-1 is the page index: 3 pages at scroll 0.5 give index 1 and
                        // label "2/3".
                        int currentPageIndex = Mathf.RoundToInt((pages.Count - 1) * scrollValue);
                        page.text = (currentPageIndex + 1).ToString() + "/" + CurrentMaxCountPages;
                    }
                }
                preFrameScrollValue = draggablePanel.horizontalScrollBar.scrollValue;

            }

        }
    }
}
