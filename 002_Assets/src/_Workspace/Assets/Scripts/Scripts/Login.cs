/*
 * Logs a player in by one of several routes and turns the server's reply into a server list. The
 * name-and-password route calls the simple login endpoint first and reads a result code and a
 * session id from its binary reply. It then calls the portal with that id. The SDK and sid routes
 * build the session id themselves and call the portal directly. Each route stores a name, a
 * password or id, and the sid in Login's userInfo before the portal request. ConnectServerList
 * checks the portal reply, and GetServerList decodes the entries and publishes them as a
 * SERVERLIST notification. Failures go through LoginFailAgainLogin to stop loading and reopen the
 * retry prompt.
 */
using System.Text;
using UnityEngine;
using System.Collections;
using game.model.proxy.roles;
using com.game.common.game.model.vo.system;
using game.util;
using com.game.net;
using System;
using game.facade.net;

public class LoginController
{
    private static string YHKD_THREE = string.Empty;

    /// <summary>
    /// Coroutine for name-and-password login; it must be started with StartCoroutine because each
    /// yield waits on a WWW request. Both values are URL-escaped before going into the query
    /// string.
    /// </summary>
    public static IEnumerator ExecuteLogin(string realName, string password)
    {
        Debug.LogError("<<<<<<< 登录 ip:" + IPConfig.getSelf().loginIp + "  " + IPConfig.getSelf().loginPort + " " + IPConfig.getSelf().loadConfigPath+ " "+ IPConfig.getSelf().loadConfigPath);
        String url = "http://" + IPConfig.getSelf().loginIp + ":" + IPConfig.getSelf().loginPort + "/erating/simple/login?name=" + WWW.EscapeURL(realName) + "&password=" + WWW.EscapeURL(password) + "&platform=" + PlatformSelector.Instance.PlatformID;
        WWW www = new WWW(url);
        yield return www;
        // An empty body counts as a failed request: the retry prompt reopens and the coroutine
        // ends without parsing anything.
        if (www.bytes.Length == 0)
        {
            LoginFailAgainLogin();
            www.Dispose();
            yield break;
        }
        IByteBuffer mess = ByteBufferFactory.getNewByteBuffer(www.bytes.Length);
        mess.writeBytes(www.bytes, 0, www.bytes.Length);
        // The reply is an int result code followed by a UTF string; on code 0 the string is the
        // session id, otherwise it is a reason appended to the failure text shown below.
        int result = mess.readInt();
        string content = mess.readUTF();
        if (result == 0)
        {                         
            mess.Clear();
            url = "http://" + IPConfig.getSelf().loginIp + ":" + IPConfig.getSelf().loginPort + "/erating/portal?sid=" + content;
             
            // Stored before the portal call so later steps can read the credentials and sid from
            // Login's userInfo.
            Dictionary data = new Dictionary();
            data.Add("realName", realName);
            data.Add("password", password);
            data.Add("sid", content);
            Login.getInstance().userInfo = data;
            
            /************************设置本地名称和密码****************************/
            DataManager.PlayerName = realName;
            DataManager.PlayerPwd = password;

            // Second request: the portal, keyed by the sid, answers with the server list that
            // ConnectServerList parses.
            www = new WWW(url);
            yield return www;

            ConnectServerList(www);
        }
        else
        {
            NoticeManager.sendSysWindow(new LanguageData() { contLast = FountController.instance.getInfo(FountController.instance.LoginFailStr) + content });
            // On a nonzero code only the loading state is cleared; the retry prompt is not
            // reopened here, unlike in LoginFailAgainLogin.
            Loading.Instance.isLoading(false);
        }
        mess.Clear();
        www.Dispose();
        www = null;
    }


