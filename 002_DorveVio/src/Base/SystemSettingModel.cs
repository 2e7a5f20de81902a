using ControlLibrary;
using System;
using System.Collections.Generic;

namespace DorveVio.Base
{
    /// <summary>
    /// 系統設置 Model
    /// </summary>
    public class SystemSettingModel
    {
        /// <summary>
        /// 獲取所有時區列表
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, object> getTimezoneIds()
        {
            // Reads timezoneids.json from the application base directory, not the working
            // directory; a missing file throws.
            string ZoneIds = System.IO.File.ReadAllText(@AppDomain.CurrentDomain.BaseDirectory + "timezoneids.json");
            System.Web.Script.Serialization.JavaScriptSerializer jsonSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            // Nested JSON objects come back as dictionaries and arrays as object arrays, so
            // callers must cast values.
            return jsonSerializer.Deserialize<Dictionary<string, object>>(ZoneIds);
        }
    }
}
