/*
 * Converts between card fields and Wiegand bit codes held in a ulong, for a fixed set of layouts
 * chosen by the first three characters of a format string. Encode stores the ID, facility code,
 * issue number and site code in the data slots. A per-layout routine then range-checks them, adds
 * each at a fixed bit offset into wiegandcode, and appends parity, checksum or XOR bits. Decode
 * verifies those check bits on a received code before extracting the fields. Split breaks a code
 * into typed parts described by a compact layout string. Each public call first sets wiegandcode,
 * and the protected helpers all read or write that shared field and the data array.
 */
using System;
using System.Linq;

namespace Wiegand_Monitor {
    /// <summary>
    /// An instance keeps wiegandcode and data between calls, and the next Encode, Decode or Split
    /// overwrites them.
    /// </summary>
    class Wiegand {
        // Wiegand Format Information
        public static readonly WiegandFormatInfo wiegand26A = new WiegandFormatInfo("26A - Wiegand 26-Bit", 26, 16, 8, 0, 0, 0, 2, 0, 0);
        public static readonly WiegandFormatInfo wiegand32A = new WiegandFormatInfo("32A - Wiegand 32-Bit", 32, 32, 0, 0, 0, 0, 0, 0, 0);
        public static readonly WiegandFormatInfo wiegand32B = new WiegandFormatInfo("32B - Wiegand 32-Bit (Reversed)", 32, 32, 0, 0, 0, 0, 0, 0, 0);
        public static readonly WiegandFormatInfo wiegand34A = new WiegandFormatInfo("34A - Wiegand 34-Bit", 34, 32, 0, 0, 0, 0, 2, 0, 0);
        public static readonly WiegandFormatInfo wiegand34B = new WiegandFormatInfo("34B - Wiegand 34-Bit (Reversed)", 34, 32, 0, 0, 0, 0, 2, 0, 0);
        public static readonly WiegandFormatInfo wiegand35A = new WiegandFormatInfo("35A - Wiegand 35-Bit (HID Corporate 1000)", 35, 20, 12, 0, 0, 0, 3, 0, 0);
        public static readonly WiegandFormatInfo wiegand37A = new WiegandFormatInfo("37A - Wiegand 37-Bit", 37, 35, 0, 0, 0, 0, 2, 0, 0);
        public static readonly WiegandFormatInfo wiegand37B = new WiegandFormatInfo("37B - Wiegand 37-Bit (10-Bit Facility Code)", 37, 16, 10, 0, 0, 9, 2, 0, 0);
        public static readonly WiegandFormatInfo wiegand37C = new WiegandFormatInfo("37C - Wiegand 37-Bit (16-Bit Facility Code)", 37, 19, 16, 0, 0, 0, 2, 0, 0);
        public static readonly WiegandFormatInfo wiegand37D = new WiegandFormatInfo("37D - Wiegand 37-Bit (32-Bit ID Data)", 37, 32, 0, 0, 0, 3, 2, 0, 0);
        public static readonly WiegandFormatInfo wiegand37E = new WiegandFormatInfo("37E - Wiegand 37-Bit (AWID Proprietary)", 37, 32, 0, 0, 0, 0, 0, 0, 5);
        public static readonly WiegandFormatInfo wiegand38A = new WiegandFormatInfo("38A - Wiegand 38-Bit (Rosslare Proprietary)", 38, 16, 10, 7, 2, 0, 3, 0, 0);
        public static readonly WiegandFormatInfo wiegand38B = new WiegandFormatInfo("38B - Wiegand 38-Bit (Rosslare Proprietary)", 38, 20, 12, 0, 3, 0, 3, 0, 0);
        public static readonly WiegandFormatInfo wiegand40A = new WiegandFormatInfo("40A - Wiegand 40-Bit", 40, 32, 0, 0, 0, 0, 0, 8, 0);
        public static readonly WiegandFormatInfo wiegand40B = new WiegandFormatInfo("40B - Wiegand 40-Bit (PCSC Proprietoy)", 40, 16, 16, 0, 0, 0, 0, 0, 8);
        public static readonly WiegandFormatInfo wiegand40C = new WiegandFormatInfo("40C - Clock and Data 48-Bit", 48, 48, 0, 0, 0, 0, 0, 0, 0);
        public static readonly WiegandFormatInfo wiegand56A = new WiegandFormatInfo("56A - Wiegand 56-Bit (Mifare CSN)", 56, 56, 0, 0, 0, 0, 0, 0, 0);
        public static readonly WiegandFormatInfo wiegand64A = new WiegandFormatInfo("64A - Wiegand 64-Bit (Felica CSN)", 64, 64, 0, 0, 0, 0, 0, 0, 0);

        /// <summary>
        /// The working bit string. Bit 0 is the least significant bit, and every offset passed to
        /// the helpers counts up from it.
        /// </summary>
        protected ulong wiegandcode;
        /// <summary>
        /// Slot 0 holds the ID, slot 1 the facility code, slot 2 the issue number and slot 3 the
        /// site code, matching the order of Encode's parameters and Decode's ref outputs.
        /// </summary>
        protected ulong[] data = new ulong[4];

