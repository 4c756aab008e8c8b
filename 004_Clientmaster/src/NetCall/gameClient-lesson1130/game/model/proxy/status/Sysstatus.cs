/*
 * Process-wide singleton holding two connection status numbers and a few login flags.
 */
namespace game.model.proxy.status
{
    public class Sysstatus
    {
        public static int NOT_CONNNECT = 0;
        public static int YES_CONNECT = 1;
        /// <summary>
        /// GameDataConnect sets CONNECTOFLAG to CONNNECT_DATA_SERVER and GameServerConnect sets it
        /// to CONNECT_GAME_SERVER. PingDCResponse starts a reconnect only when it equals
        /// CONNECT_GAME_SERVER.
        /// </summary>
        public static int CONNNECT_DATA_SERVER = 2;
        public static int CONNECT_GAME_SERVER = 3;

        public static Sysstatus status = null;
        private int FLAG_CONNECT = 0;
        /// <summary>
        /// Starts at 2, so CONNECTOFLAG reads as CONNNECT_DATA_SERVER before any connection opens.
        /// </summary>
        private int FLAG_CONNECT_SERVER = 2;
        public bool isBackLogin;

        public Sysstatus()
        {

        }

        public static Sysstatus getInstance()
        {
            if (status == null)
            {
                status = new Sysstatus();
            }

            return status;
        }

        public int FLAG
        {
            get
            {
                return this.FLAG_CONNECT;
            }
            set
            {
                this.FLAG_CONNECT = value;
            }
        }

        public int CONNECTOFLAG
        {
            get
            {
                return this.FLAG_CONNECT_SERVER;
            }
            set
            {
                this.FLAG_CONNECT_SERVER = value;
            }
        }

        public bool isDingHao;
    }
}
