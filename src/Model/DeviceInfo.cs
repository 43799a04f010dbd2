namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// The device the control works on: the service knows it by Handle, and Name goes into every log line.
    /// </summary>
    public class DeviceInfo
    {
        public uint Handle { get; set; }
        public string Name { get; set; }
    }
}
