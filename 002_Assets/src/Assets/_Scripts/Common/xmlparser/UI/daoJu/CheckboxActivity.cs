/*
 * Forwards a checkbox's state changes to a listener. A checkboxDelegate, if set, takes priority.
 * Otherwise a SendMessage call goes to target with a dictionary holding the state and a data
 * object. CheckboxType decides whether unchecking is reported too.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CheckboxActivity : MonoBehaviour {

	public CheckboxType checkboxType;

	private System.Object data;

	public System.Object Data {
		set { this.data = value; }
		get { return this.data; }
	}


	public CheckboxDelegate checkboxDelegate;

	public GameObject target;
	public string functionName;
	public enum CheckboxType
	{
		Activity,
		None,
		
	}


	public delegate void CheckboxDelegate(bool Activity ,GameObject dataObject ,System.Object dataobject);

	/// <summary>
	/// With Activity, only a true state is forwarded, so unchecking is ignored. With None, both
	/// true and false are passed on.
	/// </summary>
	void OnActivate(bool isActivity)
	{
		switch(checkboxType)
		{
		case CheckboxType.Activity:
			if(isActivity)
			{
				NoneFunction(isActivity);
			}
			break;

		case CheckboxType.None:
			NoneFunction(isActivity);
		break;
		

		}
	}

	void NoneFunction(bool isActivity)
	{
		if(checkboxDelegate != null)
		{
			checkboxDelegate(isActivity,gameObject,Data);
		}else
		{
			if(string.IsNullOrEmpty(functionName))
			{
				return;
			}
			
			// A missing target is replaced with this object and stored, so later calls reuse it.
			if(target == null)
			{
				target = gameObject;
			}
			
			game.util.Dictionary dic = new game.util.Dictionary();
			
			
			dic["activity"] = isActivity;
			
			
			// The receiver always gets a non-null "data" entry, because this GameObject stands in
			// when Data is unset.
			if(Data == null)
			{
				dic["data"] = gameObject;
				
			}else
			{
				dic["data"] = Data;
			}
			
			target.SendMessage(functionName,dic,SendMessageOptions.DontRequireReceiver);
		}
	}
}
