/*
 * Checks CustomWiegand against rule strings: which single rules CheckRule accepts, which rule sets
 * CheckRules refuses, the bit counts that GetInfo derives, and that Encode, Decode and Split agree
 * with the built-in layouts and with codes worked by hand. xUnit builds a new class instance for
 * each test, so cw starts fresh every time.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Wiegand_Monitor.Tests
{
    public class CustomWiegandTests
    {
        /// <summary>
        /// E covers the 12 bits after it and O the 12 before it, while F holds bits 1..8 and D bits
        /// 9..24, so every one of the 26 bits is used.
        /// </summary>
        static readonly List<string> Rules26A = new List<string> { "E1111111111110000000000000", "0FFFFFFFF00000000000000000", "000000000DDDDDDDDDDDDDDDD0", "0000000000000111111111111O" };
        /// <summary>
        /// 32 ID bits, then a byte checksum of those four ID bytes in the last 8 bits.
        /// </summary>
        static readonly List<string> Rules40A = new List<string> { new string('D', 32) + "00000000", new string('1', 32) + "CCCCCCCC" };
        readonly CustomWiegand cw = new CustomWiegand();

        [Fact]
        public void CheckRuleTakesEachFamilyAndRefusesTheRest()
        {
            Assert.Equal("Coding length is not consistent.", cw.CheckRule(8, "DDDD"));
            Assert.Equal("OK", cw.CheckRule(8, "1111 000E"));
            Assert.Equal("OK", cw.CheckRule(16, "11111111CCCCCCCC"));
            Assert.Equal("OK", cw.CheckRule(12, "xxxx11111111"));
            Assert.Equal("OK", cw.CheckRule(8, "00rrrr00"));
            // Refused because a field rule must be one unbroken run of its letter.
            Assert.Equal("Coding Error!", cw.CheckRule(8, "0D0D0D0D"));
            // Refused because byte checks need their 1s in groups of 8, and three 1s are not a
            // group of 8.
            Assert.Equal("Coding Error!", cw.CheckRule(8, "111CCCCC"));
        }

        [Fact]
        public void CheckRulesRefusesOverlapAndWrongLength()
        {
            Assert.True(cw.CheckRules(26, Rules26A));
            Assert.True(cw.CheckRules(40, Rules40A));
            // Bit 3 is claimed by both rules.
            Assert.False(cw.CheckRules(8, new List<string> { "DDDD0000", "000DDDD0" }));
            // The second rule has 7 characters for an 8-bit code.
            Assert.False(cw.CheckRules(8, new List<string> { "DDDD0000", "0000FFF" }));
        }

        [Fact]
        public void GetInfoCountsBitsByKind()
        {
            CustomWiegandFormatInfo info = cw.GetInfo("26", 26, Rules26A);
            Assert.Equal(new[] { 26, 16, 8, 0, 0, 0, 2, 0, 0 }, new[] { info.totalbits, info.bitIDcode, info.bitFacilitycode, info.bitSitecode, info.bitIssuenumber, info.bit0, info.bitParity, info.bitChecksum, info.bitXOR });
            // Here bit0 is 4, because 40 − 28 ID − 8 XOR = 4; the 1s over the first four bits only
            // mark coverage and do not count as using them.
            info = cw.GetInfo("40", 40, new List<string> { "0000" + new string('D', 28) + "00000000", new string('1', 32) + "XXXXXXXX" });
            Assert.Equal(new[] { 28, 4, 8 }, new[] { info.bitIDcode, info.bit0, info.bitXOR });
            Assert.Equal(2, info.rules.Count);
        }

        [Fact]
        public void RulesLikeBuiltInLayoutsCodeAsTheyDo()
        {
            foreach (var layout in new[] { new { rules = Rules26A, info = Wiegand.wiegand26A, id = 34567ul, fc = 12ul },
                                           new { rules = Rules40A, info = Wiegand.wiegand40A, id = 0x01020304ul, fc = 0ul },
                                           new { rules = new List<string> { new string('D', 64) }, info = Wiegand.wiegand64A, id = 0xFEDCBA9876543210ul, fc = 0ul } })
            {
                CustomWiegandFormatInfo custom = cw.GetInfo("custom", layout.info.totalbits, layout.rules);
                // The built-in code is the reference the custom layout must reproduce, and a fresh
                // CustomWiegand decodes it, so Decode relies on nothing that Encode left behind.
                ulong builtIn = new Wiegand().Encode(layout.info, layout.id, layout.fc, 0, 0);
                Assert.Equal(builtIn, cw.Encode(custom, layout.id, layout.fc, 0, 0));
                ulong id = 0, fc = 0, n = 0, s = 0;
                Assert.True(new CustomWiegand().Decode(custom, builtIn, ref id, ref fc, ref n, ref s));
                Assert.Equal(new[] { layout.id, layout.fc }, new[] { id, fc });
            }
        }

        [Fact]
        public void HalfByteXorCoversTheMarkedNibbles()
        {
            CustomWiegandFormatInfo custom = cw.GetInfo("x", 12, new List<string> { "xxxx11111111", "0000DDDDDDDD" });
            // ID 0x12 fills the low two nibbles, and 1 XOR 2 = 3 lands in the top nibble, which
            // gives 0x312.
            Assert.Equal(0x312ul, cw.Encode(custom, 0x12, 0, 0, 0));
            ulong id = 0, fc = 0, n = 0, s = 0;
            Assert.True(cw.Decode(custom, 0x312, ref id, ref fc, ref n, ref s));
            Assert.Equal(0x12ul, id);
        }

        [Fact]
        public void DecodeGivesNoFieldLeftFromAnEarlierEncode()
        {
            cw.Encode(cw.GetInfo("26", 26, Rules26A), 34567, 12, 0, 0);
            ulong id = 0, fc = 9, n = 9, s = 9;
            // fc, n and s start at 9 and come back as 0 because 40A has no such fields; 0x0A is
            // the byte sum 1+2+3+4 of the ID.
            Assert.True(cw.Decode(cw.GetInfo("40", 40, Rules40A), 0x010203040A, ref id, ref fc, ref n, ref s));
            Assert.Equal(new[] { 0x01020304ul, 0ul, 0ul, 0ul }, new[] { id, fc, n, s });
        }

        [Fact]
        public void AFailedCheckFailsDecodeAndKeepsTheFields()
        {
            CustomWiegandFormatInfo custom = cw.GetInfo("26", 26, Rules26A);
            ulong code = cw.Encode(custom, 34567, 12, 0, 0);
            ulong id = 9, fc = 9, n = 9, s = 9;
            // Flipping bit 1, the last ID bit, breaks the odd parity over bits 1..12, so Decode
            // fails and writes none of the refs.
            Assert.False(cw.Decode(custom, code ^ 2, ref id, ref fc, ref n, ref s));
            Assert.Equal(new[] { 9ul, 9ul }, new[] { id, fc });
        }

        [Fact]
        public void SplitCutsThePartsFromTheTop()
        {
            // 0x2190E0F reads 1, 00001100, 1000011100000111, 1: even parity, facility 12, ID 34567
            // (0x8707) and odd parity.
            WiegandPart[] parts = cw.Split(26, Rules26A, 0x2190E0F);
            Assert.Equal(new[] { WiegandPartType.EvenParity, WiegandPartType.FacilityCode, WiegandPartType.ID, WiegandPartType.OddParity }, parts.Select(p => p.type).ToArray());
            Assert.Equal(new[] { 1, 8, 16, 1 }, parts.Select(p => p.length));
            Assert.Equal(new ulong[] { 1, 12, 34567, 1 }, parts.Select(p => p.data));
            // 0x0C is 00001100, so the Z bits read 0011, which reversed gives 1100, that is 12;
            // the unused runs at both ends become Bit0 parts holding 0.
            parts = cw.Split(8, new List<string> { "00ZZZZ00" }, 0x0C);
            Assert.Equal(new[] { WiegandPartType.Bit0, WiegandPartType.ID, WiegandPartType.Bit0 }, parts.Select(p => p.type).ToArray());
            Assert.Equal(new ulong[] { 0, 12, 0 }, parts.Select(p => p.data));
        }
    }
}
