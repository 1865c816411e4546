/*
 * Decodes the fixed-layout byte records read from a tracking device into display strings, numbers
 * and dates, and also packs or unpacks small integers and hex address strings. The record decoders
 * read fixed offsets in one array. The high nibble of byte 0 selects the record type, which
 * decides how bytes 12 to 14 are read. The low nibble of byte 0 holds the month, bytes 1 to 3 hold
 * the rest of the timestamp, bytes 4 to 11 hold BCD latitude and longitude, and byte 15 holds sign
 * and status bits. The public decoders are static and keep no state, so they can be called in any
 * order; an array shorter than the offsets a method reads makes it throw.
 */
using System;
using System.Windows.Forms;
using System.ServiceModel;
using System.Data.SqlClient;
using System.Globalization;


namespace G_EchoDownloader.App_Code
{
	class LogicRF
	{


		#region Generic Global Variables
		// vendor and product id.
		private string strVendorID = "1021";
		private string strProductID = "0003";
		private nint deviceNotificationHandle;
		private bool exclusiveAccess;
		private string hidUsage;
		private bool myDeviceDetected;
		private string myDevicePathName;
		private Microsoft.Win32.SafeHandles.SafeFileHandle hidHandle, readHandle, writeHandle;
		// Instantiate the global classes.
		Debugging MyDebugging = new Debugging();
		DeviceManagement MyDeviceManagement = new DeviceManagement();
		Hid MyHid = new Hid();
		#endregion

		#region Custom Conversion Methods

		/// <summary>
		/// Splits the low 16 bits of num into two bytes, e.g. 300 gives lsb 0x2C (44) and msb 0x01;
		/// bits above the sixteenth are dropped by the byte cast.
		/// </summary>
		public static void ConvertIntTo2Bytes(int num, ref byte lsb, ref byte msb)
		{
			lsb = (byte)(num & 0x00FF);
			msb = (byte)(num >> 8);
		}

		/// <summary>
		/// Inverse of ConvertIntTo2Bytes for values 0 to 65535, e.g. lsb 44 and msb 1 give 44 + 256
		/// = 300.
		/// </summary>
		public static int Convert2BytesToInt(byte lsb, byte msb)
		{
			return lsb + (msb << 8);
		}

		/// <summary>
		/// Parses eight space-separated hex tokens into eight bytes; tokens after the eighth are
		/// ignored.
		/// </summary>
		public static byte[] ConvertAddrUsed2Bytes(string serial)
		{
			//input "26 12 08 19 5E A8 09 1D" -- must be hex with space
			//convert to byte array 8 bytes
			byte[] returnbytes = new byte[8];
			try
			{
				string[] converted = serial.Split(' ');
				for (int i = 0; i < 8; i++)
				{
					// Any failure drops to the catch below: fewer than eight tokens, an empty
					// token left by a double space, a non-hex token, or a value above FF that
					// Convert.ToByte rejects.
					returnbytes[i] = Convert.ToByte(int.Parse(converted[i], System.Globalization.NumberStyles.HexNumber));
				}
				return returnbytes;
			}
			catch (Exception)
			{
				// The array may already hold bytes parsed before the failure, so it is zeroed to
				// return eight zero bytes rather than a partial result.
				for (int i = 0; i < returnbytes.Length; i++)
				{
					returnbytes[i] = 0;
				}
				return returnbytes;
			}
		}

		/// <summary>
		/// Reads the record type from the high nibble of byte 0 and returns a label padded to nine
		/// characters; types 3, E and F fall to "Unknown".
		/// </summary>
		public static string CnvrtRecordType(byte[] Record)
		{
			byte RecType;
			string Result = null;
			RecType = Convert.ToByte((Record[0] >> 4) & 0x0F);
			switch (RecType)
			{
				case 0x0:
					Result = String.Format("{0}", "Start    ");
					break;
				case 0x1:
					Result = String.Format("{0}", "Stop     ");
					break;
				case 0x2:
					Result = String.Format("{0}", "Idle     ");
					break;
				case 0x4:
					Result = String.Format("{0}", "GPS AcqPU");
					break;
				case 0x5:
					Result = String.Format("{0}", "GPS Acq  ");
					break;
				case 0x6:
					Result = String.Format("{0}", "GPS Lost ");
					break;

				case 0x7:
					Result = String.Format("{0}", "Crumb    ");
					break;

				case 0x8:
					Result = String.Format("{0}", "EVNT- ON ");
					break;
				case 0x9:
					Result = String.Format("{0}", "EVNT- OFF");
					break;
				case 0xA:
					Result = String.Format("{0}", "EVNT+ ON ");
					break;
				case 0xB:
					Result = String.Format("{0}", "EVNT+ OFF");
					break;
				case 0xC:
					Result = String.Format("{0}", "OVERSPD  ");
					break;
				case 0xD:
					Result = String.Format("{0}", "GPS-CMFL ");
					break;

				default:
					Result = String.Format("{0}", "Unknown  ");
					break;
			}
			return Result;
		}

