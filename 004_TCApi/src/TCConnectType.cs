/*
 * Holds one string setting for each of ten connection types, each starting as "off" and read or
 * replaced through a property that does no checks. Callers set the values they need on a new
 * instance and read them back later; nothing in the class validates, converts or links one setting
 * to another.
 */
namespace TCApi
{
    public class TCConnectType
    {
        /// <summary>
        /// Every backing field starts as "off" through its initializer, so a freshly built instance
        /// reports all ten types as "off" until a setter stores something else.
        /// </summary>
        private string _synergy = "off";
        private string _deskpool = "off";
        private string _rdp = "off";
        private string _spice = "off";
        private string _firefox = "off";
        private string _ovirt = "off";
        private string _citrixReceiver = "off";
        private string _vmwareView = "off";
        private string _rds = "off";
        private string _hdp = "off";

        /// <summary>
        /// The setter stores any string as given, including null, an empty string or words other
        /// than "off", and the getter returns exactly that.
        /// </summary>
        public string Synergy
        {
            get
            {
                return _synergy;
            }

            set
            {
                _synergy = value;
            }
        }

        public string Deskpool
        {
            get
            {
                return _deskpool;
            }

            set
            {
                _deskpool = value;
            }
        }

        public string Rdp
        {
            get
            {
                return _rdp;
            }

            set
            {
                _rdp = value;
            }
        }

        public string Spice
        {
            get
            {
                return _spice;
            }

            set
            {
                _spice = value;
            }
        }

        public string Firefox
        {
            get
            {
                return _firefox;
            }

            set
            {
                _firefox = value;
            }
        }

        public string Ovirt
        {
            get
            {
                return _ovirt;
            }

            set
            {
                _ovirt = value;
            }
        }

        public string CitrixReceiver
        {
            get
            {
                return _citrixReceiver;
            }

            set
            {
                _citrixReceiver = value;
            }
        }

        public string VMwareView
        {
            get
            {
                return _vmwareView;
            }

            set
            {
                _vmwareView = value;
            }
        }

        public string Rds
        {
            get
            {
                return _rds;
            }

            set
            {
                _rds = value;
            }
        }

        /// <summary>
        /// As with the other nine properties, reading before any assignment yields "off", and each
        /// value is kept independently of the rest.
        /// </summary>
        public string Hdp
        {
            get
            {
                return _hdp;
            }

            set
            {
                _hdp = value;
            }
        } 
    }
}
