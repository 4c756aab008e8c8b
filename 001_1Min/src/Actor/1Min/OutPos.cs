/*
 * Logs the object's name and local position about every three seconds.
 */
using System;
using UnityEngine;

[Serializable]
public partial class OutPos : MonoBehaviour
{
    public virtual void Update()
    {
        t += Time.deltaTime;
        if (t <= 3)
        {
        }
        else
        {
            // Resetting to zero drops any time beyond three seconds.
            t = 0;
            Debug.Log(gameObject.name + transform.localPosition);
        }
    }

    public virtual void Main()
    {
    }
}
