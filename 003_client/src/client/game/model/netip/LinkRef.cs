/*
 * Reads named settings from the XML elements held by XmlRef. Most getters return the inner text of
 * a child of actionXml, while getReForwardURL, getServerId and getGameId read serverXml. XmlRef's
 * fields must be assigned before any getter runs. A missing child makes the indexer return null,
 * and .InnerText then throws NullReferenceException.
 */
namespace game.model.netip
{
    public class LinkRef
    {
        public LinkRef()
        {

        }

        public static string getChongZhi()
        {
            return XmlRef.actionXml["chongzhi"].InnerText;
        }

        public static string getGuanWang()
        {
            return XmlRef.actionXml["guanwang"].InnerText;
        }

        public static string getLunTan()
        {
            return XmlRef.actionXml["luntan"].InnerText;
        }

        public static string getZhuCe()
        {
            return XmlRef.actionXml["zhuce"].InnerText;
        }

        public static string getMiMa()
        {
            return XmlRef.actionXml["mima"].InnerText;
        }

        public static string getURL()
        {
            return XmlRef.actionXml["URL_SWF"].InnerText;
        }

        public static string getOfficalInfo()
        {
            return XmlRef.actionXml["officalInfo"].InnerText;
        }

        public static string getUserXy()
        {
            return XmlRef.actionXml["userXy"].InnerText;
        }
        /// <summary>
        /// ActionProxy's constructor passes this value to LinkProxyManager.getActionProxy.
        /// </summary>
        public static string getChongZhiId()
        {
            return XmlRef.actionXml["chongZhiId"].InnerText;
        }



        public static string getVipQQ()
        {
            return XmlRef.actionXml["vipQQ"].InnerText;
        }

        public static string getReForwardURL()
        {
            return XmlRef.serverXml["errorForward"].InnerText;
        }

        public static int getServerId()
        {
            // int.Parse throws FormatException on non-numeric text; surrounding spaces are
            // allowed, so " 12 " still parses to 12.
            return int.Parse(XmlRef.serverXml["serverId"].InnerText);
        }

        public static int getGameId()
        {
            return int.Parse(XmlRef.serverXml["gameId"].InnerText);
        }
    }
}
