/*
 * Handles a key message for a NetClient: it reads a UTF string and runs its UTF-8 bytes through
 * DefaultCodeKit.coding with the client's current key. It then stores the result as the client's
 * new key. It also builds a login message made of two fixed bytes, the user name and password as
 * UTF strings, then two zero ints.
 */
using System.Text;

using com.game.util;
using game.util;
using game.log;

using com.game.net;
// 收到消息后同步的密钥
namespace com.game.net
{
    public class CodeKeyService : BaseResponse, IService
    {

        
        // 客户端
        private NetClient client;
        
        
        public CodeKeyService(NetClient client)
        {
            this.client = client;
        }



        public void processMessage(IByteBuffer data)
        {

        	string codeKey = data.readUTF();
            byte[] code = Encoding.UTF8.GetBytes(codeKey);
        	
        	int start = 0;
        	int end = code.Length;
        	
        	// The whole array, from 0 to its length, is processed in place before being turned
        	// back into a string.
        	DefaultCodeKit.coding(code, start, end, client.CodeKey);
        	codeKey = StringUtils.getString(code);
        	client.CodeKey = codeKey;
        	
        	Log.log("收到消息密钥");
        }


        public override void onSuccess(IByteBuffer data)
        {

        }

        public static IByteBuffer getLoginMessage(string username, string password)
        {

            IByteBuffer buff = ByteBufferFactory.getNewByteBuffer();
            
            
            buff.writeByte(2);
            buff.writeByte(1);
            buff.writeUTF(username);
            buff.writeUTF(password);
            buff.writeInt(0);
            buff.writeInt(0);
            return buff;
        }
    }

}
