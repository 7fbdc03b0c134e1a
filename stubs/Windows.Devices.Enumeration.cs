// Stand-in for WinRT's Windows.Devices.Enumeration. The watcher reports the one simulated
// thermometer of Windows.Devices.Bluetooth.BluetoothLEDevice when its selector asks for the
// thermometer's service and BLE_STUB_READINGS is set. Not Microsoft's code.
using System.Threading;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Foundation;

namespace Windows.Devices.Enumeration
{
    public class DeviceInformation
    {
        internal DeviceInformation(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; private set; }

        public string Name { get; private set; }

        public static DeviceWatcher CreateWatcher(string aqsFilter)
        {
            return new DeviceWatcher(aqsFilter);
        }
    }

    public class DeviceWatcher
    {
        private readonly string aqsFilter;
        private volatile bool stopped;

        internal DeviceWatcher(string aqsFilter)
        {
            this.aqsFilter = aqsFilter;
        }

        public event TypedEventHandler<DeviceWatcher, DeviceInformation> Added;

        public void Start()
        {
            stopped = false;
            if (BluetoothLEDevice.ReadingsFile == null ||
                !aqsFilter.Contains(GattDeviceService.GetDeviceSelectorFromUuid(BluetoothLEDevice.ServiceUuid)))
            {
                return;
            }
            new Thread(() =>
            {
                if (!stopped && Added != null)
                {
                    Added(this, new DeviceInformation(BluetoothLEDevice.DeviceId, BluetoothLEDevice.DeviceName));
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Stop only sets a flag here and raises no Stopped event, unlike the WinRT watcher.
        /// </summary>
        public void Stop()
        {
            stopped = true;
        }
    }
}
