/*
 * Converts between integers, digit strings and packed BCD bytes, with two digits per byte and the
 * high nibble first. StrToBcd and BcdToStr use a dialling-digit code in which 0 is stored as 0x0A,
 * * as 0x0B and # as 0x0C. A zero nibble therefore never stands for a digit, and BcdToStr treats
 * it as the end of the digits. GetByteFromStr and GetStrFromByte map single characters to and from
 * these nibbles.
 */
using System;

namespace CYBEMEX.Utility
{
	public class CDataTrans
	{
		public CDataTrans()
		{

		}

		/// <summary>
		/// Bcd 转换为 int
		/// </summary>
		public static int BcdToInt(byte data)
		{
			// The high nibble gives the tens and the low nibble the units, so 0x47 becomes 4*10+7
			// = 47.
			return (data & 0x0F) + ((data & 0xf0) >> 4) * 10;
		}

		/// <summary>
		/// 整数转Bcd,数据范围0-99
		/// </summary>
		public static byte IntToBcd(int data)
		{
			// Values of 255 and above all map to 255. Below that, 42 becomes 4*16+2 = 0x42, and
			// 123 becomes 12*16+3 = 0xC3.
			if(data >= 255)
			{
				return 255;
			}
			byte highNibble = (byte)(data / 10 * 16);
			byte lowNibble = (byte)(data % 10);
			return (byte)(highNibble + lowNibble);
		}

		/// <summary>
		/// 转换转十六进制
		/// </summary>
        /// <param name="data">字符串转换为hex，超过length*2的部分截去</param>
		/// <returns></returns>
		public static byte[] StrToBcd(string data,int length )
		{
			//定义字节数组
			byte[] result = new byte[length];

			if(data.Length > length * 2)
			{
				// Extra digits are dropped from the end. With length 2, "12345" becomes "1234".
				data = data.Substring(0,length*2);
			}

			for(int i=0;i<length;i++)
			{
				result[i] = 0;
			}
			bool isHaveRemainder = false;
			string remainder = "";
			// An odd final digit goes in the high nibble of the next byte, with a zero low nibble.
			// With length 2, "123" gives {0x12, 0x30}.
			if(data.Length%2 == 1) 
			{
				remainder = data.Substring(data.Length-1,1);
				isHaveRemainder = true;
				data = data.Substring(0,data.Length-1);
			}
			
			for(int i = 0; i < data.Length / 2; i++)
			{
				string highChar = data.Substring(i*2,1);
				// Characters other than digits, * and # make Byte.Parse throw FormatException.
				byte highNibble = GetByteFromStr(highChar);

				string lowChar = data.Substring(i*2+1,1);
				byte lowNibble = GetByteFromStr(lowChar);
				result[i] = (byte)(highNibble * 16 + lowNibble);

			}
			if(isHaveRemainder)
			{
				result[data.Length/2] = (byte)(GetByteFromStr(remainder)*16);
			}

			return result;
		}
		/// <summary>
		/// freebcd to 字符串
		/// </summary>
		public static string BcdToStr(byte[] data)
		{
			string result = "";

			string c16,c1;
			byte temp16,temp1;
			for(int i = 0; i < data.Length; i++)	
			{
				// Decoding stops at the first zero nibble, so {0x12, 0x30} gives "123". An
				// all-zero first byte gives "".
				temp16 = (byte)((data[i] & 0xf0)/16);
				if(temp16 == 0) 
				{
					break;
				}

				c16 = GetStrFromByte(temp16);

				result += c16;

				temp1 = (byte)(data[i] & 0x0f);
				if(temp1 == 0) 
				{
					break;
				}

				c1 = GetStrFromByte(temp1);
				result += c1;
			}
			return result;
		}
 
		/// <summary>
		/// 字符到hex
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private static byte GetByteFromStr(string data)
		{
			if(data == "0")
			{
				return 0x0a;
			}
			else if(data == "*")
			{
				return 0x0b;
			}
			else if(data == "#")
			{
				return 0x0c;
			}
			else
				return Byte.Parse(data);

		}
		/// <summary>
		/// hex 到 字符
		/// </summary>
		private static string GetStrFromByte(byte data)
		{
			if(data == 0x0a)
			{
				return "0";
			}
			else if(data == 0x0b)
			{
				return "*";
			}
			else if(data == 0x0c)
			{
				return "#";
			}
			else
				return data.ToString();
		}

	}
}