		/// <summary>
		/// Maps the same high-nibble record type to an integer code, e.g. type 7 gives 3; type D
		/// gives -2 and types 3, E and F give -1, so callers can tell the two negative results
		/// apart.
		/// </summary>
		public static int CnvrtRecordTypeToTMI(byte[] Record)
		{
			byte RecType;
			int Result = -1;
			RecType = Convert.ToByte((Record[0] >> 4) & 0x0F);
			switch (RecType)
			{
				case 0x0:
					Result = 2;
					break;
				case 0x1:
					Result = 1;
					break;
				case 0x2:
					Result = 14;
					break;
				case 0x4:
					Result = 5;
					break;
				case 0x5:
					Result = 20;
					break;
				case 0x6:
					Result = 21;
					break;

				case 0x7:
					Result = 3;
					break;

				case 0x8:
					Result = 9;
					break;
				case 0x9:
					Result = 10;
					break;
				case 0xA:
					Result = 7;
					break;
				case 0xB:
					Result = 8;
					break;
				case 0xC:
					Result = 6;
					break;
				case 0xD:
					Result = -2;
					break;

				default:
					Result = -1;
					break;
			}
			return Result;
		}

		/// <summary>
		/// Turns one packed BCD byte into decimal digits by adding 0x30 to each nibble, e.g. 0x45
		/// gives "45". With suppress nonzero a zero tens digit is left out, so 0x05 gives "5"
		/// rather than "05". Nibbles above 9 are not checked and come out as the characters after
		/// '9'.
		/// </summary>
		public static string BCDbyte_2_string(byte input, byte suppress)
		{
			byte tens;
			string ret = "";

			tens = Convert.ToByte(input >> 4);
			if (tens > 0 | suppress == 0)
			{
				ret= ret + (char)(tens + 0x30);
			}
			ret= ret + (char)((input & 0x0F) + 0x30);

			return ret;
		}

		/// <summary>
		/// Takes the day from byte 1 as BCD, unlike CnvrtRecordDateTime, which takes it from the
		/// low five bits of byte 3.
		/// </summary>
		public static DateTime CnvrtRecordDateTime_old(byte[] Record)
		{
			string sMonth = Convert.ToByte(Record[0] & 0x0F).ToString("#0");
			string sDay = BCDbyte_2_string(Record[1], 1);
			string sDate;
			string sYear;
			string sLastYear;

			string sMin;
			string sHour;
			DateTime myDate;
			int month = DateTime.Now.Month;
			sYear = DateTime.Now.Year.ToString();
			sLastYear = (DateTime.Now.Year - 1).ToString();
			

			if (int.Parse(sMonth) <= month)
			{
				//add the current year
				sDate = sMonth + '/' + sDay + '/' + sYear;
			}
			else
			{
				//subtract a year
				sDate = sMonth + '/' + sDay + '/' + sLastYear;
			}
			sMin = BCDbyte_2_string(Record[3], 1);
			sHour = BCDbyte_2_string(Record[2], 0);
			myDate = DateTime.Parse(sDate + " " + sMin + ":" + sHour, CultureInfo.InvariantCulture);

			return myDate.ToLocalTime();

		}


		/// <summary>
		/// Uses the same month and day bits as CnvrtRecordDateTime, without a year, e.g. a month
		/// nibble of 3 and byte 3 = 0x6F give "3/15".
		/// </summary>
		private string CnvrtRecordDate_20091001(byte[] Record)
		{
			byte mm;
			byte dd;
			

			mm = Convert.ToByte(Record[0] & 0x0F);
			dd = Convert.ToByte(Record[3] & 0x1F);
			return mm.ToString("#0") + '/' + dd.ToString("#0");
		}