        // Encode & Decode & Split definitions
        public ulong Encode(WiegandFormatInfo wiegandformat, ulong ID, ulong facilitycode, ulong issuenumber, ulong sitecode) {
            // The slots are written before the range checks run, so they hold the new values even
            // when the format routine throws.
            data[0] = ID;
            data[1] = facilitycode;
            data[2] = issuenumber;
            data[3] = sitecode;
            // The reset is required because FillData and the parity helpers add into wiegandcode
            // rather than assign. A leftover code from an earlier call would corrupt the sum.
            wiegandcode = 0;

            // Only the first three characters select the layout. A format string shorter than
            // three characters makes Substring throw ArgumentOutOfRangeException before any layout
            // runs.
            switch (wiegandformat.format.Substring(0, 3)) {
                case "26A": Encode26A(); break;
                case "32A": Encode32A(); break;
                case "32B": Encode32B(); break;
                case "34A": Encode34A(); break;
                case "34B": Encode34B(); break;
                case "35A": Encode35A(); break;
                case "37A": Encode37A(); break;
                case "37B": Encode37B(); break;
                case "37C": Encode37C(); break;
                case "37D": Encode37D(); break;
                case "37E": Encode37E(); break;
                case "38A": Encode38A(); break;
                case "38B": Encode38B(); break;
                case "40A": Encode40A(); break;
                case "40B": Encode40B(); break;
                case "40C": Encode40C(); break;
                case "56A": Encode56A(); break;
                case "64A": Encode64A(); break;
                default:
                    throw new SystemException("Wiegand format not define.");
            }

            // On success this holds the complete code with its check bits. An out-of-range field
            // throws from the format routine instead of returning.
            return wiegandcode;
        }
        public bool Decode(WiegandFormatInfo wiegandformat, ulong wiegandcode, ref ulong ID, ref ulong facilitycode, ref ulong issuenumber, ref ulong sitecode) {
            // Keeping the received code in the field lets the check and Select helpers read it
            // directly.
            this.wiegandcode = wiegandcode;
            bool result = false;
            // The clear runs before the decoder, so fields a layout does not carry come back as 0
            // instead of values left from an earlier call.
            Array.Clear(data, 0, data.Length);

            switch (wiegandformat.format.Substring(0, 3)) {
                case "26A": result = Decode26A(); break;
                case "32A": result = Decode32A(); break;
                case "32B": result = Decode32B(); break;
                case "34A": result = Decode34A(); break;
                case "34B": result = Decode34B(); break;
                case "35A": result = Decode35A(); break;
                case "37A": result = Decode37A(); break;
                case "37B": result = Decode37B(); break;
                case "37C": result = Decode37C(); break;
                case "37D": result = Decode37D(); break;
                case "37E": result = Decode37E(); break;
                case "38A": result = Decode38A(); break;
                case "38B": result = Decode38B(); break;
                case "40A": result = Decode40A(); break;
                case "40B": result = Decode40B(); break;
                case "40C": result = Decode40C(); break;
                case "56A": result = Decode56A(); break;
                case "64A": result = Decode64A(); break;
                default:
                    throw new SystemException("Wiegand format not define.");
            }

            // Slots the decoder did not select were cleared above, so they come back as 0.
            if (result) {
                ID = data[0];
                facilitycode = data[1];
                issuenumber = data[2];
                sitecode = data[3];
            }

            // On false the ref arguments are not written, so the caller's variables keep whatever
            // they held before the call.
            return result;
        }
        public WiegandPart[] Split(WiegandFormatInfo wiegandformat, ulong wiegandcode) {
            // Split sets only wiegandcode and leaves the data slots as they were.
            this.wiegandcode = wiegandcode;

            switch (wiegandformat.format.Substring(0, 3)) {
                // Letters name the parts from most to least significant, and the numbers give
                // their widths. Here the widths sum to 26, so E gets bit 25, F bits 17–24, D bits
                // 1–16 and O bit 0, the same positions Encode26A uses.
                case "26A": return WiegandPartSplit("EFDO,1,8,16,1");
                case "32A": return WiegandPartSplit("D,32");
                case "32B": return WiegandPartSplit("R,32");
                case "34A": return WiegandPartSplit("EDO,1,32,1");
                case "34B": return WiegandPartSplit("ErO,1,32,1");
                case "35A": return WiegandPartSplit("OEFDO,1,1,12,20,1");
                case "37A": return WiegandPartSplit("EDO,1,35,1");
                // L is not in WiegandPartSplit's letter table, so both L parts (bits 33–35 and
                // 17–22) become Bit0 parts.
                case "37B": return WiegandPartSplit("ELFLDO,1,3,10,6,16,1");
                case "37C": return WiegandPartSplit("EFDO,1,16,19,1");
                case "37D": return WiegandPartSplit("LEDO,3,1,32,1");
                // The 32-bit ID sits above a 5-bit X part at bits 0–4, which is where Encode37E
                // writes its XOR value.
                case "37E": return WiegandPartSplit("DX,32,5");
                case "38A": return WiegandPartSplit("EOIFSDE,1,1,2,10,7,16,1");
                case "38B": return WiegandPartSplit("EOIFDE,1,1,3,12,20,1");
                case "40A": return WiegandPartSplit("DC,32,8");
                case "40B": return WiegandPartSplit("FDX,16,16,8");
                case "40C": return WiegandPartSplit("D,48");
                case "56A": return WiegandPartSplit("D,56");
                case "64A": return WiegandPartSplit("D,64");
                default:
                    throw new SystemException("Wiegand format not define.");
            }
        }
        private void Encode26A() {
            // The 16-bit ID allows values up to 65535, and the 8-bit facility code allows values
            // up to 255.
            if (!DataBitsCheck(0, 16))
                throw new SystemException("ID over range.");
            if (!DataBitsCheck(1, 8))
                throw new SystemException("Ficility code over range.");

            // Calulcate Wiegand Code
            FillData(0, 1);
            // The ID occupies bits 1–16 and the facility code bits 17–24. The fields do not
            // overlap, so adding them gives the same result as OR.
            FillData(1, 17);
            // This sets bit 25 so that bits 13–25 hold an even number of ones. For ID 1 and
            // facility code 0, bits 13–24 are all zero, so bit 25 stays 0.
            AddEvenCheck(13, 12, 25);
            // This sets bit 0 so that bits 0–12 hold an odd number of ones. With ID 1, bit 1 is
            // the only one in bits 1–12, so bit 0 stays 0 and the code is 2.
            AddOddCheck(1, 12, 0);
        }
        private void Encode32A() {
            if (!DataBitsCheck(0, 32))
                throw new SystemException("ID over range.");

            // Calulcate Wiegand Code
            FillData(0, 0);
        }
        private void Encode32B() {
            if (!DataBitsCheck(0, 32))
                throw new SystemException("ID over range.");

            // Calulcate Wiegand Code
            FillData(0, 0);
            // This swaps the byte order of the low 32 bits. For example, ID 0x11223344 becomes the
            // code 0x44332211.
            Reverse(0, 32, 8);
        }
        private void Encode34A() {
            if (!DataBitsCheck(0, 32))
                throw new SystemException("ID over range.");

            // Calulcate Wiegand Code
            FillData(0, 1);
            AddEvenCheck(17, 16, 33);
            AddOddCheck(1, 16, 0);
        }
        private void Encode34B() {
            if (!DataBitsCheck(0, 32))
                throw new SystemException("ID over range.");

            // Calulcate Wiegand Code
            FillData(0, 1);
            // The nibble order of bits 1–32 is reversed before the parity runs, so the parity bits
            // cover the reversed bits that are actually sent.
            Reverse(1, 32, 4);
            AddEvenCheck(17, 16, 33);
            AddOddCheck(1, 16, 0);
        }
        private void Encode35A() {
            if (!DataBitsCheck(0, 20))
                throw new SystemException("ID over range.");
            if (!DataBitsCheck(1, 12))
                throw new SystemException("Ficility code over range.");
            // Calulcate Wiegand Code
            FillData(0, 1);
            FillData(1, 21);
            // The even bit at 33 and the odd bit at 0 are taken over fixed masks rather than over
            // contiguous ranges.
            AddEvenCheck(0x000001B6DB6DB6UL, 33);
            AddOddCheck(0x0000036DB6DB6CUL, 0);
            // This range, bits 1–33, includes the even parity bit just written at 33. The step
            // must therefore stay last, or the bit at 34 would be computed over an unfinished
            // code.
            AddOddCheck(1, 33, 34);
        }
        private void Encode37A() {
            if (!DataBitsCheck(0, 35))
                throw new SystemException("ID over range.");

            // Calulcate Wiegand Code
            FillData(0, 1);
            // The ID fills bits 1–35. Even parity over bits 18–35 goes to bit 36, and odd parity
            // over bits 1–18 goes to bit 0.
            AddEvenCheck(18, 18, 36);
            AddOddCheck(1, 18, 0);
        }
        private void Encode37B() {
            if (!DataBitsCheck(0, 16))
                throw new SystemException("ID over range.");
            if (!DataBitsCheck(1, 10))
                throw new SystemException("Ficility code over range.");

            // Calulcate Wiegand Code
            FillData(0, 1);
            // The facility code goes in bits 23–32 above the ID in bits 1–16. Bits 17–22 and 33–35
            // stay zero but still count in the parity ranges.
            FillData(1, 23);
            AddEvenCheck(18, 18, 36);
            AddOddCheck(1, 18, 0);
        }
        private void Encode37C() {
            if (!DataBitsCheck(0, 19))
                throw new SystemException("ID over range.");
            if (!DataBitsCheck(1, 16))
                throw new SystemException("Ficility code over range.");

            // Calulcate Wiegand Code
            FillData(0, 1);
            // The 19-bit ID fills bits 1–19, and the 16-bit facility code fills bits 20–35
            // directly above it.
            FillData(1, 20);
            AddEvenCheck(18, 18, 36);
            AddOddCheck(1, 18, 0);
        }
        private void Encode37D() {
            if (!DataBitsCheck(0, 32))
                throw new SystemException("ID over range.");

            // Calulcate Wiegand Code
            FillData(0, 1);
            // The parity ranges match the 34-bit layouts: even over bits 17–32 into bit 33, and
            // odd over bits 1–16 into bit 0. Bits 34–36 stay zero.
            AddEvenCheck(17, 16, 33);
            AddOddCheck(1, 16, 0);
        }
        private void Encode37E() {
            if (!DataBitsCheck(0, 32))
                throw new SystemException("ID over range.");

            // Calulcate Wiegand Code
            FillData(0, 5);
            // This XORs the four ID bytes together and keeps the low 5 bits in bits 0–4. For ID
            // 0x01020304 the XOR is 0x04, so the code is (0x01020304 << 5) | 4.
            AddCheckXor(5, false, 4, 0, 5);
        }
        private void Encode38A() {
            if (!DataBitsCheck(0, 16))
                throw new SystemException("ID over range.");
            if (!DataBitsCheck(1, 10))
                throw new SystemException("Ficility code over range.");
            if (!DataBitsCheck(3, 7))
                throw new SystemException("Site code over range.");
            if (!DataBitsCheck(2, 2))
                throw new SystemException("Issue number over range.");

            // Calulcate Wiegand Code
            FillData(0, 1);
            // The layout is ID in bits 1–16, site code in bits 17–23, facility code in bits 24–33
            // and issue number in bits 34–35.
            FillData(1, 24);
            FillData(2, 34);
            FillData(3, 17);
            // Here the even and odd roles are the reverse of the 37-bit layouts: odd parity goes
            // to bit 36 and even parity to bit 0.
            AddOddCheck(18, 18, 36);
            AddEvenCheck(1, 18, 0);
            // The range covers bits 0–36, including both parity bits already written. For that
            // reason this overall even bit at 37 must be added last.
            AddEvenCheck(0, 37, 37);
        }
        private void Encode38B() {
            if (!DataBitsCheck(0, 20))
                throw new SystemException("ID over range.");
            if (!DataBitsCheck(1, 12))
                throw new SystemException("Ficility code over range.");
            if (!DataBitsCheck(2, 3))
                throw new SystemException("Issue number over range.");

            // Calulcate Wiegand Code
            FillData(0, 1);
            FillData(1, 21);
            // The issue number fills bits 33–35 above the facility code in bits 21–32. The check
            // bits then follow the same order as in Encode38A.
            FillData(2, 33);
            AddOddCheck(18, 18, 36);
            AddEvenCheck(1, 18, 0);
            AddEvenCheck(0, 37, 37);
        }
        private void Encode40A() {
            if (!DataBitsCheck(0, 32))
                throw new SystemException("ID over range.");

            // Calulcate Wiegand Code
            FillData(0, 8);
            // This sums the four ID bytes modulo 256 into bits 0–7. For ID 0x01020304 the sum is
            // 0x0A, giving the code 0x010203040A.
            AddCheckSum(8, false, 4, 0, 8);
        }
        private void Encode40B() {
            if (!DataBitsCheck(0, 16))
                throw new SystemException("ID over range.");
            if (!DataBitsCheck(1, 16))
                throw new SystemException("Ficility code over range.");

            // Calulcate Wiegand Code
            FillData(0, 8);
            FillData(1, 24);
            // The ID in bits 8–23 and the facility code in bits 24–39 form four bytes, and their
            // XOR goes in bits 0–7.
            AddCheckXor(8, false, 4, 0, 8);
        }
        private void Encode40C() {
            // The limit is the largest 14-digit decimal number, which fits well within 48 bits.
            // Larger values are rejected even though they would fit the bit width.
            if (!DataMaxCheck(0, 99999999999999))
                throw new SystemException("ID over range.");

            // Calulcate Wiegand Code
            FillData(0, 0);
        }
        private void Encode56A() {
            // A 56-bit ID must be below 2^56 and is stored from bit 0 with no check bits.
            if (!DataBitsCheck(0, 56))
                throw new SystemException("ID over range.");

            // Calulcate Wiegand Code
            FillData(0, 0);
        }
        private void Encode64A() {
            // DataBitsCheck returns true for 64 bits, so every ulong ID is accepted here.
            if (!DataBitsCheck(0, 64))
                throw new SystemException("ID over range.");

            // Calulcate Wiegand Code
            FillData(0, 0);
        }

