/*
 * Plays a delayed pop-in effect. The object is shrunk to a tenth of its size, waits the given
 * delay, returns to full scale and plays its Animation. It is then destroyed after 1.5 times the
 * clip length, and the stored callback runs.
 */
using UnityEngine;
using System.Collections;

public class HeadTxtEffectControl : MonoBehaviour
{
	private float delay;
	private System.Action callBack;

	void Start ()
	{
	}
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void play(float delay, System.Action cAction)
	{
		this.delay = delay;
		callBack = cAction;

		this.gameObject.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);

		StartCoroutine(doWait (delay));
	}
	
	IEnumerator doWait(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		this.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		
		this.animation.Play();
		
		// Example: a 2-second clip means destruction 3 seconds after the animation starts.
		StartCoroutine(delete (this.animation.clip.length * 1.5f));
	}
	
	IEnumerator delete(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		Destroy (this.gameObject);
		
		if (callBack != null)
		{
			callBack();
		}
	}
}
