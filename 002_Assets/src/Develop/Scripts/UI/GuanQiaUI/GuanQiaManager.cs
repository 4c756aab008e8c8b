/*
 * Runs an NGUI world map of big levels: it builds one block per configured level from coordinate
 * strings, shows which levels are reached and their star progress, and lets the player drag the
 * block container sideways between computed limits. Awake stores the singleton and camera, Start
 * derives the drag limits, and TheMapInit must build mapBlockList before updateMap, MoveToLevel or
 * CheckAndShowTeXiao index into it. curLevel, curSword and curRange are shared by the build and
 * refresh passes and by the bobbing sword tween. A click on a reached block sends a level-data
 * request through the PureMVC net facade, sometimes after a one-time story animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using game.model.vo.guanQia;
using game.facade;
using PureMVC.Interfaces;
using game.facade.net;
using game.facade.app;
using System;

public class GuanQiaManager : MonoBehaviour
{
    /// <summary>
    /// 1-based count of reached big levels, taken from the hero's bigLvList. A block at index i
    /// counts as reached when i &lt; curLevel, so the current level itself is reached: with
    /// curLevel 3, blocks for ids 1 to 3 are reached and id 3 gets the highlight and sword.
    /// </summary>
    private int curLevel = 1;
    public  AutoMapPosition AutoMapPosition;
    public GameObject mapBlockCon;
    /// <summary>
    /// Block GameObjects in config order: index i holds the block for big level id i + 1.
    /// </summary>
    private ArrayList mapBlockList = new ArrayList();
    private GameObject curSword;
    private GameObject curRange;
    public GameObject CurLevelGameObject;
    /// <summary>
    /// Set in Awake, so getSelf returns whichever instance woke last.
    /// </summary>
    private static GuanQiaManager instance;

    /// <summary>
    /// Static switch checked first in OnDrag; while true, drags leave the map where it is.
    /// </summary>
    public static bool isForbitDrag = false;
    public static GuanQiaManager getSelf() {
        return instance;
    }

    private float x;
    private float y;
    /// <summary>
    /// Total drag distance since the last press; clickGuanQia treats more than 4 as a drag rather
    /// than a tap.
    /// </summary>
    private float dragDis;

    /// <summary>
    /// Upper x limit of mapBlockCon, set by getDragMax; rightMax is the lower limit, so drags keep
    /// the x between rightMax and leftMax.
    /// </summary>
    private float leftMax;
    private float rightMax;

    /// <summary>
    /// Recomputed every frame in Update from the viewport positions of the forward and back marker
    /// transforms.
    /// </summary>
    private bool CanForward;
    private bool CanBack;

    private float Position;

    void Awake()
    {
        instance = this;
        // The camera is needed by getDragMax, Update and the positioning methods, so it is looked
        // up by layer when none was assigned.
        if (uiCamera == null)
        {
            uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
        }
    }

    void OnEnable() {
        // The three large map textures are loaded only while the object is enabled; OnDisable
        // drops them again.
        transform.FindChild("Grid/Item/GameObject/Texture1").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Qkungfu/Textures1/Wordmap1");
        transform.FindChild("Grid/Item/GameObject/Texture2").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Qkungfu/Textures1/Wordmap2");
        transform.FindChild("Grid/Item/GameObject/Texture3").GetComponent<UITexture>().mainTexture = (Texture2D)Resources.Load("Qkungfu/Textures1/Wordmap3");
    }

    void OnDisable() {
        // The references are cleared before Resources.UnloadUnusedAssets so these textures are no
        // longer referenced and can be unloaded.
        transform.FindChild("Grid/Item/GameObject/Texture1").GetComponent<UITexture>().mainTexture = null;
        transform.FindChild("Grid/Item/GameObject/Texture2").GetComponent<UITexture>().mainTexture = null;
        transform.FindChild("Grid/Item/GameObject/Texture3").GetComponent<UITexture>().mainTexture = null;

        Resources.UnloadUnusedAssets();
    }

    // Use this for initialization
	void Start () {
        // Drag limits are computed once, from the scales and camera width at start; they do not
        // follow later changes to the screen size.
        getDragMax();
        
	}

    /// <summary>
    /// Builds the whole map for the hero's current progress, with the screen locked so no input
    /// lands on half-built blocks.
    /// </summary>
    public void TheMapInit()
    {
        ScreenlockControler.Instance.LockTheScreen();
        mapBlockList.Clear();
        AutoMapPosition.AutoPosition();
        this.x = mapBlockCon.transform.localPosition.x;
        MusicManger.getSelf().playMusic("scene/shijie");
        // Registers the handlers for the level-data reply and the battle-start reply on the net
        // facade.
        Facade.GetInstance(GameFacade.NET_FACADE).RegisterCommand(ApplicationCMD.GET_GUAN_QIA_DATA_BACK, new GetGuanQiaBackCommand());
        Facade.GetInstance(GameFacade.NET_FACADE).RegisterCommand(ApplicationCMD.START_BATTLE, new StartBattleBackCommand());

        curLevel = KindUtil.GetHeroInfo().bigLvList.Count;
        // Matching preLevel to curLevel means no level-change sword effect is pending after a
        // fresh build.
        preLevel = curLevel;
        for (int i = 0; i < DaGuanQiaConfigData.getSelf().count; i++)
        {
            GameObject mapBlock = (GameObject)((GameObject)Instantiate((GameObject)Resources.Load("UI/element/mapBlock")));
            mapBlock.transform.parent = mapBlockCon.transform;

            DaGuanQiaData data = DaGuanQiaConfigData.getSelf().getDaGuanQiaData(i + 1);
            // Holds at least five underscore-separated triples: [0] block position, [1] collider
            // center, [2] collider size, [3] background scale, [4] background position; for
            // example "120_-40_0" becomes (120, -40, 0).
            string[] coordinatesAll = data.mapCoordinates;
                
            float[] coordinates = Array.ConvertAll<string, float>(coordinatesAll[0].Split('_'), delegate(String s) { return float.Parse(s); });
            float[] boxColliderCenter = Array.ConvertAll<string, float>(coordinatesAll[1].Split('_'), delegate(String s) { return float.Parse(s); });
            float[] boxColliderSize = Array.ConvertAll<string, float>(coordinatesAll[2].Split('_'), delegate(String s) { return float.Parse(s); });

            mapBlock.transform.localPosition = new Vector3(coordinates[0], coordinates[1], coordinates[2]);
            mapBlock.transform.localScale = new Vector3(1f, 1f, 1f);
            BoxCollider collider = mapBlock.GetComponent<BoxCollider>();
            collider.center = new Vector3(boxColliderCenter[0], boxColliderCenter[1], boxColliderCenter[2]);
            collider.size = new Vector3(boxColliderSize[0], boxColliderSize[1], boxColliderSize[2]);
            // Forwards drag, press and hover from the block to this object, so a drag that starts
            // on a block still scrolls the map and OnPress still resets dragDis.
            UIForwardEvents fe = mapBlock.AddComponent<UIForwardEvents>();
            fe.onDrag = true;
            fe.onPress = true;
            fe.onHover = true;
            fe.target = this.gameObject;

            // requestCurGuanQia splits this name on '_' and reads element 1 as the level id, so
            // the id must follow the single underscore.
            mapBlock.name = "xiaoguankaUI_" + data.id;
            mapBlockList.Add(mapBlock);

            bool isPast = (i < curLevel) ? true : false;

            foreach (Transform c in mapBlock.transform)
            {
                if (c.name == "Background")
                {
                    UITexture UITextures = c.GetComponent<UITexture>();
                    UITextures.mainTexture = (Texture2D)Resources.Load("UI/texture/wordmap" + data.id);

                    float[] scale_w_h = Array.ConvertAll<string, float>(coordinatesAll[3].Split('_'), delegate(String s) { return float.Parse(s); });
                    c.localScale = new Vector3(scale_w_h[0],scale_w_h[1],scale_w_h[2]);

                    float[] localPos = Array.ConvertAll<string, float>(coordinatesAll[4].Split('_'), delegate(String s) { return float.Parse(s); });
                    c.localPosition = new Vector3(localPos[0], localPos[1], localPos[2]);

                    // Only the current level's background gets a looping 0.5 second alpha tween as
                    // its highlight.
                    if (curLevel == (i+1))
                    {
                        curRange = c.gameObject;
                        TweenAlpha tweenRange = curRange.GetComponent<TweenAlpha>();
                        tweenRange.style = UITweener.Style.Loop;
                        tweenRange.tweenGroup = 1;
                        tweenRange.enabled = true;
                        tweenRange.duration = 0.5f;
                    }

                }
                else if (c.name == "Name")
                {
                    foreach (Transform d in c.transform)
                    {
                        if (d.name == "Label")
                        {
                            UILabel labels = d.GetComponent<UILabel>();
                            labels.text = data.name;
                        }

                        // Reached levels show "Sprite (45)"; unreached levels show "Sprite (47)"
                        // and "Sprite (21)" instead.
                        if (d.name == "Sprite (45)")
                        {
                            d.gameObject.SetActive(isPast);
                        }
                        else if (d.name == "Sprite (47)")
                        {
                            d.gameObject.SetActive(!isPast);
                        }
                        else if (d.name == "Sprite (21)")
                        {
                            d.gameObject.SetActive(!isPast);
                        }

                        // All "Sprite (46)" objects start hidden; the one on the current level is
                        // kept as curSword so makeSwordMove can show and bob it.
                        if (d.name == "Sprite (46)")
                        {
                            if (curLevel == (i + 1))
                            {
                                curSword = d.gameObject;
                                curSword.SetActive(false);
                            }
                            else
                            {
                                d.gameObject.SetActive(false);
                            }
                        }

                    }
                }
                else if (c.name == "StartsNumbers")
                {
                    // The star panel is shown for reached levels only; UpDateXingXing hides it
                    // again when the hero has no entry for that id.
                    c.gameObject.SetActive(isPast);
                    if (isPast)
                    {
                        UpDateXingXing(c, (i + 1));
                    }
                }

            }

            // Only reached blocks get this object as the message target. Here unreached blocks
            // keep their prefab target, while doUpdateMap sets it to null.
            UIButtonMessage message = mapBlock.GetComponent<UIButtonMessage>();
            if (isPast)
            {
                message.target = this.gameObject;
            }

            if (curLevel == (i + 1))
            {
                CurLevelGameObject = mapBlock;
            }

        }

        // curSword must have been set in the loop, which needs curLevel to match a configured id,
        // before makeSwordMove runs.
        makeTheCurrentLevelAutoPositon();
        makeSwordMove();

        if (KindUtil.GetHeroInfo() != null)
        {
            DataManager.SetGuildData();
        }

        ScreenlockControler.Instance.UnlockTheScreen();

        CheckGuide();
    }

    /// <summary>
    /// Fills the three star tiers (putong, gaoshou, zongshi) for one big level. A tier is shown
    /// only when its config line is non-empty and does not start with -1. Its total is 3 stars per
    /// entry, and its earned count sums starLv over the matching slvList entry's smallArr.
    /// </summary>
    private void UpDateXingXing(Transform tf, int DaGuanQiaID) {
        DaGuanQiaData data = DaGuanQiaConfigData.getSelf().getDaGuanQiaData(DaGuanQiaID); 
        List<BigLevelInfoVO> bigLvList = KindUtil.GetHeroInfo().bigLvList;
        BigLevelInfoVO infovo = null;
        foreach (BigLevelInfoVO item in bigLvList) {
            if (item.id == DaGuanQiaID) {
                infovo = item;
                break;
            }
        }
        // No hero record for this id means no progress to show, so the whole panel is hidden.
        if (infovo == null) {
            tf.gameObject.SetActive(false);
            return;
        }
        tf.gameObject.SetActive(true);
        if (data.puTongLine.Length > 0 && data.puTongLine[0] != -1)
        {
            tf.transform.Find("putong").gameObject.SetActive(true);
            int xingxingTotal = data.puTongLine.Length * 3;
            // The normal tier reads slvList[1]; gaoshou and zongshi below read slvList[2] and
            // slvList[3].
            if (infovo.slvList!=null && infovo.slvList.Count > 0 && infovo.slvList[1].smallArr != null && infovo.slvList[1].smallArr.Length > 0)
            {
                SmallLevelInfoVO[] array = infovo.slvList[1].smallArr;
                int xingxingNow = 0;
                if (array != null)
                {
                    for (int i = 0; i < array.Length; i++)
                    {
                        xingxingNow += array[i].starLv;
                    }
                }
                // Any earned stars give a fill of at least 0.3: with 4 entries the total is 12, so
                // 2 stars give 2/12 = 0.17, clamped to 0.3, with the label "2/12"; 0 stars give an
                // empty bar.
                tf.transform.Find("putong/huang").GetComponent<UISprite>().fillAmount = ((float)xingxingNow / xingxingTotal) > 0 ? Mathf.Clamp((float)xingxingNow / xingxingTotal, 0.3f, 1f) : 0f;
                tf.transform.Find("putong/numbers").GetComponent<UILabel>().text = xingxingNow.ToString() + "/" + xingxingTotal.ToString();
            }
            else
            {
                tf.transform.Find("putong/huang").GetComponent<UISprite>().fillAmount = 0.0f;
                tf.transform.Find("putong/numbers").GetComponent<UILabel>().text = "0/" + xingxingTotal.ToString();
            }
            
        }
        else {
            tf.transform.Find("putong").gameObject.SetActive(false);
        }


        if (data.gaoShouLine.Length > 0 && data.gaoShouLine[0] != -1)
        {
            tf.transform.Find("gaoshou").gameObject.SetActive(true);
            int xingxingTotal = data.gaoShouLine.Length * 3;
            if (infovo.slvList != null && infovo.slvList.Count > 1 && infovo.slvList[2].smallArr != null && infovo.slvList[2].smallArr.Length > 0)
            {
                SmallLevelInfoVO[] array = infovo.slvList[2].smallArr;
                int xingxingNow = 0;
                if (array != null)
                {
                    for (int i = 0; i < array.Length; i++)
                    {
                        xingxingNow += array[i].starLv;
                    }
                }
                tf.transform.Find("gaoshou/huang").GetComponent<UISprite>().fillAmount = ((float)xingxingNow / xingxingTotal) > 0 ? Mathf.Clamp((float)xingxingNow / xingxingTotal, 0.3f, 1f) : 0f;
                tf.transform.Find("gaoshou/numbers").GetComponent<UILabel>().text = xingxingNow.ToString() + "/" + xingxingTotal.ToString();
            }
            else
            {
                tf.transform.Find("gaoshou/huang").GetComponent<UISprite>().fillAmount = 0.0f;
                tf.transform.Find("gaoshou/numbers").GetComponent<UILabel>().text = "0/" + xingxingTotal.ToString();
            }
        }
        else
        {
            tf.transform.Find("gaoshou").gameObject.SetActive(false);
        }


        if (data.zongShiLine.Length > 0 && data.zongShiLine[0] != -1)
        {
            tf.transform.Find("zongshi").gameObject.SetActive(true);
            int xingxingTotal = data.zongShiLine.Length * 3;
            if (infovo.slvList != null && infovo.slvList.Count > 2 && infovo.slvList[3].smallArr != null && infovo.slvList[3].smallArr.Length > 0)
            {
                SmallLevelInfoVO[] array = infovo.slvList[3].smallArr;
                int xingxingNow = 0;
                if (array != null)
                {
                    for (int i = 0; i < array.Length; i++)
                    {
                        xingxingNow += array[i].starLv;
                    }
                }
                tf.transform.Find("zongshi/huang").GetComponent<UISprite>().fillAmount = ((float)xingxingNow / xingxingTotal) > 0 ? Mathf.Clamp((float)xingxingNow / xingxingTotal, 0.3f, 1f) : 0f;
                tf.transform.Find("zongshi/numbers").GetComponent<UILabel>().text = xingxingNow.ToString() + "/" + xingxingTotal.ToString();
            }
            else
            {
                tf.transform.Find("zongshi/huang").GetComponent<UISprite>().fillAmount = 0.0f;
                tf.transform.Find("zongshi/numbers").GetComponent<UILabel>().text = "0/" + xingxingTotal.ToString();
            }
        }
        else
        {
            tf.transform.Find("zongshi").gameObject.SetActive(false);
        }
    }

    public void CheckGuide() {
        StartCoroutine(delayCheckGuide(0.2f));
    
    }

    IEnumerator delayCheckGuide(float waitTime) {
        yield return new WaitForSeconds(waitTime);
    }
    
    IEnumerator WaitAndPrint(float waitTime) {
        yield return new WaitForSeconds(waitTime);
    }

    public void OnPress(bool pressed)
    {
        if (pressed)
        {
            // A new press starts a fresh drag measurement for clickGuanQia.
            dragDis = 0f;
        }
    }

    /// <summary>
    /// Moves mapBlockCon horizontally by delta.x, keeping x between rightMax and leftMax. For
    /// example, with leftMax 100 and x at 90, a delta of 20 would reach 110, so x is set to 100.
    /// </summary>
    public void OnDrag(Vector2 delta)
    {
        if (isForbitDrag)
        {
            return;
        }
   
        dragDis += delta.magnitude;

        // When Update has cleared CanBack, a leftward drag puts the container at rightMax and
        // stops; a cleared CanForward does the same with leftMax for a rightward drag.
        if(CanBack == false && delta.x < 0)
        {
            mapBlockCon.transform.localPosition = new Vector3(rightMax, mapBlockCon.transform.localPosition.y, mapBlockCon.transform.localPosition.z);
            return;
        }

        if (CanForward == false && delta.x > 0)
        {
            mapBlockCon.transform.localPosition = new Vector3(leftMax, mapBlockCon.transform.localPosition.y, mapBlockCon.transform.localPosition.z);
            return;
        }

        if (mapBlockCon.transform.localPosition.x + delta.x > (leftMax))
        {
           mapBlockCon.transform.localPosition = new Vector3(leftMax, mapBlockCon.transform.localPosition.y, mapBlockCon.transform.localPosition.z);
        }
        else if (mapBlockCon.transform.localPosition.x + delta.x < (rightMax))
        {
            mapBlockCon.transform.localPosition = new Vector3(rightMax, mapBlockCon.transform.localPosition.y, mapBlockCon.transform.localPosition.z);
        }
        else
        {
            mapBlockCon.transform.localPosition = new Vector3(mapBlockCon.transform.localPosition.x + delta.x, mapBlockCon.transform.localPosition.y, mapBlockCon.transform.localPosition.z);
        }
    }

    /// <summary>
    /// Its x scale is used as the width unit of the map content.
    /// </summary>
    public Transform trans;
    private void getDragMax()
    {
        // With a trans x scale of 2000, a container scale of 1 and a screen 1000 wide: leftMax =
        // (2000 - 1000) / 2 = 500 and rightMax = 500 - (6000 - 1000) = -4500, giving a 5000 px
        // range sized for content three trans widths wide.
        leftMax = (trans.localScale.x * mapBlockCon.transform.localScale.x - uiCamera.pixelRect.width) / 2;
        rightMax = leftMax - (((trans.localScale.x * 3) * mapBlockCon.transform.localScale.x) - uiCamera.pixelRect.width);
    }

    /// <summary>
    /// Level the transition sword starts from; it differs from curLevel only between updateMap and
    /// the end of the sword effect.
    /// </summary>
    public int preLevel = 1;

    /// <summary>
    /// Its sign flips on every makeSwordMove call, so successive tweens alternate down and up by 20
    /// units.
    /// </summary>
    private int swordSpeed = 20;

    /// <summary>
    /// Marker transforms whose viewport x positions decide in Update whether the map may scroll
    /// further.
    /// </summary>
    public Transform forward;
    public Transform back;

    private float positionBufferForward = -10000;
    private float positionBufferBack = 10000;

    public Transform item;

    public Camera uiCamera;

    public void Update()
    {
        // CanBack stays true while the back marker is at or beyond the right screen edge (viewport
        // x >= 1); CanForward stays true while the forward marker is at or beyond the left edge (x
        // <= 0).
        Position = uiCamera.WorldToViewportPoint(back.position).x;
        CanBack = (Position < 1) ? false : true;

        Position = uiCamera.WorldToViewportPoint(forward.position).x;
        CanForward = (Position > 0) ? false : true;
    }

    /// <summary>
    /// Refreshes the existing blocks for a new level count without rebuilding them: it moves the
    /// highlight, resets the sword sprites, refreshes stars and sets click targets.
    /// </summary>
    private void doUpdateMap(int _curLevel)
    {
        ScreenlockControler.Instance.LockTheScreen();
        for(int i = 0;i<mapBlockList.Count;i++){
            GameObject mapBlock = (GameObject)mapBlockList[i];
            bool isPast = i < _curLevel ? true : false;

            foreach (Transform c in mapBlock.transform)
            {
                if (c.name == "Background")
                {
                    if (_curLevel == (i + 1))
                    {
                        // The old highlight's tween is stopped and its alpha set to 0, so only the
                        // new current level shows a highlight.
                        if (curRange != null) {
                            TweenAlpha tweenRange = curRange.GetComponent<TweenAlpha>();
                            tweenRange.style = UITweener.Style.Once;
                            tweenRange.tweenGroup = 0;
                            tweenRange.enabled = false;
                            tweenRange.duration = 0.2f;
                            UITexture gameObject = curRange.GetComponent<UITexture>();
                            Color cols = gameObject.color;
                            cols.a = 0;
                            gameObject.color = cols;
                        }

                        curRange = c.gameObject;
                        TweenAlpha tweenRange1 = curRange.GetComponent<TweenAlpha>();
                        // After a refresh the highlight ping-pongs over 1.2 seconds, unlike the
                        // 0.5 second loop set in TheMapInit.
                        tweenRange1.style = UITweener.Style.PingPong;
                        tweenRange1.tweenGroup = 1;
                        tweenRange1.enabled = true;
                        tweenRange1.duration = 1.2f;

                    }

                }
                else if (c.name == "Name")
                {
                    foreach (Transform d in c.transform)
                    {
                        if (d.name == "Sprite (45)")
                        {
                            d.gameObject.SetActive(isPast);
                        }
                        else if (d.name == "Sprite (47)")
                        {
                            d.gameObject.SetActive(!isPast);
                        }
                        else if (d.name == "Sprite (21)")
                        {
                            d.gameObject.SetActive(!isPast);
                        }

                        if (d.name == "Sprite (46)")
                        {
                            if (_curLevel == (i + 1))
                            {
                                curSword = d.gameObject;
                                curSword.SetActive(false);
                            }
                            else
                            {
                                d.gameObject.SetActive(false);
                            }
                        }

                       
                    }
                }
                else if (c.name == "StartsNumbers")
                {
                    c.gameObject.SetActive(isPast);
                    if (isPast)
                    {
                        UpDateXingXing(c, (i + 1));
                    }
                }

            }

            UIButtonMessage message = mapBlock.GetComponent<UIButtonMessage>();
            if (isPast)
            {
                message.target = this.gameObject;
            }
            else
            {
                // Unlike TheMapInit, locked blocks lose their target here, so a block that is no
                // longer reached stops sending clicks.
                message.target = null;
            }

            if (_curLevel == (i + 1))
            {
                CurLevelGameObject = mapBlock;
            }

        }

        makeTheCurrentLevelAutoPositon();
        // While a level-change effect is pending, the new sword stays hidden;
        // onSwordTexiaoFinished starts its bobbing once the effect ends.
        if(shouldShowTeXiaoSword == false)
        {
            makeSwordMove();
        }
        ScreenlockControler.Instance.UnlockTheScreen();
    }

    /// <summary>
    /// level is a 0-based index into mapBlockList, not a level id. The container x becomes -blockX
    /// * scale + 0.118 * screenWidth: block x 800, scale 1 and width 1000 give -682. The result is
    /// not clamped to the drag limits.
    /// </summary>
    public void MoveToLevel(int level) {

        GameObject currentMap = (GameObject)mapBlockList[level];
        if (currentMap != null) {
            var moveWidth = (trans.localPosition.x/2 / 1);
            var leftTarget = (moveWidth + currentMap.transform.localPosition.x) * mapBlockCon.transform.localScale.x;

            mapBlockCon.transform.localPosition =
                new Vector3(-1f * currentMap.transform.localPosition.x * mapBlockCon.transform.localScale.x + uiCamera.pixelRect.width * 0.11799997f, mapBlockCon.transform.localPosition.y, mapBlockCon.transform.localPosition.z);
        }
    }

    private void makeTheCurrentLevelAutoPositon()
    {
        // Levels 1 to 3 keep the placement from AutoMapPosition; from level 4 on, the map is
        // shifted to bring the current block into view.
        if (curLevel < 4)
        {
            return;
        }
        if (CurLevelGameObject != null)
        {
            var moveWidth = (trans.localPosition.x /2 / 1);
            var leftTarget = (moveWidth + CurLevelGameObject.transform.localPosition.x) * mapBlockCon.transform.localScale.x;

            mapBlockCon.transform.localPosition =
                new Vector3(-1f * CurLevelGameObject.transform.localPosition.x * mapBlockCon.transform.localScale.x + uiCamera.pixelRect.width * 0.11799997f, mapBlockCon.transform.localPosition.y, mapBlockCon.transform.localPosition.z);
        }
    }

    

    /// <summary>
    /// Shows curSword and tweens it 20 units from its current position over 0.5 seconds. The finish
    /// message calls onSwordMoved, which calls this again, so the sword bobs continuously.
    /// </summary>
    private void makeSwordMove()
    {
        curSword.SetActive(true);
        swordSpeed = -swordSpeed;
        Vector3 target = curSword.transform.localPosition;
        target.y += swordSpeed;
        TweenPosition tweenPosition = TweenPosition.Begin(curSword, 0.5f, target);
        tweenPosition.eventReceiver = this.gameObject;
        tweenPosition.callWhenFinished = "onSwordMoved";
    }


    /// <summary>
    /// Plays the level-change effect only if updateMap flagged a change. A Sword prefab is placed
    /// in front (z -200) of block preLevel - 1 and tweened for 1 second to block curLevel - 1, so
    /// both levels must be within mapBlockList.
    /// </summary>
    public void CheckAndShowTeXiao()
    {
        if (shouldShowTeXiaoSword == true)
        {
            TeXiaoSwordShowing = true;
            Debug.LogError("以前的关卡" + preLevel + "当前的关卡" + curLevel);
            GameObject swordTex = (GameObject)((GameObject)Instantiate((GameObject)Resources.Load("UI/element/Sword")));
            swordTex.transform.parent = mapBlockCon.transform;
            GameObject cur = (GameObject)mapBlockList[preLevel - 1];
            swordTex.transform.localPosition = new Vector3(cur.transform.localPosition.x, cur.transform.localPosition.y, -200);
            swordTex.transform.localRotation = cur.transform.rotation;
            swordTex.transform.localScale = cur.transform.localScale;

            GameObject target = (GameObject)mapBlockList[curLevel - 1];

            

            // The screen stays locked for the whole flight; onSwordTexiaoFinished unlocks it.
            ScreenlockControler.Instance.LockTheScreen();
            TweenPosition tweenPosition = TweenPosition.Begin(swordTex, 1f,  target.transform.localPosition);
            tweenPosition.onFinished = onSwordTexiaoFinished;
        }
    }

    /// <summary>
    /// The tween's GameObject is the spawned effect sword, so destroying it removes the effect.
    /// preLevel is synced and the flags cleared before the normal sword starts bobbing.
    /// </summary>
    private void onSwordTexiaoFinished(UITweener position)
    {

        TeXiaoSwordShowing = false;
        preLevel = curLevel;
        shouldShowTeXiaoSword = false;
     
        Destroy(position.gameObject);
        makeSwordMove();

        ScreenlockControler.Instance.UnlockTheScreen();
    }

    private bool shouldShowTeXiaoSword = false;
    private bool TeXiaoSwordShowing = false;

    /// <summary>
    /// Records a pending sword effect when the level count changed and refreshes the blocks. The
    /// effect itself starts only when CheckAndShowTeXiao is called.
    /// </summary>
    public void updateMap(int _curLevel)
    {
        if (curLevel != _curLevel)
        {
            shouldShowTeXiaoSword = true;
            curLevel = _curLevel;
        }
        doUpdateMap( _curLevel);
        updateHead();
        
    }

    public void updateHead() {
       
    }

    private bool PositionISOK = false;

    public void onSwordMoved()
    {
        makeSwordMove();
    }

    private GameObject guanQiaUI;

    private string curGuanQiaName;

    /// <summary>
    /// Opens the level detail UI: it hides the loading indicator, runs and clears any callback
    /// stored by requestCurGuanQia, and initialises GuanQiaUIControl with the level id and
    /// small-level list. The UI is requested once and then reused, which is why the control is
    /// added only on creation.
    /// </summary>
    public void showGuaQiaUI(BigLevelInfoVO data)
    {
        if (guanQiaUI != null)
        {
            guanQiaUI.SetActive(true);

            Loading.Instance.isLoading(false);

            if (requestCurGuanQiaCallback != null) {
                requestCurGuanQiaCallback();
                requestCurGuanQiaCallback = null;
            }


            GuanQiaUIControl gq = guanQiaUI.GetComponent<GuanQiaUIControl>();
            gq.init(data.id, data.slvList);
            return;
        }
        else {

            Loading.Instance.isLoading(false);
            if (requestCurGuanQiaCallback != null)
            {
                requestCurGuanQiaCallback();
                requestCurGuanQiaCallback = null;
            }

            guanQiaUI = GUIManage.Instance.RequestFirstUI("xiaoguankaUI");
            GuanQiaUIControl gq = guanQiaUI.AddComponent<GuanQiaUIControl>();
            gq.init(data.id, data.slvList);
        }
        
    }

    public void clickGuanQia(GameObject gameObj)
    {
        // A press that moved more than 4 units in total is a map drag, not a level pick.
        if (dragDis > 4f)
        {
            Debug.Log("Is Drag---------");
            return;
        }

        curGuanQiaName = gameObj.name;

        requestCurGuanQia(null);
    }

    /// <summary>
    /// Name-based entry with no drag check; gName must have the "prefix_id" form read by
    /// requestCurGuanQia.
    /// </summary>
    public void clickGuanQia(string gName)
    {
       

        curGuanQiaName = gName;

        requestCurGuanQia(null);
    }

    public void removeGuanQiaUI() {
        if (guanQiaUI != null) {
            guanQiaUI.SetActive(false);
        }
    }

    private Action requestCurGuanQiaCallback;
    /// <summary>
    /// Sends the big-level data request for the id in curGuanQiaName. A non-null callback is kept
    /// until showGuaQiaUI runs it; a null argument leaves any earlier stored callback in place.
    /// </summary>
    public void requestCurGuanQia(Action callback)
    {
        Action normal = delegate() {
            if (callback != null)
            {
                requestCurGuanQiaCallback = callback;
            }
            Loading.Instance.isLoading(true);
            game.log.Log.log(new object[] { "curLv click :" + GuanQiaUIControl.curLv });
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(NetFacadeCMD.CARD_GET_BIG_GUAN_QIA, curGuanQiaName.Split('_')[1]);
        };

        // A story animation configured for this id plays only once: it is marked as shown before
        // it plays, and further clicks go straight to the request.
        if (dongHuaJuQingConfigData.getSelf().ShouldShowTheDonghua(Convert.ToInt32(curGuanQiaName.Split('_')[1])) && DataManager.isJuqingDonghuaHadShow(Convert.ToInt32(curGuanQiaName.Split('_')[1])) == false)
        {
            DataManager.markJuqingDonghuaHadShow(Convert.ToInt32(curGuanQiaName.Split('_')[1]), true);
            GameObject gameObj = Instantiate(Resources.Load("battleAssets/Juqingdonghua/Juqingdonghua")) as GameObject;
            // The parent UICamera is disabled while the animation plays; the completion delegate
            // enables it again and then sends the request.
            UICamera e = NGUITools.FindInParents<UICamera>(this.gameObject);
            ((Component)e).gameObject.SetActive(false);
            if (gameObj != null) {
                autosiziForDonghua op = gameObj.GetComponent<autosiziForDonghua>();
                op.playAnimation(delegate() {
                    ((Component)e).gameObject.SetActive(true);
                    normal();
                });
            } else {
                normal();
            }
        }
        else {
            normal();
        }
        
    }

    public enum Style
    {
        None = 0,
        Horizontal = 1,
        Vertical = 2,
        Both = 3,
        BasedOnHeight = 4,
        FillKeepingRatio = 5,
        FitInternalKeepingRatio = 6,
        BasedOnWidth = 7,
    }
    
}
