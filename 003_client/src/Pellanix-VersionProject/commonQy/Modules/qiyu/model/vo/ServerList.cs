/*
 * Plain data holder for one server entry, with its address, zone and server identity, display
 * text, status and role fields. It has no serialization logic, so whatever builds it must set the
 * fields directly.
 */
namespace com.game.common.game.model.vo.system
{
    public class ServerList
    {
        public string serverIp;
        public int port;

        public string zoneId;
        public int serverId;
        public string serverName;
        public string serverRemark;
        public int serverStatus;

        public bool isRole;
        public int roleId;
        public string roleName;
        public int headId;
        public int sex;
        public int roleLevel;
    }
}
