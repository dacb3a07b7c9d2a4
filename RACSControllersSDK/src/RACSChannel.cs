/*
 * Describes a controller communication channel and lists the USB and serial devices that are
 * attached. A RACSChannel instance holds the channel type, the COM port or IP endpoint, a password
 * and a status value. Open and Close drive an EGTPProxy session for LAN channels and the native
 * pr602 channel for every other type, and record the outcome in Status. Static helpers scan FTDI
 * devices, RUD-2 devices and system COM ports and return SerialPortDescriptor lists. The static
 * _rud2ChipIDError flag links the scans: once it is set, SerialPortNames first tears down the
 * native pr602 channel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RACSControllersSDK;
using FTD2XX_NET;

namespace RACSControllersSDK
{
	/// <summary>
	/// Each exception type below carries a fixed message and no extra data, so they differ only by
	/// type and message.
	/// </summary>
	public class RACS4ConfigurationExcDuplicateUser : ApplicationException
	{
		public RACS4ConfigurationExcDuplicateUser()
			: base("Duplicate user")
		{
		}
	}

	public class RACS4ConfigurationExcDuplicateController : ApplicationException
	{
		public RACS4ConfigurationExcDuplicateController()
			: base("Duplicate controller")
		{
		}
	}

	public class RACS4NoSuchController : ApplicationException
	{
		public RACS4NoSuchController()
			: base("There is no such controller")
		{
		}
	}

	public class RACS4WrongCommunicationChannelType : ApplicationException
	{
		public RACS4WrongCommunicationChannelType()
			: base("Wrong communication channel type")
		{
		}
	}

	public class RACS4CommunicationChannelCreationError : ApplicationException
	{
		public RACS4CommunicationChannelCreationError()
			: base("Communication channel creation error")
		{
		}
	}

	public class RACS4ConfigurationExcDuplicateTAType : ApplicationException
	{
		public RACS4ConfigurationExcDuplicateTAType()
			: base("Duplicate T&A Type")
		{
		}
	}

	public class RACS4ConfigurationExcDuplicateLCDString : ApplicationException
	{
		public RACS4ConfigurationExcDuplicateLCDString()
			: base("Duplicate LCD string")
		{
		}
	}

	public class RACSChannel : Component
	{
		private RACSChannelType _ctype;
		private int _comPort;
		private string _ip;
		private int _ipPort;
		private RACSChannelStatus _status;
		/// <summary>
		/// Shared by all instances and the static scans. GetRud21_0s and SerialPortNames set it to
		/// true, and nothing in this class clears it, so once it is set every later SerialPortNames
		/// call first releases the native channel.
		/// </summary>
		private static bool _rud2ChipIDError = false;
		private string _passw;
		private System.ComponentModel.IContainer components = null;

		public int CommChannelID { get; set; }
		public string ParamStr { get; set; }
		public bool IsActive { get; set; }

		/// <summary>
		/// Only the type and status are set here. The endpoint fields keep their default values
		/// until they are assigned through the properties.
		/// </summary>
		public RACSChannel(RACSChannelType ctype)
		{
			this.InitializeComponent();
			_ctype = ctype;
			_status = RACSChannelStatus.RACS4_ChannelDefined;
		}

		public RACSChannel(IContainer container)
		{
			// Required for Windows.Forms Class Composition Designer support
			container.Add(this);
			_ctype = RACSChannelType.UT4DR;
			_ip = "192.168.0.1";
			InitializeComponent();
		}

		/// <summary>
		/// A channel built from a COM port number is always typed UT2USB.
		/// </summary>
		public RACSChannel(int comPort)
		{
			this.InitializeComponent();
			_ctype = RACSChannelType.UT2USB;
			_comPort = comPort;
			_status = RACSChannelStatus.RACS4_ChannelDefined;
		}

		public RACSChannel(string ip, int port)
		{
			this.InitializeComponent();
			_ctype = RACSChannelType.UT4DR;
			_ip = ip;
			_ipPort = port;
			_status = RACSChannelStatus.RACS4_ChannelDefined;
		}

		/// <summary>
		/// LAN channels open an EGTPProxy session with the password and IP port and are marked
		/// opened without checking any result. Every other type opens the native pr602 channel,
		/// where 0 means success. Any other return value, or an exception, sets
		/// RACS4_ChannelOpenError.
		/// </summary>
		public void Open()
		{
            if (this._ctype == RACSChannelType.LAN)
            {
                EGTPProxy.OpenSession(_passw, _ipPort);
                _status = RACSChannelStatus.RACS4_ChannelOpened;
                return;
            }

            try
            {
                int result = PR602LCDProxy.pr602OpenChannel();

                if (result == 0)
                    _status = RACSChannelStatus.RACS4_ChannelOpened;
                else
                    _status = RACSChannelStatus.RACS4_ChannelOpenError;
            }
            catch
            {
                _status = RACSChannelStatus.RACS4_ChannelOpenError;
            }
		}

		/// <summary>
		/// For types other than LAN, the native channel is destroyed and its configuration freed.
		/// Only the destroy result decides the status, and an exception still marks the channel
		/// destroyed.
		/// </summary>
		public void Close()
		{
            if (this._ctype == RACSChannelType.LAN)
            {
                EGTPProxy.CloseSession();
                _status = RACSChannelStatus.RACS4_ChannelDestroyed;
                return;
            }

            try
            {
                int result = PR602LCDProxy.pr602DestroyChannel();
                PR602LCDProxy.pr602FreeConfig();

                if (result == 0)
                    _status = RACSChannelStatus.RACS4_ChannelDestroyed;
                else
                    _status = RACSChannelStatus.RACS4_ChannelDestroyError;
            }
            catch
            {
                _status = RACSChannelStatus.RACS4_ChannelDestroyed;
            }
		}

		/// <summary>
		/// Rejects NONE before storing anything, so this constructor never produces a NONE channel.
		/// </summary>
		public RACSChannel(RACSChannelType ctype, string ip, int port)
		{
			this.InitializeComponent();
			if (ctype == RACSChannelType.NONE)
				throw new RACS4WrongCommunicationChannelType();

			_ctype = ctype;
			_ip = ip;
			_ipPort = port;
			_status = RACSChannelStatus.RACS4_ChannelDefined;
		}

		/// <summary>
		/// Returns the serial numbers of FTDI devices whose description contains "UT-2", or an
		/// empty list when there are no devices. The finally block resets the device on every exit
		/// path, including the early return.
		/// </summary>
		public static List<string> FTDISerials()
		{
			FTDI myFtdiDevice = null;

			try
			{
				List<string> sns = new List<string>();

				uint numDevs = 0;
				myFtdiDevice = new FTDI();
				myFtdiDevice.GetNumberOfDevices(ref numDevs);

				uint ftdiDeviceCount = 0;
				myFtdiDevice.GetDeviceID(ref ftdiDeviceCount);

				if (numDevs == 0)
				{
					
					return sns;
				}

				FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList;
				ftdiDeviceList = new FTDI.FT_DEVICE_INFO_NODE[(int)numDevs];

				myFtdiDevice.GetDeviceList(ftdiDeviceList);

				// Each pass closes the previous handle before opening the next device by its
				// serial number.
				for (uint i = 0; i < numDevs; i++)
				{
					myFtdiDevice.Close();

					myFtdiDevice.OpenBySerialNumber(ftdiDeviceList[i].SerialNumber);

					string desc = ftdiDeviceList[i].Description;

					if (desc.Contains("UT-2"))
						sns.Add(string.Format("{0}", ftdiDeviceList[i].SerialNumber));
				}

				return sns;
			}
			finally
			{
				myFtdiDevice.ResetDevice();
			}
		}

        /// <summary>
        /// Merges both RUD-2 scans with the GetRud21_0s entries first. The result is null only when
        /// both scans return null. GetRud21_0s returns null when it finds nothing, while
        /// GetRud22_0s returns a list that may be empty.
        /// </summary>
        public static List<SerialPortDescriptor> RUD2Devices(ref bool rud2Err)
        {
            List<SerialPortDescriptor> RUD2s21 = GetRud21_0s(ref rud2Err);

            List<SerialPortDescriptor> RUD2s22 = GetRud22_0s();
            
            if (RUD2s21 != null && RUD2s22 != null)
            {
                RUD2s21.AddRange(RUD2s22);
                return RUD2s21;
            }
            else if (RUD2s21 == null && RUD2s22 != null)
            {

                return RUD2s22;
            }
            else if (RUD2s21 != null && RUD2s22 == null)
            {
                return RUD2s21;

            }

            return null;
        }

        /// <summary>
        /// Asks the rud3 API, with vidPid 0, for a device count. For each index it then fetches the
        /// serial number, the description and the COM port in that order. A non-zero result at any
        /// step skips that device. The three StringBuilders of capacity 126 are reused for every
        /// device.
        /// </summary>
        private static List<SerialPortDescriptor> GetRud22_0s()
        {
            uint result;
            UInt32 devCount = 0;
            UInt16 vidPid = 0;
            UInt32 maxDevToRead = 0;
            StringBuilder SerialNumber = new StringBuilder(126);
            StringBuilder Description = new StringBuilder(126);
            StringBuilder COM_Port = new StringBuilder(126);

            List<SerialPortDescriptor> rud22ss = new List<SerialPortDescriptor>();

            result = rud.rud3GetDeviceCount(ref maxDevToRead, vidPid);

            if (result == 0)
            {
                for (UInt32 i = 0; i < maxDevToRead; i++)
                {
                    result = rud.rud3GetSerialNumber(i, vidPid, SerialNumber);
                    if (result == 0)
                    {
                        result = rud.rud3GetDescriptionBySerialNumber(SerialNumber, Description);
                        if (result == 0)
                        {
                            result = rud.rud3GetPort(SerialNumber, COM_Port);
                        }
                    }

                    if (result == 0)
                    {
                        // The identifier is the hex form of the key from Rud2Proxy when a key is
                        // returned. Otherwise it is the last ten characters of the serial number,
                        // which needs a serial of at least ten characters.
                        byte[] ba = Rud2Proxy.rhkGetKey(SerialNumber.ToString());
                        string idinaten = "0000000000";
                        if (ba != null)
                        {
                            idinaten = ByteArrayToString(ba);
                                string last10Sn = SerialNumber.ToString().Substring(SerialNumber.Length - 10, 10);

                        }
                        else
                        {
                            idinaten = SerialNumber.ToString().Substring(SerialNumber.Length - 10, 10);
                        }


                        SerialPortDescriptor rudd = new SerialPortDescriptor(Description.ToString(), Description.ToString(), COM_Port.ToString(), SerialNumber.ToString(), idinaten);
                        rud22ss.Add(rudd);

                        SerialNumber.ToString();
                        Description.ToString();
                        COM_Port.ToString();
                    }
                }
            }

            return rud22ss;
        }

        /// <summary>
        /// Hex-encodes without separators. For example, { 0x0A, 0x1B, 0xFF } gives "0A-1B-FF" from
        /// BitConverter and "0A1BFF" once the dashes are removed.
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            string hex = BitConverter.ToString(ba);
            return hex.Replace("-", "");
        }

        /// <summary>
        /// Scans FTDI devices through FTChipID and keeps those whose description contains "RUD-2"
        /// and whose chip ID is non-zero. The chip ID is stored as uppercase hex, so 6699 gives
        /// "1A2B". Returns null when no device matches, or the list built so far if an exception
        /// reaches the outer catch.
        /// </summary>
        private static List<SerialPortDescriptor> GetRud21_0s(ref bool rud2Err)
        {
            // The 50-character strings serve as buffers passed to the FTChipID calls with length
            // 50. They are refilled before each device.
            string SerialNum = "01234567890123456789012345678901234567890123456789";
            string SerDesc = "01234567890123456789012345678901234567890123456789";
            int chipId = 0;
            bool rudDevice = false;
            int previousChipId = 0;
            int ftdiDeviceCount = 0;
            List<SerialPortDescriptor> rud2s = new List<SerialPortDescriptor>();
            try
            {              

                FTChipID.ChipID.GetNumDevices(ref ftdiDeviceCount);
                // rud2Err is cleared only after the count call succeeds, so if that call fails the
                // caller's value is kept.
                rud2Err = false;
                for (var ftPos = 0; ftPos < ftdiDeviceCount; ftPos++)
                {
                    try
                    {
                        SerDesc = "01234567890123456789012345678901234567890123456789";
                        SerialNum = "01234567890123456789012345678901234567890123456789";
                        FTChipID.ChipID.GetDeviceDescription(ftPos, ref SerDesc, 50);
                        FTChipID.ChipID.GetDeviceSerialNumber(ftPos, ref SerialNum, 50);
                        previousChipId = chipId;
                        chipId = 0;
                        FTChipID.ChipID.GetDeviceChipID(ftPos, ref chipId);
                        
                        rudDevice = false;

                        // Only consecutive devices are compared. Chip IDs 0x1A2B followed by
                        // 0x1A2B set rud2Err, but 0x1A2B, 0x3C4D, 0x1A2B do not.
                        if (chipId != 0 && previousChipId == chipId)
                            rud2Err = true;

                        if (SerDesc.Contains("RUD-2") && chipId != 0)
                            rudDevice = true;


                        if (rudDevice)
                        {

                            SerialPortDescriptor rudd = new SerialPortDescriptor(SerDesc, SerDesc, "NOCOM", SerialNum, chipId.ToString("X"));
                            rud2s.Add(rudd);
                        }
                    }
                    catch
                    {
                        // A failure on one device does not stop the scan. It sets the shared flag
                        // that SerialPortNames acts on.
                        _rud2ChipIDError = true;
                    }
                }
                if (rud2s.Count == 0)
                    return null;
                return rud2s;
            }
            catch
            {
                return rud2s;
            }
        }

        /// <summary>
        /// Lists FTDI devices whose description contains "UT-2" and that report a non-empty COM
        /// port. When the shared flag is set, the native pr602 channel and its configuration are
        /// released first, and any errors are ignored.
        /// </summary>
        public static List<SerialPortDescriptor> SerialPortNames()
        {
            FTDI myFtdiDevice = null;
            int chipId = 0;

            if (_rud2ChipIDError)
            {
                try
                {
                    PR602LCDProxy.pr602DestroyChannel();
                    PR602LCDProxy.pr602FreeConfig();
                }
                catch
                {

                }
            }

            string SerialNum = "01234567890123456789012345678901234567890123456789";
            string[] serports = System.IO.Ports.SerialPort.GetPortNames();

            List<SerialPortDescriptor> sns = new List<SerialPortDescriptor>();

            uint numDevs = 0;
            FTDI.FT_STATUS ftStatus = FTDI.FT_STATUS.FT_OK;
            myFtdiDevice = new FTDI();
            ftStatus = myFtdiDevice.GetNumberOfDevices(ref numDevs);

            uint ftdiDeviceCount = 0;
            myFtdiDevice.GetDeviceID(ref ftdiDeviceCount);

            FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList;
            ftdiDeviceList = new FTDI.FT_DEVICE_INFO_NODE[(int)numDevs];
            ftStatus = myFtdiDevice.GetDeviceList(ftdiDeviceList);

            // FTChipID errors are swallowed, so a device without a readable serial number or chip
            // ID is still considered.
            for (uint i = 0; i < numDevs; i++)
            {
                myFtdiDevice.Close();
                try
                {
                    FTChipID.ChipID.GetDeviceSerialNumber((int)i, ref SerialNum, 50);
                    FTChipID.ChipID.GetDeviceChipID((int)i, ref chipId);
                    
                }
                catch
                {
                }

                ftStatus = myFtdiDevice.OpenBySerialNumber(ftdiDeviceList[i].SerialNumber);

                // A device with an empty serial number is opened by index instead. If that returns
                // FT_DEVICE_NOT_OPENED, the flag is set and the whole scan restarts by recursion,
                // this time releasing the native pr602 channel before it enumerates.
                if (ftdiDeviceList[i].SerialNumber == string.Empty)
                {
                    ftStatus = myFtdiDevice.OpenByIndex(i);
                    if (ftStatus == FTDI.FT_STATUS.FT_DEVICE_NOT_OPENED)
                    {
                        _rud2ChipIDError = true;                        
                        return SerialPortNames();
                    }
                }

                string comPort = null;
                myFtdiDevice.GetCOMPort(out comPort);

                if (comPort != string.Empty)
                {
                    string desc = ftdiDeviceList[i].Description;
                    if (desc.Contains("UT-2"))
                    {
                        SerialPortDescriptor ut2desc = new SerialPortDescriptor(desc, "UT-2USB", comPort, ftdiDeviceList[i].SerialNumber, chipId.ToString("X"));
                        sns.Add(ut2desc);
                    }
                }
            }
            myFtdiDevice.Close();
            return sns;
        }

		/// <summary>
		/// When FTDI devices are present, returns a descriptor for every one of them regardless of
		/// description, each typed "UT-2USB", and leaves out plain COM ports. Only when no FTDI
		/// device is present are the system COM ports returned, with placeholder serial and chip
		/// fields.
		/// </summary>
		public static List<SerialPortDescriptor> AllFTDIDeviceDescriptors()
		{
			FTDI myFtdiDevice = null;
			int chipId = 0;

			string SerialNum = "01234567890123456789012345678901234567890123456789";
			string[] serports = System.IO.Ports.SerialPort.GetPortNames();

			List<SerialPortDescriptor> sns = new List<SerialPortDescriptor>();

			uint numDevs = 0;

			myFtdiDevice = new FTDI();
			myFtdiDevice.GetNumberOfDevices(ref numDevs);

			uint ftdiDeviceCount = 0;
			myFtdiDevice.GetDeviceID(ref ftdiDeviceCount);

			if (numDevs == 0)
			{
				// no ftdi device attached return std COM ports only

				foreach (string srport in serports)
				{
					SerialPortDescriptor rsport = new SerialPortDescriptor("Standardowy COM", "none", srport, "none", "0000000");
					sns.Add(rsport);
				}

				return sns;
			}

			FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList;
			ftdiDeviceList = new FTDI.FT_DEVICE_INFO_NODE[(int)numDevs];
			myFtdiDevice.GetDeviceList(ftdiDeviceList);

			for (uint i = 0; i < numDevs; i++)
			{
				myFtdiDevice.Close();

				// Unlike in SerialPortNames, FTChipID failures here are not caught, so the
				// exception reaches the caller.
				FTChipID.ChipID.GetDeviceSerialNumber((int)i, ref SerialNum, 50);
				FTChipID.ChipID.GetDeviceChipID((int)i, ref chipId);
                
				myFtdiDevice.OpenBySerialNumber(ftdiDeviceList[i].SerialNumber);

				if (ftdiDeviceList[i].SerialNumber == string.Empty)
				{
					myFtdiDevice.OpenByIndex(i);
				}

				string comPort = null;
				myFtdiDevice.GetCOMPort(out comPort);
				string desc = ftdiDeviceList[i].Description;
				SerialPortDescriptor rsdesc = new SerialPortDescriptor(desc, "UT-2USB", comPort, ftdiDeviceList[i].SerialNumber, chipId.ToString("X"));
				sns.Add(rsdesc);
			}

			myFtdiDevice.Close();
			myFtdiDevice.ResetDevice();
			return sns;
		}

		public RACSChannelStatus Status
		{
			get { return _status; }
			set { _status = value; }
		}

		public RACSChannelType ChannelType
		{
			get { return _ctype; }
			set { _ctype = value; }
		}

        public string Passw
        {
            get { return this._passw; }
            set { this._passw = value; }
        }

		/// <summary>
		/// Returns the stored port only for RACS4_UT4Digi, UT4DR, LAN and RACS4_UT4UDP, and -1 for
		/// any other type. The setter stores the value whatever the type.
		/// </summary>
		public int IPPort
		{
			get
			{
                if (this._ctype == RACSChannelType.RACS4_UT4Digi || this._ctype == RACSChannelType.UT4DR || this._ctype == RACSChannelType.LAN || this._ctype == RACSChannelType.RACS4_UT4UDP)
					return _ipPort;
				else return -1;
			}
			set { _ipPort = value; }
		}

		public string IPAddr
		{
			get
			{
				if (_ctype == RACSChannelType.RACS4_UT4Digi || _ctype == RACSChannelType.UT4DR || _ctype == RACSChannelType.RACS4_UT4UDP)
					return _ip;
				else return System.Net.IPAddress.None.ToString();
			}
			set { _ip = value; }
		}

		/// <summary>
		/// Returns the stored port only when the type is NONE, and -1 for any other type. The
		/// setter always stores the value.
		/// </summary>
		public int ComPort
		{
			get
			{
				if (_ctype == RACSChannelType.NONE)
					return _comPort;
				else return -1;
			}
			set { _comPort = value; }
		}

		/// <summary>
		/// Returns the system COM ports that none of the given UT-2 descriptors use, each described
		/// as an "RS485 Converter" with empty serial and ID. Matching compares COMPort strings
		/// exactly. For example, ports COM1 and COM3 with a UT-2 on COM3 give only COM1. A null or
		/// empty list returns every port.
		/// </summary>
		public static List<SerialPortDescriptor> OtherSerials(List<SerialPortDescriptor> ut2ftdiss)
		{
			List<SerialPortDescriptor> ss = new List<SerialPortDescriptor>();

			string[] serports = System.IO.Ports.SerialPort.GetPortNames();

			foreach (string srport in serports)
			{
				SerialPortDescriptor ut2desc;
				if (ut2ftdiss != null && ut2ftdiss.Count > 0)
				{
					ut2desc = ut2ftdiss.FirstOrDefault(ut => ut.COMPort == srport);
					if (ut2desc == null)
					{
						SerialPortDescriptor sdesc = new SerialPortDescriptor("RS485 Converter", "RS485 Converter", srport, string.Empty, string.Empty);
						ss.Add(sdesc);
					}
				}
				else
				{
					SerialPortDescriptor sdesc = new SerialPortDescriptor("RS485 Converter", "RS485 Converter", srport, string.Empty, string.Empty);
					ss.Add(sdesc);
				}
			}

			return ss;
		}

		/// <summary>
		/// Disposes the container created in InitializeComponent before the base component cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