    /**
     * 手机sdk 帐号登陆
     * */
    public static IEnumerator ExecuteSDKLogin(string result, string sersionId, string userId, string userName,string platform)
    {
        // The SDK passes its result as a string; "0" means success, and anything else waits one
        // frame and then goes through LoginFailAgainLogin.
        if (result == "0")
        {
            Loading.Instance.isLoading(true,60);
            // The null check lets this run when no login UI exists; otherwise eventLogin is set
            // and openAgainLogin(false) is called.
            if(LoginAboutControl.instance!=null){
                LoginAboutControl.instance.eventLogin=true;
				LoginAboutControl.instance.openAgainLogin(false);
            }
            Debug.LogError("Login Game Server result:" + result + ";userId:" + userId + ";userName:" + userName + ";platform:" + PlatformSelector.Instance.PlatformID);
            string sid;
            Debug.LogError("<<<<<<<<< 登录 ip:" + IPConfig.getSelf().loginIp + "  " + IPConfig.getSelf().loginPort + " " + IPConfig.getSelf().loadConfigPath + " " + IPConfig.getSelf().loadConfigPath);
            userId = WWW.EscapeURL(userId, Encoding.UTF8);
            userName = WWW.EscapeURL(userName, Encoding.UTF8);

            // The sid is built locally instead of fetched: platform 3, session "abc" and user "u1"
            // give "0;3;abc;u1". userId is already escaped at this point, so the escaped form goes
            // into the sid.
            sid = "0;" + PlatformSelector.Instance.PlatformID + ";" + sersionId + ";" + userId;
            String url = "http://" + IPConfig.getSelf().loginIp + ":" + IPConfig.getSelf().loginPort + "/erating/portal?sid=" + sid + "&platform=" + PlatformSelector.Instance.PlatformID + "&userName=" + userName;
            Debug.LogError("Login Game Server Encoding url :" + IPConfig.getSelf().loginIp + ":" + IPConfig.getSelf().loginPort);
            Dictionary data = new Dictionary();
            // For SDK logins the "password" slot holds the user id, both here and in
            // DataManager.PlayerPwd.
            data.Add("realName", userName);
            data.Add("password", userId);
            data.Add("sid", sid);
            Login.getInstance().userInfo = data;
            
            DataManager.PlayerName = userName;
            DataManager.PlayerPwd = userId;
            WWW www = new WWW(url);
            yield return www;
            
            ConnectServerList(www);
            www.Dispose();
            www = null;
        }
        else
        {
            // Yields one frame before the failure handling runs.
            yield return 0;
            LoginFailAgainLogin();
        }
    }


    /// <summary>
    /// Coroutine for a channel SDK user object; unlike ExecuteSDKLogin it has no result check, so
    /// it always proceeds to the portal request.
    /// </summary>
    public static IEnumerator ExecuteYiJieLogin(SFOnlineUser sfOnlineUser)
    {
        YiJieSDKHelper.androidLog("snowfish", "aaaaaaaaaaaa");
        Loading.Instance.isLoading(true, 60);
        if (LoginAboutControl.instance != null)
        {
            LoginAboutControl.instance.eventLogin = true;
            LoginAboutControl.instance.openAgainLogin(false);
        }
        YiJieSDKHelper.androidLog("snowfish", "1111111111111111111");
        Debug.LogError("<<<<<<<<< 登录 ip:" + IPConfig.getSelf().loginIp + "  " + IPConfig.getSelf().loginPort + " " + IPConfig.getSelf().loadConfigPath + " " + IPConfig.getSelf().loadConfigPath);
        YiJieSDKHelper.androidLog("snowfish", "2222222222222222");
        string userId = WWW.EscapeURL(sfOnlineUser.getChannelUserId(), Encoding.UTF8);
        YiJieSDKHelper.androidLog("snowfish", "33333333333333333");
        string userName = WWW.EscapeURL(sfOnlineUser.getUserName(), Encoding.UTF8);
        YiJieSDKHelper.androidLog("snowfish", "4444444444444");
        Debug.LogError(" yijie >>userid>>" + userId);
        YiJieSDKHelper.androidLog("snowfish", " yijie >>userid>>" + userId);
        YiJieSDKHelper.androidLog("snowfish", " yijie >>username>>" + userName);
        YiJieSDKHelper.androidLog("snowfish", " yijie ProductCode>>>>" + sfOnlineUser.getProductCode());
        YiJieSDKHelper.androidLog("snowfish", " yijie >>>>getChannelId()" + sfOnlineUser.getChannelId());
        // Here the last sid part joins channel id and user id with a dash, so channel "7" and user
        // "u1" end the sid with ";7-u1".
        string sid = "0;" + PlatformSelector.Instance.PlatformID + ";" + sfOnlineUser.getToken() + ";" + sfOnlineUser.getChannelId() + "-" + userId;
        string url = "http://" + IPConfig.getSelf().loginIp + ":" + IPConfig.getSelf().loginPort + "/erating/portal?sid=" + sid + "&platform=" + PlatformSelector.Instance.PlatformID + "&userName=" + userName;
        Debug.LogError("Login Game Server Encoding url :" + IPConfig.getSelf().loginIp + ":" + IPConfig.getSelf().loginPort);
        Dictionary data = new Dictionary();
        data.Add("realName", userName);
        data.Add("password", userId);
        data.Add("sid", sid);
        Login.getInstance().userInfo = data;
        DataManager.PlayerName = userName;
        DataManager.PlayerPwd = userId;
        WWW www = new WWW(url);
        yield return www;
        Debug.LogError("Login Game Server To Client");
        // bLogined is set as soon as the portal request returns, before the reply is checked, so
        // it is true even if ConnectServerList then fails.
        YiJieSDKHelper.bLogined = true;
        ConnectServerList(www);
        www.Dispose();
        www = null;
    }


