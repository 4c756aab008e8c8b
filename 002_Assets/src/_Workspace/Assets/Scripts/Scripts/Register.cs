/*
 * Registers a new account through the simple regist endpoint. On success it logs straight in with
 * the same name and password via LoginAboutControl.SendToLogin. The reply uses the login format:
 * an int result code, then a UTF string.
 */
using UnityEngine;
using System.Collections;


public class RegisterController
{
    public static IEnumerator ExecuteRegister(string realName, string password)
    {
		string url = "http://" + IPConfig.getSelf().loginIp + ":" + IPConfig.getSelf().loginPort + "/erating/simple/regist?name=" + WWW.EscapeURL(realName) + "&password=" + WWW.EscapeURL(password)+"&platform="+PlatformSelector.Instance.PlatformID;
        WWW www = new WWW(url);

        yield return www;
		com.game.net.IByteBuffer mess = game.util.ByteBufferFactory.getNewByteBuffer(www.bytes.Length);
        mess.writeBytes(www.bytes, 0, www.bytes.Length);
        // An empty reply shows the generic registration failure text and clears loading without
        // reading further.
        if (mess.Length() <= 0)
        {
            SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.ZhuCeFailXinXi));
            Loading.Instance.isLoading(false);
            Debug.Log("注册失败信息 ： message.length is zero   返回信息为空");
        }
        else
        {
            int result = mess.readInt();
            string content = mess.readUTF();
            // Code 0 means success; any other code appends the returned string to the failure
            // text.
            if (result == 0)
            {
				game.util.Dictionary dic = new game.util.Dictionary();
                dic["realName"] = realName;
                dic["password"] = password;
                dic["sid"] = content;

                // FindWithTag returns null when no active object carries the "Login" tag, so that
                // object must exist here.
                GameObject.FindWithTag("Login").GetComponent<LoginAboutControl>().SendToLogin(realName, password);
            }
            else
            {
                SystemInfoControl.Instance.ShowInfo(FountController.instance.getInfo(FountController.instance.ZhuCeFailXinXi) + content);
                Loading.Instance.isLoading(false);
                Debug.Log("注册失败信息 ： " + content);
            }
        }
    }
}
