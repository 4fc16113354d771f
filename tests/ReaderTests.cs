/*
 * Tests reading cards from a serial port backed by a pseudo-terminal. ClassReaderTests calls
 * ClassReader.ReadCard directly on frames written to the master end. ReadingTests lists the slave
 * as /dev/ttyUSB<n> and drives the whole main window: how a card is shown, kept in the grid and
 * logged, how the format switches to match the received layout, and how the port menu behaves.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Wiegand_Monitor.Tests
{
    public class ClassReaderTests : IDisposable
    {
        readonly Pty pty = new Pty();
        readonly SerialPort port;
        /// <summary>
        /// ReadCard updates these by ref across calls within one test; waiting reports how many
        /// frame bytes have arrived, 25 for a whole frame and 10 after a partial one.
        /// </summary>
        int bits, waiting;
        ulong data;

        public ClassReaderTests()
        {
            port = new SerialPort(pty.SlavePath);
            port.Open();
        }

        bool Read(byte[] bytes)
        {
            pty.Write(bytes);
            return ClassReader.ReadCard(port, ref bits, ref data, ref waiting);
        }

        [Fact]
        public void GoodFrameGivesBitCountAndBits()
        {
            // The top and bottom bits are set, so both ends of the 64 bits must survive the frame.
            Assert.True(Read(Pty.Frame(0x8000000000000001, 64)));
            Assert.Equal(64, bits);
            Assert.Equal(0x8000000000000001, data);
            Assert.Equal(25, waiting);
        }

        [Fact]
        public void BadFramesAreRefusedAndLeaveTheCardAlone()
        {
            byte[] header = Pty.Frame("11").Concat(new byte[] { 1, 2, 3 }).ToArray();
            // 0x54 stands where 0x55 belongs, followed by three stray bytes; the refusal also
            // empties the port buffer.
            header[3] = 0x54;
            Assert.False(Read(header));
            Assert.Equal(0, port.BytesToRead);

            byte[] checksum = Pty.Frame("11");
            // Byte 24 is the sum of bytes 4..23, so raising it by one breaks the frame.
            checksum[24]++;
            Assert.False(Read(checksum));

            // A 65-bit count is refused, and bits and data stay 0.
            Assert.False(Read(Pty.Frame(3, 65)));
            Assert.Equal(0, bits);
            Assert.Equal(0ul, data);

            byte[] frame = Pty.Frame("101");
            // The first 10 bytes alone are not a frame, so ReadCard returns false but keeps them;
            // the other 15 complete the frame as 3 bits of value 5.
            Assert.False(Read(frame.Take(10).ToArray()));
            Assert.Equal(10, waiting);
            Assert.True(Read(frame.Skip(10).ToArray()));
            Assert.Equal(3, bits);
            Assert.Equal(5ul, data);
        }

        public void Dispose()
        {
            port.Close();
            pty.Dispose();
        }
    }

    public class ReadingTests
    {
        const string Card26A = "10000110010000111000001111";    // facility 12, ID 34567

        static ToolStripMenuItem PortItem(frmMain main, string name)
        {
            return Ui.Get<ToolStripMenuItem>(main, "MenuCOM").DropDownItems.Cast<ToolStripMenuItem>().SingleOrDefault(i => i.Text == name);
        }

        [Fact]
        public void CardIsShownKeptInTheGridAndLoggedAndABadOneIsNot()
        {
            using (Pty pty = new Pty())
            {
                string name = pty.Link(70);
                using (frmMain main = Ui.StartMain())
                {
                    PortItem(main, name).PerformClick();
                    DataGridView grid = Ui.Get<DataGridView>(main, "dgvCard");
                    pty.Write(Pty.Frame(Card26A));
                    Ui.PumpUntil(() => grid.Rows.Count == 1);
                    Assert.Equal(new object[] { 26, "12,34567", Card26A }, new[] { 1, 2, 3 }.Select(i => grid.Rows[0].Cells[i].Value));
                    // The raw bits are shown split into the 26A parts: parity, facility, ID,
                    // parity.
                    Assert.Equal("1 00001100 1000011100000111 1", Ui.Get<RichTextBox>(main, "txtRowdata").Text);
                    Assert.Equal("34567", Ui.Get<TextBox>(main, "txtContents3").Text);
                    Assert.Equal("25 bytes received", Ui.Get<ToolStripStatusLabel>(main, "toolStripStatusLabel1").Text);
                    // The log is named by today's date and is searched for at any depth under the
                    // working folder.
                    string log = Directory.GetFiles(".", DateTime.Now.ToString("yyyy-MM-dd") + ".log", SearchOption.AllDirectories).Single();
                    Assert.EndsWith("    26    12,34567\t   " + Card26A, File.ReadAllText(log).TrimEnd());

                    // The last bit is now 0, so the odd parity over the last 13 bits fails; the
                    // grid keeps its one row and the bits are shown unsplit.
                    pty.Write(Pty.Frame("10000110010000111000001110"));
                    Ui.PumpUntil(() => Ui.Get<Label>(main, "lblErrorFormat").Visible);
                    Assert.Equal(1, grid.Rows.Count);
                    Assert.Equal("", Ui.Get<TextBox>(main, "txtContents3").Text);
                    Assert.Equal("10000110010000111000001110", Ui.Get<RichTextBox>(main, "txtRowdata").Text);
                    // comport is a static field of frmMain, so it is closed explicitly rather than
                    // left to the disposed form.
                    frmMain.comport.Close();
                }
            }
        }

        [Fact]
        public void FramesOfOtherLayoutsSwitchTheFormatBox()
        {
            using (Pty pty = new Pty())
            {
                string name = pty.Link(71);
                using (frmMain main = Ui.StartMain())
                {
                    ClassUnit.customwiegandlist.Add(new CustomWiegand().GetInfo("Parity 12", 12,
                        new[] { "E11111000000", "0DDDDDDDDDD0", "000000 11111O" }.ToList()));
                    TabControl tabs = Ui.Get<TabControl>(main, "tabControl1");
                    // Switching tabs away and back lets the format box offer the format added
                    // after start-up.
                    tabs.SelectedIndex = 1;
                    tabs.SelectedIndex = 0;
                    PortItem(main, name).PerformClick();
                    ComboBox box = Ui.Get<ComboBox>(main, "cbbWiegand");
                    DataGridView grid = Ui.Get<DataGridView>(main, "dgvCard");

                    // ID 0x01020304 with its byte sum 0x0A, in the 40A layout; 0x01020304 is
                    // 16909060.
                    pty.Write(Pty.Frame((0x01020304ul << 8) | 0x0A, 40));
                    Ui.PumpUntil(() => grid.Rows.Count == 1);
                    Assert.Equal("40A - Wiegand 40-Bit", box.Text);
                    Assert.Equal("16909060", grid.Rows[0].Cells[2].Value);

                    pty.Write(Pty.Frame("101000000001"));     // ID 256 under even and odd parity
                    Ui.PumpUntil(() => grid.Rows.Count == 2);
                    // E with bits 1..5 (01000) holds two 1s and O with bits 6..10 (00000) holds
                    // one, while bits 1..10 read 0100000000, which is 256.
                    Assert.Equal("Parity 12", box.Text);
                    Assert.True(ClassUnit.iscustomwiegand);
                    Assert.Equal("256", grid.Rows[0].Cells[2].Value);
                    Assert.Equal("Odd parity", Ui.Get<Label>(main, "lblDecimal3").Text);
                    frmMain.comport.Close();
                }
            }
        }

        [Fact]
        public void PortMenuSelectsDeselectsAndDropsAVanishedPort()
        {
            using (Pty pty = new Pty())
            {
                string name = pty.Link(72);
                using (frmMain main = Ui.StartMain())
                {
                    ToolStripStatusLabel status = Ui.Get<ToolStripStatusLabel>(main, "toolStripStatusLabel1");
                    // Clicking a port opens and ticks it and clears the status prompt; clicking it
                    // again closes it and the prompt returns.
                    PortItem(main, name).PerformClick();
                    Assert.True(PortItem(main, name).Checked);
                    Assert.Equal("", status.Text);
                    PortItem(main, name).PerformClick();
                    Assert.False(PortItem(main, name).Checked);
                    Ui.PumpUntil(() => status.Text == "Please select a COM port");

                    PortItem(main, name).PerformClick();
                    // Unplugging removes the link and closes the master, after which the item
                    // leaves the menu.
                    pty.Unplug();
                    Ui.PumpUntil(() => PortItem(main, name) == null);
                    Assert.Equal("Please select a COM port", status.Text);
                    frmMain.comport.Close();
                }
            }
        }
    }
}
