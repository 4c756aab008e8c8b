/*
 * Base class for screens. Subclasses override the empty data and UI hooks, while OnEnable and
 * OnDisable keep isEnable in step with whether the object is active.
 */
using UnityEngine;

/// <summary>
/// 新式界面基类：数据（Init/Update…Data）与显示（Init/Update…UI）分开；
/// isEnable 表示界面正显示，isEnableUpdate 表示隐藏期间来了数据、显示时要刷新。
/// </summary>
public class UIControl : MonoBehaviour
{
	public bool isEnable;
	protected bool isEnableUpdate;

	/// <summary>
	/// Overrides of OnEnable or OnDisable must call base, or isEnable stops following the object's
	/// active state.
	/// </summary>
	protected virtual void OnEnable()
	{
		isEnable = true;
	}

	protected virtual void OnDisable()
	{
		isEnable = false;
	}

	protected virtual void InitData()
	{
	}

	protected virtual void InitAndData(object data)
	{
	}

	public virtual void UpdateData()
	{
	}

	public virtual void UpdateAndData(params object[] data)
	{
	}

	protected virtual void InitUI()
	{
	}

	protected virtual void InitAndDataUI(params object[] data)
	{
	}

	public virtual void UpdateUI()
	{
	}

	public virtual void UpdateAndDataUI(params object[] data)
	{
	}

	public virtual void SystemShowInfo(string msg)
	{
	}

	public virtual void Close()
	{
	}

	public virtual void Return()
	{
	}
}