    /**
	 *  91SDK帐号登录
	 * */
    public static IEnumerator Execute91SDKLogin(String result, String uin, String sessionId, String userName)
    {
        // Same portal flow as ExecuteSDKLogin, with the uin as the last sid part and an empty
        // password stored; this route does not set the loading state.
        if (result == "0")
        {
            if (LoginAboutControl.instance != null)
            {
                LoginAboutControl.instance.eventLogin = true;
                LoginAboutControl.instance.openAgainLogin(false);
            }
            string sid = "0;" + PlatformSelector.Instance.PlatformID + ";" + sessionId + ";" + uin;
            String url = "http://" + IPConfig.getSelf().loginIp + ":" + IPConfig.getSelf().loginPort + "/erating/portal?sid=" + sid + "&platform=" + PlatformSelector.Instance.PlatformID + "&userName=" + userName;
            Debug.LogError("Login Game Server Encoding url :" + IPConfig.getSelf().loginIp + ":" + IPConfig.getSelf().loginPort);
            Dictionary data = new Dictionary();
            data.Add("realName", userName);
            data.Add("password", String.Empty);
            data.Add("sid", sid);
            Login.getInstance().userInfo = data;
            DataManager.PlayerName = userName;
            DataManager.PlayerPwd = String.Empty;
            WWW www = new WWW(url);
            yield return www;
            ConnectServerList(www);
            www.Dispose();
            www = null;
        }
        else
        {
            // On failure it only reopens the retry prompt and leaves the loading state untouched,
            // unlike LoginFailAgainLogin.
            yield return 0;
            if (LoginAboutControl.instance != null)
            {
                LoginAboutControl.instance.openAgainLogin(true);
            }
        }
    }

    /// <summary>
    /// Shared failure path: it clears loading and, if the login UI exists, reopens the retry
    /// prompt; the null check lets it run before that UI is created.
    /// </summary>
    public static void LoginFailAgainLogin()
    {
        Loading.Instance.isLoading(false, 0);
        if (LoginAboutControl.instance != null)
        {
            LoginAboutControl.instance.openAgainLogin(true);
        }
    }

    // 调用第三方登陆   
    public static IEnumerator ExecuteLogin(string sid)
    {
        Debug.LogError("µÚÈý·œ µÇÂœ³É¹Š £¬»Øµ÷£¡£¡£¡£¡£¡£¡£¡£¡£¡£¡£¡£¡£¬È»ºóÓÃsid µÇÂœ local111111111111111 ");
        // The display name is the last ';' part only when there are at least four parts:
        // "0;3;abc;u1" gives "u1", while "0;3;abc" leaves the name empty.
        string[] nameArr = sid.Split(';');
        string name = string.Empty;
        if (nameArr.Length > 3)
        {
            name = nameArr[nameArr.Length - 1];
        }
        // The sid is placed in the URL as given, without escaping.
        String url = "http://" + IPConfig.getSelf().loginIp + ":" + IPConfig.getSelf().loginPort + "/erating/portal?sid=" + sid + "&platform=" + PlatformSelector.Instance.PlatformID;
        Debug.LogError("url" + IPConfig.getSelf().loginIp + ":" + IPConfig.getSelf().loginPort);
        Dictionary data = new Dictionary();
        data.Add("realName", name);
        data.Add("password", String.Empty);
        data.Add("sid", sid);
        Login.getInstance().userInfo = data;
        Debug.Log("start set name:" + name);
        /************************设置本地名称****************************/
        DataManager.PlayerName = name;
        DataManager.PlayerPwd = String.Empty;

       WWW www = new WWW(url);
       yield return www;
        Debug.LogError("µÚÈý·œ µÇÂœ³É¹Š £¬»Øµ÷£¡£¡£¡£¡£¡£¡£¡£¡£¡£¡£¡£¡£¬È»ºóÓÃsid µÇÂœ local222222222222222 ");
        ConnectServerList(www);
        Debug.LogError("µÚÈý·œ µÇÂœ³É¹Š £¬»Øµ÷£¡£¡£¡£¡£¡£¡£¡£¡£¡£¡£¡£¡£¬È»ºóÓÃsid µÇÂœ local 3333333333333333333333");
        www.Dispose();
        www = null;
    }

