/*
 * Converts values into byte arrays: a string becomes UTF-16 text with each byte pair swapped into
 * big-endian order, Int16, UInt16 and UInt32 go through BitConverter, and any other type yields
 * null; GetLengthOfString gives such a string's byte count as two bytes.
 */
using System;

namespace Ixdalin.VALMEMEX.Win.UI
{
	/// <summary>
	/// Summary description for CMessageRules.
	/// </summary>
	public class CMessageRules
	{
		// Methods
		public static byte[] WriteObject(object oValue)
		{
			Type type;
			string str;
			byte[] data = null;
			type = oValue.GetType();
			str = type.FullName;
			if (str == "System.Byte")
			{
				return data;
			}
			if (str == "System.String")
			{
				str = (string) oValue;
				data = System.Text.Encoding.Unicode.GetBytes( str);
				CMessageRules.ConvertStringFormat(data);
				return data;
			}
			if (str != null)
			{
				// Int16 skips to the last BitConverter call, UInt32 to the one below this block.
				if (!(str == "System.Int16"))
				{
					if (str != "System.UInt16")
					{
						if (str != "System.UInt32")
						{
							return data;
						}
					}
					else
					{
						data = BitConverter.GetBytes((ushort) oValue);
						return data;
					}
					data = BitConverter.GetBytes((uint) oValue);
					return data;
				}
				data = BitConverter.GetBytes((short)oValue);
			}
			return data;
		}

		public static void ConvertStringFormat(byte[] oData)
		{
			byte tempData;
			int i = 0;
			while (i < oData.Length)
			{
				// Unicode.GetBytes output always has even length, so i + 1 stays in range.
				tempData = oData[i + 1];
				oData[i + 1] = oData[i];
				oData[i] = tempData;
				i += 2;
			}
		}

		public static byte[] GetLengthOfString(string oValue)
		{
			ushort len;
			string str;
			str = oValue;
			// Two bytes per char, so "abc" gives 6.
			len = (ushort) (str.Length * 2);
			return BitConverter.GetBytes(len);
		}
	}
}
