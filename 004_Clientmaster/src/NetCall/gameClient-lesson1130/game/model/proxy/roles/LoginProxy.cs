/*
 * Process-wide singleton of login and reconnect flags shared by the network classes.
 * GameClientConnect clears ishuanCamp and ishuanLine on every successful open. JionGameDCResponse
 * sets them, with isFirst and isLineFirst, when the server reports a different camp or line.
 * PingDCResponse and JoinGameBackDCResponse set and clear isNewConnect around a reconnect.
 */
using game.util;

namespace game.model.proxy.roles
{
    public class Login
    {
        public static Login lg;
        public Login()
        {

        }

        public static Login getInstance()
        {
            if (lg == null)
            {
                lg = new Login();                
            }
            return lg;

        }

        private Dictionary data;

        public bool ishuanCamp
        {
            get
            {
                return iscampChange;
            }
            set
            {
                this.iscampChange = value;
            }
        }


        public bool ishuanLine
        {
            get
            {
                return isLineChange;
            }
            set
            {
                this.isLineChange = value;
            }
        }
           
        public bool flg
        {
            set
            {
                flage = value;
            }
        }
      
        /// <summary>
        /// Backed by campChange, which starts true. isLineFirst also starts true, while ishuanCamp
        /// and ishuanLine start false.
        /// </summary>
        public bool isFirst
        {
            get
            {
                return campChange;
            }
            set
            {
                campChange = value;
            }
        }

        public bool isLineFirst
        {
            get
            {
                return lineChang;
            }
            set
            {                
                lineChang = value;
            }
        }

        public Dictionary userInfo
        {
            get { return data; }
            set { data = value; }
        }

        private string id;

        public string sessionId
        {
            get { return id; }
            set { id = value; }
        }

        private object name;
        /// <summary>
        /// Typed as object, but JionGameDCResponse reads and writes it as a Dictionary holding
        /// "selectLine" and "campId".
        /// </summary>
        public object roleName
        {
            get { return name; }
            set { name = value; }
        }

        private object line;

        public object selectLine
        {
            get{return line;}
            set { line = value; }
        }

        private bool loginInit = true;

        public bool login
        {
            get { return loginInit; }
            set { loginInit = value; }
        }
        private bool campChange = true;
        private bool lineChang = true;
        private bool iscampChange;
        private bool isLineChange;

        /// <summary>
        /// True while a ping-triggered reconnection is under way. While it is set,
        /// PingDCResponse.run does not start another reconnection.
        /// </summary>
        public bool isNewConnect = false;

        private bool flage;

    }
}
