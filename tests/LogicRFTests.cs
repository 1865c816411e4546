/*
 * Checks LogicRF's static decoders on hand-built records, and its address and byte helpers, with
 * no device or database. Each test reads one record through several decoders, so a change to one
 * field's decoding shows against the others. Expected times are built with ToLocalTime, which
 * treats the unspecified-kind value as UTC, so decoded times are compared in local time.
 */
using System;
using System.Globalization;
using System.Threading;
using G_EchoDownloader.App_Code;
using Xunit;

namespace G_EchoDownloader.Tests
{
    public class LogicRFTests
    {
        /// <summary>A G5 record of the given type (high nibble of byte 0) in month 1, day 5, 10:10:42.</summary>
        private static byte[] Record(int type, byte flags)
        {
            // type << 4 fills the high nibble of byte 0; byte 14 is 55; the last byte is the flag
            // argument.
            return new byte[] { (byte)((type << 4) | 0x01), 0x42, 0x29, 0x45, 0x33, 0x45, 0x30, 0x00,
                0x84, 0x23, 0x40, 0x00, 0x02, 0x70, 55, flags };
        }

        [Fact]
        public void DecodesAPositionRecord()
        {
            byte[] record = Record(0x7, 0x40 | 0x20 | 0x10 | 0x02);
            // Type names are padded with spaces to nine characters.
            Assert.Equal("Crumb    ", LogicRF.CnvrtRecordType(record));
            Assert.Equal(3, LogicRF.CnvrtRecordTypeToTMI(record));
            Assert.Equal("+33.7550", LogicRF.CnvrtRecordLat(record));
            Assert.Equal("-84.3900", LogicRF.CnvrtRecordLong(record));
            Assert.Equal(270, LogicRF.CnvrtRecordHeading(record));
            Assert.Equal(55, LogicRF.CnvrtRecordSpeed(record));
            Assert.Equal(0m, LogicRF.CnvrtRecordDist(record));
            Assert.Equal("Hd:270, Speed:55", LogicRF.CnvrtRecordVar(record));
            // The int flag decoders read the same bits as the text, 1 for NoIGN and NoANT here.
            Assert.Equal("NoIGN, GPS, OKspd, NoANT, OKsig", LogicRF.CnvrtRecordFlags(record));
            Assert.Equal(new[] { 1, 0, 1, 0 }, new[] { LogicRF.CnvrtRecordFlagNoIGN(record), LogicRF.CnvrtRecordFlagNoGPS(record),
                LogicRF.CnvrtRecordFlagNoANT(record), LogicRF.CnvrtRecordFlagWeakSig(record) });

            DateTime time = LogicRF.CnvrtRecordDateTime(record);
            Assert.Equal(new DateTime(DateTime.Now.Year, 1, 5, 10, 10, 42).ToLocalTime(), time);
        }

        [Fact]
        public void LongitudeOverNinetyNineAndSouthernLatitudeUseTheFlagBits()
        {
            // These flags make the latitude negative and add 100 to the longitude's degrees; byte
            // 8 set to 0x05 gives 105, and every item of the flag text flips.
            byte[] record = Record(0x0, 0x80 | 0x08 | 0x04 | 0x01);
            Assert.Equal("-33.7550", LogicRF.CnvrtRecordLat(record));
            Assert.Equal("+184.3900", LogicRF.CnvrtRecordLong(record));
            record[8] = 0x05;
            Assert.Equal("+105.3900", LogicRF.CnvrtRecordLong(record));
            Assert.Equal("IGN, NoGPS, OVRspd, ANT, WEAKsig", LogicRF.CnvrtRecordFlags(record));
        }

        [Fact]
        public void OldFormatRecordsOfOctoberToDecemberDecode()
        {
            byte[] record = { 0x0A, 0x05, 0x30, 0x10 };
            // The expected year is this year only once the current month has reached October, else
            // last year.
            int year = 10 <= DateTime.Now.Month ? DateTime.Now.Year : DateTime.Now.Year - 1;
            Assert.Equal("10/5", LogicRF.CnvrtRecordDate_old(record));
            Assert.Equal(new DateTime(year, 10, 5, 10, 30, 0).ToLocalTime(), LogicRF.CnvrtRecordDateTime_old(record));
        }

