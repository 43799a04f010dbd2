// Stand-in for the LED brightness service and its contract library (Contract.Common,
// Contract.LedBrightnessLib), a separate program that drives the devices' lighting and is not
// part of this repository. It keeps each device's state in memory, keyed by handle, while the
// process runs; a device that was never set starts on, at 100.
namespace Contract.Common
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Contract.LedBrightnessLib;

    public class Device
    {
        public uint Handle { get; set; }
    }

    public class Profile
    {
    }

    public class LedBrightnessClient : IDisposable
    {
        static readonly Dictionary<uint, LedBrightness> objStates = new Dictionary<uint, LedBrightness>();
        bool disposed;

        public Task<LedBrightness> GetByDeviceHandle(uint handle)
        {
            ThrowIfDisposed();
            LedBrightness objState;
            if (!objStates.TryGetValue(handle, out objState))
            {
                objState = new LedBrightness { Device = new Device { Handle = handle }, State = 1, Brightness = 100 };
            }
            return Task.FromResult(objState);
        }

        public void Set(LedBrightness objState)
        {
            ThrowIfDisposed();
            objStates[objState.Device.Handle] = objState;
        }

        public void Dispose()
        {
            disposed = true;
        }

        void ThrowIfDisposed()
        {
            if (disposed) throw new ObjectDisposedException(nameof(LedBrightnessClient));
        }
    }
}

namespace Contract.LedBrightnessLib
{
    using Contract.Common;

    public class LedBrightness
    {
        public Device Device { get; set; }
        public uint State { get; set; }
        public uint Brightness { get; set; }
        public Profile Profile { get; set; }
    }
}
