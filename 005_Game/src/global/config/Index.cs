/// <summary>
/// 配置文件里一条记录的位置：第几行，从第几个字节开始，到第几个字节为止（含换行）。
/// </summary>
public class Index
{
	public int row;
	public int begin;
	/// <summary>
	/// Counted in bytes from begin, including the line break.
	/// </summary>
	public int length;
}
