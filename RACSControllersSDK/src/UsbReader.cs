/*
 * Wraps a native USB reader library in a small object that connects, reads and writes, and adds a
 * subclass that fetches a card code. Each public method calls one or more native functions and
 * stores the status in the static returnLibrary. In its finally block it passes that status to
 * message(), which shows an error dialog for known codes and then resets the status to zero.
 * Callers list devices with getDevices, open one by serial number with connect, exchange strings
 * with write and read, and finish with disconnect. Because the status field is static, every
 * instance and the static getLibraryVersion share it.
 */
using System;
using System.Runtime.InteropServices;	// marshal
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;				// debugging
using System.Windows.Forms;

namespace RACSControllersSDK
{
// --------------- Supported readers ------------------
class UsbReader
{
	//---------------------- Reader's settings ------------------
    private rud ter = new rud();
    
    /// <summary>
    /// Timeouts in the units the native read and write calls take; all instances share them.
    /// </summary>
    private static uint readTimeOut = 1000;
    private static uint writeTimeOut = 100;
    //----------------------- Reader's variables -------------------
    private bool Connect = false;
    /// <summary>
    /// The native open and close calls take this field by ref, so open fills in the device handle
    /// here.
    /// </summary>
    private IntPtr Handle = new IntPtr();

    /// <summary>
    /// Holds the status of the most recent native call, or 0 after message() has cleared it.
    /// </summary>
    static private uint returnLibrary = 0;
    public UsbReader()
    {
        Connect = false;
        Handle = IntPtr.Zero;
        // Because the field is static, constructing a reader also clears any status another
        // instance has left behind.
        returnLibrary = 0;
    }

