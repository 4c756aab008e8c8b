/*
 * Displays a short text message that hides itself two seconds after the latest call. Each ShowInfo
 * overload activates the object, sets the label, resizes the background sprite and restarts the
 * hide timer, so repeated calls keep the message visible. HideInfo moves the object back to its
 * default position, which undoes any position passed to ShowInfo.
 */
using UnityEngine;

public class SystemInfoControl : MonoBehaviour
{

    private static SystemInfoControl gsc;
    private UISprite t;
    private UILabel label;
    /// <summary>
    /// 初始位置参数
    /// </summary>
    private Vector3 localposition = new Vector3(0, 0, -450);
    public static SystemInfoControl Instance
    {
        get { return gsc; }
    }

    void Awake()
    {
        // A second instance returns here, so the first one stays as Instance and the second is
        // never initialized.
        if (gsc != null)
        {
            return;
        }
        gsc = this;
        gameObject.SetActive(false);
        t = transform.Find("show").GetComponent<UISprite>();
        label = transform.Find("info").GetComponent<UILabel>();
        HideInfo();
    }

    public void ShowInfo(LanguageData l)
    {
        gameObject.SetActive(true);
        label.text = l.contLast;
        ResetScale(l.contLast);
        if (IsInvoking()) CancelInvoke("HideInfo");
        Invoke("HideInfo", 2);
    }
    public void ShowInfo(string l)
    {
        gameObject.SetActive(true);
        ResetScale(l);
        label.text = l;
        if (IsInvoking()) CancelInvoke("HideInfo");
        Invoke("HideInfo", 2);
    }
    /// <summary>
    /// 附带位置的提示
    /// </summary>
    /// <param name="l"></param>
    /// <param name="position"></param>
    public void ShowInfo(string l, Vector3 position)
    {
        
        gameObject.SetActive(true);
        gameObject.transform.localPosition = position;
        ResetScale(l);
        label.text = l;
        if (IsInvoking()) CancelInvoke("HideInfo");
        Invoke("HideInfo", 2);
    }
    public void HideInfo()
    {
        DebugForGame.Log("hide info where???");
        if (gameObject.transform.localPosition != localposition)
        {
            gameObject.transform.localPosition = localposition;
        }
        gameObject.SetActive(false);

    }

    void ResetScale(string text)
    {
        // A TweenScale is required on this object, and it is reset and replayed forward on every
        // show.
        TweenScale tw = GetComponent<TweenScale>();
        tw.Reset();
        tw.Play(true);
        // Width grows by 41.642857 per character with a minimum of 583, so 10 characters give
        // 416.4 and 583 is used, while 20 give about 832.9; the height stays 79.
        t.transform.localScale = new Vector3(Mathf.Max(583, text.Length * 41.642857f), 79, 1);
    }
}
