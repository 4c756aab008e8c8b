/*
 * Builds display text from a server message. A UTF key is looked up in LanguageConfigData's
 * dictionary, %varN% placeholders in the found text are filled with arguments read from the same
 * buffer, and the result goes into contLast of the returned LanguageData.
 */
using com.game.net;
using game.log;
namespace game.util
{
	public class LanguageKit
	{	
		public LanguageKit ()
		{
			
		}
		/// <summary>
		/// Reads in a fixed order: a UTF key, a byte count, then that many UTF arguments. An
		/// unknown key gets a new LanguageData with empty text, but its arguments are still read.
		/// </summary>
		public static LanguageData getLanguage(IByteBuffer data)
		{
			string hashcode = data.readUTF();	

			Log.log ("hashCoad值为："+hashcode+"   "+hashcode.Length);	

			Log.log("hashCoad值为：" + LanguageConfigData.getSelf ().dataDic.ContainsKey(hashcode));
		
            LanguageData ckLanageData = LanguageConfigData.getSelf().dataDic.ContainsKey(hashcode) ? LanguageConfigData.getSelf().dataDic[hashcode] : new LanguageData();
                string returnLanguage=null;
                returnLanguage=ckLanageData.cont==null?"":ckLanageData.cont;
            int parameterNum = data.readByte();
            Log.log ("parameterNum:"+parameterNum);	
            // Argument i, counting from 0, replaces every %var{i+1}%. For example, text
            // "%var1%x%var2%" with arguments "3" and "7" becomes "3x7".
            for (int i = 0; i < parameterNum; i++)
            {
                string parameter=data.readUTF();
                string parameterVarNumToString="%var"+(i+1)+"%";
                int idxOf=returnLanguage.IndexOf(parameterVarNumToString);
                int lenthN=parameterVarNumToString.Length;
                Log.log("strMessage1:" + returnLanguage +"    "+ parameterVarNumToString+"    "+ parameter );	
                returnLanguage= returnLanguage.Replace(parameterVarNumToString,parameter);
                Log.log("strMessage2:" + returnLanguage +"    "+ parameterVarNumToString+"    "+ parameter );	

            }

			// Any text containing 未知错误 is replaced whole by a tagged message that shows the key.
			if(returnLanguage!=null&&returnLanguage.IndexOf("未知错误")>-1){
				returnLanguage="[e3fd01]未知错误（"+hashcode+")[-]";

			}

            ckLanageData.contLast=returnLanguage;
			return ckLanageData;
		}
		
		/// <summary>
		/// Splits a copper count into units of 10000 (金) and 100 (银). For example, 123456 gives
		/// 12金34银56铜 and 10000 gives 1金; zero-valued units are left out, and 0 gives 0铜.
		/// </summary>
		private static string returnMoneyStr(string str){
			int money=int.Parse(str);
			string returnMoneyStr=null;
			Log.log("金钱:"+money);
			if(money!=0){
				int mony=money/10000;
				if(mony!=0){
					returnMoneyStr=mony+"金";
				}
				money=money%10000;
				mony=money/100;
				
				if(mony!=0){
					returnMoneyStr+=mony+"银";
				}
				money=money%100;

				if(money!=0){
					returnMoneyStr+=money+"铜";
				}
				
			}else{
				returnMoneyStr=money+"铜";
			}
			return returnMoneyStr;
		}
				
		/// <summary>
		/// Discards one leading short before the key.
		/// </summary>
		public static LanguageData getLanguageReponse(IByteBuffer data)
		{
		    data.readShort();
			return getLanguage(data);
		}
		
		
	}	
}
