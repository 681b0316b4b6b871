/*
 * Holds state shared by the configuration form: static counters and flags, parallel arrays of
 * option codes and their Chinese display labels, and two structs that store sizes and positions
 * for the form's layout. Also defines a UDP server subclass that watches incoming packets for one
 * command from the first listed device. When a match arrives, PacketReceived raises a static flag
 * and keeps the packet in a static buffer. Because the flag and buffer are static, any code can
 * read them without a server instance, and creating a new server resets the buffer.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace netConfig
{
    public partial class E810NetCfg : Form
    {
		/// <summary>
		/// Static counter starting at 0, shared by every instance of the form rather than kept per
		/// window.
		/// </summary>
		public static int writeCmdCnt = 0;
		/// <summary>
		/// Five display labels. They have the same count and order as regType below, so index i in
		/// one array pairs with index i in the other.
		/// </summary>
		public static string[] regType1 = new string[] { "关闭", "每包带MAC", "每包用户自定义", "上线发送MAC", "上线发送自定义" };
		/// <summary>
		/// Five option codes, each aligned by index with the label at the same position in
		/// regType1.
		/// </summary>
		public static string[] regType = new string[] { "OFF", "EMBMAC", "EMBCSTM", "OLIMAC", "OLICSTM" };
		/// <summary>
		/// Two display labels paired by index with heartType: index 0 with "COM" and index 1 with
		/// "NET".
		/// </summary>
		public static string[] heartType1 = new string[] { "串口心跳包", "网络心跳包" };
		public static string[] heartType = new string[] { "COM", "NET" };
		/// <summary>
		/// Index 0 is "ON" and index 1 is "OFF", so a caller mapping a boolean to an index must use
		/// that order.
		/// </summary>
		public static string[] switchString = new string[] { "ON", "OFF" };

		/// <summary>
		/// Integer flags that start at 0. They are static, so the values carry over between forms
		/// and outlive any single window.
		/// </summary>
		public static int socketB_AdvancedOpenFlag = 0;
		public static int socketA_AdvancedOpenFlag = 0;
        /// <summary>
        /// Static counter starting at 0; nothing in this file changes it.
        /// </summary>
        public static int timer2_cnt = 0;
        #region E810组件位置结构体
        /// <summary>
        /// Layout record holding plain sizes and Point/Size pairs for each collapsible group. The
        /// groups are common, common base, common advanced, serial, serial base and serial
        /// advanced, and each has a triangle, label and panel entry; the two base/advanced common
        /// groups also have a grid entry. As a struct it is copied on assignment, so changing a
        /// copy does not update the original.
        /// </summary>
        public struct allPosAndSize
        {
			public int allSizeWidth;
			public int allSizeHeight;
			public int buttonLeftWidth;
			public int buttonRightWidth;
			public int buttonLeftHeight;
			public int buttonRightHeight;
			public int buttonRightPosX;
			public int textBoxRightWidth;
			public int textBoxRightHeight;
			public int textBoxRightX;
			public int textBoxRightY;
			public int panelLeftWidth;
			public int panelLeftHeight;
			
			public Size triangleCommonParamSize;
			public Point triangleCommonParamPoint;
			public Size lbCommonParamSize;
			public Point lbCommonParamPoint;
			public Size panelCommonParamSize;
			public Point panelCommonParamPoint;

			public Size triangleCommonBaseParamSize;
			public Point triangleCommonBaseParamPoint;
			public Size lbCommonBaseParamSize;
			public Point lbCommonBaseParamPoint;
			public Size panelCommonBaseParamSize;
			public Point panelCommonBaseParamPoint;
			public Size dgvCommonBaseParamSize;
			public Point dgvCommonBaseParamPoint;

			public Size triangleCommonAdvancedParamSize;
			public Point triangleCommonAdvancedParamPoint;
			public Size lbCommonAdvancedParamSize;
			public Point lbCommonAdvancedParamPoint;
			public Size panelCommonAdvancedParamSize;
			public Point panelCommonAdvancedParamPoint;
			public Size dgvCommonAdvancedParamSize;
			public Point dgvCommonAdvancedParamPoint;

			public Size triangleSerialParamSize;
			public Point triangleSerialParamPoint;
			public Size lbSerialParamSize;
			public Point lbSerialParamPoint;
			public Size panelSerialParamSize;
			public Point panelSerialParamPoint;

			public Size triangleSerialBaseParamSize;
			public Point triangleSerialBaseParamPoint;
			public Size lbSerialBaseParamSize;
			public Point lbSerialBaseParamPoint;
			public Size panelSerialBaseParamSize;
			public Point panelSerialBaseParamPoint;

			public Size triangleSerialAdvancedParamSize;
			public Point triangleSerialAdvancedParamPoint;
			public Size lbSerialAdvancedParamSize;
			public Point lbSerialAdvancedParamPoint;
			public Size panelSerialAdvancedParamSize;
			public Point panelSerialAdvancedParamPoint;
		}
		#endregion
		/// <summary>
		/// A second layout record using the same triangle/label/panel-or-table pattern. It extends
		/// that pattern with separate UART, socket A and socket B subsections under serial, plus an
		/// RF group. Every field is a value type, so the whole record copies on assignment.
		/// </summary>
		public struct newposAndSize
		{
			public Size leftPanelTotalSize;
			public Point leftPanelTotalPoint;

			public Size commonParamWinSize;
			public Point commonParamWinPoint;

			public Size serialPanelWinSize;
			public Point serialPanelWinPoint;
			
			public Size RF_PanelWinSize;
			public Point RF_PanelWinPoint;
			
			public Size PanelTotalParamSize;
			public Point PanelTotalParamPoint;

			public Point commonPanelBaseParamWinPoint;
			public Size commonPanelBaseParamWinSize;

			public Point commonPanelAdvancedParamWinPoint;
			public Size commonPanelAdvancedParamWinSize;
			
			public Point triangleCommonParamWinPoint;
			public Size triangleCommonParamWinSize;

			public Point lbCommonParamWinPoint;
			public Size lbCommonParamWinSize;

			public Point triangleCommonBaseParamWinPoint;
			public Size triangleCommonBaseParamWinSize;
			public Point lbCommonBaseParamWinPoint;
			public Size lbCommonBaseParamWinSize;
			public Point tableCommonBaseParamWinPoint;
			public Size tableCommonBaseParamWinSize;

			public Point triangleCommonAdvancedParamWinPoint;
			public Size triangleCommonAdvancedParamWinSize;
			public Point lbCommonAdvancedParamWinPoint;
			public Size lbCommonAdvancedParamWinSize;
			public Point tableCommonAdvancedParamWinPoint;
			public Size tableCommonAdvancedParamWinSize;

			public Point serialPanelBaseParamWinPoint;
			public Size serialPanelBaseParamWinSize;

			public Point serialPanelAdvancedParamWinPoint;
			public Size serialPanelAdvancedParamWinSize;

			public Point triangleSerialParamWinPoint;
			public Size triangleSerialParamWinSize;
			public Point lbSerialParamWinPoint;
			public Size lbSerialParamWinSize;

			public Point triangleSerialBaseParamWinPoint;
			public Size triangleSerialBaseParamWinSize;
			public Point lbSerialBaseParamWinPoint;
			public Size lbSerialBaseParamWinSize;

			public Point uartPanelSerialBaseParamWinPoint;
			public Size uartPanelSerialBaseParamWinSize;
			public Point socketAPanelSerialBaseParamWinPoint;
			public Size socketAPanelSerialBaseParamWinSize;
			public Point socketBPanelSerialBaseParamWinPoint;
			public Size socketBPanelSerialBaseParamWinSize;

			public Point uartTriangleSerialBaseParamWinPoint;
			public Size uartTriangleSerialBaseParamWinSize;
			public Point uartLbSerialBaseParamWinPoint;
			public Size uartLbSerialBaseParamWinSize; 
			public Point uartTableSerialBaseParamWinPoint;
			public Size uartTableSerialBaseParamWinSize;

			public Point socketATriangleSerialBaseParamWinPoint;
			public Size socketATriangleSerialBaseParamWinSize;
			public Point socketALbSerialBaseParamWinPoint;
			public Size socketALbSerialBaseParamWinSize;
			public Point socketATableSerialBaseParamWinPoint;
			public Size socketATableSerialBaseParamWinSize;

			public Point socketBTriangleSerialBaseParamWinPoint;
			public Size socketBTriangleSerialBaseParamWinSize;
			public Point socketBLbSerialBaseParamWinPoint;
			public Size socketBLbSerialBaseParamWinSize;
			public Point socketBTableSerialBaseParamWinPoint;
			public Size socketBTableSerialBaseParamWinSize;
			
			public Point uartTriangleSerialAdvancedParamWinPoint;
			public Size uartTriangleSerialAdvancedParamWinSize;
			public Point uartLbSerialAdvancedParamWinPoint;
			public Size uartLbSerialAdvancedParamWinSize;
			public Point uartTableSerialAdvancedParamWinPoint;
			public Size uartTableSerialAdvancedParamWinSize;

			public Point socketATriangleSerialAdvancedParamWinPoint;
			public Size socketATriangleSerialAdvancedParamWinSize;
			public Point socketALbSerialAdvancedParamWinPoint;
			public Size socketALbSerialAdvancedParamWinSize;
			public Point socketATableSerialAdvancedParamWinPoint;
			public Size socketATableSerialAdvancedParamWinSize;

			public Point socketBTriangleSerialAdvancedParamWinPoint;
			public Size socketBTriangleSerialAdvancedParamWinSize;
			public Point socketBLbSerialAdvancedParamWinPoint;
			public Size socketBLbSerialAdvancedParamWinSize;
			public Point socketBTableSerialAdvancedParamWinPoint;
			public Size socketBTableSerialAdvancedParamWinSize;

			public Point RF_PanelBaseParamWinPoint;
			public Size RF_PanelBaseParamWinSize;

			public Point RF_PanelAdvancedParamWinPoint;
			public Size RF_PanelAdvancedParamWinSize;

			public Point triangleRFParamWinPoint;
			public Size triangleRFParamWinSize;
			public Point lbRFParamWinPoint;
			public Size lbRFParamWinSize;

			public Point triangleRFBaseParamWinPoint;
			public Size triangleRFBaseParamWinSize;
			public Point lbRFBaseParamWinPoint;
			public Size lbRFBaseParamWinSize;
			public Point tableRFBaseParamWinPoint;
			public Size tableRFBaseParamWinSize;

			public Point triangleRFAdvancedParamWinPoint;
			public Size triangleRFAdvancedParamWinSize;
			public Point lbRFAdvancedParamWinPoint;
			public Size lbRFAdvancedParamWinSize;
			public Point tableRFAdvancedParamWinPoint;
			public Size tableRFAdvancedParamWinSize;
		}
	}

	/// <summary>
	/// UDP server子菜单类
	/// </summary>

	public class SubmenuTUdpServer4 : netConfig.udpserver
	{
		/// <summary>
		/// Set only by PacketReceived. Nothing in this class clears it, so code waiting for a new
		/// reply has to reset it to false first, or it will still see the earlier match.
		/// </summary>
		public static bool dataRecvFlag = false;
		/// <summary>
		/// Static count with a starting value of 3.
		/// </summary>
		public static int requestCnt = 3;

		/// <summary>
		/// Shared by all instances because it is static. The constructor replaces it, and
		/// PacketReceived overwrites it on each matching packet.
		/// </summary>
		public static UDPPacketBuffer newBuff;
	
		/// <summary>
		/// 构造
		/// </summary>
		/// <param name="port"></param>
		
		public SubmenuTUdpServer4(int port) : base(port) 
		{
            // Each new server replaces the shared buffer with an empty one, so a packet captured
            // by an earlier instance is no longer reachable through newBuff.
            newBuff = new UDPPacketBuffer();

			Console.WriteLine("Server Start...@" + port.ToString());
		}
		
		#region 实现父类方法
		
        protected override void PacketReceived(UDPPacketBuffer buffer)
		{
			// Reads the command header from the start of the received bytes, using the layout of
			// TCmdHead.
			TCmdHead head = (TCmdHead)funs.ByteToStruct(buffer.Data, typeof(TCmdHead));
			// Both MACs are turned into strings with Byte2Mac and compared as strings. A packet
			// counts only when it comes from DeviceList.firstMac and also has command 493; every
			// other packet is ignored and leaves the flag and buffer as they were.
			if ((funs.Byte2Mac(head.mac) == funs.Byte2Mac(DeviceList.firstMac)) && (head.cmd == 493))
			{
				dataRecvFlag = true;
				// Replaces the shared buffer with this packet, so a later matching packet
				// overwrites an earlier one that has not been read yet.
				newBuff = buffer;
			}
		}

		/// <summary>
		/// Empty override: sending has no side effects in this subclass.
		/// </summary>
		protected override void PacketSent(UDPPacketBuffer buffer, int bytesSent)
		{
		}
		#endregion
    }
}
