/*
 * Runs a looping guide-hand effect with NGUI tweens once StartTexiao is called: caiquan swings
 * back and forth while baiquan1 and baiquan2 repeatedly grow and fade. Each loop restarts itself
 * because a tween's onFinished calls the method that built it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GuidHandControler : MonoBehaviour {
    public GameObject caiquan;
    public GameObject baiquan1;
    public GameObject baiquan2;



    public void StartTexiao () {
        beganRotationFirstCircle(null);
        beganScaleAndAlphaBaiquan1(null);

        StartCoroutine(delaystart());

    }
    private void beganRotationFirstCircle(UITweener tweener)
    {
        caiquan.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        TweenRotation twRotation = TweenRotation.Begin(caiquan, 1.0f,Quaternion.Euler(new Vector3(0,0,180)));
        // Chaining to the second leg makes the rotation alternate, one second per leg.
        twRotation.onFinished = beganRotationSecondCircle;
    }

    private void beganRotationSecondCircle(UITweener tweener)
    {
        TweenRotation twRotation = TweenRotation.Begin(caiquan, 1.0f, Quaternion.Euler(new Vector3(0, 0, 1)));
        twRotation.onFinished = beganRotationFirstCircle;
    }
    private void beganScaleAndAlphaBaiquan1(UITweener tweener)
    {
        baiquan1.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        TweenScale twS=  TweenScale.Begin(baiquan1, 1, new Vector3(2.2f, 2.2f, 2.2f));

        // The previous pass faded the widget to 0, so alpha is reset before fading again.
        baiquan1.GetComponentInChildren<UIWidget>().alpha = 1;

        TweenAlpha tweenAlpha = TweenAlpha.Begin(baiquan1, 1, 0);
        // Only the alpha tween restarts the loop. The scale tween runs for the same second beside
        // it.
        tweenAlpha.onFinished = beganScaleAndAlphaBaiquan1;
    }
    private void beganScaleAndAlphaBaiquan2(UITweener tweener)
    {
        baiquan2.transform.localScale = new Vector3(1, 1, 1);
        TweenScale twS = TweenScale.Begin(baiquan2, 1, new Vector3(2.5f,2.5f,2.5f));

        baiquan2.GetComponentInChildren<UIWidget>().alpha = 1;

        TweenAlpha tweenAlpha = TweenAlpha.Begin(baiquan2, 1, 0);
        tweenAlpha.onFinished = beganScaleAndAlphaBaiquan2;
    }

    /// <summary>
    /// Starts ring two half a cycle late, so the two rings pulse out of step.
    /// </summary>
    IEnumerator delaystart()
    {
        yield return new WaitForSeconds(0.5f);
        beganScaleAndAlphaBaiquan2(null);
    }

    // Update is called once per frame
    void Update () {
		
	}
}
