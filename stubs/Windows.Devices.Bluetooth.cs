// Stand-in for WinRT's Windows.Devices.Bluetooth: one simulated Bluetooth LE Health Thermometer.
// It exists only while the environment variable BLE_STUB_READINGS names a readings file; its name
// is BLE_STUB_NAME (default HD30B). Not Microsoft's code.
using System;
using System.Threading;
using System.Threading.Tasks;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Foundation;

namespace Windows.Devices.Bluetooth
{
    public enum BluetoothConnectionStatus
    {
        Disconnected,
        Connected
    }

    public class BluetoothLEDevice : IDisposable
    {
        internal const string DeviceId = "BluetoothLE#stub-thermometer";
        internal static readonly Guid ServiceUuid = new Guid("00001809-0000-1000-8000-00805f9b34fb");
        internal static readonly Guid TemperatureMeasurementUuid = new Guid("00002a1c-0000-1000-8000-00805f9b34fb");

        /// <summary>
        /// Set by Dispose; wakes and ends the simulated indications.
        /// </summary>
        internal readonly ManualResetEvent Disposed = new ManualResetEvent(false);
        private readonly GattDeviceService service;

        private BluetoothLEDevice()
        {
            service = new GattDeviceService(this);
        }

        internal static string ReadingsFile
        {
            get { return Environment.GetEnvironmentVariable("BLE_STUB_READINGS"); }
        }

        internal static string DeviceName
        {
            get { return Environment.GetEnvironmentVariable("BLE_STUB_NAME") ?? "HD30B"; }
        }

        public BluetoothConnectionStatus ConnectionStatus { get; private set; }

        public event TypedEventHandler<BluetoothLEDevice, object> ConnectionStatusChanged;

        public static Task<BluetoothLEDevice> FromIdAsync(string deviceId)
        {
            return Task.Run(() => deviceId == DeviceId && ReadingsFile != null ? new BluetoothLEDevice() : null);
        }

        /// <summary>
        /// The first GATT request connects, as on a real device.
        /// </summary>
        public Task<GattDeviceServicesResult> GetGattServicesForUuidAsync(Guid serviceUuid)
        {
            return Task.Run(() =>
            {
                SetConnectionStatus(BluetoothConnectionStatus.Connected);
                return new GattDeviceServicesResult(serviceUuid == ServiceUuid ? new[] { service } : new GattDeviceService[0]);
            });
        }

        internal void SetConnectionStatus(BluetoothConnectionStatus status)
        {
            if (!Disposed.WaitOne(0) && ConnectionStatus != status)
            {
                ConnectionStatus = status;
                ConnectionStatusChanged?.Invoke(this, null);
            }
        }

        public void Dispose()
        {
            Disposed.Set();
        }
    }
}

namespace Windows.Devices.Bluetooth.Advertisement
{
}