        private bool Decode26A() {
            // The parity checks run before any Select, so a failing code leaves the data slots
            // cleared.
            if (!CheckEven(13, 12, 25))
                return false;
            if (!CheckOdd(1, 12, 0))
                return false;

            Select(0, 1, 16);
            Select(1, 17, 8);
            return true;
        }
        private bool Decode32A() {
            Select(0, 0, 32);
            return true;
        }
        private bool Decode32B() {
            // The bytes are reversed back to field order for extraction and then reversed again.
            // Reversal is its own inverse, so wiegandcode ends as the received code.
            Reverse(0, 32, 8);
            Select(0, 0, 32);
            Reverse(0, 32, 8);
            return true;
        }
        private bool Decode34A() {
            if (!CheckEven(17, 16, 33))
                return false;
            if (!CheckOdd(1, 16, 0))
                return false;

            Select(0, 1, 32);
            return true;
        }
        private bool Decode34B() {
            if (!CheckEven(17, 16, 33))
                return false;
            if (!CheckOdd(1, 16, 0))
                return false;

            // The parity is checked on the code as received, because Encode34B computed it after
            // reversing. Only the extraction works on the un-reversed nibbles.
            Reverse(1, 32, 4);
            Select(0, 1, 32);
            Reverse(1, 32, 4);
            return true;
        }
        private bool Decode35A() {
            // These three checks mirror Encode35A and must use the same masks and ranges. The odd
            // check over bits 1–33 includes the even bit at 33.
            if (!CheckEven(0x000001B6DB6DB6UL, 33))
                return false;
            if (!CheckOdd(0x0000036DB6DB6CUL, 0))
                return false;
            if (!CheckOdd(1, 33, 34))
                return false;

            Select(0, 1, 20);
            Select(1, 21, 12);
            return true;
        }
        private bool Decode37A() {
            if (!CheckEven(18, 18, 36))
                return false;
            if (!CheckOdd(1, 18, 0))
                return false;

            Select(0, 1, 35);
            return true;
        }
        private bool Decode37B() {
            if (!CheckEven(18, 18, 36))
                return false;
            if (!CheckOdd(1, 18, 0))
                return false;

            Select(0, 1, 16);
            Select(1, 23, 10);
            return true;
        }
        private bool Decode37C() {
            if (!CheckEven(18, 18, 36))
                return false;
            if (!CheckOdd(1, 18, 0))
                return false;

            Select(0, 1, 19);
            Select(1, 20, 16);
            return true;
        }
        private bool Decode37D() {
            if (!CheckEven(17, 16, 33))
                return false;
            if (!CheckOdd(1, 16, 0))
                return false;

            Select(0, 1, 32);
            return true;
        }
        private bool Decode37E() {
            // This recomputes the XOR of the four bytes above bit 5 and compares its low 5 bits
            // with bits 0–4.
            if (!CheckXor(5, false, 4, 0, 5))
                return false;

            Select(0, 5, 32);
            return true;
        }
        private bool Decode38A() {
            // The order of the checks does not matter when decoding, because each one only reads
            // bits. The order of the additions in Encode38A does matter.
            if (!CheckOdd(18, 18, 36))
                return false;
            if (!CheckEven(1, 18, 0))
                return false;
            if (!CheckEven(0, 37, 37))
                return false;
            // Selec Output Data
            Select(0, 1, 16);
            Select(1, 24, 10);
            Select(2, 34, 2);
            Select(3, 17, 7);
            return true;
        }
        private bool Decode38B() {
            if (!CheckOdd(18, 18, 36))
                return false;
            if (!CheckEven(1, 18, 0))
                return false;
            if (!CheckEven(0, 37, 37))
                return false;
            // Selec Output Data
            Select(0, 1, 20);
            Select(1, 21, 12);
            Select(2, 33, 3);
            return true;
        }
        private bool Decode40A() {
            // The code is rejected unless bits 0–7 equal the byte sum of bits 8–39 modulo 256.
            if (!CheckSum(8, false, 4, 0, 8))
                return false;

            Select(0, 8, 32);
            return true;
        }
        private bool Decode40B() {
            if (!CheckXor(8, false, 4, 0, 8))
                return false;

            Select(0, 8, 16);
            Select(1, 24, 16);
            return true;
        }
        private bool Decode40C() {
            // Extraction happens before validation here, so on failure data[0] holds the raw
            // value, although Decode does not pass it out.
            Select(0, 0, 48);
            return DataMaxCheck(0, 99999999999999);
        }
        private bool Decode56A() {
            Select(0, 0, 56);
            return true;
        }
        private bool Decode64A() {
            Select(0, 0, 64);
            return true;
        }

