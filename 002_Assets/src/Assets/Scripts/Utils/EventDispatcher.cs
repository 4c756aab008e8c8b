/*
 * Keeps a list of GameObjects for each message name and sends each a string through Unity's
 * SendMessage. addEventListener registers an object once per name, and removeEventListener drops
 * it. dispatchEvent calls the method named like the event on each listener and skips objects
 * without one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EventDispatcher : MonoBehaviour
{
    private Dictionary<string, System.Collections.ArrayList> eventPool;

    public EventDispatcher() {
        eventPool = new Dictionary<string, System.Collections.ArrayList>();
    }
	
    public void addEventListener(GameObject listenerObj,string functionName) {
        System.Collections.ArrayList arr;
        if (!eventPool.ContainsKey(functionName)) {
            arr = new System.Collections.ArrayList();
            eventPool[functionName] = arr;
        } else {
            arr = eventPool[functionName];
        }

        if (!arr.Contains(listenerObj)) {
            arr.Add(listenerObj);
        }
    }
	
	
	public void dispose(){
		foreach(KeyValuePair<string, System.Collections.ArrayList> kv in eventPool){
			kv.Value.Clear();
		}
		eventPool.Clear();
		// dispose must be the last call: eventPool becomes null, and the other methods read it
		// without a check.
		eventPool = null;
	}

    public void removeEventListener(GameObject listenerObj,string functionName) {
        if (!eventPool.ContainsKey(functionName)) {
            return;
        }

        System.Collections.ArrayList arr = eventPool[functionName];
        if (arr != null) {
            arr.Remove(listenerObj);
        }
    }

    public void dispatchEvent(string eventFuncName,string data) {
        if (!eventPool.ContainsKey(eventFuncName)) {
            return;
        }

        System.Collections.ArrayList arr = eventPool[eventFuncName];
        if (arr != null) {
            // Listeners are notified in registration order; an event name with no list is ignored.
            for (int i = 0; i < arr.Count; i++) {
                GameObject listenerObj = (GameObject)arr[i];
                listenerObj.SendMessage(eventFuncName, data, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
