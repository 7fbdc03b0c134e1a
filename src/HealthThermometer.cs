/*
 * Connects to one chosen Bluetooth LE device, subscribes to indications from a GATT characteristic
 * and shows each reading on Form1. Start runs a worker thread that calls MainThreadAsync, and its
 * result steers the loop: -1 ends it, 1 disposes and retries setup, and 0 leaves it idling until
 * Stop clears blRunning. The characteristic handler formats each value into strTemperature.
 * job_Disp_Temperature then reads that value on the UI thread through Form1.Invoke and updates the
 * label, background, grid and sound. Main_Dispose unsubscribes and releases the device, both from
 * the worker on retry or exit and from Dispose.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using Windows.Devices.Enumeration;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Storage.Streams;

namespace Quick
{
    public partial class HealthThermometer : IDisposable
    {
        /// <summary>
        /// Parameterless target for every Form1.Invoke call here, so each display method runs on
        /// the form's UI thread.
        /// </summary>
        private delegate void SetDispDelegate();

        /// <summary>
        /// Short service id; Common.CreateFullUUID turns it into the Guid that the service lookup
        /// takes.
        /// </summary>
        private const String SERVICE_UUID = "1809"; // 0x1809

        /// <summary>
        /// MainThreadAsync fills these in order: device, service result, characteristics result,
        /// characteristic and descriptor write status. Main_Dispose clears them.
        /// </summary>
        private BluetoothLEDevice dev;
        private GattDeviceServicesResult service;
        private GattCharacteristicsResult characteristics;
        private GattCharacteristic gattCharacteristic;
        private GattCommunicationStatus indicate_status;

        private DeviceInformation DeviceInfoSave;
        private Thread thread;
        /// <summary>
        /// The worker loop runs while this is true; Stop clears it, and so does the worker when
        /// setup returns -1. Being static, it is shared by every instance.
        /// </summary>
        private static bool blRunning = false;
        private Form1 _fm1;
        /// <summary>
        /// Written by the characteristic handler, then read on the UI thread by
        /// job_Disp_Temperature; holds the reading with one decimal.
        /// </summary>
        private string strTemperature = "";

        /// <summary>
        /// Only stores its arguments; nothing connects until Start.
        /// </summary>
        public HealthThermometer(Form1 fm1,DeviceInformation deviceInfo)
        {
            _fm1 = fm1;
            DeviceInfoSave = deviceInfo;
        }

        public void Stop()
        {
            if (thread != null)
            {
                blRunning = false;

                // The worker may be waiting in Invoke for this UI thread, so its messages are
                // handled until it ends.
                while (!thread.Join(10))
                {
                    Application.DoEvents();
                }
                thread.Abort();
                thread = null;
            }
            // Runs even when no worker exists, so pending UI messages are always handled before
            // returning.
            Application.DoEvents();
        }
        public void Start()
        {
            int iRet = -1;

            // A second Start while a worker exists does nothing; Stop sets thread back to null so
            // Start can run again.
            if (thread == null)
            {
                // Each setup is waited for on this thread, so Stop's Join lasts until the loop ends.
                thread = new Thread(new ThreadStart(() =>
                    {
                        try
                        {
                            // Blocks the worker until setup finishes; iRet is a captured local
                            // that the loop tests and each retry overwrites.
                            iRet = MainThreadAsync().Result;

                            while (blRunning)
                            {
                                // Off the UI thread, Application.DoEvents took the UI thread's X
                                // events under Mono and hung it; this only yields.
                                Thread.Sleep(1);

                                // Setup gave up, so clearing the flag ends the loop and leads to
                                // Main_Dispose below.
                                if (iRet == -1)
                                {
                                    blRunning = false;
                                    continue;
                                }
                                // Setup asked for a retry: the old connection is released before a
                                // new one is made. A result of 0 matches neither branch, so the
                                // loop just sleeps.
                                if (iRet == 1)
                                {
                                    Main_Dispose();

                                    iRet = MainThreadAsync().Result;
                                    continue;
                                }
                            }
                            // Reached once blRunning is false, whether Stop cleared it or setup
                            // failed.
                            Main_Dispose();
                        }
                        catch
                        {

                        }
                    }));

                // Set before the thread starts, so the loop sees true once the first setup
                // returns.
                blRunning = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Returns -1 to give up, 1 to have the worker dispose and retry, and 0 when setup ends
        /// without either. A descriptor write that succeeds or any AccessDenied status yields 0.
        /// </summary>
        private async Task<int> MainThreadAsync()
        {
            try
            {
                // Only a device whose Name equals Form1.DEVICE_NAME is used; otherwise the menu
                // item turns pink and the worker stops.
                if (DeviceInfoSave == null || DeviceInfoSave.Name != Form1.DEVICE_NAME)
                {
                    try
                    {
                        _fm1.Invoke(new SetDispDelegate(Job_Disp_ConnectNG));
                    }
                    catch
                    {
                    }
                    return -1;
                }

                try
                {
                    dev = await BluetoothLEDevice.FromIdAsync(DeviceInfoSave.Id);
                    // Removed again in Main_Dispose, so each retry attaches it once to the new
                    // device.
                    dev.ConnectionStatusChanged += ConnectionStatusChangedHandler;
                }
                catch(Exception)
                {
                    return -1;
                }

                try
                {
                    service = await dev.GetGattServicesForUuidAsync(Common.CreateFullUUID(SERVICE_UUID));
                }
                catch (Exception)
                {
                    return -1;
                }

                if (service.Status == GattCommunicationStatus.Success)
                {
                    try
                    {
                        // First throws when no service came back; the catch turns that into -1.
                        characteristics = await service.Services.First().GetCharacteristicsForUuidAsync(Common.CreateFullUUID("2A1C"));
                    }
                    catch
                    {
                        return -1;
                    }

                    if (characteristics.Status == GattCommunicationStatus.Success)
                    {
                        gattCharacteristic = characteristics.Characteristics.First();
                        // Indications are requested only when the characteristic offers them;
                        // otherwise setup gives up.
                        if (gattCharacteristic.CharacteristicProperties.HasFlag(GattCharacteristicProperties.Indicate))
                        {
                            try
                            {
                                indicate_status = await gattCharacteristic.WriteClientCharacteristicConfigurationDescriptorAsync(GattClientCharacteristicConfigurationDescriptorValue.Indicate);
                            }
                            catch
                            {
                                // A thrown descriptor write yields 1, so the worker disposes and
                                // tries again.
                                return 1;
                            }

                            if (indicate_status == GattCommunicationStatus.Success)
                            {
                                // Attached only after the device accepted the indication setting;
                                // Main_Dispose detaches it.
                                gattCharacteristic.ValueChanged += characteristicChanged_Temperature_Measurement;
                                try
                                {
                                    _fm1.Invoke(new SetDispDelegate(Job_Disp_ConnectOK));
                                }
                                catch
                                {
                                }

                            }
                            else if (indicate_status == GattCommunicationStatus.AccessDenied)
                            {
                                // AccessDenied only paints the menu item and falls through to
                                // return 0. The worker then idles rather than retrying.
                                try
                                {
                                    _fm1.Invoke(new SetDispDelegate(Job_Disp_ConnectNG));
                                }
                                catch
                                {
                                }
                            }
                            else if (indicate_status == GattCommunicationStatus.ProtocolError)
                            {
                                return -1;
                            }
                            else if (indicate_status == GattCommunicationStatus.Unreachable)
                            {
                                return 1;
                            }
                            else
                            {
                                return -1;
                            }
                        }
                        else
                        {
                            return -1;
                        }
                    }
                    else if (characteristics.Status == GattCommunicationStatus.AccessDenied)
                    {
                        try
                        {
                            _fm1.Invoke(new SetDispDelegate(Job_Disp_ConnectNG));
                        }
                        catch
                        {
                        }
                    }
                    else if (characteristics.Status == GattCommunicationStatus.ProtocolError)
                    {
                        return -1;
                    }
                    else if (characteristics.Status == GattCommunicationStatus.Unreachable)
                    {
                        // Unreachable at any of the three steps returns 1, a retry; ProtocolError
                        // and other statuses give up.
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else if (service.Status == GattCommunicationStatus.AccessDenied)
                {
                    try
                    {
                        _fm1.Invoke(new SetDispDelegate(Job_Disp_ConnectNG));
                    }
                    catch
                    {
                    }
                }
                else if (service.Status == GattCommunicationStatus.ProtocolError)
                {
                    return -1;
                }
                else if (service.Status == GattCommunicationStatus.Unreachable)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }

                return 0;
            }
            catch(Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Raised by the Bluetooth runtime for each indication. Short or failing values are
        /// reported on Form1 through strErrMsg and Job_Disp_ErrorIndication_Nomal, and no reading
        /// is shown.
        /// </summary>
        private void characteristicChanged_Temperature_Measurement(GattCharacteristic sender, GattValueChangedEventArgs eventArgs)
        {
            try
            {
                if (eventArgs.CharacteristicValue.Length <= 0)
                {
                    // The message is set and shown from a new thread, so the handler returns
                    // without waiting for the UI thread.
                    Thread thread3 = new Thread(() =>
                        {
                            try
                            {
                                _fm1.strErrMsg = "キャラクタリスティックの取得値が0以下です。";
                                _fm1.Invoke(new SetDispDelegate(_fm1.Job_Disp_ErrorIndication_Nomal));
                            }
                            catch
                            {
                            }
                        });
                    thread3.Start();
                    return;
                }

                byte[] bytes = new byte[eventArgs.CharacteristicValue.Length];
                DataReader.FromBuffer(eventArgs.CharacteristicValue).ReadBytes(bytes);

                if (eventArgs.CharacteristicValue.Length < 4)
                {
                    Thread thread3 = new Thread(() =>
                        {
                            try
                            {
                                _fm1.strErrMsg = "キャラクタリスティックの取得値が4未満です。";
                                _fm1.Invoke(new SetDispDelegate(_fm1.Job_Disp_ErrorIndication_Nomal));
                            }
                            catch
                            {
                            }
                        });
                    thread3.Start();
                    return;
               }

                // Skips the first byte and converts the bytes after it with Common.ConvertToFloat
                // as an IEEE 11073 32-bit float.
                float temperature = Common.ConvertToFloat(bytes.Skip(1).Take(4).ToArray(), Common.ConvType.IEEE_11073_32bit_float);

                strTemperature = temperature.ToString("F1");
                // A reading that rounds to zero is dropped silently; for example 0.04 formats as
                // "0.0" and is never displayed.
                if (strTemperature == "0.0")
                {
                    return;
                }

                try
                {
                    _fm1.Invoke(new SetDispDelegate(job_Disp_Temperature));
                }
                catch
                {
                }
            }
            catch
            {
                Thread thread3 = new Thread(() =>
                    {
                        try
                        {
                            _fm1.strErrMsg = "検温値データエラー";
                            _fm1.Invoke(new SetDispDelegate(_fm1.Job_Disp_ErrorIndication_Nomal));
                        }
                        catch
                        {
                        }
                    });
                thread3.Start();
                return;
            }
        }

        /// <summary>
        /// Tracks link changes after setup: connected paints the menu item blue and disconnected
        /// paints it pink. Neither case starts a retry.
        /// </summary>
        private void ConnectionStatusChangedHandler(BluetoothLEDevice bluetoothLeDevice, object o)
        {
            if (bluetoothLeDevice.ConnectionStatus == BluetoothConnectionStatus.Connected)
            {
                try
                {
                    _fm1.Invoke(new SetDispDelegate(Job_Disp_ConnectOK));
                }
                catch
                {
                }
            }
            else if (bluetoothLeDevice.ConnectionStatus == BluetoothConnectionStatus.Disconnected)
            {
                try
                {
                    _fm1.Invoke(new SetDispDelegate(Job_Disp_ConnectNG));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke and uses the strTemperature value left by the last
        /// handler call. Any exception ends it quietly.
        /// </summary>
        public void job_Disp_Temperature()
        {
            try
            {
                _fm1.label_keisoku.ForeColor = Color.DarkGreen;
                _fm1.label_keisoku.Font = new Font(_fm1.label_keisoku.Font.FontFamily, 72f);
                _fm1.label_keisoku.Text = strTemperature + " ℃";
                // Centres the label: with a form 800 wide and a label 300 wide, Left becomes 250.
                _fm1.label_keisoku.Left = _fm1.Width / 2 - _fm1.label_keisoku.Width / 2;

                DateTime dtNow = DateTime.Now;

                String strNow = "";
                // The name column is left empty when nothing is picked in comboBox_shimei.
                if (_fm1.comboBox_shimei.SelectedIndex == -1)
                {
                    strNow = "";
                }
                else
                {
                    strNow = _fm1.comboBox_shimei.SelectedItem.ToString();
                }

                String strMsg = "";
                // The selected item of comboBox_shikii is the threshold, and equality counts as
                // over it: 37.5 against 37.5 turns the background orange and records the message.
                if (float.Parse(strTemperature) >= float.Parse(_fm1.comboBox_shikii.SelectedItem.ToString()))
                {
                    _fm1.BackColor = Color.FromArgb(255, 128, 64);
                    strMsg = "発熱:" + _fm1.comboBox_shikii.SelectedItem.ToString() + "℃以上 ";
                }
                else
                {
                    _fm1.BackColor = SystemColors.Control;
                }

                // Row columns are the running number, the selected name, the reading, the local
                // time and the threshold message; Form1.iDataNo is used, then incremented.
                _fm1.AddRow(new object[]{
                                Form1.iDataNo++,
                                strNow,
                                strTemperature,
                                dtNow.ToString("yyyy/MM/dd HH:mm:ss"),
                                strMsg});
                // Scrolls to and selects the first cell of the last row, so the new row is
                // visible.
                _fm1.dataGridView1.FirstDisplayedScrollingRowIndex = (_fm1.dataGridView1.Rows.Count - 1);
                _fm1.dataGridView1.CurrentCell = _fm1.dataGridView1[0, _fm1.dataGridView1.Rows.Count - 1];
                _fm1.Refresh();
                Application.DoEvents();

                // The same threshold test picks the sound, which plays only while the menu item is
                // checked; any sound already playing is stopped first.
                if (float.Parse(strTemperature) >= float.Parse(_fm1.comboBox_shikii.SelectedItem.ToString()))
                {
                    // sound
                    if (_fm1.効果音の出力ToolStripMenuItem.Checked == true)
                    {
                        _fm1.StopSound();
                        _fm1.PlaySound("blip02.wav");
                    }
                }
                else
                {
                    // sound
                    if (_fm1.効果音の出力ToolStripMenuItem.Checked == true)
                    {
                        _fm1.StopSound();
                        _fm1.PlaySound("pinpon.wav");
                    }
                }
            }
            catch
            {
            }

            return;
        }

        /// <summary>
        /// Blue marks a working connection; Job_Disp_ConnectNG paints the same item pink.
        /// </summary>
        private void Job_Disp_ConnectOK()
        {
            _fm1.再接続RToolStripMenuItem1.BackColor = Color.SkyBlue;
        }

        private void Job_Disp_ConnectNG()
        {
            _fm1.再接続RToolStripMenuItem1.BackColor = Color.LightPink;
        }

        /// <summary>
        /// Releases what MainThreadAsync set up. The worker loop and Dispose may both call it, so
        /// each field is taken only once.
        /// </summary>
        private void Main_Dispose()
        {
            GattCharacteristic characteristic = Interlocked.Exchange(ref gattCharacteristic, null);
            if (characteristic != null)
            {
                characteristic.ValueChanged -= characteristicChanged_Temperature_Measurement;
            }
            BluetoothLEDevice device = Interlocked.Exchange(ref dev, null);
            if (device != null)
            {
                device.ConnectionStatusChanged -= ConnectionStatusChangedHandler;
                device.Dispose();
            }
            // The GATT results are only dropped; the next setup assigns new ones.
            characteristics = null;
            service = null;
        }

        /// <summary>
        /// Releases the connection but leaves the worker running; Stop is what ends it.
        /// </summary>
        public void Dispose()
        {
            Main_Dispose();
        }
    }
}
