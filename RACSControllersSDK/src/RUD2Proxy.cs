/*
 * Declares native entry points of a reader library and a hardware-key library, and wraps the
 * key-reading calls so that callers get managed byte arrays. Each wrapper allocates unmanaged
 * memory, lets the native call fill it, copies data out only on success, and frees the memory
 * before returning either the key data or null.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections.Generic;

namespace RACSControllersSDK
{
public class Rud2Proxy
{
    internal const uint RHK_KEY_SIZE = 16;
    internal const uint RHK_MAX_KEY_TO_READ = 16;

    /// <summary>
    /// Status codes returned by the hardware-key calls; the wrappers treat only RHK_OK as success.
    /// </summary>
    internal const uint RHK_OK = 0;
    internal const uint RHK_KEY_NOT_FOUND = 1;
    internal const uint RHK_KEY_GET_ERROR = 2;
    internal const uint RHK_ALGORITHM_ERROR = 3;
    internal const uint RHK_GENERAL_ERROR = 4;

    /// <summary>
    /// These reader calls use the default calling convention, unlike the Cdecl hardware-key calls
    /// below.
    /// </summary>
    [DllImport(@"DrataraRud.dll")]
    public static extern Int16 rudLibVer(StringBuilder VER);

    [DllImport(@"DrataraRud.dll")]
    public static extern Int16 rudReadRUD2Proxy(StringBuilder SerialNumber, Int32 Timeout, StringBuilder CardCode);

    [DllImport(@"DrataraRud.dll")]
    public static extern Int16 rudSetRUD2LED(StringBuilder SerialNumber, Boolean LEDon);
    
    

    [DllImport(@"DrataraHardwareKeys.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern uint rhkGetKeys(IntPtr Key, out uint NumberOfReadKeys, out uint NumberOfReadBytes, out uint NumberOfBytesForKey, uint MAX);
    
    [DllImport(@"DrataraHardwareKeys.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern uint rhkGetKey(StringBuilder serialNumber, IntPtr Key, out uint NumberOfReadBytes, uint MAX);

    [DllImport(@"DrataraHardwareKeys.dll", CallingConvention = CallingConvention.Cdecl)]
    public static extern uint rhkCheckKey(IntPtr Key, uint KeyNumberOfBytes, out Boolean checkResult);
    

    //-------------------------------------------------------
    public static List<Byte[]> rhkGetKeys()
    {
        uint RknError = RHK_GENERAL_ERROR;
        List<byte[]> keys = null;
        int bufTab = 256;
        byte[] buf = new byte[bufTab];

        uint returnedKeys = 0;
        uint returnedBytes = 0;
        uint keyLength = 0;

        // The native call writes all keys back to back into this 256-byte block and reports the
        // number of keys, the total bytes and the bytes per key.
        IntPtr Hmem = Marshal.AllocHGlobal(bufTab);
        RknError = Rud2Proxy.rhkGetKeys(Hmem, out returnedKeys, out returnedBytes, out keyLength, (uint)buf.Length);

        if (RknError == RHK_OK)
        {
            Marshal.Copy(Hmem, buf, 0, (int)returnedBytes);
        }
        Marshal.FreeHGlobal(Hmem);

        // Null is returned on an error, on zero keys, or when a key is longer than 16 bytes. Key i
        // starts at i times the key length, e.g. three 16-byte keys fill 48 bytes and the second
        // key starts at offset 16.
        if(RknError == RHK_OK && returnedKeys>0 && keyLength<=RHK_MAX_KEY_TO_READ)
        {
            keys = new List<byte[]>();
            for (int i = 0; i < returnedKeys; i++)
            {
                byte[] key = new byte[keyLength];
                Array.Copy(buf, i * keyLength, key, 0, keyLength);
                keys.Add(key);
            }
        }


        return keys;
    }
    //----------------------------------------------------------
    public static Byte[] rhkGetKey(String serialNumber)
    {
        Byte[] key = null;
        StringBuilder serNum = new StringBuilder(serialNumber);
        uint keyLength = 0;
        uint RknError = RHK_GENERAL_ERROR;
        
        // The buffer holds exactly one key; an error or a reported length above RHK_KEY_SIZE
        // leaves the result null.
        IntPtr buffer = Marshal.AllocHGlobal((int)RHK_KEY_SIZE);
        RknError = Rud2Proxy.rhkGetKey(serNum, buffer, out keyLength, RHK_KEY_SIZE);

        if (RknError == RHK_OK && keyLength <= RHK_KEY_SIZE)
        {
            key = new byte[keyLength];
            Marshal.Copy(buffer, key, 0, (int)keyLength);
            
        }

        Marshal.FreeHGlobal(buffer);
        return key;
    }
    //--------------------------------------------------
}
}
