/*
 * Shows a loading object on request and hides it on demand or after a given number of seconds,
 * mirroring its visibility in ConnectionAgainLoadingFlag.shouldShowLoad.
 */
using UnityEngine;

public class LoadingControl : MonoBehaviour
{

    private UITexture t;

    private static LoadingControl gsc;

    public static LoadingControl Instance
    {
        get { return gsc; }
    }

    void Awake()
    {
        gsc = this;
    }

    public void Show(LoadingType type, int destroyTime)
    {
        game.log.Log.LogError("手里  显示");
        gameObject.SetActive(true);
        ConnectionAgainLoadingFlag.shouldShowLoad = true;
         
        // A zero or negative destroyTime leaves the object shown until Hide is called.
        if (destroyTime > 0)
        {
            Invoke("Hide", destroyTime);
        }
    }

    public void Hide()
    {
        game.log.Log.LogError("隐藏手里《《《《");
        // Cancelling a pending timed Hide keeps an earlier timer from hiding a later display.
        if (IsInvoking())
        {
            CancelInvoke("Hide");
        }
        ConnectionAgainLoadingFlag.shouldShowLoad = false;
        gameObject.SetActive(false);
    
    }
}
