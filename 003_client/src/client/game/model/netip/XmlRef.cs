/*
 * Static slots for XML config elements that LinkRef reads; the class cannot be instantiated from
 * outside.
 */
using System.Xml;
namespace game.model.netip
{
    public class XmlRef
    {
        public static XmlElement serverXml;
        public static XmlElement server;
        public static XmlElement actionXml;

        private XmlRef()
        {

        }
    }
}
