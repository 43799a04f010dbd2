namespace Ixtelin.Synapse3.Common
{
    using Contract.Common;
    using Ixtelin.Synapse3.Model;

    /// <summary>
    /// The program's one settings object, which the host fills with the current device and the active profile.
    /// </summary>
    public class ApplicationSetting
    {
        public static ApplicationSetting _instance;

        public DeviceInfo CurrentDevice { get; set; }
        public Profile ActiveProfile { get; set; }
        public uint IsBrightnessEnables { get; set; }

        public static ApplicationSetting GetApplicationSettingInstance()
        {
            if (null == _instance) _instance = new ApplicationSetting();
            return _instance;
        }
    }
}
