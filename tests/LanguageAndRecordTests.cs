/*
 * Checks the behaviour outside card reading: the interface language chosen from the menu, how it
 * is saved in language.ini and restored at the next start, writing and clearing the card grid, the
 * hidden hex switch, and the About dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Wiegand_Monitor.Tests
{
    public class LanguageAndRecordTests
    {
        [Fact]
        public void ChineseIsChosenSavedAndBackAtTheNextStartUntilEnglishIsChosen()
        {
            frmMain main = Ui.StartMain();
            Ui.Get<ToolStripMenuItem>(main, "MenuZH_CHS").PerformClick();
            Assert.Equal("选择韦根格式", Ui.Get<Label>(main, "label1").Text);
            Assert.Equal("串口", Ui.Get<ToolStripMenuItem>(main, "MenuCOM").Text);
            Assert.Equal("请选择串口", Ui.Get<ToolStripStatusLabel>(main, "toolStripStatusLabel1").Text);
            // language.ini is searched for at any depth under the working folder and must hold
            // only the culture name.
            Assert.Equal("zh-CHS", File.ReadAllText(Directory.GetFiles(".", "language.ini", SearchOption.AllDirectories).Single()).Trim());
            main.Dispose();

            // The thread asks for English, yet the restarted window comes up in the saved Chinese,
            // so the file takes precedence over the thread's UI culture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("en");
            using (main = Ui.StartMain(false))
            {
                Assert.Equal("韦根监视器", main.Text);
                using (frmCustomWiegandSetting dialog = new frmCustomWiegandSetting())
                {
                    dialog.Show();
                    Assert.Equal("自定义韦根格式设置", dialog.Text);
                }
                Ui.Get<ToolStripMenuItem>(main, "MenuZH_CHT").PerformClick();
                Assert.Equal("選擇韋根格式", Ui.Get<Label>(main, "label1").Text);
                // Choosing English restores the English texts, grid column headers included.
                Ui.Get<ToolStripMenuItem>(main, "MenuEN").PerformClick();
                Assert.Equal("Select wiegand format", Ui.Get<Label>(main, "label1").Text);
                Assert.Equal("Card number", Ui.Get<DataGridViewColumn>(main, "Column4").HeaderText);
            }
        }

        [Fact]
        public void SaveWritesTheGridAsLogLinesAndClearEmptiesIt()
        {
            using (frmMain main = Ui.StartMain())
            {
                DataGridView grid = Ui.Get<DataGridView>(main, "dgvCard");
                // Each row is inserted at the top, so the 10:00:05 row ends up first.
                grid.Rows.Insert(0, "10:00:00", 26, "12,34567", "10000110010000111000001111", "2026-12-13 10:00:00");
                grid.Rows.Insert(0, "10:00:05", 40, "16909060", "0000000100000010000000110000010000001010", "2026-12-13 10:00:05");
                Ui.Call(main, "SaveFile", "cards.txt");
                // Each line is the date, four spaces, the bit count, four spaces, the card number,
                // a tab, three spaces and the bits, in grid order; the time column is not written.
                Assert.Equal(new[] { "2026-12-13 10:00:05    40    16909060\t   0000000100000010000000110000010000001010",
                                     "2026-12-13 10:00:00    26    12,34567\t   10000110010000111000001111" }, File.ReadAllLines("cards.txt"));
                // Item 1 of the grid's context menu is Clear.
                Ui.Get<ContextMenuStrip>(main, "MenuData").Items[1].PerformClick();
                Assert.Equal(0, grid.Rows.Count);
            }
        }

        [Fact]
        public void TypingBenShowsTheHexSwitchAndTypingItAgainHidesIt()
        {
            using (frmMain main = Ui.StartMain())
            {
                // These stand for a good 26-bit read of facility 12 and ID 34567, set directly
                // instead of arriving through the port.
                ClassUnit.numberofbitreceive = 26;
                ClassUnit.wiegandcode = 0x2190E0F;
                main.GetType().GetField("bWiegandCorrect", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(main, true);
                Button hex = Ui.Get<Button>(main, "button1");
                TextBox id = Ui.Get<TextBox>(main, "txtContents3");
                // Sends each character as a key press to the form itself, not to a control.
                Action<string> type = keys => { foreach (char c in keys) Ui.Raise(main, "OnKeyPress", new KeyPressEventArgs(c)); };

                type("ben");
                Assert.True(hex.Visible);
                hex.PerformClick();
                // 34567 in hex is 8707.
                Assert.Equal("8707", id.Text);
                Assert.Equal("Data value (Hex)", Ui.Get<Label>(main, "label13").Text);
                type("ben");
                Assert.False(hex.Visible);
                Assert.Equal("34567", id.Text);
                Assert.Equal("Data value (Decimal)", Ui.Get<Label>(main, "label13").Text);
            }
        }

        [Fact]
        public void AboutShowsTheTitleAndVersion()
        {
            using (frmMain main = Ui.StartMain())
            {
                string shown = null;
                Ui.WhenShown(f => f is frmAbout, f =>
                {
                    shown = string.Join("|", f.Controls.OfType<Label>().Select(l => l.Text).OrderBy(t => t));
                    Ui.Get<Button>(f, "btnOK").PerformClick();
                });
                Ui.Get<ToolStripMenuItem>(main, "MenuAbout").PerformClick();
                // The labels are sorted before joining, so their order on the form does not
                // matter.
                Assert.Equal("V2.2.2|Wiegand Monitor", shown);
            }
        }
    }
}
