// Stand-in for the YiJie (易接) payment and sign-in SDK, written for this project: the sign-in user's getters and
// the calls the game makes; nothing is ever paid and no sign-in happens.
using UnityEngine;

// The signed-in channel user, as the SDK hands it to the game.
public class SFOnlineUser
{
	private string id, channelId, channelUserId, userName, productCode, token;

	public SFOnlineUser(string id, string channelId, string channelUserId, string userName, string productCode, string token)
	{
		this.id = id;
		this.channelId = channelId;
		this.channelUserId = channelUserId;
		this.userName = userName;
		this.productCode = productCode;
		this.token = token;
	}

	public string getId() { return id; }
	public string getChannelId() { return channelId; }
	public string getChannelUserId() { return channelUserId; }
	public string getUserName() { return userName; }
	public string getProductCode() { return productCode; }
	public string getToken() { return token; }
}

// The SDK's calls: logged only; pay answers nothing and pays nothing.
public static class SFOnlineHelper
{
	public static void pay(GameObject go, int unitPrice, string itemName, int count, string callBackInfo, string callBackUrl, string payResultFunc)
	{
		Debug.Log("(YiJie pay " + itemName + " x" + count + " not made: nothing is paid)");
	}

	public static void logout(GameObject go, string resultFunc)
	{
		Debug.Log("(YiJie logout not made)");
	}

	public static void enterPlatform(GameObject go)
	{
		Debug.Log("(YiJie user centre not shown)");
	}
}
