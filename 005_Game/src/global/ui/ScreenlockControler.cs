/*
 * Blocks input with a hidden 960 by 640 box collider child, which LockTheScreen shows and
 * UnlockTheScreen hides again.
 */
using UnityEngine;

/// <summary>
/// 锁屏：锁住时一块全屏的碰撞体挡住所有点击。
/// </summary>
public class ScreenlockControler : MonoBehaviour
{
	public static ScreenlockControler Instance;
	private GameObject lockObj;

	void Awake()
	{
		Instance = this;
		lockObj = new GameObject("ScreenLock");
		lockObj.transform.parent = transform;
		lockObj.transform.localPosition = new Vector3(0, 0, -500);
		lockObj.AddComponent<BoxCollider>().size = new Vector3(960, 640, 0);
		// Starts unlocked. Awake must have run before either method is called, because both use
		// lockObj.
		lockObj.SetActive(false);
	}

	public void LockTheScreen()
	{
		lockObj.SetActive(true);
	}

	public void UnlockTheScreen()
	{
		lockObj.SetActive(false);
	}
}