    public bool IsConnect
    {
        get
        {
            // A reader counts as connected only after a successful open, while the handle is
            // non-zero.
            if (Connect && (IntPtr.Zero != Handle))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    //-------------------------------------------------------------
    // library information
    //-------------------------------------------------------------
    public static string getLibraryVersion()
    {
        // The builder's capacity is passed as the buffer size, so the native call is told it has
        // 64 characters to fill.
        StringBuilder libraryVersion = new StringBuilder(64);
        try
        {
            // A non-OK code is shown by message() in the finally block, which then clears it back
            // to RUD3_OK.
            returnLibrary = rud.rud3LibVer(libraryVersion, libraryVersion.Capacity);
            if (returnLibrary != rud.RUD3_OK)
            {
                return string.Empty;
            }
            return libraryVersion.ToString();
        }
        catch (Exception e)
        {
            // message(string) resets the status to 0, so the message() call in finally shows no
            // second dialog for the same failure; each catch block in this class relies on this.
            message(e.Message);
            return string.Empty;

        }
        finally
        {
            message();
        }
    }
    //-------------------------------------------------------------
    // device information
    //-------------------------------------------------------------
    public List<string[]> getDevices(UInt16 deviceTypeId)
    {
        // Each entry is {serial number, description, port}. If the device count call fails, the
        // list comes back empty.
        uint connectedDevices = 0;
        List<string[]> deviceIDs = new List<string[]>();

        StringBuilder serialNumber = new StringBuilder(126);
        StringBuilder description = new StringBuilder(126);
        StringBuilder port = new StringBuilder(126);

        try
        {
            returnLibrary = rud.rud3GetDeviceCount(ref connectedDevices, deviceTypeId);
            if (returnLibrary == rud.RUD3_OK)
            {
                // A device whose lookup fails is skipped, but a later device can overwrite the
                // failure status. With three devices where only the second fails, the list holds
                // two entries and no dialog appears; only a failure on the last device reaches
                // message().
                for (uint idx = 0; idx < connectedDevices; idx++)
                {
                    returnLibrary = rud.rud3GetSerialNumber(idx, deviceTypeId, serialNumber);
                    if (returnLibrary == rud.RUD3_OK)
                    {
                        // Description and port are looked up by the serial number just fetched, so
                        // a failure at any step skips the remaining steps for that device.
                        returnLibrary = rud.rud3GetDescriptionBySerialNumber(serialNumber, description);
                        if (returnLibrary == rud.RUD3_OK)
                        {
                            returnLibrary = rud.rud3GetPort(serialNumber, port);
                        }
                    }
                    if (returnLibrary == rud.RUD3_OK)
                    {
                        // The builders are reused across devices, so the values are copied to
                        // strings here before the next iteration overwrites them.
                        string[] device = { serialNumber.ToString(), description.ToString(), port.ToString() };
                        deviceIDs.Add(device);
                    }
                }
            }

        }
        catch (Exception e)
        {
            message(e.Message);
        }
        finally
        {
            message();
        }
        return deviceIDs;
    }

    //-----------------------------------------------
    // connection
    //-----------------------------------------------
    public Boolean connect(string serialNumber)
    {
        StringBuilder sNumber = new StringBuilder(serialNumber);
        try
        {
            // connect does not close a handle that is already open, so call disconnect before
            // reconnecting the same instance.
            returnLibrary = rud.rud3Open(ref Handle, sNumber);
            if (returnLibrary == rud.RUD3_OK)
            {
                Connect = true;
            }
            else
            {
                Connect = false;
            }
        }
        catch (Exception e)
        {
            Connect = false;
            message(e.Message);
        }
        finally
        {
            message();
        }
        return Connect;
    }
    //--------------------------------------------
    public Boolean disconnect()
    {
        try
        {
            returnLibrary = rud.rud3Close(ref Handle);
            if (returnLibrary == rud.RUD3_OK)
            {
                Connect = false;
                Handle = IntPtr.Zero;
            }
            // A failed close leaves Connect unchanged, so this returns false while the device
            // stays open.
            return !Connect;
        }
        catch (Exception e)
        {
            // On an exception the instance is marked disconnected and true is returned, while
            // Handle keeps its previous value; IsConnect still reports false because Connect is
            // false.
            Connect = false;
            message(e.Message);
            return !Connect;
        }
        finally
        {
            message();
        }
    }

    //-----------------------------------------------
    //  reading and writing
    //-----------------------------------------------
    public string read()
    {
        
        StringBuilder buffer = new StringBuilder(64);
        // The native call sets bytesRead through an out parameter; the code uses it only when the
        // status is RUD3_OK.
        uint bytesRead = 0;
        try
        {
            // 64 must match the capacity given to the buffer above.
            returnLibrary = rud.rud3Read(ref Handle, buffer, 64, out bytesRead, readTimeOut);
            if (returnLibrary == rud.RUD3_OK)
            {
                // Trims the buffer to the bytes actually read; on failure the returned string is
                // whatever the buffer holds, often empty.
                buffer.Length = (int)bytesRead;
               
            }
        }
        catch (Exception e)
        {
            // An exception marks the reader disconnected, so IsConnect stays false until connect
            // succeeds again.
            Connect = false;
            message(e.Message);
        }
        finally
        {
            message();
        }
        return buffer.ToString();
    }
    //--------------------------------------
    public Boolean write(String data)
    {
        Boolean result = false;
        try
        {
            uint noWriten;
            // The length passed is data's character count. The count written comes back in
            // noWriten, but success is judged only by the status code.
            returnLibrary = rud.rud3Write(ref Handle, data, (UInt32)data.Length, out noWriten, writeTimeOut);
            if (returnLibrary == rud.RUD3_OK)
            {
                result = true;
                
            }
            else
            {
                result = false;
            }
        }
        catch (Exception e)
        {
            // As in read, an exception clears Connect, so IsConnect becomes false and later
            // readProxy calls skip the exchange.
            Connect = false;
            message(e.Message);
        }
        finally
        {
            message();
        }
        return result;
    }
    //------------------------------------------------
    static void message()
    {
        // Only the listed codes raise a dialog. RUD3_OK and any unlisted code fall through to
        // default without a message, but the status is still cleared below.
        switch (returnLibrary)
        {
            case rud.RUD3_ERROR:
                MessageBox.Show("Dratara RUD library - error", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                break;
            case rud.RUD3_DEVICE_NOT_FOUND:
                MessageBox.Show("Dratara RUD library  - devices not found", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                break;
            case rud.RUD3_DEVICE_CANNOT_OPEN:
                MessageBox.Show("Dratara RUD library - cannot open communication channel", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                break;
            case rud.RUD3_INVALID_BUFFER_SIZE:
                MessageBox.Show("Dratara RUD library - invalid buffer size", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                break;
            case rud.RUD3_EPSO_ERROR:
                MessageBox.Show("Dratara RUD library - epso error", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                break;
            case rud.RUD3_USB_HID_ERROR:
                MessageBox.Show("Dratara RUD library - usb hid error", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                break;
            case rud.RUD3_TIMEOUT:
                MessageBox.Show("Dratara RUD library - timeout", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                break;
            case rud.RUD3_CARD_NOT_FOUND:
                MessageBox.Show("Dratara RUD library - new card not found", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                break;
            case rud.RUD3_DEVICE_CANNOT_CLOSE:
                MessageBox.Show("Dratara RUD library - cannot close communication channel", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                break;
            case rud.RUD3_WRITE_ERROR:
                MessageBox.Show("Dratara RUD library - write error", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                break;
            case rud.RUD3_READ_ERROR:
                MessageBox.Show("Dratara RUD library - read error", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                break;
            default:
                break;
        }
        // Clearing the status keeps a code from being shown again by a later message() call made
        // before the next native call.
        returnLibrary = 0;
    }
    static void message(string msg)
    {
        MessageBox.Show(msg, "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        returnLibrary = 0;
    }
}

/// <summary>
/// Adds two things to the base connection: a device listing that is not filtered by type, and a
/// one-step card read.
/// </summary>
class RUD2Reader : UsbReader
{
    public RUD2Reader() : base()
    {

    }
    public List<string[]> FindAll()
    {
    	// Passes rud.ALL_DEVICES as the device type id to getDevices.
    	return getDevices(rud.ALL_DEVICES);
    }
    
    //---------------------
    public String readProxy()
    {
        // The request string is built before the connection check, so it is created even when no
        // exchange happens.
        String data = Epso.readCardBuffer(0);
        String cardCode = String.Empty;
        // Because && short-circuits, write is attempted only while connected. If the reader is not
        // connected or the write fails, an empty string is returned without reading.
        if (IsConnect && write(data))
        {
            String resp = read();
            cardCode = Epso.getCardBuffer(resp);
            // TrimStart removes every leading 'R', so a parsed value of "R1A2B" becomes "1A2B" and
            // "RR12" becomes "12".
            cardCode = cardCode.TrimStart(new Char[] { 'R' });
        }
        return cardCode;
    }
    //---------------------
}
}
