/*
 * Talks over UDP to up to eight devices, each identified by its slot in ipArrayAddr. Start opens
 * the socket and a background receive thread, and Stop clears udpClient before closing it, which
 * ends that loop. Frames are dispatched on the command byte [4]. Sign-in marks the device
 * connected and triggers a one-time version request, and version replies go to WMain. 100-byte
 * bills go to CBillManager on the UI thread. Acknowledgements are published through lastRecvData
 * and eRecvErrorType for a sender to check against the static msgId.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace CYBEMEX.UDP
{
	// 设备应答 (CFrameManager 帧格式: 7a, 长度-2, [4]命令, 校验和; [5]=2 为设备应答):
	// 签到应答      7a 05 00 00 00 02 81
	// 取版本        7a 05 00 00 03 00 82 -> 7a 0f 00 00 03 02 版本(2) 型号(2) 序列号(4) CTI(1) 00 校验
	//               (版本/型号/CTI 用 BcdToStr(,true), F 半字节为空; 序列号用 BcdToStrSerialNo(,true))
	// 话单          100 字节, 同请求, [5]=1 [7]=1; 确认即原帧返回
	// 参数/校时应答 7a 05 00 <msgId> 02 02 校验
	public enum ERecvErrorType
	{
		None,
		WrongPara
	}

	public class CUdp
	{
		public static byte msgId = 0;
		public static bool[] GotVersionStr = new bool[8];
		public static bool[] GetVerProssing = new bool[8];

		public WMain wMain;
		public CFrameManager cFrameManager;
		public IPAddress[] ipArrayAddr = new IPAddress[8];
		public int LocalPort;
		public int RemotePort;
		public UdpClient udpClient = null;
		public volatile byte[] lastRecvData = null;
		public volatile ERecvErrorType eRecvErrorType = ERecvErrorType.None;
		private CBillManager cBillManager = new CBillManager();

		public void Start(bool isBroadcast)
		{
			// The bill manager gets the frame helper before the receive thread starts, so it is in
			// place before any bill frame can arrive.
			cBillManager.cFrameManager = cFrameManager;
			UdpClient client = new UdpClient(LocalPort);
			client.EnableBroadcast = isBroadcast;
			udpClient = client;
			Thread thread = new Thread(Receive);
			thread.IsBackground = true;
			thread.Start(client);
		}

		public void Stop()
		{
			UdpClient client = udpClient;
			udpClient = null;
			if (client != null)
				client.Close();
		}

		public void send(byte[] data, int modNum)
		{
			UdpClient client = udpClient;
			if (client == null || ipArrayAddr[modNum] == null)
				return;
			client.Send(data, data.Length, new IPEndPoint(ipArrayAddr[modNum], RemotePort));
		}

		private void Receive(object o)
		{
			UdpClient client = (UdpClient)o;
			IPEndPoint ep = new IPEndPoint(IPAddress.Any, 0);
			// The loop ends once Stop or a later Start replaces udpClient. A Receive that throws
			// because the socket was closed just falls back to this check.
			while (client == udpClient)
			{
				byte[] d;
				try
				{
					d = client.Receive(ref ep);
				}
				catch
				{
					continue;
				}
				// Frames from addresses not in ipArrayAddr are dropped. The index i selects the
				// per-device flags and is passed on as the device number.
				int i = Array.IndexOf(ipArrayAddr, ep.Address);
				if (i < 0 || d.Length < 7 || d[0] != 0x7a)
					continue;
				switch (d[4])
				{
					case 0:
						CFrameManager.isConnect[i] = true;
						if (!GotVersionStr[i])
						{
							GetVerProssing[i] = true;
							send(new byte[] { 0x7a, 5, 0, 0, 3, 0, 0x82 }, i);
						}
						break;
					case 3:
						// A version reply is used only after this program asked for one. A length
						// of at least 17 keeps the slices at offsets 6 through 14 in range.
						if (GetVerProssing[i] && d.Length >= 17)
						{
							GetVerProssing[i] = false;
							GotVersionStr[i] = true;
							string ver = cFrameManager.BcdToStr(Sub(d, 6, 2), true);
							string model = cFrameManager.BcdToStr(Sub(d, 8, 2), true);
							string serial = cFrameManager.BcdToStrSerialNo(Sub(d, 10, 4), true);
							string cti = cFrameManager.BcdToStr(Sub(d, 14, 1), true);
							// The strings are decoded on the receive thread and only the control
							// update is marshalled to the UI thread.
							wMain.BeginInvoke((MethodInvoker)delegate { wMain.SetPBXInfo(ver, model, serial, cti, i); });
						}
						break;
					case 1:
						// d and i are declared inside the loop, so each queued delegate keeps its
						// own frame and device index.
						if (d.Length == 100)
							wMain.BeginInvoke((MethodInvoker)delegate { cBillManager.AnalyseBill(d, i); });
						break;
					case 2:
						// An ack whose byte [3] differs from the current msgId is flagged
						// WrongPara. The flag is written before lastRecvData.
						eRecvErrorType = d[3] == msgId ? ERecvErrorType.None : ERecvErrorType.WrongPara;
						lastRecvData = d;
						break;
				}
			}
		}

		private static byte[] Sub(byte[] d, int start, int length)
		{
			byte[] r = new byte[length];
			Array.Copy(d, start, r, 0, length);
			return r;
		}
	}
}
