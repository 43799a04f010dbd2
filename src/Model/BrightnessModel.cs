namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// The control's DataContext; updateControlsBinding copies it into the controls.
    /// </summary>
    public class BrightnessModel
    {
        public bool IsBrightnessEnabled { get; set; }
        public int BrightnessValue { get; set; }
        public bool IsAnimation { get; set; }
    }
}
