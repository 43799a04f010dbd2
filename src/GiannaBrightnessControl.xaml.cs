/*
 * Shows and changes the LED brightness of the current device through a LedBrightnessClient. On
 * load it reads the device's on/off state and brightness, copies them into the BrightnessModel
 * held in DataContext and into a global setting, and then pushes them into the toggle and the
 * slider. A toggle click, a slider change outside a drag, and the end of a drag each send a full
 * LedBrightness record back through the client: device, state as 1 or 0, brightness and active
 * profile. UnLoad disposes the client and OnLoad creates a new one. Errors are logged with the
 * device name rather than thrown.
 */
namespace Ixtelin.Synapse3.GiannaBrightnessControl
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media.Animation;

    using Ixtelin.Synapse3.Model;
    using Ixtelin.Synapse3.Common;
    using Ixtelin.Synapse3.Logging;

    using Contract.Common;
    using ContractDevice = Contract.Common.Device;
    using System.Threading.Tasks;
    using static Ixtelin.Synapse3.Common.UtilityFunctions;

    public partial class GiannaBrightnessControl : UserControl
    {
        DeviceInfo objDevice;
        Contract.LedBrightnessLib.LedBrightness objLedBrightness;
        LedBrightnessClient objBrightnessClient;
        /// <summary>
        /// True while the slider thumb is being dragged, so ValueChanged sends nothing mid-drag and
        /// DragCompleted sends the final value once.
        /// </summary>
        bool dragStarted;
        /// <summary>
        /// False until a load has pushed values into the controls; ValueChanged sends to the device
        /// only while it is true.
        /// </summary>
        private bool _isUiCall;
        public Profile GetSetProfile { get; set; }

        public GiannaBrightnessControl()
        {
            InitializeComponent();
            objDevice = ApplicationSetting.GetApplicationSettingInstance().CurrentDevice;
            objBrightnessClient = new LedBrightnessClient();
            this.Loaded += BrightnessControl_Loaded;
        }

        private async void BrightnessControl_Loaded(object sender, RoutedEventArgs e)
        {
            await OnLoad();
        }

        public async Task OnLoad()
        {
            // UnLoad sets the client to null, so a control that is loaded again needs a new one
            // here.
            if (null == objBrightnessClient) objBrightnessClient = new LedBrightnessClient();

            GetSetProfile = ApplicationSetting._instance.ActiveProfile;

            // Invoke returns the Task from the async lambda, so awaiting it waits for
            // SetAndLoadDevice to finish.
            await this.Dispatcher.Invoke(async () =>
            {
                await SetAndLoadDevice(ApplicationSetting.GetApplicationSettingInstance().CurrentDevice);
            });
        }
        public void UnLoad()
        {
            objBrightnessClient?.Dispose();
            objBrightnessClient = null;
        }
        public async Task SetAndLoadDevice(DeviceInfo objDevice)
        {
            try
            {
                this.objDevice = objDevice;
                // If this call throws, the catch logs the error and objLedBrightness keeps its
                // earlier value, which may be null.
                objLedBrightness = await objBrightnessClient.GetByDeviceHandle(objDevice.Handle);
                // Without a DataContext the device state is still read into objLedBrightness, but the
                // model, the global setting and the controls stay untouched, and _isUiCall stays
                // false.
                if (DataContext == null) return;
                ((BrightnessModel)DataContext).IsBrightnessEnabled = Convert.ToBoolean(objLedBrightness.State);
                ((BrightnessModel)DataContext).BrightnessValue = Convert.ToInt32(objLedBrightness.Brightness);
                // IsAnimation is the inverse of the state, so state 1 sets it to false and state 0
                // sets it to true.
                if (Convert.ToBoolean(objLedBrightness.State))
                {
                    ((BrightnessModel)DataContext).IsAnimation = false;
                }
                else
                {
                    ((BrightnessModel)DataContext).IsAnimation = true;
                }
                ApplicationSetting.GetApplicationSettingInstance().IsBrightnessEnables = objLedBrightness.State;
                
                // Setting the slider below raises ValueChanged, which returns early while this
                // flag is false, so loaded values are not sent back to the device. If
                // updateControlsBinding throws, the flag stays false and slider changes are not
                // sent.
                _isUiCall = false;
                updateControlsBinding();
                _isUiCall = true;
            }
            catch (Exception ex)
            {
                RzLogger.WriteLogs("Device Name: " + objDevice.Name + Environment.NewLine + "Exception: " + Environment.NewLine + ex.ToString());
            }
        }
        /// <summary>
        /// Copies the model's values into the controls and needs DataContext to be a
        /// BrightnessModel.
        /// </summary>
        private void updateControlsBinding()
        {
            btnBrightnessToggle.IsChecked = ((BrightnessModel)DataContext).IsBrightnessEnabled;
            BrightnessSlider.Value = ((BrightnessModel)DataContext).BrightnessValue;

        }
        #region control action
        private void btnBrightnessToggle_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((BrightnessModel)DataContext).IsAnimation = true;
                // State is 1 when the toggle is checked and 0 otherwise. The cast truncates the
                // brightness, so a slider value of 42.7 is sent as 42.
                objBrightnessClient.Set(new Contract.LedBrightnessLib.LedBrightness { Device = UtilityFunctions.ConvertDevice(objDevice), State = Convert.ToBoolean(btnBrightnessToggle.IsChecked) ? (uint)1 : (uint)0, Brightness = (uint)BrightnessSlider.Value, Profile = GetSetProfile });
                ((BrightnessModel)DataContext).IsBrightnessEnabled = (bool)btnBrightnessToggle.IsChecked;

            }
            catch (Exception ex)
            {
                RzLogger.WriteLogs("Device Name: " + objDevice.Name + Environment.NewLine + "Exception: " + Environment.NewLine + ex.ToString());
            }
        }

        private void Slider_DragStarted(object sender, DragStartedEventArgs e)
        {
            dragStarted = true;
        }

        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Sends only when no drag is running, a load has completed and both the client and the
            // device state exist.
            if (!dragStarted && _isUiCall && objBrightnessClient != null && objLedBrightness != null)
            {
                try
                {
                    Slider objSlider = (Slider)sender;
                    // Convert.ToUInt32 rounds instead of truncating, so 42.7 is sent as 43 here.
                    objBrightnessClient.Set(new Contract.LedBrightnessLib.LedBrightness { Device = UtilityFunctions.ConvertDevice(objDevice), Brightness = Convert.ToUInt32(objSlider.Value), State = Convert.ToBoolean(btnBrightnessToggle.IsChecked) ? (uint)1 : (uint)0, Profile = GetSetProfile });
                }
                catch (Exception ex)
                {
                    RzLogger.WriteLogs("Device Name: " + objDevice.Name + Environment.NewLine + "Exception: " + Environment.NewLine + ex.ToString());
                }
            }
        }

        private void Slider_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            try
            {
                // The drag is over even if Set throws, so later changes are sent again.
                dragStarted = false;
                Slider objSlider = (Slider)sender;
                objBrightnessClient.Set(new Contract.LedBrightnessLib.LedBrightness { Device = UtilityFunctions.ConvertDevice(objDevice), Brightness = Convert.ToUInt32(objSlider.Value), State = Convert.ToBoolean(btnBrightnessToggle.IsChecked) ? (uint)1 : (uint)0, Profile = GetSetProfile });
            }
            catch (Exception ex)
            {
                RzLogger.WriteLogs("Device Name: " + objDevice.Name + Environment.NewLine + "Exception: " + Environment.NewLine + ex.ToString());
            }
        }
        private void Slider_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Marking the event handled stops the wheel from also reaching the slider and the
            // controls around it.
            e.Handled = true;
            Slider objSlider = (Slider)sender;
            // Integer division turns a delta of 120 into a step of 1 and -120 into -1, while a
            // delta smaller than 120 gives 0. The new value raises ValueChanged, which sends it.
            objSlider.Value = objSlider.Value + e.Delta / Mouse.MouseWheelDeltaForOneLine;
        }
        #endregion


        #region HELP button
        private void HelpBtn_Click(object sender, RoutedEventArgs e)
        {
        }

        private void helpBtn_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            HelpBtnTooltip.IsOpen = true;
            HelpBtnTooltip.PlacementTarget = helpBtn;
            HelpBtnTooltip.Placement = PlacementMode.Right;
        }

        private void helpBtn_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            HelpBtnTooltip.IsOpen = false;
        }

        /// <summary>
        /// Opens the tooltip again on mouse up.
        /// </summary>
        private void helpBtn_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            HelpBtnTooltip.IsOpen = true;
            HelpBtnTooltip.PlacementTarget = helpBtn;
            HelpBtnTooltip.Placement = PlacementMode.Right;
        }

        #endregion

    }
}
