/*
 * Checks that the main window starts with the expected format list, default layout, English texts,
 * icon, button image and COM-port prompt.
 */
using System.Windows.Forms;
using Xunit;

namespace Wiegand_Monitor.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowComesUpWithLayoutsTextsArtAndPortPrompt()
        {
            using (frmMain main = Ui.StartMain())
            {
                ComboBox box = Ui.Get<ComboBox>(main, "cbbWiegand");
                // 17 built-in layouts and no custom formats, since the working folder is new and
                // holds no wiegand.rul.
                Assert.Equal(17, box.Items.Count);
                Assert.Equal("26A - Wiegand 26-Bit", box.SelectedItem);
                Assert.Equal("Wiegand Monitor", main.Text);
                Assert.Equal("Select wiegand format", Ui.Get<Label>(main, "label1").Text);
                Assert.Equal("Format Define", Ui.Get<TabPage>(main, "tabPage2").Text);
                Assert.Equal("COM port", Ui.Get<ToolStripMenuItem>(main, "MenuCOM").Text);
                Assert.Equal("Card number", Ui.Get<DataGridViewColumn>(main, "Column4").HeaderText);
                Assert.Equal("Clear", Ui.Get<ContextMenuStrip>(main, "MenuData").Items[1].Text);
                // No port is open at start, so the status bar asks for one.
                Assert.Equal("Please select a COM port", Ui.Get<ToolStripStatusLabel>(main, "toolStripStatusLabel1").Text);
                Assert.NotNull(main.Icon);
                Assert.NotNull(Ui.Get<Button>(main, "btnDelete").Image);
            }
        }
    }
}
