/*
 * Holds six strings in get/set properties that read and write private fields directly, with no
 * checks, defaults or conversion, so any value, null included, is kept exactly as given.
 */
using Newtonsoft.Json;

namespace TCApi
{
    public class ClassRoom
    {
        /// <summary>
        /// Each field stays null until its property is set, since nothing in the class gives it a
        /// starting value.
        /// </summary>
        private string _serverAddress;
        private string _userNamePR;
        private string _userNamePostfix;
        private string _password;
        private string _thinClientNamePR;
        private string _thinClientNamePostfix;
        public string ServerAddress
        {
            get { return _serverAddress; }
            set { _serverAddress = value; }
        }
        public string UserNamePR
        {
            get { return _userNamePR; }
            set { _userNamePR = value; }
        }
        public string UserNamePostfix
        {
            get { return _userNamePostfix; }
            set { _userNamePostfix = value; }
        }
        /// <summary>
        /// The getter returns the stored string unchanged.
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        public string ThinClientNamePR
        {
            get { return _thinClientNamePR; }
            set { _thinClientNamePR = value; }
        }
        public string ThinClientNamePostfix
        {
            get { return _thinClientNamePostfix; }
            set { _thinClientNamePostfix = value; }
        }
    }
}
