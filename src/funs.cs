using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace netConfig
{
    /// <summary>
    /// Conversions between frames, structs and the texts shown in the grids.
    /// </summary>
    public static class funs
    {
        /// <summary>
        /// Reads a marshalled struct from the start of bytes.
        /// </summary>
        public static object ByteToStruct(byte[] bytes, Type type)
        {
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                return Marshal.PtrToStructure(handle.AddrOfPinnedObject(), type);
            }
            finally
            {
                handle.Free();
            }
        }

        public static byte[] StructToBytes(object structObj, int size)
        {
            byte[] bytes = new byte[size];
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(structObj, buffer, false);
                Marshal.Copy(buffer, bytes, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            return bytes;
        }

        /// <summary>
        /// Joins two arrays: first, then second.
        /// </summary>
        public static byte[] copybyte(byte[] first, byte[] second)
        {
            byte[] all = new byte[first.Length + second.Length];
            first.CopyTo(all, 0);
            second.CopyTo(all, first.Length);
            return all;
        }

        /// <summary>
        /// Labels of letters, digits and hyphens joined by dots, ending in a label of letters, as
        /// in "www.example.com".
        /// </summary>
        public static bool IsDomain(string str)
        {
            return Regex.IsMatch(str, @"^([A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?\.)+[A-Za-z]{2,}$");
        }

        /// <summary>
        /// Four dotted decimal parts, each from 0 to 255.
        /// </summary>
        public static bool ValidateIPAddress(string ipAddress)
        {
            return Regex.IsMatch(ipAddress, @"^((25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)\.){3}(25[0-5]|2[0-4]\d|1\d\d|[1-9]?\d)$");
        }

        /// <summary>
        /// A dotted address whose bits are ones followed only by zeros.
        /// </summary>
        public static bool ValidateMask(string mask)
        {
            if (!ValidateIPAddress(mask))
            {
                return false;
            }
            byte[] b = IpToByte(mask);
            uint bits = ((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | b[3];
            uint zeros = ~bits;
            return (zeros & (zeros + 1)) == 0;
        }

        /// <summary>
        /// Six pairs of hex digits joined by "-" or ":", as Byte2Mac writes them.
        /// </summary>
        public static bool stringIsMac(string mac)
        {
            return Regex.IsMatch(mac, @"^[0-9A-Fa-f]{2}([-:][0-9A-Fa-f]{2}){5}$");
        }

        /// <summary>
        /// Upper-case hex digits with no separator: { 0x0A, 0x1B } gives "0A1B".
        /// </summary>
        public static string byteToHexStr(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bytes)
            {
                sb.Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The reverse of byteToHexStr; separators between the pairs are skipped.
        /// </summary>
        public static byte[] HexString2Bytes(string hex)
        {
            hex = Regex.Replace(hex, "[^0-9A-Fa-f]", "");
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        public static string ByteArrayToIPAddress(byte[] ip)
        {
            return ip[0] + "." + ip[1] + "." + ip[2] + "." + ip[3];
        }

        /// <summary>
        /// "77-2E-63-64-65-62" (or with ":") to its six bytes.
        /// </summary>
        public static byte[] Mac2Byte(string mac)
        {
            byte[] bytes = new byte[6];
            Array.Copy(HexString2Bytes(mac), bytes, 6);
            return bytes;
        }

        /// <summary>
        /// Six bytes as upper-case hex pairs joined by "-": "77-2E-63-64-65-62".
        /// </summary>
        public static string Byte2Mac(byte[] mac)
        {
            return BitConverter.ToString(mac, 0, 6);
        }

        public static byte[] IpToByte(string ip)
        {
            string[] parts = ip.Split('.');
            byte[] bytes = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                bytes[i] = Convert.ToByte(parts[i]);
            }
            return bytes;
        }
    }
}
