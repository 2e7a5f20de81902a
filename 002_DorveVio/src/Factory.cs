using System.Collections.Generic;
using TCApi;

namespace DorveVio
{
    /// <summary>
    /// The connection list of the terminal whose properties are open, as the dialogs edit it.
    /// </summary>
    public class Factory
    {
        public static List<ConnectionEntity> ConnectionEntityList { get; private set; } = new List<ConnectionEntity>();

        public static void updateConnectionEntityList(List<ConnectionEntity> list)
        {
            ConnectionEntityList = list;
        }
    }
}
