/*
 * Orbits the object around targetPos about the world up axis, at rotSpeed degrees per second.
 */
using System;
using UnityEngine;

[Serializable]
public partial class RotationTarget : MonoBehaviour
{
    public virtual void Update()
    {
        transform.RotateAround(targetPos, Vector3.up, rotSpeed * Time.deltaTime);
    }

    public virtual void Main()
    {
    }
}