		/// <summary>
		/// Builds a full timestamp from a record that stores no year. The month is the low nibble
		/// of byte 0, the day is the low five bits of byte 3, the seconds are BCD in byte 1, the
		/// minute is the top six bits of byte 2, and the hour is split across bytes 2 and 3.
		/// </summary>
		public static DateTime CnvrtRecordDateTime(byte[] Record)
		{
			string mm;
			string dd;
			string sec;
			
			mm = Convert.ToByte(Record[0] & 0x0F).ToString("#0");
			dd = Convert.ToByte(Record[3] & 0x1F).ToString("#0");

			string sDate;
			string sMonth = DateTime.Now.Month.ToString();
			string sYear = DateTime.Now.Year.ToString();
			string sLastYear = (DateTime.Now.Year - 1).ToString();

			// A record month later than the current month is taken to be from last year, e.g. a
			// month 11 record read in month 3 gets the previous year. Month 0 or a day that does
			// not exist makes DateTime.Parse throw, and nothing here catches it.
			if (int.Parse(mm) <= int.Parse(sMonth))
			{
				//add the current year
				sDate = mm + '/' + dd + '/' + sYear;
			}
			else
			{
				//subtract a year
				sDate = mm + '/' + dd + '/' + sLastYear;
			}
			
			sec = BCDbyte_2_string(Record[1],0);
			byte hr;
			byte min;
			// The hour is five bits: the low two bits of byte 2 are its top bits and the top three
			// bits of byte 3 are its low bits. E.g. byte 2 = 0x7A and byte 3 = 0x6F give 2*8 + 3 =
			// 19, minute 0x7A >> 2 = 30 and day 15.
			hr = Convert.ToByte(((Record[2]&0x03) * 8) + (Record[3] >> 5));
			min = Convert.ToByte(Record[2]>>2);
			string shr = hr.ToString("00");
			string smin = min.ToString("00");
			DateTime myDate;
			// The parse uses month/day/year order whatever the machine's culture.
			myDate = DateTime.Parse(sDate + " " + shr + ":" +  smin + ":" + sec, CultureInfo.InvariantCulture);

			// The parsed value has an unspecified DateTimeKind, so ToLocalTime treats it as UTC
			// and shifts it by the machine's offset.
			return myDate.ToLocalTime();
		}