        /// <summary>
        /// The check is on bit width, not on a decimal limit. With 16 bits, 65535 passes and 65536
        /// fails.
        /// </summary>
        protected bool DataBitsCheck(int index, int bits) {
            // For 64 or more bits every ulong fits. The early return also avoids 1UL << 64, which
            // C# would wrap to a shift by 0.
            return (bits >= 64) || (data[index] < (1UL << bits));
        }
        protected bool DataMaxCheck(int index, ulong max) {
            // This is an inclusive upper bound used where a limit is decimal rather than a power
            // of two.
            return data[index] <= max;
        }
        protected void FillData(int dataIndex, int lowestbit) {
            // The helper adds rather than ORs, so it relies on the target bits being zero. An
            // overlapping field would carry into its neighbours.
            wiegandcode += data[dataIndex] << lowestbit;
        }
        protected void FillReverseData(int dataIndex, int lowestbit, int unitlength, int count) {
            // The count units of unitlength bits are placed in reverse order. For example, 0x1234
            // with unit 4 and count 4 is stored as 0x4321.
            wiegandcode += ReverseData(data[dataIndex], unitlength, count) << lowestbit;
        }
        /// <summary>
        /// The value is packed as count decimal digits, with the lowest digit in the lowest nibble:
        /// 1234 with count 4 becomes 0x1234. Digits beyond count are dropped, so 12345 becomes
        /// 0x2345.
        /// </summary>
        protected void FillBCD(int dataindex, int lowestbit, int count) {
            ulong value;
            ulong temp;

            value = data[dataindex];
            temp = 0;
            for (int i = 0; i < count; i++) {
                temp += (value % 10) << (i * 4);
                value /= 10;
            }
            wiegandcode += temp << lowestbit;
        }
        protected void FillReverseBCD(int dataindex, int lowestbit, int count) {
            ulong value;
            ulong temp;

            value = data[dataindex];
            temp = 0;
            for (int i=0; i<count; i++) {
                // Each new digit shifts the earlier ones up, so the lowest digit ends in the
                // highest nibble: 1234 with count 4 becomes 0x4321.
                temp = (temp << 4) + (value % 10);
                value /= 10;
            }
            wiegandcode += temp << lowestbit;
        }
        /// <summary>
        /// The helper returns length bits starting at lowest, shifted down to bit 0. On a 26A code,
        /// Select(17, 8) yields the facility code.
        /// </summary>
        protected ulong Select(int lowest, int length) {
            ulong temp;

            // A length of 64 takes every bit, because C# would wrap the shift 1UL << 64 to 0.
            temp = (length >= 64 ? ulong.MaxValue : ((1UL << length) - 1)) << lowest;
            return (wiegandcode & temp) >> lowest;
        }
        protected void Select(int index, int lowest, int length) {
            // This overload stores the extracted bits straight into a data slot for Decode to
            // return.
            data[index] = Select(lowest, length);
        }
        protected ulong ReverseSelect(int lowest, int unitlength, int count) {
            // This is the inverse of FillReverseData: it takes unitlength*count bits and restores
            // the unit order, so 0x4321 read as four nibbles gives 0x1234.
            return ReverseData(Select(lowest, unitlength * count), unitlength, count);
        }
        protected void ReverseSelect(int index, int lowest, int unitlength, int count) {
            data[index] = ReverseSelect(lowest, unitlength, count);
        }
        /// <summary>
        /// The helper reads count nibbles as decimal digits. It is the inverse of FillBCD: 0x1234
        /// with count 4 gives 1234.
        /// </summary>
        protected ulong BCDselect(int lowest, int count) {
            ulong temp;
            ulong value;

            temp = Select(lowest, count * 4);
            value = 0;
            for (int i=0; i<count; i++) {
                // The highest nibble is the leading digit.
                value = value * 10 + ((temp >> (count - i - 1) * 4) & 0xf);
            }

            return value;
        }
        protected void BCDselect(int index, int lowest, int count) {
            data[index] = BCDselect(lowest, count);
        }
        /// <summary>
        /// The lowest nibble is read as the leading digit, so 0x4321 with count 4 gives 1234. This
        /// is the inverse of FillReverseBCD.
        /// </summary>
        protected ulong ReverseBCDselect(int lowest, int count) {
            ulong temp;
            ulong value;

            temp = Select(lowest, count * 4);
            value = 0;
            for (int i=0; i<count; i++) {
                value = value * 10 + (temp & 0xf);
                temp >>= 4;
            }
            return value;
        }
        protected void ReverseBCDselect(int index, int lowest, int count) {
            data[index] = ReverseBCDselect(lowest, count);
        }

