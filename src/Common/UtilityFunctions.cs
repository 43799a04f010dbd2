namespace Ixtelin.Synapse3.Common
{
    using Contract.Common;
    using Ixtelin.Synapse3.Model;

    public static class UtilityFunctions
    {
        /// <summary>
        /// Gives the service's Device for the program's device: the same Handle.
        /// </summary>
        public static Device ConvertDevice(DeviceInfo objDevice)
        {
            return new Device { Handle = objDevice.Handle };
        }
    }
}
