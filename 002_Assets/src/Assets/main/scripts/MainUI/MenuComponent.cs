/*
 * Drives the main screen's pop-out menu, a group whose children each carry a TweenPosition.
 * Opening activates the group and replays the children's tweens. Closing replays them in reverse
 * and hides the group only after the longest tween duration, so a second press during that wait
 * cancels the close. The group's own active state is the open/closed flag that every method reads.
 */
using UnityEngine;
 
//脚本功能：主界面菜单控制
public class MenuComponent : MonoBehaviour
{
	//初始是否打开菜单
 	public bool isOpen = false;
	
	public Transform menuGroup;
	/// <summary>
	/// Longest TweenPosition duration among the group's children, set once by InitMenu; e.g.
	/// durations 0.2, 0.35 and 0.3 give 0.35.
	/// </summary>
	private float durationTime = 0;
	/// <summary>
	/// Set in Start, so getSelf returns null until the first Start has run.
	/// </summary>
	static MenuComponent instance ;
	
	private bool disable;
	private bool menudisable; 
	private void Start()
	{
		instance = this;
		InitMenu();
	}
	
	
	/// <summary>
	/// If the group was inactive when this component was disabled, it is forced inactive again on
	/// re-enable.
	/// </summary>
	void OnEnable()
	{
		if(disable && !menudisable)
		{
			menuGroup.gameObject.SetActive(menudisable);
		}
		disable = false;
	}
	void OnDisable()
	{
		disable = true;
		menudisable = menuGroup.gameObject.activeSelf;
	}
	

	public static MenuComponent getSelf()
	{
		return instance;
	}

	private void InitMenu()
	{
		 
		for (int i = 0,max=menuGroup.childCount ;i<max; i++)
		{
			// Every child must carry a TweenPosition, otherwise reading go.duration throws.
			TweenPosition go = menuGroup.GetChild(i).GetComponent<TweenPosition>();
			if (durationTime<go.duration)
			{
				durationTime = go.duration;
			}
		}
		menuGroup.gameObject.SetActive(isOpen);
	}
	
	public void Open(){
		
		bool isOnOff = menuGroup.gameObject.activeSelf;
		// Read before CancelInvoke so the tweens are replayed only when no close was pending.
		bool IsInvoke = IsInvoking("CloseMenu");
		
		if(isOnOff){ //当菜单有打开时，不能关闭菜单
			return;
		}
		
		CancelInvoke("CloseMenu");
		isOnOff = !isOnOff;
		menuGroup.gameObject.SetActive(isOnOff);
		
		if (isOnOff && !IsInvoke)
		{
			TPControl();
		}
	}
	
	private void OpenOrClose()
	{
		bool isOnOff = menuGroup.gameObject.activeSelf;
		bool IsInvoke = IsInvoking("CloseMenu");
		if (isOnOff)
		{
			// A close is still waiting, so it is cancelled and the group stays shown; clearing
			// IsInvoke lets TPControl below turn the tweens back toward open.
			if (IsInvoke)
			{
				CancelInvoke("CloseMenu");
				isOnOff = true;
				IsInvoke = false;
				menuGroup.gameObject.SetActive(isOnOff);
			}
			else
			{
				// Otherwise closing starts, and the group is hidden only after the longest tween
				// has had time to play in reverse.
				Invoke("CloseMenu", durationTime);
			}
			
			// The badge sprite under ButtonClose shows when any listed id has a positive Numbers
			// or the package check returns true.
			bool isActiveSkillUpgrade = false;
			
			#region 交表显示绿色感叹号
			if (MainUICtroler.instance.JiaoBIaoData != null)
			{
				for (int i = 0; i < MainUICtroler.instance.JiaoBIaoData.Count; i++)
				{
					switch (MainUICtroler.instance.JiaoBIaoData[i].id)
					{
						case 1001:
						case 1002:
							if (MainUICtroler.instance.JiaoBIaoData[i].Numbers > 0)
							{
								isActiveSkillUpgrade = true;
							}
							break;
						case 1003:
							if (MainUICtroler.instance.JiaoBIaoData[i].Numbers > 0)
							{
								isActiveSkillUpgrade = true;
							}
							break;
						case 5001:
							if (MainUICtroler.instance.JiaoBIaoData[i].Numbers > 0)
							{
								isActiveSkillUpgrade = true;
							}
							break;
					}
				}
			}
            if (MainUICtroler.instance.PackageJiaoBiao())
            {
                isActiveSkillUpgrade = true;
            }
			#endregion

			if (isActiveSkillUpgrade)
			{
				this.transform.Find("ButtonClose/Sprite").gameObject.SetActive(true);
			}
			else
			{
				this.transform.Find("ButtonClose/Sprite").gameObject.SetActive(false);
			}
		}
		else
		{
			CancelInvoke("CloseMenu");

			isOnOff = !isOnOff;
			menuGroup.gameObject.SetActive(isOnOff);
			
			this.transform.Find("ButtonClose/Sprite").gameObject.SetActive(false);
		}
		
		
		if (isOnOff && !IsInvoke)
		{
			TPControl();
		}
	}
	
	private void CloseMenu()
	{
		menuGroup.gameObject.SetActive(false);
	}
	
	private  void TPControl()
	{
		// Flips each child tween's direction and restarts it, so opening and closing share the
		// same tweens.
		for (int i = 0, max = menuGroup.childCount; i < max; i++		)
		{
			TweenPosition TP = menuGroup.GetChild(i).GetComponent<TweenPosition>();
			TP.Toggle();
			TP.Reset();
		}
	}
}
