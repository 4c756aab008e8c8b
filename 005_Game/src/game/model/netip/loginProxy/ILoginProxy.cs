namespace game.model.netip.loginProxy
{
	/// <summary>
	/// 登录方式（各平台）：握手后 LoginProxy.sendData 交给它发登录或注册请求。
	/// </summary>
	public interface ILoginProxy
	{
		void isLoadLogin();
		void doAction(object obj);
	}
}
