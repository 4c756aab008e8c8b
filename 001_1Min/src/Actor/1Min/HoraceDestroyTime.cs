/*
 * Destroys this object deadTime seconds after Awake runs.
 */
using System;
using UnityEngine;

[Serializable]
public partial class HoraceDestroyTime : MonoBehaviour
{
    public virtual void Awake()
    {
        Destroy(gameObject, deadTime);
    }

    public virtual void Main()
    {
    }
}
