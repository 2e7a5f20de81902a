using Newtonsoft.Json;

namespace TCApi
{
    /// <summary>
    /// One connection of a terminal's connection list, as the terminal stores it (JSON with these
    /// property names). Options are the strings "on" and "off".
    /// </summary>
    public class ConnectionEntity
    {
        public string ID { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        public string ServerAddress { get; set; }
        public string AutoConnect { get; set; }
        public string RememberMe { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
        public string Desktop { get; set; }

        public ConnectionEntity()
        {
            ResetConnectInfo();
        }

        /// <summary>
        /// Empty texts, options off.
        /// </summary>
        public void ResetConnectInfo()
        {
            ID = Type = Name = ServerAddress = UserName = Password = Domain = Desktop = string.Empty;
            AutoConnect = RememberMe = OptionOff();
        }

        public string GetConnection()
        {
            return JsonConvert.SerializeObject(this);
        }

        public string OptionOn()
        {
            return "on";
        }

        public string OptionOff()
        {
            return "off";
        }
    }
}
