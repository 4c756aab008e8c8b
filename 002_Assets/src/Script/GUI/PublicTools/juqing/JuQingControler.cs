/*
 * Plays a two-sided dialogue scene over a level's background image: a character model and a speech
 * bubble on each side, with black bars sliding in from the top and bottom. init builds the scene
 * and flattens the dialogue data into a queue. ShowNext pops one line at a time, and showConTent
 * displays it and schedules the next ShowNext after 1.5 seconds. A background click cancels that
 * pending delay and advances at once. When the queue is empty, everything is torn down and the
 * caller's callback runs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class JuQingControler : MonoBehaviour
{
    private JuQingData data;
    private int bigId = -1;
    private bool inited;
    private bool instanced;

    private GameObject _RRole;
    private GameObject _LRole;
    private GameObject _LRoleDL;//左边内容
    private GameObject _RRoleDL;//右边内容

    private bool auto = true;
    private int index = 1;
    private GameObject UpHeibian;
    private GameObject DownHeibian;
    private Action callback;
    /// <summary>
    /// Bar sprite height in 960x640 reference units; it is also used in the pixel offsets that
    /// position the bars.
    /// </summary>
    private readonly int heiBianHeight = 90;
    /// <summary>
    /// Collider added to the shared background object so it receives clicks; finalyDs removes it
    /// again.
    /// </summary>
    private UnityEngine.BoxCollider box;

    /// <summary>
    /// Next dialogue index that generatorTheList reads, starting at 1; it is never reset, so it
    /// keeps its value after the list is built.
    /// </summary>
    private int myIndex = 1;

    public void init(JuQingData data,int biglevel ,Action callback)
    {
        this.callback = callback;
        this.data = data;
        bigId = biglevel;

        PublicBGCtroler.instance.ShowTextureBG("Icons/scene/" +DaGuanQiaConfigData.getSelf().getDaGuanQiaData(bigId).fuBenIcon);
        // The collider spans the whole screen, centred, so a click anywhere advances the dialogue.
        box =NGUITools.AddWidgetCollider(PublicBGCtroler.instance.UiTextureBG.gameObject);
        box.size = new Vector3(Screen.width, Screen.height, 1);
        box.center = new Vector3(0, 0, 0);

        // The queue is filled before any line is shown; ShowNext only consumes it.
        generatorTheList();

        {
            game.model.vo.HeroPlayer.SchoolInfoVO heroInfo = KindUtil.GetHeroInfo();
			// A LeftID of -1 means the player's own hero is shown on the left; otherwise the
			// monster config supplies the model id.
			string name = data.LeftID == -1 ? heroInfo.headId : GuaiWuConfigData.getSelf().getGuaiWuData(data.LeftID).showId;
            _LRole = Instantiate(Resources.Load("role/" + name + "/"+name+"_model")) as GameObject;
            _LRole.transform.Find("Xuetiao").gameObject.SetActive(false);
            _LRole.transform.Find("spriteRole").GetComponent<UISprite>().spriteName = name + "_stand_1";
            _LRole.transform.Find("spriteRole").GetComponent<UISprite>().MakePixelPerfect();
            _LRole.transform.Find("spriteRole").GetComponent<UISpriteAnimation>().framesPerSecond = 10;
            _LRole.transform.Find("spriteRole").GetComponent<UISpriteAnimation>().namePrefix = name + "_stand_";
            _LRole.transform.parent = GUIManage.Instance.transform.parent;
            // Scaling by Screen/960 and Screen/640 maps the 960x640 layout to the current screen,
            // e.g. 1920x1280 gives a scale of (2, 2).
            _LRole.transform.localScale = new Vector3(Screen.width / 960.0f, Screen.height / 640.0f, 1.0f);
            _LRole.transform.localPosition = new Vector3(-0.25f * Screen.width, -0.125f * Screen.height, 0.0f);

            _LRoleDL = Instantiate(Resources.Load("Juqing/juqingDuiHua")) as GameObject;
            _LRoleDL.name = "_LRoleDL";
            _LRoleDL.transform.parent = GUIManage.Instance.transform.parent;
            _LRoleDL.transform.localPosition = Vector3.zero;
            _LRoleDL.transform.localScale = new Vector3(Screen.width / 960.0f, Screen.height / 640.0f, 1.0f);
            _LRoleDL.gameObject.SetActive(false);
        }
  
        string id = GuaiWuConfigData.getSelf().getGuaiWuData(data.RightID).showId;
        _RRole = Instantiate(Resources.Load("role/" + id + "/"+id+"_model")) as GameObject;
        _RRole.transform.Find("Xuetiao").gameObject.SetActive(false);
        _RRole.transform.Find("spriteRole").GetComponent<UISprite>().spriteName = id + "_stand_1";
        _RRole.transform.Find("spriteRole").GetComponent<UISprite>().MakePixelPerfect();
        _RRole.transform.Find("spriteRole").GetComponent<UISpriteAnimation>().framesPerSecond = 10;
        _RRole.transform.Find("spriteRole").GetComponent<UISpriteAnimation>().namePrefix = id + "_stand_";
        _RRole.transform.parent = GUIManage.Instance.transform.parent;
        // The negative x scale mirrors the right model so it faces the left one.
        _RRole.transform.localScale = new Vector3(-Screen.width / 960.0f, Screen.height / 640.0f, 1.0f);
        _RRole.transform.localPosition = new Vector3(0.25f * Screen.width, -0.125f * Screen.height, 0.0f);


        _RRoleDL = Instantiate(Resources.Load("Juqing/juqingDuiHua")) as GameObject;
        _RRoleDL.name = "_RRoleDL";
        _RRoleDL.transform.parent = GUIManage.Instance.transform.parent;
        _RRoleDL.transform.localPosition = Vector3.zero;
        _RRoleDL.transform.localScale = new Vector3(Screen.width / 960.0f, Screen.height / 640.0f, 1.0f);
        _RRoleDL.gameObject.SetActive(false);



        // Subscribed here and unsubscribed in finalyDs, because the background object outlives
        // this component.
        UIEventListener.Get(PublicBGCtroler.instance.UiTextureBG.gameObject).onClick += OnBgClick;

        UpHeibian = Instantiate(Resources.Load("Juqing/ShangXiaHeiBian")) as GameObject;
        UpHeibian.name = "shangHeiBian";
        Transform tsUpHeibian = UpHeibian.transform;
        Vector3 upScale = tsUpHeibian.Find("Sprite").localScale;
        tsUpHeibian.Find("Sprite").localScale = new Vector3(upScale.x, heiBianHeight, upScale.z);
        tsUpHeibian.parent = GUIManage.Instance.transform.parent;
        tsUpHeibian.localScale = new Vector3(Screen.width / 960.0f, Screen.height / 640.0f, 1.0f);
        // The bar starts just above the top edge: at height 640 it sits at y = 320 + 45 = 365.
        tsUpHeibian.localPosition =new Vector3(0.0f, Screen.height/2+heiBianHeight/ 2, 0.0f);
        tsUpHeibian.localRotation = Quaternion.identity;


        DownHeibian = Instantiate(Resources.Load("Juqing/ShangXiaHeiBian")) as GameObject;
        DownHeibian.name = "xiaHeiBian";
        Transform tsDownHeibian = DownHeibian.transform;
        Vector3 DownScale = tsUpHeibian.Find("Sprite").localScale;
        tsDownHeibian.Find("Sprite").localScale = new Vector3(DownScale.x,heiBianHeight, DownScale.z);
        tsDownHeibian.parent = GUIManage.Instance.transform.parent;
        tsDownHeibian.localScale = new Vector3(Screen.width / 960.0f, Screen.height / 640.0f, 1.0f);
        tsDownHeibian.localPosition = new Vector3(0.0f, -Screen.height/2-heiBianHeight/ 2, 0.0f);
        tsDownHeibian.localRotation = Quaternion.identity;

        // The bars tween inward to Screen.height/2 - 45 + 20, which is 295 at height 640, over 0.5
        // seconds.
        TweenPosition.Begin(UpHeibian, 0.5f, new Vector3(0.0f, Screen.height / 2 - heiBianHeight / 2+20, 0.0f));
        TweenPosition tweenDown= TweenPosition.Begin(DownHeibian, 0.5f, new Vector3(0.0f,-Screen.height / 2 + heiBianHeight / 2-20, 0.0f));

        // Only the bottom tween triggers the first line; both tweens share the same duration, so
        // they finish together.
        tweenDown.onFinished = (tw) =>
         {
             DelayManager.instance.delayToFunction(0.5f, () =>
             {
                 ShowNext();
             });
         };

        instanced = true;
        // This must run after instanced is set, or it would not place the bubbles.
        autoPosition();

    }

    private void OnBgClick(GameObject obj)
    {
        Debug.LogError("单击背景继续");
        // Cancels the pending 1.5 s auto-advance so a click does not advance twice.
        DelayManager.instance.StopTheCurrentFunction();
        ShowNext();
    }

    void showConTent(listItem item)
    {

        // A null or empty line shows no bubble, but the next advance is still scheduled below.
        if ((item!=null)&&(!string.IsNullOrEmpty(item.content))) 
        {

			if(item.isLeft){
			
				_LRoleDL.gameObject.SetActive(true);
				// The NGUI colour tags render the line in black; the other side's bubble is
				// hidden, so only one speaker shows at a time.
				_LRoleDL.transform.Find("Label").gameObject.GetComponent<UILabel>().text = "[000000]"+item.content+"[-]";
				_RRoleDL.gameObject.SetActive(false);
			
			}
			else{
			
				_RRoleDL.gameObject.SetActive(true);
				_RRoleDL.transform.Find("Label").gameObject.GetComponent<UILabel>().text = "[000000]"+item.content+"[-]";
				_LRoleDL.gameObject.SetActive(false);
			}
        }

        // Scheduling the next ShowNext here makes the dialogue advance on its own.
        DelayManager.instance.delayToFunction(1.5f,()=>
        {
            Debug.LogError("为什么不执行");
            ShowNext();
        });


    }

    void finalyDs()
    {
        UIEventListener.Get(PublicBGCtroler.instance.UiTextureBG.gameObject).onClick -= OnBgClick;
        PublicBGCtroler.instance.HideTheTextureBG();
        Destroy(_RRole);
        Destroy(_LRole);
        Destroy(_LRoleDL);
        Destroy(_RRoleDL);
        if (box != null)
        {
            // Destroyed immediately, so the shared background object loses its collider before
            // anything else uses it.
            DestroyImmediate(box);
        }
        Destroy(UpHeibian);
        Destroy(DownHeibian);
        // Removes only this component; the GameObject it sits on stays.
        DestroyImmediate(this);
    }

    void autoPosition()
    {
        if (instanced)
        {
            // Each bubble sits above its model, moved toward the centre by half the model sprite's
            // x scale; z = -10 draws it in front.
            _LRoleDL.transform.localPosition = new Vector3(-0.25f * Screen.width + _LRole.transform.Find("spriteRole").localScale.x/2.0f, 0.125f * Screen.height,-10);
			// Forcing a negative x scale flips the left bubble's sprite, whatever its prefab scale
			// was.
			_LRoleDL.transform.Find("Sprite").localScale = new Vector3(-Mathf.Abs(_LRoleDL.transform.Find("Sprite").localScale.x), _LRoleDL.transform.Find("Sprite").localScale.y, 1);
            _RRoleDL.transform.localPosition = new Vector3(0.25f * Screen.width - _RRole.transform.Find("spriteRole").localScale.x / 2.0f, 0.125f * Screen.height, -10);
        }

    }

    public void ShowNext()
    {
        // Items are taken from the front, so lines play in the order generatorTheList added them.
        if ((contents!=null)&&(contents.Count)>0)
        {
            listItem item = contents[0];
            contents.RemoveAt(0);
            showConTent(item);

        }
        else
        {
            // With nothing left, teardown and the callback run 1.5 seconds later, so the last line
            // stays readable. A click during that wait cancels this and schedules a new one.
            DelayManager.instance.delayToFunction(1.5f,()=>
                {
                     finalyDs();
                    if (callback!=null)
                    {
                        callback();
                    }
                });



        }
    }


    class listItem
    {
        public string content;
        public bool isLeft;

    }


    List<listItem> contents;
    private void generatorTheList()
    {
        if (contents==null)
        {
            contents = new List<listItem>();

        }
        if ((!data.LeftDL.ContainsKey(myIndex)) && (!data.RightDL.ContainsKey(myIndex)))
        {
            return;
        }
        else if ((data.LeftDL.ContainsKey(myIndex)) && (data.RightDL.ContainsKey(myIndex)))
        {
            // When both sides have a line for an index, the left one is queued first.
            contents.Add(new listItem(){ content = data.LeftDL[myIndex], isLeft = true});
            contents.Add(new listItem() {content = data.RightDL[myIndex],isLeft = false});

        }
        else if ((data.LeftDL.ContainsKey(myIndex)) && (!data.RightDL.ContainsKey(myIndex)))
        {
            contents.Add(new listItem() { content = data.LeftDL[myIndex], isLeft = true});

        }
        else if ((!data.LeftDL.ContainsKey(myIndex)) && (data.RightDL.ContainsKey(myIndex)))
        {
            contents.Add(new listItem() { content = data.RightDL[myIndex], isLeft = false });

        }

        myIndex += 1;

        // Each index adds one call frame, so the recursion depth equals the number of consecutive
        // indices.
        generatorTheList();
    }
}
