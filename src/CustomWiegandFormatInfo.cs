/*
 * Carries one custom Wiegand format: its format text, its total bit count, how many bits go to
 * each field, parity, checksum and XOR, and the rule strings that encoding and decoding apply.
 */
namespace Wiegand_Monitor
{
    using System.Collections.Generic;

    internal struct CustomWiegandFormatInfo
    {
        public string format;
        public int totalbits;
        public int bitIDcode;
        public int bitFacilitycode;
        public int bitSitecode;
        public int bitIssuenumber;
        public int bit0;
        public int bitParity;
        public int bitChecksum;
        public int bitXOR;
        /// <summary>
        /// Only the constructor sets this, to a new empty list; copies of the struct share that one
        /// list, and a default value leaves it null.
        /// </summary>
        public List<string> rules;

        public CustomWiegandFormatInfo(string format, int totalbits, int bitIDcode, int bitFacilitycode, int bitSitecode, int bitIssuenumber, int bit0, int bitParity, int bitChecksum, int bitXOR)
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
            this.rules = new List<string>();
        }
    }
}
