/// <summary>
/// 文字颜色。
/// </summary>
public class ColorManager
{
	// 按品质着色
	public static string SetFontColor(string text, int quality)
	{
		return KindUtil.getQualityColor(quality) + text + "[-]";
	}
}
