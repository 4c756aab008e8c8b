/*
 * Registry contract mapping integer ids to IService handlers, added and looked up by id.
 */
using com.game.net;
using game.util;
namespace game.model.service
{
	public interface IServiceManager
	{
		void addService(int id,IService service);
		IService getService(int id);
	}
}
