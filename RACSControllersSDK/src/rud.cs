/*
 * Declares the entry points of a USB reader library: enumerating devices by type, reading their
 * serial numbers, descriptions and ports, and opening, writing to, reading from and closing a
 * device. rud3Open fills a handle through its ref parameter, and rud3Write, rud3Read and rud3Close
 * take that same handle by ref. Two managed overloads pass ALL_DEVICES as the device type so that
 * callers can omit it.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RACSControllersSDK
{
class rud
{
    //------- return values
    internal const uint RUD3_OK = 0;
    /// <summary>
    /// Status codes returned by the library calls; RUD3_OK is zero and each other value names one
    /// failure.
    /// </summary>
    internal const uint RUD3_ERROR = 1;
    internal const uint RUD3_DEVICE_NOT_FOUND = 2;
    internal const uint RUD3_DEVICE_CANNOT_OPEN = 4;
    internal const uint RUD3_INVALID_BUFFER_SIZE = 5;
    internal const uint RUD3_EPSO_ERROR = 6;
    internal const uint RUD3_USB_HID_ERROR = 7;
    internal const uint RUD3_TIMEOUT = 8;
    internal const uint RUD3_CARD_NOT_FOUND = 9;
    internal const uint RUD3_DEVICE_CANNOT_CLOSE = 10;
    internal const uint RUD3_WRITE_ERROR = 11;
    internal const uint RUD3_READ_ERROR = 12;

    internal const uint FTD_UNKNOW = 0;
    internal const uint FTD_RUD3 = 3;

	/// <summary>
	/// These ushort values are the DeviceType arguments of the enumeration calls; the overloads
	/// below pass ALL_DEVICES.
	/// </summary>
	public const ushort ALL_DEVICES = 0;
	public const ushort RUD_3 = 1;
	public const ushort RUD_2 = 6;

    /// <summary>
    /// Copies the library version into Version; Length gives the room available in the buffer.
    /// </summary>
    [DllImport(@"DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern uint rud3LibVer(StringBuilder Version, Int32 Length);

	//------------------- Enumaration functions --------------------
    [DllImport(@"DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern uint rud3GetDeviceCount(ref uint DeviceCount, ushort DeviceType);
    //-----------------------------------------------------------------------------
    public static uint rud3GetDeviceCount(ref uint DeviceCount)
    {
        // Forwards to the native call with ALL_DEVICES, and the count comes back through the ref
        // parameter.
        return rud3GetDeviceCount(ref DeviceCount, ALL_DEVICES);
    }
    //------------------------------------------------------------------------------


    [DllImport(@"DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern uint rud3GetSerialNumber(uint DeviceCount, ushort DeviceType, StringBuilder SerialNumber);
    //-----------------------------------------------------------------------------
    public static uint rud3GetSerialNumber(uint DeviceCount, StringBuilder SerialNumber)
    {
        // Passes the first argument through unchanged and fixes only the type, to ALL_DEVICES.
        return rud3GetSerialNumber(DeviceCount, ALL_DEVICES, SerialNumber);
    }
    //-----------------------------------------------------------------------------

    [DllImport(@"DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern uint rud3GetIndex(StringBuilder SerialNumber, uint DeviceCount);

    [DllImport(@"DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern uint rud3GetDescriptionBySerialNumber(StringBuilder SerialNumber, StringBuilder Description);

    [DllImport(@"DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern uint rud3GetDescriptionByIndex(uint DeviceIndex, StringBuilder Description);

    [DllImport(@"DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern uint rud3GetPort(StringBuilder SerialNumber, StringBuilder Port);

    [DllImport(@"DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern uint rud3GetDeviceType(StringBuilder SerialNumber, uint DeviceType);

    //------------------- Open and close device ------------------------
    [DllImport(@"DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern uint rud3Open(ref IntPtr RudHandle, StringBuilder SerialNumber);

    [DllImport(@"DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern uint rud3Close(ref IntPtr RudHandle);
    //..........................................................................
    [DllImport(@"DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern uint rud3Write(ref IntPtr RudHandle,String Buff, uint BuffLength, out uint NumberOfByteWriten, uint TimeOut);

    /// <summary>
    /// BuffLength tells the native side how much room the StringBuilder has, and the number of
    /// bytes read comes back through the out parameter.
    /// </summary>
    [DllImport(@"DrataraRud3.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern uint rud3Read(ref IntPtr RudHandle, StringBuilder Buff, uint BuffLength, out uint NumberOfByteReaden, uint TimeOut);
    //............................................................................
}
}
