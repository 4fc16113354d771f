/*
 * Holds static state that the rest of the program shares: the built-in Wiegand formats, a list of
 * custom formats, the serial port names, the selected format and the decoded fields of the last
 * card. WiegandPart cuts one bit field out of a raw Wiegand value and records where that field
 * lies. WiegandFormatInfo is a read-only record of a format's name, total bit count and per-field
 * bit values. GetComPortList has to be called before comportlist is read, because that field
 * starts out null.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace Wiegand_Monitor
{
    class ClassUnit
    {
        public const string version = "V2.2.2";
        /// <summary>
        /// Lists 17 built-in formats, in the order given here.
        /// </summary>
        public static WiegandFormatInfo[] wiegandlist =
            {
                Wiegand.wiegand26A,
                Wiegand.wiegand32A,
                Wiegand.wiegand32B,
                Wiegand.wiegand34A,
                Wiegand.wiegand34B,
                Wiegand.wiegand35A,
                Wiegand.wiegand37A,
                Wiegand.wiegand37B,
                Wiegand.wiegand37C,
                Wiegand.wiegand37D,
                Wiegand.wiegand37E,
                Wiegand.wiegand38A,
                Wiegand.wiegand38B,
                Wiegand.wiegand40A,
                Wiegand.wiegand40B,
                Wiegand.wiegand56A,
                Wiegand.wiegand64A
            };
        public static List<CustomWiegandFormatInfo> customwiegandlist = new List<CustomWiegandFormatInfo>();

        public static string[] comportlist;
        public static WiegandFormatInfo wiegandformat;
        public static CustomWiegandFormatInfo customwiegandformat;
        /// <summary>
        /// Starts at -1, which is not a valid index into customwiegandlist.
        /// </summary>
        public static int selectedCustomIndex = -1;
        public static bool iscustomwiegand = false;

        public static ulong wiegandcode = 0;
        public static ulong ID, FacilityCode, IssueNumber, SiteCode;
        public static string CardNumber;
        public static int numberofbitreceive = 0;
        /// <summary>
        /// Each of startat, length and contents has four slots.
        /// </summary>
        public static int[] startat = new int[4], length = new int[4];
        public static ulong[] contents = new ulong[4];

        public static int frmCustomState = 0;

        public static void GetComPortList()
        {
            // Returns the names of the serial ports present at the time of the call, so a port
            // added later only shows up after another call.
            comportlist = SerialPort.GetPortNames();
        }
    }

    public class WiegandPart
    {

        public int totalbit
        {
            get;
            protected set;
        }
        public WiegandPartType type { get; protected set; }
        public int heighestbit { get; protected set; }
        public int lowestbit { get; protected set; }
        public int length { get; protected set; }
        /// <summary>
        /// This is the only property with a public setter, so code outside the class can replace
        /// the value that the constructor extracted.
        /// </summary>
        public UInt64 data
        {
            get;
            set;
        }
        public WiegandPart(WiegandPartType type, int totalbit, UInt64 wiegand, int lowestbit, int length)
        {
            this.type = type;
            this.totalbit = totalbit;
            // The highest bit is inclusive. For example, lowestbit 17 with length 8 gives bits 17
            // to 24, and heighestbit is 24.
            this.heighestbit = lowestbit + length - 1;
            this.lowestbit = lowestbit;
            this.length = length;
            // A length of 64 takes the whole value, because C# masks the shift count of 1UL << 64
            // to 0, and the mask built from it would then be 0. Otherwise the mask keeps length
            // bits above lowestbit. For example, lowestbit 1 with length 16 keeps bits 1 to 16.
            this.data = length == 64 ? wiegand : (wiegand >> lowestbit) & ((1UL << length) - 1);
        }
    }

    /// <summary>
    /// The constructor copies each argument into a readonly field without checking it, so the
    /// values cannot change after construction.
    /// </summary>
    public struct WiegandFormatInfo
    {
        public readonly string format;
        public readonly Int32 totalbits;
        public readonly Int32 bitIDcode, bitFacilitycode, bitSitecode, bitIssuenumber;
        public readonly Int32 bit0, bitParity, bitChecksum, bitXOR;
        public WiegandFormatInfo(string format, Int32 totalbits, Int32 bitIDcode, Int32 bitFacilitycode, Int32 bitSitecode, Int32 bitIssuenumber, Int32 bit0, Int32 bitParity, Int32 bitChecksum, Int32 bitXOR)
        {
            this.format = format;
            this.totalbits = totalbits;
            this.bitIDcode = bitIDcode;
            this.bitFacilitycode = bitFacilitycode;
            this.bitSitecode = bitSitecode;
            this.bitIssuenumber = bitIssuenumber;
            this.bit0 = bit0;
            this.bitParity = bitParity;
            this.bitChecksum = bitChecksum;
            this.bitXOR = bitXOR;
        }
    }
}
