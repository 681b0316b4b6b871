using System;
using System.Runtime.InteropServices;

namespace netConfig
{
    /// <summary>
    /// Head of every frame: the command word, then the MAC of the module it comes from or goes to.
    /// 0x01ED is a module's reply, 0x01EE the tool's own AT frame.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TCmdHead
    {
        public UInt16 cmd;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] mac;
    }
}
