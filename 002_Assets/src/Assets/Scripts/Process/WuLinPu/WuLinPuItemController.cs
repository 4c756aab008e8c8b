/*
 * Drives one item slot that switches between a filled view (haveOb) and an empty view (notHaveOb).
 * haveUpdate stores the dictionary, shows the filled child and points the UIButtonMessage at Click
 * on the given target with that dictionary as data. It then fills the name, icon and background
 * from the WuLinPuUIInfo stored under "data". notHaveUpdate shows the empty child and clears the
 * button's function name and data.
 */
using UnityEngine;
using game.util;
public class WuLinPuUIInfo
{
    public int tag;
    public int id;
    public string name;
    public string iconPath;
    public int have = 1;
    /// <summary>
    /// showInfoUI treats 1 as one state (wulinDi2 shown, chatBk hidden) and any other value as the
    /// opposite.
    /// </summary>
    public int possess = 1;
}

public class WuLinPuItemController : MonoBehaviour 
{
    public Transform haveOb;
    public Transform notHaveOb;

    //是否包含此对象
    private bool have = false;
    private Dictionary dictionary;
    public UIButtonMessage buttonMessage = null;
    
    // Use this for initialization
	void Start ()
    {
	
	}
    
    //子物体有/无对象显示
    private void haveUI(bool isbool)
    {
        // Each child is switched only when its state differs. Afterwards haveOb is active exactly
        // when isbool is true and notHaveOb exactly when it is false.
        if (haveOb.gameObject.activeSelf != isbool)
        {
            haveOb.gameObject.SetActive(isbool);
        }
        if (notHaveOb.gameObject.activeSelf == isbool)
        {
            notHaveOb.gameObject.SetActive(!isbool);
        }
    }

    /// <summary>
    /// 有对象更新UI显示
    /// </summary>
    /// <param name="d">来自底层的属性信息</param>
    /// <param name="target">监听器</param>
    public void haveUpdate(Dictionary d, GameObject target)
    {
        have = true;
        dictionary = d;
        haveUI(have);
        // The button is wired before showInfoUI reads the dictionary. Its data is the same
        // dictionary object that was passed in.
        haveAddButtonEvent(target);
        showInfoUI();
    }

    /// <summary>
    /// 显示对象信息
    /// </summary>
    private void showInfoUI()
    {
        WuLinPuUIInfo info = (WuLinPuUIInfo)dictionary["data"];
        //名字
        UITools.SetUILabel(haveOb.FindChild("Label"), info.name);
        //图标
        UITools.SetUITexture(haveOb.FindChild("Slot1/show"), info.iconPath);
        haveOb.FindChild("Sprite (chatBk)").gameObject.SetActive((info.possess == 1 ? false : true));
        haveOb.FindChild("Sprite (wulinDi2)").gameObject.SetActive((info.possess == 1 ? true : false));
    }

    /// <summary>
    /// 无对象更新UI显示
    /// </summary>
    public void notHaveUpdate()
    {
        have = false;
        haveUI(have);
        if (buttonMessage != null && !have)
        {
            buttonMessage.functionName = string.Empty;
            buttonMessage.data = null;
        }
    }

    private void haveAddButtonEvent(GameObject target)
    {
        
        if (buttonMessage != null && have)
        {
            buttonMessage.target = target;
            buttonMessage.functionName = "Click";
            buttonMessage.data = dictionary;
        }
    }

    

}
