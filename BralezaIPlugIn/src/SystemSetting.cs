namespace BralezaIPlugIn
{
    /// <summary>
    /// The shell's settings: sound on the first order, alarm sound per level, minutes of idle time
    /// before the system locks (empty: never), folder offered for exports.
    /// </summary>
    public class SystemSetting
    {
        public bool IsFirstDelegation;
        public bool IsGreenAlarm;
        public bool IsYellowAlarm;
        public bool IsOrangeAlarm;
        public bool IsRedAlarm;
        public string LockSystem = "";
        public string OutSavePath = "";
    }
}
