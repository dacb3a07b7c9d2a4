// Stand-in for FTDI's managed wrappers: FTD2XX_NET.FTDI (the D2XX driver's .NET class) and
// FTChipID.ChipID (the chip-ID library). Written from the SDK's calls only. There is no USB here:
// the attached FTDI devices are the lines of the text file named by the environment variable
// FTDI_STATE, one device a line as "serial;description;COM port;chip id in hex" (for example
// "FT12345A;UT-2 USB;/dev/ttyUSB0;1A2B3C4D"). Without the variable no device is attached.
using System;
using System.Collections.Generic;
using System.IO;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS { FT_OK, FT_DEVICE_NOT_FOUND, FT_DEVICE_NOT_OPENED }

        public class FT_DEVICE_INFO_NODE
        {
            public string SerialNumber;
            public string Description;
        }

        /// <summary>One attached device as the state file gives it.</summary>
        internal class Device
        {
            public string Serial;
            public string Description;
            public string ComPort;
            public int ChipId;
        }

        private Device _open;

        internal static List<Device> AttachedDevices()
        {
            var devices = new List<Device>();
            string path = Environment.GetEnvironmentVariable("FTDI_STATE");
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return devices;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] fields = line.Split(';');
                if (fields.Length < 4)
                    continue;
                devices.Add(new Device { Serial = fields[0], Description = fields[1], ComPort = fields[2], ChipId = Convert.ToInt32(fields[3], 16) });
            }
            return devices;
        }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = (uint)AttachedDevices().Count;
            return FT_STATUS.FT_OK;
        }

        /// <summary>The USB vendor and product id of the open device.</summary>
        public FT_STATUS GetDeviceID(ref uint deviceId)
        {
            if (_open == null)
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            deviceId = 0x04036001;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            List<Device> devices = AttachedDevices();
            for (int i = 0; i < devicelist.Length && i < devices.Count; i++)
                devicelist[i] = new FT_DEVICE_INFO_NODE { SerialNumber = devices[i].Serial, Description = devices[i].Description };
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenBySerialNumber(string serialnumber)
        {
            _open = AttachedDevices().Find(d => d.Serial == serialnumber);
            return _open == null ? FT_STATUS.FT_DEVICE_NOT_FOUND : FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenByIndex(uint index)
        {
            List<Device> devices = AttachedDevices();
            _open = index < devices.Count ? devices[(int)index] : null;
            return _open == null ? FT_STATUS.FT_DEVICE_NOT_OPENED : FT_STATUS.FT_OK;
        }

        public FT_STATUS GetCOMPort(out string comPortName)
        {
            comPortName = _open == null ? string.Empty : _open.ComPort;
            return _open == null ? FT_STATUS.FT_DEVICE_NOT_OPENED : FT_STATUS.FT_OK;
        }

        public FT_STATUS ResetDevice()
        {
            return _open == null ? FT_STATUS.FT_DEVICE_NOT_OPENED : FT_STATUS.FT_OK;
        }

        public FT_STATUS Close()
        {
            bool wasOpen = _open != null;
            _open = null;
            return wasOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }
    }
}

namespace FTChipID
{
    using FTD2XX_NET;

    /// <summary>
    /// Reads the attached devices by index; an index with no device throws, as the library does on
    /// any error.
    /// </summary>
    public static class ChipID
    {
        public static void GetNumDevices(ref int numDevices)
        {
            numDevices = FTDI.AttachedDevices().Count;
        }

        public static void GetDeviceDescription(int deviceIndex, ref string description, int bufferSize)
        {
            description = Truncate(DeviceAt(deviceIndex).Description, bufferSize);
        }

        public static void GetDeviceSerialNumber(int deviceIndex, ref string serialNumber, int bufferSize)
        {
            serialNumber = Truncate(DeviceAt(deviceIndex).Serial, bufferSize);
        }

        public static void GetDeviceChipID(int deviceIndex, ref int chipId)
        {
            chipId = DeviceAt(deviceIndex).ChipId;
        }

        private static FTDI.Device DeviceAt(int deviceIndex)
        {
            var devices = FTDI.AttachedDevices();
            if (deviceIndex < 0 || deviceIndex >= devices.Count)
                throw new ArgumentOutOfRangeException("deviceIndex", "No FTDI device at index " + deviceIndex);
            return devices[deviceIndex];
        }

        private static string Truncate(string value, int bufferSize)
        {
            return value.Length < bufferSize ? value : value.Substring(0, bufferSize - 1);
        }
    }
}
