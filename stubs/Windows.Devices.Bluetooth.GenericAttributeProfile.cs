// Stand-in for WinRT's Windows.Devices.Bluetooth.GenericAttributeProfile: the simulated
// thermometer's Health Thermometer service and its Temperature Measurement characteristic. Once
// indications are switched on, each non-empty line of the BLE_STUB_READINGS file (hex bytes
// separated by spaces) is indicated in order, BLE_STUB_INTERVAL_MS apart (default 2000); after the
// last one the device disconnects. Not Microsoft's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage.Streams;

namespace Windows.Devices.Bluetooth.GenericAttributeProfile
{
    public enum GattCommunicationStatus
    {
        Success,
        Unreachable,
        ProtocolError,
        AccessDenied
    }

    [Flags]
    public enum GattCharacteristicProperties
    {
        Indicate = 0x20
    }

    public enum GattClientCharacteristicConfigurationDescriptorValue
    {
        Indicate = 2
    }

    public class GattDeviceServicesResult
    {
        internal GattDeviceServicesResult(IReadOnlyList<GattDeviceService> services)
        {
            Services = services;
        }

        public GattCommunicationStatus Status
        {
            // Always Success in this stub; WinRT reports the actual outcome, such as Unreachable.
            get { return GattCommunicationStatus.Success; }
        }

        public IReadOnlyList<GattDeviceService> Services { get; private set; }
    }

    public class GattCharacteristicsResult
    {
        internal GattCharacteristicsResult(IReadOnlyList<GattCharacteristic> characteristics)
        {
            Characteristics = characteristics;
        }

        public GattCommunicationStatus Status
        {
            get { return GattCommunicationStatus.Success; }
        }

        public IReadOnlyList<GattCharacteristic> Characteristics { get; private set; }
    }

    public class GattDeviceService
    {
        private readonly GattCharacteristic temperatureMeasurement;

        internal GattDeviceService(BluetoothLEDevice device)
        {
            temperatureMeasurement = new GattCharacteristic(device);
        }

        public static string GetDeviceSelectorFromUuid(Guid serviceUuid)
        {
            return "System.DeviceInterface.Bluetooth.ServiceGuid:=\"{" + serviceUuid + "}\"";
        }

        public Task<GattCharacteristicsResult> GetCharacteristicsForUuidAsync(Guid characteristicUuid)
        {
            return Task.Run(() => new GattCharacteristicsResult(
                characteristicUuid == BluetoothLEDevice.TemperatureMeasurementUuid ? new[] { temperatureMeasurement } : new GattCharacteristic[0]));
        }
    }

    public class GattValueChangedEventArgs
    {
        internal GattValueChangedEventArgs(IBuffer characteristicValue)
        {
            CharacteristicValue = characteristicValue;
        }

        public IBuffer CharacteristicValue { get; private set; }
    }

    public class GattCharacteristic
    {
        private readonly BluetoothLEDevice device;

        internal GattCharacteristic(BluetoothLEDevice device)
        {
            this.device = device;
        }

        public GattCharacteristicProperties CharacteristicProperties
        {
            // Fixed to Indicate here; WinRT returns the properties the device reports.
            get { return GattCharacteristicProperties.Indicate; }
        }

        public event TypedEventHandler<GattCharacteristic, GattValueChangedEventArgs> ValueChanged;

        public Task<GattCommunicationStatus> WriteClientCharacteristicConfigurationDescriptorAsync(GattClientCharacteristicConfigurationDescriptorValue clientCharacteristicConfigurationDescriptorValue)
        {
            // The written value is ignored: every call starts another indication thread, whereas
            // WinRT writes the given value to the device, so writing None would stop indications.
            return Task.Run(() =>
            {
                new Thread(Indicate) { IsBackground = true }.Start();
                return GattCommunicationStatus.Success;
            });
        }

        private void Indicate()
        {
            int interval;
            if (!int.TryParse(Environment.GetEnvironmentVariable("BLE_STUB_INTERVAL_MS"), out interval))
            {
                interval = 2000;
            }
            foreach (string line in File.ReadAllLines(BluetoothLEDevice.ReadingsFile).Where(l => l.Trim() != ""))
            {
                if (device.Disposed.WaitOne(interval))
                {
                    return;
                }
                byte[] bytes = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)
                                   .Select(b => byte.Parse(b, NumberStyles.HexNumber)).ToArray();
                ValueChanged?.Invoke(this, new GattValueChangedEventArgs(new ByteBuffer(bytes)));
            }
            device.SetConnectionStatus(BluetoothConnectionStatus.Disconnected);
        }
    }
}
