/*
 * Packs four numbers (ID, facility code, issue number, site code) into one Wiegand code word and
 * unpacks them again. Rule strings drive the layout: each has one character per bit, leftmost
 * highest, and describes one field or check. Encode and Decode load the shared data array and
 * wiegandcode word, sort the rules by kind, then run each rule. Encoding places fields first and
 * adds checksum, XOR and parity bits afterwards, while decoding verifies parity and checks before
 * reading any field. GetBitsType merges the rules into one letter per bit, from which GetInfo
 * counts bits per kind and Split builds display parts. Calls on one instance must not overlap,
 * because every step reads and writes the same two fields.
 */
namespace Wiegand_Monitor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Rule letters: d, D, r, R, Z, B and b place the ID in binary, reversed or BCD form; f/F is
    /// the facility code, i/I the issue number and s/S the site code; e/E and o/O are even and odd
    /// parity; c/C and x/X are checksum and XOR over nibbles (lowercase) or bytes (uppercase); 1
    /// marks a covered bit and 0 an unused one.
    /// </summary>
    internal class CustomWiegand
    {
        /// <summary>
        /// Values by index: 0 ID, 1 facility code, 2 issue number, 3 site code, as Encode loads
        /// them and Decode returns them; the Fill methods read this array and the select methods
        /// write it.
        /// </summary>
        private ulong[] data = new ulong[4];
        /// <summary>
        /// The code word being built or read, where bit 0 is the rightmost cell of a rule string.
        /// Encode starts it at zero, while Decode and Split set it from the caller before any rule
        /// runs.
        /// </summary>
        private ulong wiegandcode;
        /// <summary>
        /// Parity rule: only 0s and 1s plus exactly one e or o cell, the bit that receives the
        /// parity of the 1 cells.
        /// </summary>
        private Regex regex1 = new Regex(@"^[01]*[eoEO][01]*$");
        /// <summary>
        /// Byte check rule: a run of 1 to 8 cells that are all C or all X, with a single block of
        /// 1s whose length is a multiple of 8 on one side and 0s around.
        /// </summary>
        private Regex regex2 = new Regex(@"^0*(1{8})*0*(C{1,8}|X{1,8})0*$|^0*(C{1,8}|X{1,8})0*(1{8})*0*$");
        /// <summary>
        /// Nibble check rule: up to eight c cells or up to four x cells, with a block of 1s in
        /// multiples of 4 on one side.
        /// </summary>
        private Regex regex3 = new Regex(@"^0*(1{4})*0*(c{1,8}|x{1,4})0*$|^0*(c{1,8}|x{1,4})0*(1{4})*0*$");
        /// <summary>
        /// Field rule: one run of a single field letter padded by 0s; a rule of only 0s also
        /// matches, since the run may be empty.
        /// </summary>
        private Regex regex4 = new Regex(@"^0*(B*|D*|F*|I*|R*|S*|Z*|b*|d*|f*|i*|r*|s*)0*$");

        #region Encode_Decode

        /// <summary>
        /// Resets the code word to zero before the rules run, because the Fill and Add steps add or
        /// OR bits into it and would otherwise mix with an earlier result. The values are not range
        /// checked here.
        /// </summary>
        public ulong Encode(CustomWiegandFormatInfo customwiegandformat, ulong ID, ulong facilitycode, ulong issuenumber, ulong sitecode)
        {
            this.data[0] = ID;
            this.data[1] = facilitycode;
            this.data[2] = issuenumber;
            this.data[3] = sitecode;
            this.wiegandcode = 0;

            this.EncodeRule(customwiegandformat.rules);

            return this.wiegandcode;
        }

        /// <summary>
        /// Clears data first, so fields that no rule reads come back as 0. The ref outputs are
        /// written only when every rule passes, so after a failed parity or check the caller's
        /// variables keep their old values, though this.data may hold partial results.
        /// </summary>
        public bool Decode(CustomWiegandFormatInfo customwiegandformat, ulong wiegandcode, ref ulong ID, ref ulong facilitycode, ref ulong issuenumber, ref ulong sitecode)
        {
            this.wiegandcode = wiegandcode;
            Array.Clear(this.data, 0, this.data.Length);

            var result = this.DecodeRule(customwiegandformat.rules);

            if (result)
            {
                ID = this.data[0];
                facilitycode = this.data[1];
                issuenumber = this.data[2];
                sitecode = this.data[3];
            }

            return result;
        }

        /// <summary>
        /// True when data[index] fits in the given number of bits; for example, bits 8 accepts 0 to
        /// 255. The Fill methods do not mask values, so a value that fails this test would reach
        /// into higher bits.
        /// </summary>
        protected bool DataBitsCheck(int index, int bits)
        {
            // The guard on 64 avoids 1uL << 64, which C# masks to a shift of 0.
            return bits >= 64 || this.data[index] < (1uL << bits);
        }

        /// <summary>
        /// Inclusive upper bound test on one data value.
        /// </summary>
        protected bool DataMaxCheck(int index, ulong max)
        {
            return this.data[index] <= max;
        }

        /// <summary>
        /// Adds rather than ORs the shifted value, which gives the same result only while the
        /// target bits are still zero. The value is not cut to the field length, so any upper bits
        /// carry into higher positions.
        /// </summary>
        protected void FillData(int dataIndex, int lowestbit)
        {
            this.wiegandcode += this.data[dataIndex] << lowestbit;
        }

        /// <summary>
        /// Reverses the order of count units of unitlength bits before placing them; for example,
        /// ID 0x1234 with unit 4 and count 4 is stored as 0x4321.
        /// </summary>
        protected void FillReverseData(int dataIndex, int lowestbit, int unitlength, int count)
        {
            this.wiegandcode += this.ReverseData(this.data[dataIndex], unitlength, count) << lowestbit;
        }

        /// <summary>
        /// Writes the lowest count decimal digits, one per nibble, with the units digit lowest: ID
        /// 1234 with count 4 gives 0x1234, and with count 3 the thousands digit is dropped, giving
        /// 0x234.
        /// </summary>
        protected void FillBCD(int dataindex, int lowestbit, int count)
        {
            var data = this.data[dataindex];
            ulong bcddata = 0;

            for (var i = 0; i < count; i++)
            {
                bcddata += (data % 10) << (4 * i);
                data /= 10;
            }

            this.wiegandcode += bcddata << lowestbit;
        }

        /// <summary>
        /// Each step shifts the earlier digits up a nibble, so the units digit ends highest. ID
        /// 1234 with count 4 gives 0x4321, and with count 5 a zero nibble follows, giving 0x43210.
        /// </summary>
        protected void FillReverseBCD(int dataindex, int lowestbit, int count)
        {
            var data = this.data[dataindex];
            ulong bcddata = 0;

            for (var i = 0; i < count; i++)
            {
                bcddata = (bcddata << 4) + (data % 10);
                data /= 10;
            }

            this.wiegandcode += bcddata << lowestbit;
        }

        /// <summary>
        /// Returns length bits starting at bit lowest, shifted down to bit 0; lowest 8 and length
        /// 16 applied to 0xAABBCCDD give 0xBBCC.
        /// </summary>
        protected ulong Select(int lowest, int length)
        {
            // A length of 64 takes every bit, because 1uL << 64 would wrap to a shift of 0.
            var m = (length >= 64 ? ulong.MaxValue : (1uL << length) - 1) << lowest;
            return (this.wiegandcode & m) >> lowest;
        }

        /// <summary>
        /// Stores the selected bits in data[index]; this is the decode side of FillData.
        /// </summary>
        protected void Select(int index, int lowest, int length)
        {
            this.data[index] = this.Select(lowest, length);
        }

        /// <summary>
        /// Reads unitlength*count bits and reverses their unit order, undoing FillReverseData: a
        /// stored 0x4321 with unit 4 and count 4 reads back as 0x1234.
        /// </summary>
        protected ulong ReverseSelect(int lowest, int unitlength, int count)
        {
            return this.ReverseData(this.Select(lowest, unitlength * count), unitlength, count);
        }

        protected void ReverseSelect(int index, int lowest, int unitlength, int count)
        {
            this.data[index] = this.ReverseSelect(lowest, unitlength, count);
        }

        /// <summary>
        /// Reads count nibbles and treats the highest as the leading decimal digit, so 0x1234 with
        /// count 4 gives 1234; this inverts FillBCD.
        /// </summary>
        protected ulong BCDselect(int lowest, int count)
        {
            var value = this.Select(lowest, count * 4);
            ulong bcdvalue = 0;

            for (var i = 0; i < count; i++)
            {
                bcdvalue = (bcdvalue * 10) + ((value >> ((count - i - 1) * 4)) & 0xf);
            }

            return bcdvalue;
        }

        protected void BCDselect(int index, int lowest, int count)
        {
            this.data[index] = this.BCDselect(lowest, count);
        }

        /// <summary>
        /// Takes the lowest nibble as the leading digit, which inverts FillReverseBCD: 0x4321 with
        /// count 4 gives 1234.
        /// </summary>
        protected ulong ReverseBCDselect(int lowest, int count)
        {
            var value = this.Select(lowest, count * 4);
            ulong bcdvalue = 0;

            for (var i = 0; i < count; i++)
            {
                bcdvalue = (bcdvalue * 10) + (value & 0xf);
                value >>= 4;
            }

            return bcdvalue;
        }

        protected void ReverseBCDselect(int index, int lowest, int count)
        {
            this.data[index] = this.ReverseBCDselect(lowest, count);
        }

        /// <summary>
        /// Reverses the whole 64-bit word in units of unitlength bits by swapping halves, then
        /// quarters, down to the unit size. unitlength must be a power of two no greater than 64,
        /// or the method throws. A unit of 8 reverses the byte order, 1 reverses the bit order, and
        /// 64 leaves the word unchanged because the loop never runs.
        /// </summary>
        protected void Reverse(int unitlength)
        {
            if ((unitlength & (unitlength - 1)) != 0 || unitlength > 64 || unitlength == 0)
            {
                throw new Exception("Coding Error.");
            }
            // Swap masks for halves of 32, 16, 8, 4, 2 and 1 bits, in that order; mask[i] lines
            // up with unit = 32 >> i.
            ulong[] mask = { 0xffffffff, 0xffff0000ffff, 0xff00ff00ff00ff, 0xf0f0f0f0f0f0f0f, 0x3333333333333333, 0x5555555555555555 };
            var i = 0;

            for (var unit = 32; unit >= unitlength; unit /= 2)
            {
                // Moves every other block up by unit and the rest down, and the mask keeps each
                // block only in its new place.
                this.wiegandcode = ((this.wiegandcode << unit) & ~mask[i]) | ((this.wiegandcode >> unit) & mask[i]);
                i++;
            }
        }

        /// <summary>
        /// Cuts reverselength bits at lowestbit out of the word, reverses them in units of
        /// unitlength and ORs them back in place. The switch picks the mask for half of
        /// reverselength, so the first swap exchanges the two halves of the field. For example,
        /// reverselength 8 starts at the 4-bit mask, and with unit 1 the field 00000001 becomes
        /// 10000000.
        /// </summary>
        protected void Reverse(int lowestbit, int reverselength, int unitlength)
        {
            if ((unitlength & (unitlength - 1)) != 0 || unitlength > 64 || unitlength == 0)
            {
                throw new Exception("Coding Error.");
            }

            ulong shifter = 0;
            if (reverselength < 64)
            {
                // Shift binds tighter than &, so the mask is moved to lowestbit before the AND;
                // the XOR then clears exactly those bits from the word.
                shifter = this.wiegandcode & ((1uL << reverselength) - 1) << lowestbit;
                this.wiegandcode ^= shifter;
                shifter >>= lowestbit;
            }

            ulong[] mask = { 0xffffffff, 0xffff0000ffff, 0xff00ff00ff00ff, 0xf0f0f0f0f0f0f0f, 0x3333333333333333, 0x5555555555555555 };
            var i = 0;

            switch (reverselength)
            {
                case 8:
                    i = 3;
                    break;

                case 16:
                    i = 2;
                    break;

                case 32:
                    i = 1;
                    break;

                case 4:
                    i = 4;
                    break;

                case 2:
                    i = 5;
                    break;

                default:
                    i = 0;
                    break;
            }

            // The first pass uses unit reverselength/2 with the mask chosen above; each later pass
            // halves the unit and moves to the next finer mask.
            for (var unit = reverselength / 2; unit >= unitlength; unit /= 2)
            {
                shifter = (shifter << unit & ~mask[i]) | (shifter >> unit & mask[i]);
                i++;
            }

            this.wiegandcode |= (shifter << lowestbit);
        }

        /// <summary>
        /// XOR-folds the masked bits down to bit 0, which leaves the parity of the bits in module;
        /// the bit added at offset makes the total count of ones even, so three ones under the mask
        /// give a parity bit of 1. The method uses +, so the bit at offset must be 0 beforehand.
        /// </summary>
        protected void AddEvenCheck(ulong module, int offset)
        {
            var parity = this.wiegandcode & module;

            parity ^= parity >> 32;
            parity ^= parity >> 16;
            parity ^= parity >> 8;
            parity ^= parity >> 4;
            parity ^= parity >> 2;
            parity ^= parity >> 1;
            parity &= 1;

            this.wiegandcode += parity << offset;
        }

        /// <summary>
        /// Builds a contiguous mask of modellength bits from lowestbit; lowestbit 1 and modellength
        /// 12 give 0x1FFE.
        /// </summary>
        protected void AddEvenCheck(int lowestbit, int modellength, int offset)
        {
            var module = ((1uL << modellength) - 1) << lowestbit;
            this.AddEvenCheck(module, offset);
        }

        /// <summary>
        /// Same fold as AddEvenCheck, with the result inverted so that the ones under the mask plus
        /// the added bit make an odd count: three ones give 0 and two give 1.
        /// </summary>
        protected void AddOddCheck(ulong module, int offset)
        {
            var parity = this.wiegandcode & module;

            parity ^= parity >> 32;
            parity ^= parity >> 16;
            parity ^= parity >> 8;
            parity ^= parity >> 4;
            parity ^= parity >> 2;
            parity ^= parity >> 1;
            parity ^= 1uL;
            parity &= 1;

            this.wiegandcode += parity << offset;
        }

        protected void AddOddCheck(int lowestbit, int modellength, int offset)
        {
            var module = ((1uL << modellength) - 1) << lowestbit;
            this.AddOddCheck(module, offset);
        }

        /// <summary>
        /// Recomputes the even parity of the bits in module and compares it with the bit stored at
        /// offset. The mask must leave out the parity bit itself; rule-built masks do, because the
        /// e cell is not a 1.
        /// </summary>
        protected bool CheckEven(ulong module, int offset)
        {
            var parity = this.wiegandcode & module;

            parity ^= parity >> 32;
            parity ^= parity >> 16;
            parity ^= parity >> 8;
            parity ^= parity >> 4;
            parity ^= parity >> 2;
            parity ^= parity >> 1;
            parity &= 1;

            return ((this.wiegandcode >> offset) & 1) == parity;
        }

        protected bool CheckEven(int lowestbit, int modellength, int offset)
        {
            var module = ((1uL << modellength) - 1) << lowestbit;
            return this.CheckEven(module, offset);
        }

        /// <summary>
        /// Uses the inverted fold of AddOddCheck and is true when the stored bit matches it.
        /// </summary>
        protected bool CheckOdd(ulong module, int offset)
        {
            var parity = this.wiegandcode & module;

            parity ^= parity >> 32;
            parity ^= parity >> 16;
            parity ^= parity >> 8;
            parity ^= parity >> 4;
            parity ^= parity >> 2;
            parity ^= parity >> 1;
            parity ^= 1uL;
            parity &= 1;

            return ((this.wiegandcode >> offset) & 1) == parity;
        }

        protected bool CheckOdd(int lowestbit, int modellength, int offset)
        {
            var module = ((1uL << modellength) - 1) << lowestbit;
            return this.CheckOdd(module, offset);
        }

        /// <summary>
        /// Sums count nibbles or bytes starting at lowestbit, keeps the low bitofsum bits and ORs
        /// them in at offset. With nibbles 0xF, 0xF and 0x1, the sum 0x1F stored in 4 bits becomes
        /// 0xF.
        /// </summary>
        protected void AddCheckSum(int lowestbit, bool isHarfByte, int count, int offset, int bitofsum)
        {
            ulong checksum;
            if (isHarfByte)
            {
                checksum = this.CalChecksum_harfbyte(lowestbit, count);
            }
            else
            {
                checksum = this.CalCheckSum(lowestbit, count);
            }
            checksum &= (1uL << bitofsum) - 1;
            this.wiegandcode |= checksum << offset;
        }

        /// <summary>
        /// Works like AddCheckSum but uses the XOR of the units instead of their sum.
        /// </summary>
        protected void AddCheckXor(int lowestbit, bool isHarfByte, int count, int offset, int bitofsum)
        {
            ulong checkxor;
            if (isHarfByte)
            {
                checkxor = this.CalCheckXor_harfbyte(lowestbit, count);
            }
            else
            {
                checkxor = this.CalCheckXor(lowestbit, count);
            }
            checkxor &= (1uL << bitofsum) - 1;
            this.wiegandcode |= checkxor << offset;
        }

        /// <summary>
        /// Recomputes the sum exactly as AddCheckSum does and compares it with the bitofsum bits
        /// stored at offset, so both sides must be given the same range and width.
        /// </summary>
        protected bool CheckSum(int lowestbit, bool isHarfByte, int count, int offset, int bitofsum)
        {
            ulong checksum;
            if (isHarfByte)
            {
                checksum = this.CalChecksum_harfbyte(lowestbit, count);
            }
            else
            {
                checksum = this.CalCheckSum(lowestbit, count);
            }
            checksum &= (1uL << bitofsum) - 1;
            return ((this.wiegandcode >> offset) & ((1uL << bitofsum) - 1)) == checksum;
        }

        protected bool CheckXor(int lowestbit, bool isHarfByte, int count, int offset, int bitofsum)
        {
            ulong checkxor;
            if (isHarfByte)
            {
                checkxor = this.CalCheckXor_harfbyte(lowestbit, count);
            }
            else
            {
                checkxor = this.CalCheckXor(lowestbit, count);
            }
            checkxor &= (1uL << bitofsum) - 1;
            return ((this.wiegandcode >> offset) & ((1uL << bitofsum) - 1)) == checkxor;
        }

        /// <summary>
        /// Adds the low byte of each unit from lowestbit upward and returns the sum modulo 256:
        /// bytes 0x12 and 0x34 give 0x46, and 0xF0 plus 0x20 wraps to 0x10. A short is wide enough,
        /// since eight bytes sum to at most 2040.
        /// </summary>
        protected byte CalCheckSum(int lowestbit, int bytes)
        {
            short sum = 0;
            var value = this.wiegandcode >> lowestbit;

            for (var i = 0; i < bytes; i++)
            {
                sum += (byte)(value & 0xff);
                value >>= 8;
            }

            return (byte)(sum & 0xff);
        }

        /// <summary>
        /// Sums nibbles instead of bytes; the result is cut to 8 bits here and later to the rule's
        /// width.
        /// </summary>
        protected byte CalChecksum_harfbyte(int lowestbit, int harfbytes)
        {
            short sum = 0;
            var value = this.wiegandcode >> lowestbit;

            for (var i = 0; i < harfbytes; i++)
            {
                sum += (byte)(value & 0xf);
                value >>= 4;
            }

            return (byte)(sum & 0xff);
        }

        /// <summary>
        /// Keeps bytes*8 bits, so higher bits stay out of the fold, then XOR-folds 64 to 32 to 16
        /// to 8 bits, which gives the XOR of all bytes in range: 0x12 and 0x34 give 0x26.
        /// </summary>
        protected byte CalCheckXor(int lowestbit, int bytes)
        {
            var value = this.wiegandcode >> lowestbit;
            value &= ((1uL << (8 * bytes)) - 1);

            value ^= value >> 32;
            value ^= value >> 16;
            value ^= value >> 8;

            return (byte)(value & 0xff);
        }

        /// <summary>
        /// Folds one step further, to 4 bits, and returns the XOR of the nibbles: 0xA and 0x3 give
        /// 0x9.
        /// </summary>
        protected byte CalCheckXor_harfbyte(int lowestbit, int harfbytes)
        {
            var value = this.wiegandcode >> lowestbit;
            value &= ((1uL << (4 * harfbytes)) - 1);

            value ^= value >> 32;
            value ^= value >> 16;
            value ^= value >> 8;
            value ^= value >> 4;

            return (byte)(value & 0xf);
        }

        /// <summary>
        /// Takes count units of unitlength bits from the low end and pushes each in as the new
        /// lowest unit, so the first unit taken ends up highest: 0x1234 with unit 8 and count 2
        /// gives 0x3412. Bits above unitlength*count are dropped, and applying the method twice
        /// restores any value that fits.
        /// </summary>
        protected ulong ReverseData(ulong value, int unitlength, int count)
        {
            ulong reversevalue = 0;

            for (var i = 0; i < count; i++)
            {
                reversevalue = (reversevalue << unitlength) + (value & ((1uL << unitlength) - 1));
                value >>= unitlength;
            }

            return reversevalue;
        }

        /// <summary>
        /// Places each decimal digit in its own nibble with the units digit lowest: 1234 gives
        /// 0x1234, and 0 gives 0 because the loop does not run.
        /// </summary>
        protected ulong ToBCD(ulong value)
        {
            ulong bcdvalue = 0;
            var digit = 0;

            while (value > 0)
            {
                bcdvalue += (value % 10) << digit;
                value /= 10;
                digit += 4;
            }

            return bcdvalue;
        }

        #endregion

        #region Split

        /// <summary>
        /// Expects text such as 'edo,1,24,1': one letter per part, most significant part first,
        /// then one length per letter. remainbits counts down as parts are taken, so after a part's
        /// length is subtracted it equals that part's lowest bit; lengths 1, 24 and 1 over 26 bits
        /// give lowest bits 25, 1 and 0.
        /// </summary>
        protected WiegandPart[] WiegandPartSplit(string splitformat)
        {
            // Split format
            var format = splitformat.Split(',');

            // Bits
            var bitsformat = format[0].ToArray<char>();
            var count = bitsformat.Length;

            // Format bits: the total width, the sum of all part lengths
            var totalbits = 0;
            for (var k = 1; k <= count; k++)
            {
                // There must be a length for every letter, or format[k] is out of range.
                totalbits += Convert.ToInt32(format[k]);
            }

            // Remain bits
            var remainbits = totalbits;

            // Parts
            var parts = new WiegandPart[count];

            // Split parts
            for (var j = 0; j < count; j++)
            {
                // Type
                var type = WiegandPartType.Bit0;
                // Letters not listed here, such as the 'L' that GetSplitString writes for unused
                // bits, keep the Bit0 type set above.
                switch (bitsformat[j])
                {
                    case '0':
                        type = WiegandPartType.Bit0;
                        break;

                    case 'd':
                        type = WiegandPartType.ID;
                        break;

                    case 'f':
                        type = WiegandPartType.FacilityCode;
                        break;

                    case 's':
                        type = WiegandPartType.SiteCode;
                        break;
                        
                    case 'i':
                        type = WiegandPartType.IssueNumber;
                        break;

                    case 'e':
                        type = WiegandPartType.EvenParity;
                        break;

                    case 'o':
                        type = WiegandPartType.OddParity;
                        break;

                    case 'c':
                        type = WiegandPartType.CheckSum;
                        break;

                    case 'r':
                        type = WiegandPartType.ID;
                        break;

                    case 'x':
                        type = WiegandPartType.XORbit;
                        break;

                    case 'B':
                        type = WiegandPartType.ID;
                        break;

                    case 'D':
                        type = WiegandPartType.ID;
                        break;

                    case 'E':
                        type = WiegandPartType.EvenParity;
                        break;

                    case 'F':
                        type = WiegandPartType.FacilityCode;
                        break;

                    case 'I':
                        type = WiegandPartType.IssueNumber;
                        break;

                    case 'O':
                        type = WiegandPartType.OddParity;
                        break;

                    case 'R':
                        type = WiegandPartType.ID;
                        break;

                    case 'S':
                        type = WiegandPartType.SiteCode;
                        break;

                    case 'X':
                        type = WiegandPartType.XORbit;
                        break;

                    case 'C':
                        type = WiegandPartType.CheckSum;
                        break;

                    case 'Z':
                        type = WiegandPartType.ID;
                        break;

                    case 'b':
                        type = WiegandPartType.ID;
                        break;
                }

                // Length
                var length = Convert.ToInt32(format[j + 1]);
                remainbits -= length;

                // Add part
                parts[j] = new WiegandPart(type, totalbits, this.wiegandcode, remainbits, length);

                // Convert split data
                if (bitsformat[j] == 'B')
                {
                    parts[j].data = this.ToBCD(parts[j].data);
                }
                else if (bitsformat[j] == 'R')
                {
                    // Default unit 8 bits
                    parts[j].data = this.ReverseData(parts[j].data, 8, length / 8);
                }
                else if (bitsformat[j] == 'Z')
                {
                    // Default unit 1 bit
                    parts[j].data = this.ReverseData(parts[j].data, 1, length);
                }
                else if (bitsformat[j] == 'b')
                {
                    // RBCD -> Reverse BCD
                    // Default unit 4 bits
                    parts[j].data = this.ReverseData(this.ToBCD(parts[j].data), 4, length / 4);
                }
                else if (bitsformat[j] == 'r')
                {
                    // Default unit 4 bit
                    parts[j].data = this.ReverseData(parts[j].data, 4, length / 4);
                }
            }

            return parts;
        }
        /// <summary>
        /// Counts how many bits of the merged layout fall in each kind. The ID letters d, D, r, R,
        /// Z, B and b all count as ID bits, e and o as parity, c as checksum, x as XOR, and '0' or
        /// any unknown letter as unused. The rule strings are copied into the new info's list as
        /// given, unsorted.
        /// </summary>
        public CustomWiegandFormatInfo GetInfo(string format, int bits, List<string> ruleStrings)
        {
            var bitid = 0;
            var bitfacilitycode = 0;
            var bitsitecode = 0;
            var bitissuenumber = 0;
            var bit0 = 0;
            var bitparity = 0;
            var bitchecksum = 0;
            var bitXOR = 0;

            var bitstype = this.GetBitsType(bits, ruleStrings);
            foreach (var type in bitstype)
            {
                switch (type)
                {
                    case '0':
                        bit0++;
                        break;
                    case 'b':
                        bitid++;
                        break;
                    case 'c':
                        bitchecksum++;
                        break;
                    case 'd':
                        bitid++;
                        break;
                    case 'e':
                        bitparity++;
                        break;
                    case 'f':
                        bitfacilitycode++;
                        break;
                    case 'i':
                        bitissuenumber++;
                        break;
                    case 'o':
                        bitparity++;
                        break;
                    case 'r':
                        bitid++;
                        break;
                    case 's':
                        bitsitecode++;
                        break;
                    case 'x':
                        bitXOR++;
                        break;
                    case 'B':
                        bitid++;
                        break;
                    case 'C':
                        bitchecksum++;
                        break;
                    case 'D':
                        bitid++;
                        break;
                    case 'E':
                        bitparity++;
                        break;
                    case 'F':
                        bitfacilitycode++;
                        break;
                    case 'I':
                        bitissuenumber++;
                        break;
                    case 'O':
                        bitparity++;
                        break;
                    case 'R':
                        bitid++;
                        break;
                    case 'S':
                        bitsitecode++;
                        break;
                    case 'X':
                        bitXOR++;
                        break;
                    case 'Z':
                        bitid++;
                        break;
                    default:
                        bit0++;
                        break;
                }
            }

            var cwformat = new CustomWiegandFormatInfo(format, bits, bitid, bitfacilitycode, bitsitecode, bitissuenumber, bit0, bitparity, bitchecksum, bitXOR);
            foreach (var rulestring in ruleStrings)
            {
                cwformat.rules.Add(rulestring);
            }
            return cwformat;
        }

        #endregion

        #region Rule

        /// <summary>
        /// Returns a sorted copy and leaves the caller's list unchanged. Rules are ordered by
        /// GetRuleType ascending (0 unknown, 1 parity, 2 check, 3 field) and, within one type, by
        /// GetModule descending. The bubble sort swaps only on a strict difference, so rules with
        /// equal keys keep their order.
        /// </summary>
        private List<string> SortRules(List<string> rules)
        {
            var sortedrules = new List<string>(rules);
            var ruletypes = new int[sortedrules.Count];
            var rulemodules = new ulong[sortedrules.Count];

            for (var i = 0; i < sortedrules.Count; i++)
            {
                ruletypes[i] = this.GetRuleType(sortedrules[i]);
                rulemodules[i] = this.GetModule(sortedrules[i]);
            }

            for (var i = 0; i < sortedrules.Count - 1; i++)
            {
                for (var j = 0; j < sortedrules.Count - i - 1; j++)
                {
                    if (ruletypes[j] > ruletypes[j + 1] || (ruletypes[j] == ruletypes[j + 1] && rulemodules[j] < rulemodules[j + 1]))
                    {
                        var temp = ruletypes[j];
                        ruletypes[j] = ruletypes[j + 1];
                        ruletypes[j + 1] = temp;
                        var moduletemp = rulemodules[j];
                        rulemodules[j] = rulemodules[j + 1];
                        rulemodules[j + 1] = moduletemp;
                        var ruletemp = sortedrules[j];
                        sortedrules[j] = sortedrules[j + 1];
                        sortedrules[j + 1] = ruletemp;
                    }
                }
            }

            return sortedrules;
        }

        /// <summary>
        /// Rejects a rule whose length without spaces differs from bits, and any rule with a 1 or a
        /// letter on a bit that an earlier rule in sorted order already gave a letter. Only letter
        /// cells are recorded, so 1 cells may overlap freely. A parity rule may cover the letters
        /// of fields and checks, which sort later and are encoded before it.
        /// </summary>
        public bool CheckRules(int bits, List<string> ruleStrings)
        {
            var rulestrings = this.SortRules(ruleStrings);
            var result = new char[bits];

            for (var i = 0; i < bits; i++)
            {
                result[i] = '0';
            }

            for (var i = 0; i < rulestrings.Count; i++)
            {
                var rule = rulestrings[i].Replace(" ", "");
                if (rule.Length != bits)
                {
                    return false;
                }

                var rulecells = rule.ToArray<char>();

                for (var j = 0; j < rulecells.Length; j++)
                {
                    if (result[j] != '0' && rule[j] != '0')
                    {
                        return false;
                    }

                    if (result[j] == '0' && rule[j] != '0' && rule[j] != '1')
                    {
                        result[j] = rule[j];
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns 'OK' when the rule without spaces has bits cells and matches one of the four
        /// shapes above, and one of two error texts otherwise. It does not test overlap with other
        /// rules; CheckRules does that.
        /// </summary>
        public string CheckRule(int bits, string ruleString)
        {
            var result = "OK";
            ruleString = ruleString.Replace(" ", "");

            if (ruleString.Length != bits)
            {
                result = "Coding length is not consistent.";
            }
            else if (this.regex1.IsMatch(ruleString))
            {
                result = "OK";
            }
            else if (this.regex2.IsMatch(ruleString))
            {
                result = "OK";
            }
            else if (this.regex3.IsMatch(ruleString))
            {
                result = "OK";
            }
            else if (this.regex4.IsMatch(ruleString))
            {
                result = "OK";
            }
            else
            {
                result = "Coding Error!";
            }

            return result;
        }

        /// <summary>
        /// Classifies a rule by the first pattern it matches: 1 parity, 2 byte or nibble check, 3
        /// field, 0 none. A rule of only 0s matches only regex4 and so has type 3.
        /// </summary>
        public int GetRuleType(string ruleString)
        {
            ruleString = ruleString.Replace(" ", "");

            if (this.regex1.IsMatch(ruleString))
            {
                return 1;
            }
            else if (this.regex2.IsMatch(ruleString))
            {
                return 2;
            }
            else if (this.regex3.IsMatch(ruleString))
            {
                return 2;
            }
            else if (this.regex4.IsMatch(ruleString))
            {
                return 3;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads the rule as a binary number, leftmost cell highest, counting 0 and the letters e,
        /// o, c and x as 0 and every other cell as 1. A parity rule's value is therefore the bits
        /// it covers and a field rule's value the bits of its field: '0dd0' gives 6 and '1e11'
        /// gives 11.
        /// </summary>
        public ulong GetModule(string rule)
        {
            rule = rule.Replace(" ", "");
            rule = rule.ToLower();
            rule = rule.Replace("e", "0");
            rule = rule.Replace("o", "0");
            rule = rule.Replace("c", "0");
            rule = rule.Replace("x", "0");

            ulong module = 0;
            var cells = rule.ToArray<char>();

            foreach (var cell in cells)
            {
                if (cell == '0')
                {
                    module *= 2;
                }
                else
                {
                    module = module * 2 + 1;
                }
            }

            return module;
        }

        /// <summary>
        /// Runs the sorted rules from last to first: fields are placed before checksums and XORs,
        /// and those before parity, so every check sees the bits it covers already set. Within one
        /// type, the rule with the smaller module value is encoded first.
        /// </summary>
        protected void EncodeRule(List<string> ruleStrings)
        {
            var rulestrings = this.SortRules(ruleStrings);

            for (var i = rulestrings.Count - 1; i >= 0; i--)
            {
                this.EncodeRule(rulestrings[i]);
            }
        }

        /// <summary>
        /// Runs the rules in sorted order, so parity is tested, then checks, then fields are read,
        /// and returns false at the first rule that fails, leaving later fields unread.
        /// </summary>
        protected bool DecodeRule(List<string> ruleStrings)
        {
            var rulestrings = this.SortRules(ruleStrings);

            for (var i = 0; i < rulestrings.Count; i++)
            {
                if (!this.DecodeRule(rulestrings[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// One scan gathers module, the 1 cells as a mask; length, the count of letter cells of any
        /// kind; lowestbit, the rightmost letter's bit; and lastcell, that rightmost letter, which
        /// alone chooses the action.
        /// </summary>
        protected void EncodeRule(string ruleString)
        {
            ruleString = ruleString.Replace(" ", "");
            var bits = ruleString.Length;
            var lastcell = 'L';
            ulong module = 0;
            var firstPosition = 0;
            var lastPosition = 0;
            var lowestbit = 0;
            var length = 0;
            var cells = ruleString.ToArray<char>();

            // Position i from the left is bit bits-i-1. firstPosition is the highest '1' bit,
            // lastPosition the lowest.
            for (var i = 0; i < bits; i++)
            {
                if (cells[i] == '1')
                {
                    module += 1uL << (bits - i - 1);
                    if (firstPosition == 0)
                    {
                        firstPosition = bits - i - 1;
                    }

                    lastPosition = bits - i - 1;
                }
                else if (cells[i] != '0')
                {
                    lastcell = cells[i];
                    length++;
                    lowestbit = bits - i - 1;
                }
            }

            // A rule with no letter leaves lastcell at 'L', which no case matches, so the rule
            // adds nothing.
            switch (lastcell)
            {
                #region Normal

                case '0': // ignore
                    break;

                case 'd': // bit id (binary)
                    this.FillData(0, lowestbit);
                    break;

                case 'f': // bit facilitycode (binary)
                    this.FillData(1, lowestbit);
                    break;

                case 's': // bit sitecode (binary)
                    this.FillData(3, lowestbit);
                    break;

                case 'i': // bit issuenumber (binary)
                    this.FillData(2, lowestbit);
                    break;

                case 'e': // bit parity (Even)
                    this.AddEvenCheck(module, lowestbit);
                    break;

                case 'o': // bit parity (Odd)
                    this.AddOddCheck(module, lowestbit);
                    break;

                // The 1 cells give the checked range: '111111110000cccc' has 1s on bits 15 to 8,
                // so the sum of (15-8+1)/4 = 2 nibbles from bit 8 goes into the 4 c bits at bit 0.
                case 'c': // bit checksum (half bytes)
                    this.AddCheckSum(lastPosition, true, (firstPosition - lastPosition + 1) / 4, lowestbit, length);
                    break;

                case 'r': // bit id (reversed 4-bit units)
                    this.FillReverseData(0, lowestbit, 4, length / 4);
                    break;

                case 'x': // bit XOR
                    this.AddCheckXor(lastPosition, true, (firstPosition - lastPosition + 1) / 4, lowestbit, length);
                    break;

                #endregion

                #region Reverse

                case 'B': // bit id (BCD)
                    // Each 4 cells hold one digit, so a 16-cell B field stores the lowest four
                    // decimal digits of the ID.
                    this.FillBCD(0, lowestbit, length / 4);
                    break;

                case 'D': // bit id (binary)
                    this.FillData(0, lowestbit);
                    break;

                case 'E': // bit parity (Even)
                    this.AddEvenCheck(module, lowestbit);
                    break;

                case 'F': // bit facilitycode (binary)
                    this.FillData(1, lowestbit);
                    break;

                case 'I': // bit issuenumber (binary)
                    this.FillData(2, lowestbit);
                    break;

                case 'O': // bit parity (Odd)
                    this.AddOddCheck(module, lowestbit);
                    break;

                case 'R': // bit id (reversed binary)
                    // Reverses the byte order of the ID over length/8 bytes; a 16-cell field holds
                    // ID 0x1234 as 0x3412.
                    this.FillReverseData(0, lowestbit, 8, length / 8);
                    break;

                case 'S': // bit sitecode (binary)
                    this.FillData(3, lowestbit);
                    break;

                case 'C': // bit checksum (bytes)
                    this.AddCheckSum(lastPosition, false, (firstPosition - lastPosition + 1) / 8, lowestbit, length);
                    break;

                case 'X': // bit XOR
                    this.AddCheckXor(lastPosition, false, (firstPosition - lastPosition + 1) / 8, lowestbit, length);
                    break;

                case 'Z': // (reverse) bit
                    // Reverses the ID bit by bit over the field; ID 0b0001 in a 4-cell field is
                    // stored as 0b1000.
                    this.FillReverseData(0, lowestbit, 1, length);
                    break;

                #endregion

                #region Reverse() func

                case 'b': // bit id (reversed BCD)
                    this.FillReverseBCD(0, lowestbit, length / 4);
                    break;

                #endregion
                default:
                    break;
            }
        }

        /// <summary>
        /// Uses the same scan as EncodeRule. Field letters copy bits into data and return true,
        /// while parity and check letters return whether the stored bits match. A rule with no
        /// letter or an unknown letter returns false, which makes Decode fail.
        /// </summary>
        protected bool DecodeRule(string ruleString)
        {
            ruleString = ruleString.Replace(" ", "");
            var bits = ruleString.Length;
            var lastcell = 'L';
            ulong module = 0;
            var firstPosition = 0;
            var lastPosition = 0;
            var lowestbit = 0;
            var length = 0;
            var cells = ruleString.ToArray<char>();

            for (var i = 0; i < bits; i++)
            {
                if (cells[i] == '1')
                {
                    module += 1uL << (bits - i - 1);
                    if (firstPosition == 0)
                    {
                        firstPosition = bits - i - 1;
                    }

                    lastPosition = bits - i - 1;
                }
                else if (cells[i] != '0')
                {
                    lastcell = cells[i];
                    length++;
                    lowestbit = bits - i - 1;
                }
            }

            switch (lastcell)
            {
                #region Normal

                case '0': // ignore
                    break;

                case 'd': // bit id (binary)
                    this.Select(0, lowestbit, length);
                    break;

                case 'f': // bit facilitycode (binary)
                    this.Select(1, lowestbit, length);
                    break;

                case 's': // bit sitecode (binary)
                    this.Select(3, lowestbit, length);
                    break;

                case 'i': // bit issuenumber (binary)
                    this.Select(2, lowestbit, length);
                    break;

                case 'e': // bit parity (Even)
                    return this.CheckEven(module, lowestbit);

                case 'o': // bit parity (Odd)
                    return this.CheckOdd(module, lowestbit);

                case 'c': // bit checksum (half bytes)
                    // Uses the same range as the encode side, so a rule encoded and decoded with
                    // the same string compares like with like.
                    return this.CheckSum(lastPosition, true, (firstPosition - lastPosition + 1) / 4, lowestbit, length);

                case 'r': // bit id (reversed binary)
                    this.ReverseSelect(0, lowestbit, 4, length / 4);
                    break;

                case 'x': // bit XOR
                    return this.CheckXor(lastPosition, true, (firstPosition - lastPosition + 1) / 4, lowestbit, length);

                #endregion

                #region Reverse

                case 'B': // bit id (BCD)
                    // With 16 cells, four digits are read: field bits 0x1234 give ID 1234.
                    this.BCDselect(0, lowestbit, length / 4);
                    break;

                case 'D': // bit id (binary)
                    this.Select(0, lowestbit, length);
                    break;

                case 'E': // bit parity (Even)
                    return this.CheckEven(module, lowestbit);

                case 'F': // bit facilitycode (binary)
                    this.Select(1, lowestbit, length);
                    break;

                case 'I': // bit issuenumber (binary)
                    this.Select(2, lowestbit, length);
                    break;

                case 'O': // bit parity (Odd)
                    return this.CheckOdd(module, lowestbit);

                case 'R': // bit id (reversed binary)
                    this.ReverseSelect(0, lowestbit, 8, length / 8);
                    break;

                case 'S': // bit sitecode (binary)
                    this.Select(3, lowestbit, length);
                    break;

                case 'C': // bit checksum (bytes)
                    return this.CheckSum(lastPosition, false, (firstPosition - lastPosition + 1) / 8, lowestbit, length);

                case 'X': // bit XOR
                    return this.CheckXor(lastPosition, false, (firstPosition - lastPosition + 1) / 8, lowestbit, length);

                case 'Z': // (reverse) bit
                    this.ReverseSelect(0, lowestbit, 1, length);
                    break;

                #endregion

                #region Reverse() func

                case 'b': // bit id (reversed BCD)
                    // Inverts FillReverseBCD: field bits 0x4321 in a 16-cell b field give ID 1234.
                    this.ReverseBCDselect(0, lowestbit, length / 4);
                    break;

                #endregion
                default:
                    return false;
            }

            return true;
        }

        #endregion

        #region Funcs

        /// <summary>
        /// Run-length encodes the merged layout from the highest bit down: layout 'eddddo' gives
        /// 'edo,1,4,1'. Zeros become 'L' before the lengths are appended, so digits such as the 0
        /// in 10 are left alone. bits must be at least 1, because bitstype[0] is read first.
        /// </summary>
        protected string GetSplitString(int bits, List<string> ruleStrings)
        {
            var bitstype = this.GetBitsType(bits, ruleStrings);
            var format = string.Empty;
            var numbers = string.Empty;
            var c = bitstype[0];
            var l = 1;

            for (var i = 1; i < bits; i++)
            {
                if (bitstype[i] == c)
                {
                    l++;
                }
                else
                {
                    format += c;
                    numbers = numbers + "," + l;
                    c = bitstype[i];
                    l = 1;
                }
            }

            format += c;
            numbers = numbers + "," + l;
            format = format.Replace("0", "L");

            return format + numbers;
        }

        /// <summary>
        /// wiegandcode must be set before WiegandPartSplit runs, because each part is built from
        /// it; this also replaces any word left by an earlier Encode or Decode.
        /// </summary>
        public WiegandPart[] Split(int bits, List<string> ruleStrings, ulong code)
        {
            this.wiegandcode = code;
            var splitformat = this.GetSplitString(bits, ruleStrings);
            return this.WiegandPartSplit(splitformat);
        }

        /// <summary>
        /// Each bit gets the first letter found for it in the rules as listed, not sorted, and 1
        /// and 0 cells leave it '0'. A rule shorter than bits leaves the remaining bits '0', and no
        /// rule may be longer than bits.
        /// </summary>
        protected char[] GetBitsType(int bits, List<string> ruleStrings)
        {
            var bitstype = new char[bits];
            for (var i = 0; i < bits; i++)
            {
                bitstype[i] = '0';
            }

            for (var i = 0; i < ruleStrings.Count; i++)
            {
                var rule = ruleStrings[i].Replace(" ", "");
                var rulecells = rule.ToArray<char>();

                for (var j = 0; j < rulecells.Length; j++)
                {
                    if (bitstype[j] == '0')
                    {
                        if (rule[j] != '0' && rule[j] != '1')
                        {
                            bitstype[j] = rule[j];
                        }
                    }
                }
            }

            return bitstype;
        }

        #endregion
    }
}
