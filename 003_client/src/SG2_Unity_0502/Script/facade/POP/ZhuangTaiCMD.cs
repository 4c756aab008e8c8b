/// <summary>
/// Three integer state codes, 1 to 3, compared against server status values.
/// </summary>
public class ZhuangTaiCMD
{
    public const int JingXingZhong = 1;
    public const int LingQu = 2;
    public const int YiLingQu = 3;
}
