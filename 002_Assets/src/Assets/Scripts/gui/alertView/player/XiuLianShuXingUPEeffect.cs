/*
 * Floating stat-gain label. On Start it tweens its own object by subV3 from its current local
 * position over duration seconds. It destroys itself once that same time has passed, so the
 * movement and the object's lifetime end together.
 */
using game.util;
using UnityEngine;

public class XiuLianShuXingUPEeffect : UIControl
{
    public Vector3 subV3;
    public float duration = 1.5f;

    private void Start()
    {
        TweenPosition.Begin(this.gameObject, duration, transform.localPosition + subV3);
        StartCoroutine("waitDestroy");
    }

    protected override void InitData()
    {
    }

    protected override void InitAndData(object data)
    {
        // The "number" entry is unboxed by a float cast, so it must be stored as a float. With a
        // name the label reads like "Attack + 5", and without one it reads " + 5".
        if (data is Dictionary)
        {
            Dictionary dic = data as Dictionary;
            if (dic.ContainsKey("name"))
                UITools.SetUILabel(transform.FindChild("name"), (dic["name"] as string) + " + " + (float)dic["number"]);
            else
                UITools.SetUILabel(transform.FindChild("name"), " + " + (float)dic["number"]);
        }
    }

    public override void UpdateData()
    {
    }

    public override void UpdateAndData(params object[] data)
    {
    }

    protected override void InitUI()
    {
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
    }

    System.Collections.IEnumerator waitDestroy()
    {
        yield return new WaitForSeconds(duration);
        UITools.destroyGameObject(this.gameObject);
    }

    public override void Close()
    {
    }

    public override void Return()
    {
    }
}
