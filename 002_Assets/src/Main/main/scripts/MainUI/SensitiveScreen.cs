/*
 * Masks blocked words in chat input. SensitiveConfigData is a lazily created singleton holding the
 * word list. SensitiveScreen scans text for any listed word and either reports it, runs a
 * callback, or replaces each occurrence with asterisks of the same length. The parameterless
 * overloads read the attached UIInput and mask only when Sensitive is false.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Patterns;
using game.facade;

public class SensitiveConfigData {

    public static SensitiveConfigData instance;
	public Dictionary<string,string> sensitiveDic;
	public SensitiveConfigData()
	{
         sensitiveDic = new Dictionary<string,string>();
	}

	/// <summary>
	/// Created on the first getSelf call; later calls return the same object.
	/// </summary>
	public static SensitiveConfigData getSelf()
    {
        if (instance == null)
        {
            instance = new SensitiveConfigData();
        }
        return instance;
    }
	
	
	/// <summary>
	/// Each word is stored with its array index as the key; a null array is ignored.
	/// </summary>
	public void init(string[] txtStrs)
	{
		if(txtStrs == null)return;
		for(int i=0,max=txtStrs.Length;i<max;i++)
		{
			if(!sensitiveDic.ContainsKey(txtStrs[i]))
			{
				sensitiveDic.Add(i.ToString(),txtStrs[i]);
			}
		}
	}
}

public class SensitiveScreen : MonoBehaviour {

    public UIInput input;
    public static SensitiveScreen instance;
    /// <summary>
    /// When set, a match runs this callback once and scanning stops instead of masking.
    /// </summary>
    public System.Action sensitiveCallback;
	private string replaceStr=string.Empty;
	private string replaceChar="*";
    public bool Sensitive = true;
	void Start () {
        instance = this;
        // Falls back to a UIInput on the same object when none is assigned.
        if (input == null)
        {
            input = gameObject.GetComponent<UIInput>();
        }
	}
    void InputAdd(string text)
    {
        Debug.LogError("InputAdd :" + text);
        if (string.IsNullOrEmpty(text))
		{
            Debug.LogError("InputAdd text null ");
            return;
		}
		if(SensitiveConfigData.getSelf().sensitiveDic.Count>0)
		{
			foreach(string tempStr in SensitiveConfigData.getSelf().sensitiveDic.Values)
			{
				// Without a callback, every matching word is masked in turn, and the input is
				// rewritten each time.
				if(text.Contains(tempStr))
				{
                    if (sensitiveCallback != null)
                    {
                        sensitiveCallback();
                        break;
                    }
                    else
                    {
                        replace(ref text, tempStr);
                    }
				
				}
			}
		}
        

    }


	void replace(ref string text ,string sensitiviStr)
	{
        if (input == null)
        {
            return;
        }
		replaceStr = string.Empty;
		// Builds one asterisk per character of the word; e.g. a 3-character word becomes three
		// asterisks wherever it occurs. With no input, the text is left unchanged.
		for(int i=0,max=sensitiviStr.Length;i<max;i++)
		{
			replaceStr+=replaceChar;
		}
		text = text.Replace(sensitiviStr,replaceStr);
		input.text = text;
	}


	public bool getIsReplace(string text)
	{
		if(string.IsNullOrEmpty(text))return false;
		if(SensitiveConfigData.getSelf().sensitiveDic.Count>0)
		{
			foreach(string tempStr in SensitiveConfigData.getSelf().sensitiveDic.Values)
			{
				if(text.Contains(tempStr))
				{
                    return true;
					
				}
			}
		}
		return false;
	}
	
	public string replaceInputStr(string text)
	{
		if(string.IsNullOrEmpty(text))return string.Empty;
		if(SensitiveConfigData.getSelf().sensitiveDic.Count>0)
		{
			foreach(string tempStr in SensitiveConfigData.getSelf().sensitiveDic.Values)
			{
				// Words are checked in dictionary order against the already masked text, so a word
				// whose letters an earlier word has masked is no longer found.
				if(text.Contains(tempStr))
				{
					replaceStr = string.Empty;
					for(int i=0,max=tempStr.Length;i<max;i++)
					{
						replaceStr+=replaceChar;
					}
					text = text.Replace(tempStr,replaceStr);
				}
			}
		}
		return text;
	}

	public bool getIsReplace()
	{
		string text = input.text;
		if(string.IsNullOrEmpty(text))return false;
		// Any asterisk already in the input counts as masked text, whatever its source.
		if(text.IndexOf(replaceChar)>-1)return true;

        if (!Sensitive && SensitiveConfigData.getSelf().sensitiveDic.Count > 0)
        {
            foreach (string tempStr in SensitiveConfigData.getSelf().sensitiveDic.Values)
            {
                if (text.Contains(tempStr))
                {
                    return true;
                }
            }
        }
		return false;
	}

    public string replaceInputStr()
	{
        string text = input.text;
		if(string.IsNullOrEmpty(text))return string.Empty;


        // With Sensitive true the input text is returned unchanged.
        if (!Sensitive && SensitiveConfigData.getSelf().sensitiveDic.Count > 0)
        {
            foreach (string tempStr in SensitiveConfigData.getSelf().sensitiveDic.Values)
            {
                if (text.Contains(tempStr))
                {
                    replaceStr = string.Empty;
                    for (int i = 0, max = tempStr.Length; i < max; i++)
                    {
                        replaceStr += replaceChar;
                    }
                    text = text.Replace(tempStr, replaceStr);
                }
            }
        }
        return text;
    }
	
}
