using System.Collections.Generic;
using LorsaTra.Module.Login;

namespace BralezaIPlugIn
{
    /// <summary>
    /// The operator logged in and the sub-accounts it monitors.
    /// </summary>
    public class MainAccountInfos
    {
        public string MainAccount = "";
        public string MainPassword = "";
        public List<Monitor> AccountMonitor = new List<Monitor>();
    }
}
