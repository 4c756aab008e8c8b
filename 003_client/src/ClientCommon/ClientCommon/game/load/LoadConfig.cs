/*
 * Pairs a URL string with a boolean priority flag, both set by the constructor.
 */
namespace game.load
{
	public class LoadConfig
	{
		public string url;
		public bool priority;
		public LoadConfig (string _url, bool _priority)
		{
			this.url = _url;
			this.priority = _priority;
		}
	}
}
