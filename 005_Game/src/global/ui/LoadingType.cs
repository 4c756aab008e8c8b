/// <summary>
/// 等待（加载）界面的种类；LoadingControl.Show 收下它。
/// </summary>
public enum LoadingType
{
}
