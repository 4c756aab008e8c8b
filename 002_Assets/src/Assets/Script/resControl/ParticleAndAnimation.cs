/*
 * On Start, plays every ParticleSystem and Animation under this object once, including inactive
 * children; the two context-menu commands let the editor replay them looping or once.
 */
using UnityEngine;

public class ParticleAndAnimation : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        this.PlayOnce();
    }
    [ContextMenu("Play Loop")]
    public void PlayLoop()
    {
        //全部设置为循环播放
        ParticleSystem[] pAry = this.GetComponentsInChildren<ParticleSystem>(true);
        foreach (ParticleSystem p in pAry)
        {
            // loop is set before Play, so each system runs in the chosen mode.
            p.loop = true;
            p.Play();
        }
        Animation[] alist = this.GetComponentsInChildren<Animation>(true);
        foreach (Animation a in alist)
        {
            a.wrapMode = WrapMode.Loop;
            a.Play();
        }
    }
    [ContextMenu("Play Once")]
    public void PlayOnce()
    {
        ParticleSystem[] pAry = this.GetComponentsInChildren<ParticleSystem>(true);
        foreach (ParticleSystem p in pAry)
        {
            p.loop = false;
            p.Play();
        }
        Animation[] alist = this.GetComponentsInChildren<Animation>(true);
        foreach (Animation a in alist)
        {
            // WrapMode.Once stops each clip at its end instead of repeating.
            a.wrapMode = WrapMode.Once;
            a.Play();
        }
    }
}
