/*
 * Serializable list pairing main accounts with nicknames; entries are kept as given, so one
 * account can appear more than once.
 */
using System;
using System.Collections.Generic;

namespace LorsaTra.Module.Config
{
    /// <summary>
    /// 账户别名
    /// </summary>
    [Serializable]
    public class ModuleNickName
    {
        public List<INickName> Alias { get; set; } = new List<INickName>();
    }

    [Serializable]
    public class INickName
    {
        public string MainAccount { get; set; }
        public string AccountNickName { get; set; }
    }
}