        [Fact]
        public void DecodingDoesNotDependOnTheMachinesCulture()
        {
            byte[] record = Record(0x7, 0x40);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE's decimal separator is a comma, and each value is parsed back under it, so the
            // text has to agree with the current culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(33.755m, decimal.Parse(LogicRF.CnvrtRecordLat(record)));
                Assert.Equal(84.39m, decimal.Parse(LogicRF.CnvrtRecordLong(record)));
                Assert.Equal(new DateTime(DateTime.Now.Year, 1, 5, 10, 10, 42).ToLocalTime(), LogicRF.CnvrtRecordDateTime(record));
            }
            finally
            {
                // Restored in finally so the German culture doesn't outlast a failed assertion.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void StopAndIdleRecordsCarryDistanceAndIdleTime()
        {
            byte[] stop = Record(0x1, 0);
            // 0x012C, that is 300, comes out as 30.0; a stop has no heading or idle time.
            stop[12] = 0x01; stop[13] = 0x2C;
            Assert.Equal("Stop     ", LogicRF.CnvrtRecordType(stop));
            Assert.Equal(30.0m, LogicRF.CnvrtRecordDist(stop));
            Assert.Equal("Dist:30.0, MxAvSpd:55", LogicRF.CnvrtRecordVar(stop));
            Assert.Equal(0, LogicRF.CnvrtRecordHeading(stop));
            Assert.Equal(0, LogicRF.CnvrtRecordIdle(stop));

            byte[] idle = Record(0x2, 0);
            Assert.Equal(14, LogicRF.CnvrtRecordTypeToTMI(idle));
            // Bytes 12 and 13, 0x02 0x70, give 624, and the speed is 0 though byte 14 is 55.
            Assert.Equal(0x0270, LogicRF.CnvrtRecordIdle(idle));
            Assert.Equal("Idle Time:624", LogicRF.CnvrtRecordVar(idle));
            Assert.Equal(0, LogicRF.CnvrtRecordSpeed(idle));
        }

        [Fact]
        public void UnknownTypesAreToldApart()
        {
            // 0xD and 0x3 get different negative codes; 0xF has no name at all.
            Assert.Equal(-2, LogicRF.CnvrtRecordTypeToTMI(Record(0xD, 0)));
            Assert.Equal(-1, LogicRF.CnvrtRecordTypeToTMI(Record(0x3, 0)));
            Assert.Equal("Unknown  ", LogicRF.CnvrtRecordType(Record(0xF, 0)));
            Assert.Equal("Invalid Record Type", LogicRF.CnvrtRecordVar(Record(0xF, 0)));
        }

        [Fact]
        public void AddressesAndBytesConvert()
        {
            // A bad or missing hex pair gives eight zero bytes, not an exception.
            Assert.Equal(new byte[] { 0x26, 0x12, 0x08, 0x19, 0x5E, 0xA8, 0x09, 0x1D }, LogicRF.ConvertAddrUsed2Bytes("26 12 08 19 5E A8 09 1D"));
            Assert.Equal(new byte[8], LogicRF.ConvertAddrUsed2Bytes("26 12 08 19 5E A8 09 ZZ"));
            Assert.Equal(new byte[8], LogicRF.ConvertAddrUsed2Bytes("26 12 08"));

            byte lsb = 0, msb = 0;
            // Low byte first: 0x1234 splits into 0x34, 0x12.
            LogicRF.ConvertIntTo2Bytes(0x1234, ref lsb, ref msb);
            Assert.Equal(new byte[] { 0x34, 0x12 }, new[] { lsb, msb });
            Assert.Equal(0x1234, LogicRF.Convert2BytesToInt(lsb, msb));
            // Each nibble is one digit; 1 drops a leading zero, 0 keeps it.
            Assert.Equal("7", LogicRF.BCDbyte_2_string(0x07, 1));
            Assert.Equal("07", LogicRF.BCDbyte_2_string(0x07, 0));
            Assert.Equal("42", LogicRF.BCDbyte_2_string(0x42, 1));
        }
    }
}
