namespace G_EchoDownloader.App_Code
{
    /// <summary>
    /// Message types, command lengths, parameter ids and event codes share one class but form
    /// separate number spaces. For example, 0x1 is at once a data record message, the power-down
    /// timer parameter and a normal trip record, so a value only has meaning together with the
    /// field it came from. Message types and lengths are int, while event codes are byte. The
    /// decimal in brackets in each event comment equals the hex value, so 0x0F is 15 and 0x42 is
    /// 66; keep both in step when editing. No message type is defined for 0x4 or 0x5.
    /// TMINEWPINCODECMDLENGTH is written in hex, 0x13 being 19, while the other lengths are
    /// decimal. The ranges in the parameter comments apply to the value stored, not to the id,
    /// which runs from 0x01 to 0x08.
    /// </summary>
    class TMIConstants
    {
        // TMI Message Types

        // Received Messages

        /// <summary>
        /// TMI Data Record
        /// </summary>
        public const int TMIDATARECORD = 0x1;

        /// <summary>
        /// Get Parameter (Config)
        /// </summary>
        public const int TMIGETPARAMETER = 0x2;

        /// <summary>
        /// Set Config Parameter
        /// </summary>
        public const int TMISTOREPARAMETER = 0x3;

        /// <summary>
        /// TMI Data Record Download Request
        /// </summary>
        public const int TMIDATARECORDREQUEST = 0x6;

        /// <summary>
        /// Set New Pincode
        /// </summary>
        public const int TMINEWPINCODE = 0x7;

        /// <summary>
        /// Get Modules Serial Number
        /// </summary>
        public const int TMIGETSERIALNUMBER = 0x8;

        /// <summary>
        /// Get TMI Firmware Version
        /// </summary>
        public const int TMIGETTMIBLUECODEVERSION = 0x9;


        //Shared Commands

        /// <summary>
        /// Clear Module
        /// </summary>
        public const int TMICLEARMODULE = 0xC5;


        /// <summary>
        /// Upload TMI Firmeware File
        /// </summary>
        public const int TMIUPLOADTMIBLUECODECMD = 0xAF;

        #region TMI Command Lengths

        /// <summary>
        /// TMI Get Serial Number Command Legnth
        /// </summary>
        public const int TMIGETSERIALNUMBERCMDLENGTH = 5;

        /// <summary>
        /// TMI Set Parameter Command Legnth
        /// </summary>
        public const int TMISETPARAMETERCMDLENGTH = 7;

        /// <summary>
        /// TMI Get Parameter Command Legnth
        /// </summary>
        public const int TMIGETPARAMETERCMDLENGTH = 5;

        /// <summary>
        /// TMI Get Version Command Length
        /// </summary>
        public const int TMIGETTMIBLUECODEVERSIONCMDLENGTH = 6;

        /// <summary>
        /// TMI Download Data Request Command Length
        /// </summary>
        public const int TMIDATARECORDREQUESTLENGTH = 5;

        /// <summary>
        /// TMI Clear Records Command Length
        /// </summary>
        public const int TMICLEARRECORDSCMDLENGTH = 5;

        /// <summary>
        /// TMI Set New PinCode Command Length
        /// </summary>
        public const int TMINEWPINCODECMDLENGTH = 0x13;

        #endregion 

    
        #region TMI Module Configuration

        /// <summary>
        /// TMI Powerdown Timer Parameter (10-240 sec)
        /// </summary>
        public const int TMIPARAMETERPOWERDOWNTIMER = 0x01;

        /// <summary>
        /// TMI GPS Standby Timer (0-120)  Minutes
        /// </summary>
        public const int TMIPARAMETERGPSSTANDBYTIMER = 0x2;

        /// <summary>
        /// TMI Stop Time Temp Parameter (NTDRn) (0.02-81.92) sec
        /// </summary>
        public const int TMIPARAMETERSTOPTIME = 0x03;

        /// <summary>
        /// TMI Start Time Temp Parameter (NTDRn) (0.02-41.92) sec
        /// </summary>
        public const int TMIPARAMETERSTARTTIME = 0x04;

        /// <summary>
        ///  TMI Start Speed Temp Parameter (1-10) Mph
        /// </summary>
        public const int TMIPARAMETERSTARTSPEED = 0x05;

        /// <summary>
        /// TMI Speed Limit Temp Parameter (10-80) M
        /// </summary>
        public const int TMIPARAMETERSPEEDLIMIT = 0x6;

        /// <summary>
        /// TMI Routing Temp Parameter (5-120) sec
        /// </summary>
        public const int TMIPARAMETERROUTINGTIMED = 0x7;

        /// <summary>
        /// TMI Course Change Temp Parameter (5-120) deg
        /// </summary>
        public const int TMIPARAMETERROUTINGCOURSE = 0x8;

        /// <summary>
        /// Unlike the other parameter ids this one is a byte, and it lies outside the 0x01 to 0x08
        /// run used above.
        /// </summary>
        public const byte TMICLEARMODULEPARAMETER = 0x5F;
        #endregion

        #region TMI Data Record Event codes

        /// <summary>
        /// Invalid Data Record, Not Used (0)
        /// </summary>
        public const byte TMIINVALIDRECORD = 0x0;

        /// <summary>
        /// Normal Trip Data Record = sent at end of trip (1)
        /// </summary>
        public const byte TMINORMALTRIPDATA = 0x1;

        /// <summary>
        /// Key On start Event (2)
        /// </summary>
        public const byte TMIKEYONSTART = 0x2;

        /// <summary>
        /// Vehicle Stopped Event Not used in this release (7)
        /// </summary>
        public const byte TMIVEHICLESTOPPEDNOWIDLING = 0x7;

        /// <summary>
        /// Incomplete Trip Record (15)
        /// </summary>
        public const byte TMIINCOMPLETETRIPRECORD = 0x0F;

        /// <summary>
        /// System Reset & Power up = sent after reset (16)
        /// </summary>
        public const byte TMISYSTEMRESETPOWERUP = 0x10;

        /// <summary>
        /// Data Memory Cleared (17)
        /// </summary>
        public const byte TMIDATAMEMORYCLEARED = 0x11;

        /// <summary>
        /// Default Parameters loaded (18)
        /// </summary>
        public const byte TMIDEFAULTPARAMETERSLOADED = 0x12;

        /// <summary>
        /// GPS Fix Established (32)
        /// </summary>
        public const byte TMIGPSFIXESTABLISHED = 0x20;

        /// <summary>
        /// GPS Fix Lost (33)
        /// </summary>
        public const byte TMIGPSFIXLOST = 0x21;

        /// <summary>
        /// Active GPS Antenna Removed (34)
        /// </summary>
        public const byte TMIANTENNAREMOVED = 0x22;

        /// <summary>
        /// Event 1 (49)
        /// </summary>
        public const byte TMIEVENT1 = 0x31;

        /// <summary>
        /// Event 2 (50)
        /// </summary>
        public const byte TMIEVENT2 = 0x32;

        /// <summary>
        /// Event 3 (51)
        /// </summary>
        public const byte TMIEVENT3 = 0x33;

        /// <summary>
        /// Event 4 (52)
        /// </summary>
        public const byte TMIEVENT4 = 0x34;

        /// <summary>
        /// Event 5 (53)
        /// </summary>
        public const byte TMIEVENT5 = 0x35;

        /// <summary>
        /// Timed Event (65)
        /// </summary>
        public const byte TMITIMEDEVENT = 0x41;

        /// <summary>
        /// Trip Route Change Event (66)
        /// </summary>
        public const byte TMICOURSECHANGEEVENT = 0x42;
        #endregion
    }
}
