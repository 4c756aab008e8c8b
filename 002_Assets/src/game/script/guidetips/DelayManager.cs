/*
 * Delays work from a MonoBehaviour reached through a static instance set in Awake. delayToFunction
 * keeps one pending callback in shared fields and restarts a single coroutine. That coroutine
 * invokes the callback only if status is still waiting, so StopTheCurrentFunction cancels it by
 * resetting status. Collider delays and StartCortine run separate untracked coroutines.
 */
using UnityEngine;
using System.Collections;

public class DelayManager : MonoBehaviour
{
	enum EnumFuntionTatus{
		none,
		waiting,
		beganAction,
		endAction

	}
    bool CanGoON;
	EnumFuntionTatus status;
    System.Action action;
    Coroutine delayCoroutine;

	private float second;
	
	public static DelayManager instance = null;
	
	void Awake()
	{
		instance = this;
		
	}
    /// <summary>
    /// 停止当前的功能，但是已经开始的停不了
    /// </summary>
	public void StopTheCurrentFunction () {
		if(status == EnumFuntionTatus.waiting){
			status = EnumFuntionTatus.none;
			action = null;
			second = 0;
		}
	}

    public void delayToFunction(float second, System.Action action) {
        this.action = action;
		this.second = second;
		status = EnumFuntionTatus.waiting;
        // A replaced coroutine would wake, read the shared action and fire the newer action on the
        // older timer.
        if (delayCoroutine != null)
        {
            StopCoroutine(delayCoroutine);
        }
        delayCoroutine = StartCoroutine(delay());
    }

    IEnumerator delay()
    {
        yield return new WaitForSeconds(second);
        if(action != null && status == EnumFuntionTatus.waiting){
			status = EnumFuntionTatus.beganAction;
            action.Invoke();
        }

    }
	
	/// <summary>
	///  碎片速度吸收特效添加碰撞器的延时
	/// </summary>
	/// <param name="second"></param>
	/// <param name="boxcollider"></param>
	public void delayToCollider(float second, Collider boxcollider){
        StartCoroutine(delayColliderEnumera(second, boxcollider));
        
    }
    
	
    IEnumerator delayColliderEnumera(float time, Collider boxcollider)
    {
        yield return new WaitForSeconds(time);

        // The collider may be destroyed during the wait, and Unity's null check then skips it.
        if (boxcollider != null)
        {
            boxcollider.enabled = true;

        }


    }
    public void StartCortine(System.Func<System.Collections.IEnumerator> action)
    {
        StartCoroutine(action());

    }
    
}