        /// <summary>
        /// The whole 64-bit code is reversed in units of unitlength by swapping halves, then
        /// quarters, and so on. A unitlength of 8 reverses all eight bytes.
        /// </summary>
        protected void Reverse(int unitlength) {
            ulong[] mask = new ulong[6] { 0x00000000FFFFFFFF, 0x0000FFFF0000FFFF, 0x00FF00FF00FF00FF, 0x0F0F0F0F0F0F0F0F, 0x3333333333333333, 0x5555555555555555 };
            int index;
            int unit;

            // Only powers of two from 1 to 64 fit the mask steps. Any other unitlength throws.
            if (((unitlength & (unitlength - 1)) != 0) || (unitlength > 64) || (unitlength == 0))
                throw new Exception("Coding Error.");

            index = 0;
            // Each pass swaps neighbouring blocks of the current size using the matching mask, and
            // the loop stops once blocks are smaller than unitlength. A unitlength of 64 runs no
            // pass and leaves the code unchanged.
            for (unit = 32; unit >= unitlength; unit >>= 1) {
                wiegandcode = ((wiegandcode << unit) & ~mask[index]) | ((wiegandcode >> unit) & mask[index]);
                index++;
            }
        }
        /// <summary>
        /// Only the reverselength bits at lowestbit are reversed in units of unitlength. The bits
        /// outside that window are kept.
        /// </summary>
        protected void Reverse(int lowestbit, int reverselength, int unitlength) {
            ulong maskbit;
            ulong[] mask = new ulong[6] { 0x00000000FFFFFFFF, 0x0000FFFF0000FFFF, 0x00FF00FF00FF00FF, 0x0F0F0F0F0F0F0F0F, 0x3333333333333333, 0x5555555555555555 };
            int index = 0;
            int unit;

            if (((unitlength & (unitlength - 1)) != 0) || (unitlength > 64) || (unitlength == 0))
                throw new Exception("Coding Error.");

            maskbit = 0;
            // The field is cut out of wiegandcode and moved to bit 0, so the swaps work on it
            // alone. For 64 or more, maskbit stays 0 and the code is left unchanged.
            if (reverselength < 64) {
                maskbit = wiegandcode & (((1UL << reverselength) - 1) << lowestbit);
                wiegandcode ^= maskbit;
                maskbit >>= lowestbit;
            }

            // The first mask is chosen to match a swap of reverselength/2-bit halves. Lengths
            // other than 2, 4, 8, 16 and 32 leave index at 0.
            switch (reverselength) {
                case 2: index = 5; break;
                case 4: index = 4; break;
                case 8: index = 3; break;
                case 16: index = 2; break;
                case 32: index = 1; break;
                default: break;
            }
            // Swaps down to units of unitlength, which keep their internal order. For example,
            // length 32 with unit 4 reverses the order of the 8 nibbles.
            for (unit = reverselength / 2; unit >= unitlength; unit >>= 1) {
                maskbit = ((maskbit << unit) & ~mask[index]) | ((maskbit >> unit) & mask[index]);
                index++;
            }

            // The cleared window is refilled with the reversed field, which is put back at its
            // original offset.
            wiegandcode |= maskbit << lowestbit;
        }
        /// <summary>
        /// The masked bits are XOR-folded down to bit 0, which ends up as 1 when their count of
        /// ones is odd. Adding that bit at offset makes the total even.
        /// </summary>
        protected void AddEvenCheck(ulong module, int offset) {
            ulong temp;

            temp = wiegandcode & module;
            temp ^= (temp >> 32);
            temp ^= (temp >> 16);
            temp ^= (temp >> 8);
            temp ^= (temp >> 4);
            temp ^= (temp >> 2);
            temp ^= (temp >> 1);
            temp &= 1;
            // The bit is added, not ORed, so the bit at offset must still be zero. Encoders place
            // parity bits only at positions no field used.
            wiegandcode += temp << offset;
        }
        protected void AddEvenCheck(int lowestbit, int modellength, int offset) {
            ulong module;

            // The range covers modellength bits starting at lowestbit. modellength must stay below
            // 64, since 1UL << 64 wraps to a shift by 0.
            module = ((1UL << modellength) - 1) << lowestbit;
            AddEvenCheck(module, offset);
        }
        protected void AddOddCheck(ulong module, int offset) {
            ulong temp;

            temp = wiegandcode & module;
            temp ^= (temp >> 32);
            temp ^= (temp >> 16);
            temp ^= (temp >> 8);
            temp ^= (temp >> 4);
            temp ^= (temp >> 2);
            temp ^= (temp >> 1);
            // The fold is the same as in AddEvenCheck, and flipping its result makes the total
            // count of ones odd.
            temp ^= 1;
            temp &= 1;
            wiegandcode += temp << offset;
        }
        protected void AddOddCheck(int lowestbit, int modellength, int offset) {
            ulong module;

            module = ((1UL << modellength) - 1) << lowestbit;
            AddOddCheck(module, offset);
        }
        /// <summary>
        /// This recomputes the parity AddEvenCheck would produce and compares it with the stored
        /// bit. The module must exclude the offset bit itself, as the encoders do.
        /// </summary>
        protected bool CheckEven(ulong module, int offset) {
            ulong temp;

            temp = wiegandcode & module;
            temp ^= (temp >> 32);
            temp ^= (temp >> 16);
            temp ^= (temp >> 8);
            temp ^= (temp >> 4);
            temp ^= (temp >> 2);
            temp ^= (temp >> 1);
            temp &= 1;
            return ((wiegandcode >> offset) & 1) == temp;
        }
        protected bool CheckEven(int lowestbit, int modellength, int offset) {
            ulong module;

            module = ((1UL << modellength) - 1) << lowestbit;
            return CheckEven(module, offset);
        }
        protected bool CheckOdd(ulong module, int offset) {
            ulong temp;

            temp = wiegandcode & module;
            temp ^= (temp >> 32);
            temp ^= (temp >> 16);
            temp ^= (temp >> 8);
            temp ^= (temp >> 4);
            temp ^= (temp >> 2);
            temp ^= (temp >> 1);
            temp ^= 1;
            temp &= 1;
            return ((wiegandcode >> offset) & 1) == temp;
        }
        protected bool CheckOdd(int lowestbit, int modellength, int offset) {
            ulong module;

            module = ((1UL << modellength) - 1) << lowestbit;
            return CheckOdd(module, offset);
        }
        /// <summary>
        /// The byte sum is truncated to bitofsum bits and ORed in at offset. Those bits must be
        /// zero beforehand for the result to match CheckSum.
        /// </summary>
        protected void AddCheckSum(int lowestbit, bool isHarfByte, int count, int offset, int bitofsum) {
            ulong bytesum;

            if (isHarfByte) {
                bytesum = CalChecksum_harfbyte(lowestbit, count);
            }
            else {
                bytesum = CalCheckSum(lowestbit, count);
            }

            // The mask means a checksum wider than the field loses its high bits. With 5 bits, a
            // sum of 0x2A is stored as 0x0A.
            bytesum &= (1UL << bitofsum) - 1;

            wiegandcode |= bytesum << offset;
        }
        protected void AddCheckXor(int lowestbit, bool isHarfByte, int count, int offset, int bitofsum) {
            ulong bytexor;

            if (isHarfByte) {
                bytexor = CalCheckXor_harfbyte(lowestbit, count);
            }
            else {
                bytexor = CalCheckXor(lowestbit, count);
            }

            bytexor &= (1UL << bitofsum) - 1;
            wiegandcode |= bytexor << offset;
        }
        /// <summary>
        /// This repeats the sum AddCheckSum computed and compares it with the stored bitofsum bits
        /// at offset.
        /// </summary>
        protected bool CheckSum(int lowestbit, bool isHarfByte, int count, int offset, int bitofsum) {
            ulong bytesum;

            if (isHarfByte) {
                bytesum = CalChecksum_harfbyte(lowestbit, count);
            }
            else {
                bytesum = CalCheckSum(lowestbit, count);
            }

            bytesum &= (1UL << bitofsum) - 1;

            return ((wiegandcode >> offset) & ((1UL << bitofsum) - 1)) == bytesum;
        }
        /// <summary>
        /// This repeats the XOR AddCheckXor computed and compares it with the stored bits.
        /// </summary>
        protected bool CheckXor(int lowestbit, bool isHarfByte, int count, int offset, int bitofsum) {
            ulong bytexor;

            if (isHarfByte) {
                bytexor = CalCheckXor_harfbyte(lowestbit, count);
            }
            else {
                bytexor = CalCheckXor(lowestbit, count);
            }

            bytexor &= (1UL << bitofsum) - 1;

            return ((wiegandcode >> offset) & ((1UL << bitofsum) - 1)) == bytexor;
        }
        /// <summary>
        /// The helper adds bytes bytes upward from lowestbit. The short accumulator holds up to 8
        /// bytes (at most 2040) without overflow, and the result is taken modulo 256.
        /// </summary>
        protected byte CalCheckSum(int lowestbit, int bytes) {
            short bytesum = 0;
            ulong value = wiegandcode >> lowestbit;

            for (int i = 0; i < bytes; i++) {
                bytesum += (byte)(value & 0xff);
                value >>= 8;
            }

            return (byte)(bytesum & 0xff);
        }
        /// <summary>
        /// This is the same as CalCheckSum but with 4-bit units. For 0x1234 over four nibbles the
        /// sum is 1+2+3+4 = 10.
        /// </summary>
        protected byte CalChecksum_harfbyte(int lowestbit, int harfbytes) {
            short harfsum = 0;
            ulong value = wiegandcode >> lowestbit;
            for (int i = 0; i < harfbytes; i++) {
                harfsum += (byte)(value & 0xf);
                value >>= 4;
            }

            return (byte)(harfsum & 0xff);
        }
        /// <summary>
        /// The value is masked to bytes bytes, then folded by halves so that the low byte holds the
        /// XOR of every byte. For 0x01020304 this gives 0x04.
        /// </summary>
        protected byte CalCheckXor(int lowestbit, int bytes) {
            ulong value = wiegandcode >> lowestbit;
            value &= (1UL << (bytes * 8)) - 1;
            value ^= (value >> 32);
            value ^= (value >> 16);
            value ^= (value >> 8);

            return (byte)(value & 0xff);
        }
        /// <summary>
        /// Folding down to a 4-bit step leaves the XOR of all harfbytes nibbles. For 0x1234 that is
        /// 1^2^3^4 = 4.
        /// </summary>
        protected byte CalCheckXor_harfbyte(int lowestbit, int harfbytes) {
            ulong value = wiegandcode >> lowestbit;
            value &= (1UL << (harfbytes * 4)) - 1;
            value ^= (value >> 32);
            value ^= (value >> 16);
            value ^= (value >> 8);
            value ^= (value >> 4);

            return (byte)(value & 0xf);
        }
        /// <summary>
        /// The helper takes count units from the low end, appends each to temp, and so reverses
        /// their order. Units above count are ignored.
        /// </summary>
        protected ulong ReverseData(ulong value, int unitlength, int count) {
            ulong temp = 0;
            for (int i = 0; i < count; i++) {
                temp = (temp << unitlength) | (value & ((1UL << unitlength) - 1));
                value >>= unitlength;
            }

            return temp;
        }
        /// <summary>
        /// Decimal digits are written into nibbles, so 1234 becomes 0x1234. Zero gives 0 because
        /// the loop never runs.
        /// </summary>
        protected ulong ToBCD(ulong value) {
            ulong temp;
            int offset = 0;

            temp = 0;
            while (value > 0) {
                temp += (value % 10) << offset;
                value /= 10;
                offset += 4;
            }
            return temp;
        }
        /// <summary>
        /// The layout string is letters followed by one width per letter. Parts are listed from
        /// most significant to least, and their widths must add up to the code length.
        /// </summary>
        protected WiegandPart[] WiegandPartSplit(string splitformat) {
            string[] tokens;
            char[] partformat;
            int length;
            int sum;
            int i;
            WiegandPart[] parts;
            int lastbits;
            WiegandPartType parttype;
            int partbits;

            tokens = splitformat.Split(',');
            partformat = tokens[0].ToArray();
            length = partformat.Length;

            sum = 0;
            // The width sum is needed first, because each part's lowest bit is derived by counting
            // down from the total.
            for (i = 1; i <= length; i++) {
                sum += Convert.ToInt32(tokens[i]);
            }

            parts = new WiegandPart[length];

            // lastbits ends as the lowest bit of the current part. For "EDO,1,32,1" the sum is 34,
            // so E is at 33, D at 1 and O at 0.
            lastbits = sum;
            for (i = 0; i < length; i++) {
                switch (partformat[i]) {
                    case 'B': parttype = WiegandPartType.ID; break;
                    case 'C': parttype = WiegandPartType.CheckSum; break;
                    case 'D': parttype = WiegandPartType.ID; break;
                    case 'E': parttype = WiegandPartType.EvenParity; break;
                    case 'F': parttype = WiegandPartType.FacilityCode; break;
                    case 'I': parttype = WiegandPartType.IssueNumber; break;
                    case 'O': parttype = WiegandPartType.OddParity; break;
                    case 'R': parttype = WiegandPartType.ID; break;
                    case 'S': parttype = WiegandPartType.SiteCode; break;
                    case 'X': parttype = WiegandPartType.XORbit; break;
                    case 'Z': parttype = WiegandPartType.ID; break;
                    case 'b': parttype = WiegandPartType.ID; break;
                    case 'c': parttype = WiegandPartType.CheckSum; break;
                    case 'd': parttype = WiegandPartType.ID; break;
                    case 'e': parttype = WiegandPartType.EvenParity; break;
                    case 'f': parttype = WiegandPartType.FacilityCode; break;
                    case 'i': parttype = WiegandPartType.IssueNumber; break;
                    case 'o': parttype = WiegandPartType.OddParity; break;
                    case 'r': parttype = WiegandPartType.ID; break;
                    case 's': parttype = WiegandPartType.SiteCode; break;
                    case 'x': parttype = WiegandPartType.XORbit; break;
                    // Letters not in the table, such as L, give a Bit0 part with the width still
                    // counted.
                    default: parttype = WiegandPartType.Bit0; break;
                }

                partbits = Convert.ToInt32(tokens[i + 1]);
                lastbits -= partbits;
                // After this call the part's data field is post-processed below according to the
                // letter.
                parts[i] = new WiegandPart(parttype, sum, wiegandcode, lastbits, partbits);
                if (partformat[i] == 'B') {
                    // B shows the value as BCD digits, so 1234 becomes 0x1234.
                    parts[i].data = ToBCD(parts[i].data);
                }
                else if (partformat[i] == 'R') {
                    // R reverses whole bytes, matching the byte order Encode32B produces.
                    parts[i].data = ReverseData(parts[i].data, 8, partbits / 8);
                }
                else if (partformat[i] == 'Z') {
                    // Z reverses the part bit by bit.
                    parts[i].data = ReverseData(parts[i].data, 1, partbits);
                }
                else if (partformat[i] == 'b') {
                    // b converts to BCD and then reverses the digit order, so 1234 becomes 0x4321.
                    parts[i].data = ReverseData(ToBCD(parts[i].data), 4, partbits / 4);
                }
                else if (partformat[i] == 'r') {
                    // r reverses nibbles, the unit Encode34B uses.
                    parts[i].data = ReverseData(parts[i].data, 4, partbits / 4);
                }
            }
            return parts;
        }
    }
}
