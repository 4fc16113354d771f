/*
 * Checks that Encode, Decode and Split agree on a range of built-in Wiegand layouts, each fetched
 * by name through reflection. The first theory round-trips sample values, and where an expected
 * code is given it also checks the exact bits. The other tests cover three more cases: a single
 * flipped bit makes Decode fail and leave its outputs alone, Decode zeroes fields the layout
 * lacks, and out-of-range values or an unknown layout make Encode and Split throw.
 */
using System;
using System.Linq;
using Xunit;

namespace Wiegand_Monitor.Tests
{
    public class WiegandTests
    {
        /// <summary>
        /// Reads the public static field named "wiegand" plus the name, so "26A" reads wiegand26A.
        /// An unknown name makes GetField return null, and the test then fails with an exception.
        /// </summary>
        static WiegandFormatInfo Layout(string name)
        {
            return (WiegandFormatInfo)typeof(Wiegand).GetField("wiegand" + name).GetValue(null);
        }

        /// <summary>
        /// Gives the data of the one part of this type, or 0 when the layout has none. Single
        /// throws if the type appears twice.
        /// </summary>
        static ulong PartData(WiegandPart[] parts, WiegandPartType type)
        {
            return parts.Where(p => p.type == type).Select(p => p.data).DefaultIfEmpty(0ul).Single();
        }

        [Theory]
        [InlineData("26A", 34567ul, 12ul, 0ul, 0ul, 0x2190E0Ful)]                  // halves parity
        [InlineData("35A", 0xABCDEul, 0xABCul, 0ul, 0ul, 0ul)]                     // interleaved parity
        [InlineData("38A", 0xBEEFul, 0x2AAul, 2ul, 0x55ul, 0ul)]                   // three parities
        [InlineData("38B", 0xABCDEul, 0xFEDul, 5ul, 0ul, 0ul)]
        [InlineData("40A", 0x01020304ul, 0ul, 0ul, 0ul, 0x010203040Aul)]          // byte checksum
        [InlineData("37E", 0xDEADBEEFul, 0ul, 0ul, 0ul, 0ul)]                     // XOR
        [InlineData("40B", 0x1234ul, 0xABCDul, 0ul, 0ul, 0xABCD123440ul)]
        [InlineData("32B", 0x11223344ul, 0ul, 0ul, 0ul, 0x44332211ul)]            // reversed bytes
        [InlineData("34B", 0x12345678ul, 0ul, 0ul, 0ul, 0x10ECA8642ul)]           // reversed 4-bit units
        [InlineData("40C", 0x10000000005ul, 0ul, 0ul, 0ul, 0x10000000005ul)]      // 48 bits, decimal limited
        [InlineData("64A", 0xFEDCBA9876543210ul, 0ul, 0ul, 0ul, 0xFEDCBA9876543210ul)]
        public void EncodeDecodeAndSplitAgree(string name, ulong id, ulong facility, ulong issue, ulong site, ulong expected)
        {
            Wiegand w = new Wiegand();
            ulong code = w.Encode(Layout(name), id, facility, issue, site);
            // An expected of 0 means only the round trip is checked, not the exact code.
            if (expected != 0)
                Assert.Equal(expected, code);

            ulong i = 0, f = 0, n = 0, s = 0;
            Assert.True(new Wiegand().Decode(Layout(name), code, ref i, ref f, ref n, ref s));
            Assert.Equal(new[] { id, facility, issue, site }, new[] { i, f, n, s });

            WiegandPart[] parts = new Wiegand().Split(Layout(name), code);
            Assert.Equal(new[] { id, facility, issue, site },
                new[] { WiegandPartType.ID, WiegandPartType.FacilityCode, WiegandPartType.IssueNumber, WiegandPartType.SiteCode }.Select(t => PartData(parts, t)));
            // The part lengths must add up to totalbits, so every bit of the code, parity
            // included, lies in some part.
            Assert.Equal(Layout(name).totalbits, parts.Sum(p => p.length));
        }

        [Theory]
        [InlineData("26A", 1)]
        [InlineData("35A", 7)]
        [InlineData("38A", 20)]
        [InlineData("40A", 9)]
        [InlineData("37E", 5)]
        public void OneWrongBitFailsDecodeAndLeavesTheFields(string name, int bit)
        {
            // XOR with 1ul << bit flips only that one bit of an otherwise valid code.
            ulong code = new Wiegand().Encode(Layout(name), 1000, 100, 1, 1) ^ (1ul << bit);
            // The sentinel 7s show that a failed Decode writes none of its ref outputs.
            ulong i = 7, f = 7, n = 7, s = 7;
            Assert.False(new Wiegand().Decode(Layout(name), code, ref i, ref f, ref n, ref s));
            Assert.Equal(new[] { 7ul, 7ul, 7ul, 7ul }, new[] { i, f, n, s });
        }

        [Fact]
        public void DecodeGivesNoFieldLeftFromAnEarlierCall()
        {
            Wiegand w = new Wiegand();
            w.Encode(Layout("26A"), 34567, 12, 0, 0);
            // f, n and s start at 9, and the layout 32A fills only the ID, so Decode must set them
            // to 0.
            ulong i = 0, f = 9, n = 9, s = 9;
            Assert.True(w.Decode(Layout("32A"), 0x11223344, ref i, ref f, ref n, ref s));
            Assert.Equal(new[] { 0x11223344ul, 0ul, 0ul, 0ul }, new[] { i, f, n, s });
        }

        [Fact]
        public void EncodeRefusesValuesOutsideTheFieldsAndUnknownLayouts()
        {
            Wiegand w = new Wiegand();
            // Each call gives one value that the test expects not to fit its field, such as 65536
            // for the 26A ID.
            Assert.Throws<SystemException>(() => w.Encode(Layout("26A"), 65536, 0, 0, 0));
            Assert.Throws<SystemException>(() => w.Encode(Layout("26A"), 0, 256, 0, 0));
            Assert.Throws<SystemException>(() => w.Encode(Layout("38A"), 0, 0, 4, 0));
            Assert.Throws<SystemException>(() => w.Encode(Layout("38A"), 0, 0, 0, 128));
            Assert.Throws<SystemException>(() => w.Encode(Layout("40C"), 100000000000000, 0, 0, 0));
            // This format info matches no built-in layout, so both Encode and Split must throw
            // SystemException.
            WiegandFormatInfo unknown = new WiegandFormatInfo("99Z - none", 99, 0, 0, 0, 0, 0, 0, 0, 0);
            Assert.Throws<SystemException>(() => w.Encode(unknown, 0, 0, 0, 0));
            Assert.Throws<SystemException>(() => w.Split(unknown, 0));
        }
    }
}
