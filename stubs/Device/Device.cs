// 交换机替身 (stand-in for the telephone exchange): 在 127.0.0.1:<端口> 上应答计费程序的 UDP 帧.
// 用法: mono Device.exe <端口> <话单文件> [型号 4位] [序列号 8位16进制]
// 帧: 7a, 长度-2, [4]命令, 末字节 = 0..len-3 字节和; 设备应答 [5]=2 (与 CUdp 相同):
// 签到 7a 05 00 00 00 00 7f    -> 7a 05 00 00 00 02 81
// 取版本 7a 05 00 00 03 00 82  -> 7a 0f 00 00 03 02 版本(2) 型号(2) 序列号(4) CTI(1) 00 校验 (BCD, F 为空)
// 取话单 (100 字节, [5]=0)     -> 当前话单, [5]=1 [7]=1, [8..9] 本机标志; 计费程序原帧返回即确认, 未确认则重发;
//                                 话单用完后回 "无话单" 帧 (日期 7 字节 FF)
// 参数下载/校时 7a .. 00 id 02 01 .. -> 7a 05 00 id 02 02 校验
// 话单文件每行: 类型(本局/出局/入局/汇接) 主叫 被叫 主叫端口 被叫端口 日期 时间 秒数 费率号 评价 接通(1/0) 振铃秒; # 开头为注释
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;

class Device
{
	static byte[] Hex(string s, int n)
	{
		s = s.PadRight(n * 2, 'F');
		byte[] r = new byte[n];
		for (int i = 0; i < n; i++)
			r[i] = Convert.ToByte(s.Substring(i * 2, 2), 16);
		return r;
	}

	static byte[] Sum(byte[] f)
	{
		int s = 0;
		for (int i = 0; i < f.Length - 2; i++)
			s += f[i];
		f[f.Length - 1] = (byte)s;
		return f;
	}

	static byte Bcd(int v)
	{
		return (byte)(v / 10 * 16 + v % 10);
	}

	static void Num(byte[] f, int at, string s)
	{
		for (int i = 0; i < s.Length; i++)
		{
			int d = "1234567890*#".IndexOf(s[i]) + 1;
			f[at + i / 2] |= (byte)(i % 2 == 0 ? d << 4 : d);
		}
	}

	static string Str(byte[] f, int at, int n)
	{
		string s = "";
		for (int i = 0; i < n * 2; i++)
		{
			int d = i % 2 == 0 ? f[at + i / 2] >> 4 : f[at + i / 2] & 15;
			if (d == 0)
				break;
			s += "1234567890*#"[d - 1];
		}
		return s;
	}

	static byte[] Frame()
	{
		byte[] f = new byte[100];
		f[0] = 0x7a; f[1] = 0x62; f[4] = 1; f[5] = 1; f[6] = 10; f[7] = 1; f[9] = 1;
		int[] box = { 10, 1, 2, 14, 2, 12, 28, 3, 2, 32, 4, 12, 46, 5, 8, 56, 6, 1, 59, 7, 1, 62, 8, 1, 65, 9, 1, 68, 10, 1, 71, 11, 1, 74, 12, 7, 83, 13, 4, 89, 14, 1, 92, 15, 1, 95, 17, 1 };
		for (int i = 0; i < box.Length; i += 3)
		{
			f[box[i]] = (byte)box[i + 1];
			f[box[i] + 1] = (byte)box[i + 2];
		}
		return f;
	}

	static byte[] Bill(string line)
	{
		string[] a = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		byte[] f = Frame();
		int p = int.Parse(a[3]), q = int.Parse(a[4]), sec = int.Parse(a[7]);
		DateTime t = DateTime.Parse(a[5] + " " + a[6]);
		f[12] = (byte)(p >> 8); f[13] = (byte)p;
		Num(f, 16, a[1]);
		f[30] = (byte)(q >> 8); f[31] = (byte)q;
		Num(f, 34, a[2]);
		f[58] = (byte)(Array.IndexOf(new[] { "本局", "出局", "入局", "汇接" }, a[0]) + 1);
		f[64] = byte.Parse(a[8]);
		int[] d = { t.Year - 2000, t.Month, t.Day, (int)t.DayOfWeek, t.Hour, t.Minute, t.Second };
		for (int i = 0; i < 7; i++)
			f[76 + i] = Bcd(d[i]);
		f[85] = (byte)(sec >> 24); f[86] = (byte)(sec >> 16); f[87] = (byte)(sec >> 8); f[88] = (byte)sec;
		f[91] = byte.Parse(a[9]);
		f[94] = (byte)(a[10] == "1" ? 0 : 1);
		f[97] = byte.Parse(a[11]);
		return Sum(f);
	}

	static void Main(string[] args)
	{
		List<byte[]> bills = new List<byte[]>();
		foreach (string line in File.ReadAllLines(args[1]))
			if (line.Trim() != "" && !line.StartsWith("#"))
				bills.Add(Bill(line));
		byte[] none = Frame();
		for (int i = 76; i < 83; i++)
			none[i] = 0xff;
		Sum(none);
		byte[] ver = new byte[17];
		ver[0] = 0x7a; ver[1] = 0x0f; ver[4] = 3; ver[5] = 2; ver[6] = 0x02; ver[7] = 0x10; ver[14] = 0x1f;
		Hex(args.Length > 2 ? args[2] : "3208", 2).CopyTo(ver, 8);
		Hex(args.Length > 3 ? args[3] : "20240001", 4).CopyTo(ver, 10);
		Sum(ver);
		int pos = 0;
		UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, int.Parse(args[0])));
		Console.WriteLine("交换机替身: 端口 " + args[0] + ", 话单 " + bills.Count + " 张");
		IPEndPoint ep = new IPEndPoint(IPAddress.Any, 0);
		while (true)
		{
			byte[] r = udp.Receive(ref ep), s = null;
			if (r.Length < 7 || r[0] != 0x7a)
				continue;
			if (r[4] == 0)
			{
				s = new byte[] { 0x7a, 5, 0, 0, 0, 2, 0x81 };
				Console.WriteLine("签到 " + ep);
			}
			else if (r[4] == 3)
				s = ver;
			else if (r[4] == 1 && r.Length == 100 && r[5] == 0)
				s = pos < bills.Count ? bills[pos] : none;
			else if (r[4] == 1 && r.Length == 100 && pos < bills.Count && ((IStructuralEquatable)r).Equals(bills[pos], StructuralComparisons.StructuralEqualityComparer))
				Console.WriteLine("话单 " + ++pos + " 已确认");
			else if (r[4] == 2)
			{
				s = Sum(new byte[] { 0x7a, 5, 0, r[3], 2, 2, 0 });
				if (r[6] == 0xfe && r.Length >= 20)
					Console.WriteLine("校时 20{0:X2}-{1:X2}-{2:X2} 星期{3:X} {4:X2}:{5:X2}:{6:X2}", r[11], r[12], r[13], r[14], r[15], r[16], r[17]);
				else if (r[6] == 0x70 && r.Length >= 51)
				{
					string lv = "";
					for (int i = 17; i < 49; i += 4)
						lv += " " + r[i] + ":" + r[i + 2] + "/" + r[i + 3];
					Console.WriteLine("等级下载 号码 " + Str(r, 8, 9) + " 级别" + lv);
				}
				else
					Console.WriteLine("参数下载 " + BitConverter.ToString(r));
			}
			if (s != null)
				udp.Send(s, s.Length, ep);
		}
	}
}
