/*
 * Empty IResponse whose success and fault handlers do nothing, for subclasses to override.
 */
using com.game.util;
using game.util;
using game.log;
namespace com.game.net
{
	public class BaseResponse  :  IResponse
	{



        public virtual void onFault(IByteBuffer data)
		{

		}


        public virtual void onSuccess(IByteBuffer data)
        {

        }






	}
}