    /// <summary>
    /// Re-runs only the portal step with a stored userInfo dictionary, which must contain "sid"; it
    /// does not update DataManager.
    /// </summary>
    public static IEnumerator ExecuteLogin(Dictionary dic)
    {
        Login.getInstance().userInfo = dic;
        String url = "http://" + IPConfig.getSelf().loginIp + ":" + IPConfig.getSelf().loginPort + "/erating/portal?sid=" + dic["sid"];
        WWW www = new WWW(url);
        yield return www;
        
        ConnectServerList(www);
    }

    /// <summary>
    /// Validates and parses a portal reply. Null or empty input first reopens the retry prompt and
    /// then throws, so the calling coroutine stops there.
    /// </summary>
    static void ConnectServerList(WWW www)
    {
        if (www == null)
        {
            LoginFailAgainLogin();
            throw new System.ArgumentNullException("ConnectServerList www null");
        }
        else if (www.bytes.Length == 0)
        {
            LoginFailAgainLogin();
            throw new Exception("ConnectServerList www.bytes Length 0 ");
        }
        else 
        {
            // The try also covers GetServerList, so a short or malformed buffer there also reopens
            // the prompt and is rethrown with its message.
            try
            {
                IByteBuffer mess = ByteBufferFactory.getNewByteBuffer(www.bytes.Length);
                Debug.LogError("登录成功，获取服务器列表 1111 ");
                mess.writeBytes(www.bytes, 0, www.bytes.Length);
                Debug.LogError("登录成功，获取服务器列表 2222");
                int result = mess.readInt();
                Debug.LogError("登录成功，获取服务器列表 3333 result: " + result);
                // Code 0 clears loading and passes the buffer, already positioned after the code,
                // to GetServerList; any other code goes to the retry prompt.
                if (result == 0)
                {
                    Loading.Instance.isLoading(false,0);
                    GetServerList(mess);
                }
                else
                {
                    LoginFailAgainLogin();
                }
            }
            catch (Exception ex)
            {
                LoginFailAgainLogin();
                throw new Exception("ConnectServerList error " + ex.Message);
            }
        }
    }

    /// <summary>
    /// Reads a count and then that many entries in a fixed field order that must match the server's
    /// encoding exactly; one misread shifts every later field.
    /// </summary>
    static void GetServerList(IByteBuffer buffer)
    {
        int serverListSize = buffer.readInt();
        Debug.LogError("GetServerList 000 serverListSize: " + serverListSize);
        ArryList<ServerList> result = new ArryList<ServerList>();
        for (int i = 0; i < serverListSize; i++)
        {
            ServerList info = new ServerList();
            info.serverIp = buffer.readUTF();
            Debug.LogError("GetServerList 111  serverIp:" + info.serverIp);
            info.port = buffer.readInt();
            Debug.LogError("GetServerList 2222  port:" + info.port);
            info.zoneId = buffer.readUTF();
            Debug.LogError("GetServerList 33333  zoneId:" + info.zoneId);
            info.serverId = buffer.readInt();
            Debug.LogError("GetServerList 4444  serverId:" + info.serverId);
            info.serverName = buffer.readUTF();
            Debug.LogError("GetServerList 55555  serverName:" + info.serverName);
            info.serverRemark = buffer.readUTF();
            Debug.LogError("GetServerList 66666  serverRemark:" + info.serverRemark);
            info.serverStatus = buffer.readInt();
            Debug.LogError("GetServerList 77777  serverStatus:" + info.serverStatus);
            info.isRole = buffer.readBoolean();
            Debug.LogError("GetServerList 88888  isRole:" + info.isRole);
            // Role fields are present only when isRole is true; for an entry with no role, the
            // next entry starts right after the boolean.
            if (info.isRole)
            {
                info.roleId = buffer.readInt();
                Debug.LogError("GetServerList 9999  roleId:" + info.roleId);
                info.roleName = buffer.readUTF();
                Debug.LogError("GetServerList 101010  roleName:" + info.roleName);
                info.headId = buffer.readInt();
                Debug.LogError("GetServerList 111111  headId:" + info.headId);
                info.sex = buffer.readByte();
                Debug.LogError("GetServerList 121212  sex:" + info.sex);
                info.roleLevel = buffer.readShort();
                Debug.LogError("GetServerList 131313  roleLevel:" + info.roleLevel);
            }
            result.Add(info);
        }
        // Consumers receive the list through the SERVERLIST notification rather than a return
        // value; a count of 0 sends an empty list.
        NetFacade.GetInstance().SendNotification("SERVERLIST", result);
    }

}
