namespace DirectLogin
{
	/// <summary>
	/// 直接登录完成后的回调。
	/// </summary>
	public delegate void LoginFinish();
}
