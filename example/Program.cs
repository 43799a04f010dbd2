namespace Example
{
    using System;
    using System.Windows;

    using Contract.Common;
    using Ixtelin.Synapse3.Common;
    using Ixtelin.Synapse3.GiannaBrightnessControl;
    using Ixtelin.Synapse3.Model;

    /// <summary>
    /// Does the host program's part: sets the current device and the active profile, and shows the control with its DataContext.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            ApplicationSetting objSetting = ApplicationSetting.GetApplicationSettingInstance();
            objSetting.CurrentDevice = new DeviceInfo { Handle = 1, Name = "Example keyboard" };
            objSetting.ActiveProfile = new Profile();
            GiannaBrightnessControl objControl = new GiannaBrightnessControl { DataContext = new BrightnessModel() };
            new Application().Run(new Window { Title = "Brightness", Content = objControl, SizeToContent = SizeToContent.WidthAndHeight });
        }
    }
}
