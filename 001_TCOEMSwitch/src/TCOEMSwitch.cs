/*
 * Holds four switch settings as strings, each set by the constructor to the OFF value, along with
 * a ConectType object that carries two fixed connection-type names.
 */
namespace TCOEMSwitch
{
    public class TCOEMSwitch
    {
        private string _jieyun = null;
        public string Jieyun
        {
            get { return _jieyun; }
            set { _jieyun = value; }
        }
        private string _surui = null;
        public string Surui
        {
            get { return _surui; }
            set { _surui = value; }
        }
        private string _eSurfing = null;
        public string Surfing
        {
            get { return _eSurfing; }
            set { _eSurfing = value; }
        }
        private string _unis = null;
        public string Unis
        {
            get { return _unis; }
            set { _unis = value; }
        }
        /// <summary>
        /// ON and OFF are public mutable fields, not constants, so callers could reassign them.
        /// </summary>
        public string ON="on";
        public string OFF="off";
        public ConectType connectionType = new ConectType();
        /// <summary>
        /// Field initializers run before this body, so each backing field starts null and is then
        /// replaced with "off".
        /// </summary>
        public TCOEMSwitch()
        {
            _jieyun = OFF;
            _eSurfing = OFF;
            _surui = OFF;
            _unis = OFF;
        }
    }
    /// <summary>
    /// The two fields hold the connection-type strings "SuruiVdi" and "UNIS".
    /// </summary>
    public class ConectType
    {
        public string Surui = "SuruiVdi";
        public string UNIS = "UNIS";
    }
}