		private string CnvrtRecordDate(byte[] Record)
		{
			string mm;
			byte dd;
			mm = Convert.ToByte(Record[0] & 0x0F).ToString("#0");
			dd = Convert.ToByte(Record[3] & 0x1F);
			return mm + '/' + dd.ToString("#0");
		}
		/// <summary>
		/// Formats the same bit layout as CnvrtRecordDateTime as "hh:mm:ss"; the 0xFC mask gives
		/// the same minute as a plain shift, since the shift already drops the low two bits.
		/// </summary>
		private string CnvrtRecordTime(byte[] Record)
		{
			byte hour;
			byte min;
			string sec = BCDbyte_2_string(Record[1], 0);

			hour = Convert.ToByte(((Record[2] & 0x03) * 8) + (Record[3] >> 5));
			min = Convert.ToByte((Record[2] & 0xFC) >> 2);
			return hour.ToString("00") + ':' + min.ToString("00") + ':' + sec;
		}
		public static string CnvrtRecordDate_old(byte[] Record)
		{
			string sMonth = Convert.ToByte(Record[0] & 0x0F).ToString("#0");
			string sDay = BCDbyte_2_string(Record[1], 1);

			return sMonth + '/' + sDay;
		}
		/// <summary>
		/// Reads a BCD hour from byte 3 and a BCD minute from byte 2, with no seconds.
		/// </summary>
		public static string CnvrtRecordTime_old(byte[] Record)
		{
			string sHour = BCDbyte_2_string(Record[3], 1);
			string sMin = BCDbyte_2_string(Record[2], 0);
			return sHour + ':' + sMin;
		}
		/// <summary>
		/// Returns latitude as signed decimal degrees: bit 0x40 of byte 15 gives "+", byte 4 holds
		/// BCD degrees, byte 5 holds whole minutes and bytes 6 and 7 hold four decimal places of
		/// minutes. E.g. 0x45, 0x30, 0x12, 0x34 give 45 + 30.1234 / 60 = 45.5020566..., returned
		/// with a leading "+". The final ToString uses the current culture, so the decimal
		/// separator follows the machine.
		/// </summary>
		public static string CnvrtRecordLat(byte[] Record)
		{
			string sMinut;
			string sDegrees;
			string sMin2;
			string sMin3;
			string sign;
			if ((Record[15] & 0x40) > 0)
			{
				sign = "+";
			}
			else
			{
				sign = "-";
			}
			sDegrees = BCDbyte_2_string(Record[4], 1);
			sMinut = BCDbyte_2_string(Record[5], 1);
			sMin2 = BCDbyte_2_string(Record[6], 0);
			sMin3 = BCDbyte_2_string(Record[7], 0);
			string minutes = sMinut + '.' + sMin2 + sMin3;
			decimal dectMinutes = decimal.Parse(minutes, CultureInfo.InvariantCulture);
			dectMinutes = dectMinutes / 60;
			dectMinutes = decimal.Parse(sDegrees) + dectMinutes;
			sign = sign + dectMinutes.ToString();
			return sign;
		}
		public static string CnvrtRecordLong(byte[] Record)
		{
			string sMinuts, sDegrees, sMin2, sMin3, sign;
			// Bit 0x20 marks a negative longitude. Bit 0x80 supplies the hundreds digit, since one
			// BCD byte holds only up to 99 degrees. The tens digit is kept, so 105 stays 105.
			if ((Record[15] & 0x20) > 0)
			{
				sign = "-";
			}
			else
			{
				sign = "+";
			}
			sDegrees = "";
			if ((Record[15] & 0x80) > 0)
			{
				sDegrees = "1";
			}

			sDegrees = sDegrees +  BCDbyte_2_string(Record[8], 0);
			sMinuts = BCDbyte_2_string(Record[9],1 );
			sMin2 = BCDbyte_2_string(Record[10],0);
			sMin3 = BCDbyte_2_string(Record[11],0);
			// Minutes are built from bytes 9 to 11 in the same way as latitude and divided by 60
			// before the degrees are added.
			string minutes = sMinuts + '.' + sMin2 + sMin3;
			decimal dectMinutes = decimal.Parse(minutes, CultureInfo.InvariantCulture);
			dectMinutes = dectMinutes / 60;
			dectMinutes = decimal.Parse(sDegrees) + dectMinutes;
			sign = sign + dectMinutes.ToString();
			return sign;
		}
		/// <summary>
		/// Describes bytes 12 to 14, whose meaning depends on the record type. Most types hold a
		/// BCD heading and a speed, a type 1 record holds a distance and a speed figure, and a type
		/// 2 record holds an idle count; types 3 and F give "Invalid Record Type".
		/// </summary>
		public static string CnvrtRecordVar(byte[] Record)
		{
			string sRes = "";
			switch (Record[0] >> 4)
			{
				case 0x0:
				case 0x4:
				case 0x5:
				case 0x6:
				case 0x7:
				case 0x8:
				case 0x9:
				case 0xA:
				case 0xB:
				case 0xC:
				case 0xD:
				case 0xE:
					sRes = "Hd:" + BCDbyte_2_string(Record[12], 1) + BCDbyte_2_string(Record[13], 0);
					sRes = sRes + ", Speed:" + Record[14].ToString("G");
					break;
				case 0x1:
					// Bytes 12 and 13 form a big-endian count in tenths, e.g. 0x01 and 0x2C give
					// 300, shown as "30.0".
					double distance = ((Record[12] * 0x100) + Record[13])/10.0;
					sRes = "Dist:" + distance.ToString("##0.0");
					sRes = sRes + ", MxAvSpd:" + Record[14].ToString("G");
					break;
				case 0x2:
					int idleTime = (Record[12] * 0x100) + Record[13];
					sRes = "Idle Time:" + idleTime.ToString("G");
					break;
				default:
					sRes = "Invalid Record Type";
					break;
			}
			return sRes;
		}
		/// <summary>
		/// Returns the same tenths distance as a decimal, for type 1 records only; every other type
		/// gives 0.
		/// </summary>
		public static decimal CnvrtRecordDist(byte[] Record)
		{
			switch (Record[0] >> 4)
			{
				case 0x0:
				case 0x4:
				case 0x5:
				case 0x6:
				case 0x7:
				case 0x8:
				case 0x9:
				case 0xA:
				case 0xB:
				case 0xC:
				case 0xD:
				case 0xE:
					return 0;
				case 0x1:
					double distance = ((Record[12] * 0x100) + Record[13])/10.0;
					return (decimal)distance;
				case 0x2:
					return 0;
				default:
					return 0;
			}
		}
		/// <summary>
		/// Reads the heading from bytes 12 and 13 as BCD, e.g. 0x03 and 0x45 give "3" + "45" = 345.
		/// Types 1, 2, 3 and F give 0, and a nibble above 9 makes int.Parse throw.
		/// </summary>
		public static int CnvrtRecordHeading(byte[] Record)
		{
			switch (Record[0] >> 4)
			{
				case 0x0:
				case 0x4:
				case 0x5:
				case 0x6:
				case 0x7:
				case 0x8:
				case 0x9:
				case 0xA:
				case 0xB:
				case 0xC:
				case 0xD:
				case 0xE:
					return int.Parse(BCDbyte_2_string(Record[12], 1) + BCDbyte_2_string(Record[13], 0));
				case 0x1:
					return 0;
				case 0x2:
					return 0;
				default:
					return 0;
			}
		}
		/// <summary>
		/// Only type 2 records carry an idle count, read big-endian from bytes 12 and 13; other
		/// types give 0.
		/// </summary>
		public static int CnvrtRecordIdle(byte[] Record)
		{
			int ret = 0;
			switch (Record[0] >> 4)
			{
				case 0x2:
					ret = (Record[12] * 0x100) + Record[13];
					break;
			}
			return ret;
		}
		/// <summary>
		/// Returns byte 14 raw for the heading types and for type 1; type 2 and types 3 and F give
		/// 0.
		/// </summary>
		public static int CnvrtRecordSpeed(byte[] Record)
		{
			int ret = 0;
			switch (Record[0] >> 4)
			{
				case 0x0:
				case 0x4:
				case 0x5:
				case 0x6:
				case 0x7:
				case 0x8:
				case 0x9:
				case 0xA:
				case 0xB:
				case 0xC:
				case 0xD:
				case 0xE:
					ret = Record[14];
					break;
				case 0x1:
					ret = Record[14];
					break;
			}
			return ret;
		}
		/// <summary>
		/// Each of the five low bits of byte 15 is set when its condition is bad, e.g. 0x18 gives
		/// "NoIGN, NoGPS, OKspd, ANT, OKsig". The upper bits hold coordinate bits and are ignored
		/// here.
		/// </summary>
		public static string CnvrtRecordFlags(byte[] Record)
		{
			string sResult;
			if ((Record[15] & 0x10) > 0)
			{
				//NoIGN
				sResult = "NoIGN, ";
			}
			else
			{
				//IGN
				sResult = "IGN, ";
			}

			if ((Record[15] & 0x08) > 0)
			{
				//NoGPS
				sResult = sResult + "NoGPS, ";
			}
			else
			{
				//GPS
				sResult = sResult + "GPS, ";
			}

			if ((Record[15] & 0x04) > 0)
			{
				//OVRspd
				sResult = sResult + "OVRspd, ";
			}
			else
			{
				//OKspd
				sResult = sResult + "OKspd, ";
			}
			if ((Record[15] & 0x02) > 0)
			{
				//NoANT
				sResult = sResult + "NoANT, ";
			}
			else
			{
				//ANT
				sResult = sResult + "ANT, ";
			}

			if ((Record[15] & 0x01) > 0)
			{
				//WEAKsig
				sResult = sResult + "WEAKsig";
			}
			else
			{
				//OKsig
				sResult = sResult + "OKsig";
			}


			return sResult;
		}

		/// <summary>
		/// These helpers return 1 or 0 for single bits of byte 15, the same bits that
		/// CnvrtRecordFlags turns into text.
		/// </summary>
		public static int CnvrtRecordFlagNoIGN(byte[] Record)
		{
			if ((Record[15] & 0x10) > 0)
			{
				return 1;
			}
			return 0;
		}

		public static int CnvrtRecordFlagNoGPS(byte[] Record)
		{
			if ((Record[15] & 0x08) > 0)
			{
				return 1;
			}
			return 0;
		}

		public static int CnvrtRecordFlagNoANT(byte[] Record)
		{
			if ((Record[15] & 0x02) > 0)
			{
				return 1;
			}
			return 0;
		}

		public static int CnvrtRecordFlagWeakSig(byte[] Record)
		{
			if ((Record[15] & 0x01) > 0)
			{
				return 1;
			}
			return 0;
		}
		#endregion
	}
}
