/*
 * Turns this object every frame to face the target picked by index.
 */
using System;
using UnityEngine;

[Serializable]
public partial class LookatTarget : MonoBehaviour
{
    public virtual void Update()
    {
        transform.LookAt(target[index]);
    }

    /// <summary>
    /// The new index takes effect at the next Update.
    /// </summary>
    public virtual void SetIndex(int newIndex)
    {
        index = newIndex;
    }

    public virtual void Main()
    {
    }
}
