/*
 * Plays an in-battle dialogue as a typewriter effect under this object. init picks one of two
 * config tables by the isVirtrualBattal flag, places a portrait for each side, fills the contents
 * queue and calls ShowNext. Each ShowNext pops a line, shows the speaker's portrait, lays the text
 * out as one label per character and fades the labels in one after another. One second after the
 * last one, ShowNext runs again. A continue click during the fade shows the whole line and
 * advances after 0.05 s. On an empty queue the GameObject is destroyed and the callback runs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class zhandouneiJuqingControler : MonoBehaviour {
	private zhandouneiJuqingConfig configData;
    private virtrualBattleJuqingConfig configDataforVirTrualbattle;
	private bool inited;
	private bool instanced;
	
	public GameObject DL ;//剧情框
	/// <summary>
	/// Moved to the side opposite the current speaker in showConTent.
	/// </summary>
	public GameObject continiuButton;
	private GameObject gm1;
	private GameObject gm2;
	private GameObject _RRole;
	private GameObject _LRole;

	private Action callback;
	private Vector3 jixudianjiLeftPosition = Vector3.zero;
	private Vector3 jixudianjiRightPositon = Vector3.zero;


	/// <summary>
	/// Per-character cell size: labels are scaled to it and laid out on this grid.
	/// </summary>
	private Vector2 shape = new Vector2 (34, 31);
	/// <summary>
	/// Top-left of the text grid, set in init.
	/// </summary>
	private Vector3 lableOffset = Vector3.zero;
	/// <summary>
	/// Character labels of the line on screen; destroyed and rebuilt for each line.
	/// </summary>
	private List<GameObject> words = new List<GameObject>();

	/// <summary>
	/// True while showAlpha's fade chain is running; OnJiXuClick acts only when it is set.
	/// </summary>
	private bool isAlaphaIng = false;
	/// <summary>
	/// Index of the next label showAlpha fades in.
	/// </summary>
	private int offset_index = 0;
	private enum stausEnum
	{
		NONE,
		ALPHAING,
		WAITING,
	}
	/// <summary>
	/// Of these states only WAITING is tested, to ignore clicks during the 0.05 s before the next
	/// line.
	/// </summary>
	private stausEnum staus = stausEnum.NONE;

	//----------------------数据载入

	class listItem
	{
		public string content;
		public bool isLeft;

	}
	List<listItem> contents;
	/// <summary>
	/// Next key the list builders look up, starting at 1; shared by both builders.
	/// </summary>
	private int myIndex = 1;
	//-------------------------------------------------------初始化

	public void init(int Id,Action callback,bool isVirtrualBattal)
	{
		DL.transform.localPosition=new Vector3(0, -(Screen.height / 2)+200,0);
		// This later assignment is the one that holds, so DL sits at y = -120 and the text grid
		// below derives from it.
		DL.transform.localPosition=new Vector3(0, -120,0);
		this.callback = callback;
		string personLeftName = null;
		string personRightName = null;

        if (isVirtrualBattal)
        {
            // Only one of the two config fields is set, and the matching list builder below is
            // chosen by the same flag.
            this.configDataforVirTrualbattle = virtrualBattleJuqingConfigData.GetSelf().getTheData(Id);
            personLeftName = this.configDataforVirTrualbattle.LeftPictrueName;
            personRightName = this.configDataforVirTrualbattle.RightPitrueName;
        }
        else
        {
            this.configData = zhandouneiJuqingConfigData.GetSelf().getTheData(Id);
            personLeftName = configData.LeftPictrueName;
            personRightName = configData.RightPitrueName;
        }
		gm1 = NGUITools.AddChild (this.gameObject);
		gm1.name = personLeftName;
		gm1.transform.localScale = new Vector3 (1, 1, 1);
		_LRole = NGUITools.AddChild (gm1);
		// Portraits are loaded by name; a missing one is logged and that side gets no texture.
		Texture2D texture = Resources.Load ("Juqing/JuQingRenWuPiture/" + personLeftName) as Texture2D;
		if (texture != null) {
			UITexture t = _LRole.AddComponent<UITexture> ();
			t.shader = Resources.Load ("shader/Unlit - Transparent Colored") as Shader;
			t.mainTexture = texture;
			t.MakePixelPerfect ();
		} 
		else {
			game.log.Log.LogError("没有找到相关图片"+personLeftName);
		}
        // Places the left portrait toward the bottom-left of a 960x640 frame with a 20-unit
        // margin, treating the role's localScale as its size. With DL at x 0 and a scale of 300, x
        // = -480 + 150 + 20 = -310.
        gm1.transform.localPosition = new Vector3(DL.transform.localPosition.x - 480 + _LRole.transform.localScale.x / 2 + 20, -320 + _LRole.transform.localScale.y / 2 + 20, -10);
		gm1.SetActive (false);
		
		
		gm2 = NGUITools.AddChild (this.gameObject);
		gm2.name = personRightName;
		gm2.transform.localScale = new Vector3 (1, 1, 1);
		_RRole = NGUITools.AddChild (gm2);
		Texture2D texture2 = Resources.Load ("Juqing/JuQingRenWuPiture/" + personRightName) as Texture2D;
		if (texture2 != null) {
			UITexture t = _RRole.AddComponent<UITexture> ();
			t.shader = Resources.Load ("shader/Unlit - Transparent Colored") as Shader;
			t.mainTexture = texture2;
			t.MakePixelPerfect ();
		} 
		else {
			game.log.Log.LogError("没有找到相关图片"+personRightName);
		}
        // Mirror of the left placement, measured from the right edge at +480.
        gm2.transform.localPosition = new Vector3(DL.transform.localPosition.x + 480 - _RRole.transform.localScale.x / 2 - 20, -320 + _RRole.transform.localScale.y / 2 + 20, -10);

		gm2.gameObject.SetActive (false);
		
		jixudianjiLeftPosition=new Vector3(-364, -224, -10);
		jixudianjiRightPositon=new Vector3(364 , -224 , -10);
		// With DL at y = -120 the first text row sits at y = -180.
		lableOffset = new Vector3 (-225, DL.transform.localPosition.y- 60, -15);
	
		instanced = true;

        if (isVirtrualBattal)
        {
            generatorTheListForVB();
        }
        else
        {
            generatorTheList();
        }

		// Starts playback at once; an empty list destroys this object and calls the callback
		// immediately.
		ShowNext ();
	}

	/// <summary>
	/// Does nothing while waiting or when no fade is running. Otherwise it removes each label's
	/// fade tween, shows every character fully and advances after 0.05 s.
	/// </summary>
	private void OnJiXuClick(GameObject obj)
	{
		if (staus == stausEnum.WAITING) {
			return;
		}

		if (isAlaphaIng) {
			for (int i = 0; i < words.Count; i++) {
				TweenAlpha ta = words[i].GetComponent<TweenAlpha>();
				if (ta != null)
					DestroyImmediate (ta);
				words [i].GetComponent<UILabel> ().alpha = 1;
			}
			isAlaphaIng = false;
			staus = stausEnum.WAITING;
			DelayManager.instance.delayToFunction (0.05f, () => {
				staus = stausEnum.NONE;
				ShowNext();
			});
		} 
	}
	
	
	private void showConTent(listItem item)
	{

		if (item.isLeft) {
			gm1.SetActive(true);
			gm2.SetActive(false);
			// The continue button goes on the side opposite the speaker.
			continiuButton.transform.localPosition=jixudianjiRightPositon;
		}
		else {
			gm1.SetActive(false);
			gm2.SetActive(true);
			continiuButton.transform.localPosition=jixudianjiLeftPosition;
		}
		
		char[] cArray = item.content.ToCharArray();
		for (int i = 0; i < words.Count; i ++)
		{
			DestroyImmediate(words[i]);
		}
		words.Clear();
		// Lays out 15 characters per row, each starting transparent. Character 17 goes to column
		// 2, row 1, i.e. (-225 + 68, -180 - 31) with the offsets set in init.
		for (int i = 0; i < cArray.Length; i ++)
		{
			GameObject g = Instantiate(Resources.Load("Juqing/huozi")) as GameObject;
			
			g.transform.parent = transform;
			g.transform.localScale = new Vector3(shape.x, shape.y, 1);
			g.GetComponent<UILabel>().text = cArray[i].ToString();
			g.GetComponent<UILabel>().alpha = 0;
			float x = (i % 15) * shape.x;
			float y = (i / 15) * shape.y;
			g.transform.localPosition = new Vector3(lableOffset.x + x, lableOffset.y - y, -15);
			words.Add(g);
		}
		offset_index = 0;
		staus = stausEnum.ALPHAING;
		showAlpha (null);

	}

	/// <summary>
	/// Fades in one label per call over 0.05 s and chains itself through onFinished. Once every
	/// label is visible it waits 1 s and calls ShowNext; an empty line reaches that branch on the
	/// first call.
	/// </summary>
	private void showAlpha(UITweener ut)
	{
		if (offset_index == words.Count)
		{
			DelayManager.instance.delayToFunction (1.0f, () => {
				isAlaphaIng =false;
				ShowNext();
			});
			return;
		}
		isAlaphaIng = true;
		TweenAlpha ta = TweenAlpha.Begin(words[offset_index], 0.05f, 1);
		ta.onFinished = showAlpha;
		offset_index ++;
	}

	/// <summary>
	/// Destroying the GameObject also removes the portraits and character labels, which were all
	/// parented to it.
	/// </summary>
	void finalyDs()
	{
		if (contents!=null)
		{
			contents.Clear();
			contents=null;
		}
		Destroy(this.gameObject);
	}
	private void ShowNext()
	{
		if ((contents!=null)&&(contents.Count)>0)
		{
			listItem item = contents[0];
			contents.RemoveAt(0);
			showConTent(item);
			
		}
		else
		{
			// Unlike the stage dialogue, teardown and the callback run without delay here.
			finalyDs();
			if (callback!=null)
			{
				callback();
			}
		}
	}

    /// <summary>
    /// Same walk as generatorTheList over the virtual-battle config: keys from myIndex upward, left
    /// line before right for each key, stopping at the first key found in neither dictionary.
    /// </summary>
    private void generatorTheListForVB()
    {
        if (contents == null)
        {
            contents = new List<listItem>();

        }
        if ((!configDataforVirTrualbattle.LeftDL.ContainsKey(myIndex)) && (!configDataforVirTrualbattle.RightDL.ContainsKey(myIndex)))
        {
            return;
        }
        else if ((configDataforVirTrualbattle.LeftDL.ContainsKey(myIndex)) && (configDataforVirTrualbattle.RightDL.ContainsKey(myIndex)))
        {
            contents.Add(new listItem() { content = configDataforVirTrualbattle.LeftDL[myIndex], isLeft = true});
            contents.Add(new listItem() { content = configDataforVirTrualbattle.RightDL[myIndex], isLeft = false });

        }
        else if ((configDataforVirTrualbattle.LeftDL.ContainsKey(myIndex)) && (!configDataforVirTrualbattle.RightDL.ContainsKey(myIndex)))
        {
            contents.Add(new listItem() { content = configDataforVirTrualbattle.LeftDL[myIndex], isLeft = true});

        }
        else if ((!configDataforVirTrualbattle.LeftDL.ContainsKey(myIndex)) && (configDataforVirTrualbattle.RightDL.ContainsKey(myIndex)))
        {
            contents.Add(new listItem() { content = configDataforVirTrualbattle.RightDL[myIndex], isLeft = false });

        }

        myIndex += 1;

        generatorTheListForVB();
    }

    /// <summary>
    /// Walks keys from myIndex upward. For example, LeftDL {1} and RightDL {1,2} queue left1,
    /// right1, right2, and key 3 stops it.
    /// </summary>
    private void generatorTheList()
    {
        if (contents == null)
        {
            contents = new List<listItem>();

        }
        if ((!configData.LeftDL.ContainsKey(myIndex)) && (!configData.RightDL.ContainsKey(myIndex)))
        {
            return;
        }
        else if ((configData.LeftDL.ContainsKey(myIndex)) && (configData.RightDL.ContainsKey(myIndex)))
        {
            contents.Add(new listItem() { content = configData.LeftDL[myIndex], isLeft = true});
            contents.Add(new listItem() { content = configData.RightDL[myIndex], isLeft = false });

        }
        else if ((configData.LeftDL.ContainsKey(myIndex)) && (!configData.RightDL.ContainsKey(myIndex)))
        {
            contents.Add(new listItem() { content = configData.LeftDL[myIndex], isLeft = true});

        }
        else if ((!configData.LeftDL.ContainsKey(myIndex)) && (configData.RightDL.ContainsKey(myIndex)))
        {
            contents.Add(new listItem() { content = configData.RightDL[myIndex], isLeft = false });

        }

        myIndex += 1;

        generatorTheList();
    }

}
