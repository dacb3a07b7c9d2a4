using System;
using System.Text;
using System.Runtime.InteropServices;

namespace RACSControllersSDK
{
    /// <summary>
    /// Wraps the entry points of pr602API.dll. The channel functions take no channel handle, so
    /// open, destroy and free act on the one channel and configuration the DLL holds from
    /// pr602CreateChannel and pr602CreateConfig.
    /// </summary>
    public class PR602LCDProxy
    {
        #region DLL import functions
        // Typical ParamStr is Serial=COM3 Baud=9600 or IP=192.168.1.1:3001
        // When .._Light version of ApiPRG is used, only serial ports may be used
        [DllImport("pr602API.dll")]
        public static extern int pr602CreateChannel(int aChannelType, int PortNum, StringBuilder ParamStr, int aExtraDelay);

        /// <summary>
        /// Opens the channel last defined by pr602CreateChannel. RACSChannel.Open treats a return
        /// of 0 as success and anything else as an open error.
        /// </summary>
        [DllImport("pr602API.dll")]
        public static extern int pr602OpenChannel();

        /// <summary>
        /// RACSChannel.Close calls pr602FreeConfig right after this, whatever this returns.
        /// </summary>
        [DllImport("pr602API.dll")]
        public static extern int pr602DestroyChannel();

        [DllImport("pr602API.dll")]
        public static extern int pr602FreeConfig();

        /// <summary>
        /// Found is written by the DLL through the out parameter, separately from the returned
        /// status.
        /// </summary>
        [DllImport("pr602API.dll")]
        public static extern int pr602FindController(int ReaderID, out int Found);


        // textcfg is text configuration including bank codes
        [DllImport("pr602API.dll", CharSet = CharSet.Ansi)]
        public static extern int pr602CreateConfig(StringBuilder textcfg);

        // textcfg is text configuration including bank codes
        // this function is used in communication driver wce application 
        [DllImport("pr602API.dll", CharSet = CharSet.Ansi)]
        public static extern int pr602UpdateConfigDefinition(StringBuilder textcfg);

        // ReaderID used to broadcast 0xFF ReaderID used
        [DllImport("pr602API.dll")]
        public static extern int pr602SendConfig(int ReaderID, fProgressClb progCalback);

        // get progress information 0 - 100
        [DllImport("pr602API.dll")]
        public static extern int pr602GetProgress();

        // set progress information 0 - 100
        [DllImport("pr602API.dll")]
        public static extern int pr602SetProgress(int progress);

        // ReaderID used to broadcast 0xFF
        [DllImport("pr602API.dll")]
        public static extern int pr602NumberOfEvents(int ReaderID, out int NumberOfEvents);

        // Receives UnFiltered events and return number of downloaded events
        [DllImport("pr602API.dll")]
        public static extern int pr602ReceiveRCPEvents(int ReaderID, StringBuilder EventsFile, out int DownloadedEvents);


        // used for setting for UpdateEvent (0x80)
        [DllImport("pr602API.dll")]
        public static extern int pr602DefineEventFilter(int EventCode);


        // clear event filter - no events will be received when adding to Quee
        [DllImport("pr602API.dll")]
        public static extern int pr602ClearEventFilter();

        // Receives Filterd defined by pr602DefineEventFilter() events and return number of downloaded events
        [DllImport("pr602API.dll")]
        public static extern int pr602ReceiveFilteredEvents(int ReaderID, StringBuilder EventsFile, out int DownloadedEvents);

        // get RTC time in d/m/y h:m:s format from DateTime format
        // if "Controller" not set then set port number in ParamStr (e.g. COM4, COM1 ...)
        // reader ID can also be configured (0 only for RS485 bus)
        // ReaderID == 0xFF select any reader - no difference
        [DllImport("pr602API.dll")]
        public static extern int pr602GetRTCTime(int ReaderID, out DateTime dt);

        // set date time RTC in d/m/y h:m:s format
        // if "Controller" not set then set port number in ParamStr (e.g. COM4, COM1 ...)
        // reader ID can also be configured (0 only for RS485 bus)
        [DllImport("pr602API.dll")]
        public static extern int pr602SetRTCTime(DateTime dt);

        [DllImport("pr602API.dll")]
        public static extern int pr602UpdateUser(int ReaderID, StringBuilder usertextcfg);

        [DllImport("pr602API.dll")]
        public static extern int pr602ReadCard(int ReaderID, out string CardCode);

        // Change controller ID
        [DllImport("pr602API.dll")]
        public static extern int pr602ChangeID(int ReaderID, int newReaderID);

        [DllImport("pr602API.dll")]
        public static extern int pr602ReadInfoData(int ReaderID, out StringBuilder ReaderInfo);

        [DllImport("pr602API.dll")]
        public static extern int pr602GetActualConfigDefinition();

        //during sending controller must be directly indicated after that a callback appears
        [DllImport("pr602API.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int pr602SendConfigRaw(int ReaderID);
        /// <summary>
        /// Channel type codes passed as aChannelType to pr602CreateChannel. They go across as plain
        /// ints, so the values must match the DLL's numbering. No code 9 is defined here.
        /// </summary>
        public const int ctUnknown = 0;
        public const int ctRS485 = 1;
        public const int ctTCPSocket = 2;
        public const int ctModemComPort = 3;
        public const int ctDIGISocket = 4;
        public const int ctGPRSModem = 5;
        public const int ctFTDISerial = 6;
        public const int ctDirectSockets = 7;
        public const int ctSallisRouter = 8;
        public const int ctUDPUt4 = 10;

        #endregion

        /// <summary>
        /// Does nothing. Its single int parameter has the shape of the 0-100 progress value that
        /// pr602GetProgress reports.
        /// </summary>
        public void fOnProgress(int progress)
        {
        }
    }
}
