/*
 * Adds a one-shot component that counts down a delay each frame. Once the delay goes below zero,
 * it sends a parameterless message to its own GameObject and removes itself.
 */
using UnityEngine;

public class DelateSendMessage : MonoBehaviour{


	private float delateTime;
	private string funName;
	
	public static void Send(GameObject obj,string methordName,float delate)
	{
		
		obj.AddComponent<DelateSendMessage>().Send(methordName,delate);
	}
	public void Send(string methordName,float delate)
	{
		delateTime = delate;
		funName = methordName;
	}
	
	
	void Update()
	{
		delateTime -= Time.deltaTime;
		if(delateTime < 0)
		{
			DelateSend(funName);
			
			MonoBehaviour.Destroy(this);
		}
	}
	
	void DelateSend(string methordName)
	{
		gameObject.SendMessage(methordName);
	}
}
