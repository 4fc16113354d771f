/*
 * Drives the Format Define tab and frmCustomWiegandSetting as a user would. It creates, edits,
 * reloads and deletes a custom format through wiegand.rul, checks the dialog's message for each
 * kind of mistake, and checks that a rule file which does not parse is rejected and that only one
 * help window opens. Modal dialogs are answered through Ui.WhenShown, which must be armed before
 * the click that opens them.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Wiegand_Monitor.Tests
{
    public class FormatDefineTests
    {
        static readonly string[] Rules40A = { new string('D', 32) + "00000000", new string('1', 32) + "CCCCCCCC" };

        /// <summary>
        /// Appends the rules after any rows already in the grid, so calling it twice on one dialog
        /// stacks the rows.
        /// </summary>
        static void Fill(Form dialog, string description, int bits, params string[] rules)
        {
            Ui.Get<TextBox>(dialog, "txtDescript").Text = description;
            Ui.Get<NumericUpDown>(dialog, "nudBits").Value = bits;
            foreach (string rule in rules)
                Ui.Get<DataGridView>(dialog, "dgvRules").Rows.Add(rule);
        }

        [Fact]
        public void NewAndEditedFormatsAreSavedLoadedOfferedAndDeleted()
        {
            frmMain main = Ui.StartMain();
            // Index 1 is the Format Define tab, whose New, Edit and Delete buttons this test
            // presses.
            Ui.Get<TabControl>(main, "tabControl1").SelectedIndex = 1;
            // Armed before the click because btnNew shows the dialog modally, and the click does
            // not return until the dialog closes.
            Ui.WhenShown(f => f is frmCustomWiegandSetting, f => { Fill(f, "My 40", 40, Rules40A); Ui.Get<Button>(f, "btnOK").PerformClick(); });
            Ui.Get<Button>(main, "btnNew").PerformClick();
            Assert.Equal("My 40", ClassUnit.customwiegandlist.Single().format);
            Assert.Equal(Rules40A, ClassUnit.customwiegandlist[0].rules);
            // GetInfo's count for the 32 D characters of the first rule.
            Assert.Equal(32, ClassUnit.customwiegandlist[0].bitIDcode);
            DataGridView formats = Ui.Get<DataGridView>(main, "dgvFormat");
            Assert.Equal("My 40", formats.Rows[0].Cells[0].Value);

            formats.Rows[0].Selected = true;
            string loaded = null;
            Ui.WhenShown(f => f is frmCustomWiegandSetting, f =>
            {
                loaded = Ui.Get<TextBox>(f, "txtDescript").Text + "/" + Ui.Get<NumericUpDown>(f, "nudBits").Enabled;
                Ui.Get<TextBox>(f, "txtDescript").Text = "Our 40";
                Ui.Get<Button>(f, "btnOK").PerformClick();
            });
            Ui.Get<Button>(main, "btnEdit").PerformClick();
            // Editing shows the saved description and locks the bit count.
            Assert.Equal("My 40/False", loaded);
            Assert.Contains("Our 40", File.ReadAllText("wiegand.rul"));
            main.Dispose();

            // Same folder as before, so the new window must read the format back from wiegand.rul.
            main = Ui.StartMain(false);
            Ui.Get<TabControl>(main, "tabControl1").SelectedIndex = 1;
            Assert.Equal("Our 40", ClassUnit.customwiegandlist.Single().format);
            Assert.Equal(Rules40A, ClassUnit.customwiegandlist[0].rules);
            // The 17 built-in layouts plus the one custom format.
            Assert.Equal(18, Ui.Get<ComboBox>(main, "cbbWiegand").Items.Count);
            formats = Ui.Get<DataGridView>(main, "dgvFormat");
            formats.Rows[0].Selected = true;
            // Answers the deletion question with Yes.
            Ui.WhenShown(f => f.GetType().Name == "MessageBoxForm", f => f.DialogResult = DialogResult.Yes);
            Ui.Get<Button>(main, "btnDelete").PerformClick();
            Assert.Empty(ClassUnit.customwiegandlist);
            Assert.Equal(0, formats.Rows.Count);
            // The second line of wiegand.rul holds the number of saved formats.
            Assert.Equal("0", File.ReadAllLines("wiegand.rul")[1]);
            main.Dispose();
        }

        [Fact]
        public void DialogShowsEachMistakeAndKeepsTheList()
        {
            Ui.NewFolder();
            ClassUnit.customwiegandlist.Clear();
            ClassUnit.customwiegandlist.Add(new CustomWiegand().GetInfo("Mine", 8, new[] { "DDDDDDDD" }.ToList()));
            ClassUnit.selectedCustomIndex = -1;
            ClassUnit.frmCustomState = 1;
            using (frmCustomWiegandSetting dialog = new frmCustomWiegandSetting())
            {
                dialog.Show();
                Label message = Ui.Get<Label>(dialog, "label4");
                Button ok = Ui.Get<Button>(dialog, "btnOK");
                ok.PerformClick();
                Assert.Equal("Please enter a description.", message.Text);
                // Both a built-in name and an existing custom name count as taken.
                foreach (string taken in new[] { "26A - Wiegand 26-Bit", "Mine" })
                {
                    Fill(dialog, taken, 8);
                    ok.PerformClick();
                    Assert.Equal("This format already exists.", message.Text);
                }

                // The first rule has 7 characters; the second is valid.
                Fill(dialog, "New", 8, "DDDD000", "0000FFFF");
                ok.PerformClick();
                DataGridView rules = Ui.Get<DataGridView>(dialog, "dgvRules");
                // A bad row is coloured red and a good one blue.
                Assert.Equal(System.Drawing.Color.Red, rules.Rows[0].Cells[0].Style.ForeColor);
                Assert.Equal(System.Drawing.Color.Blue, rules.Rows[1].Cells[0].Style.ForeColor);

                // Both rules are now valid on their own but share bit 4, so only the whole set is
                // refused, by a message box; the dialog stays open and the list is unchanged.
                rules.Rows[0].Cells[0].Value = "DDDDD000";
                bool refused = false;
                Ui.WhenShown(f => f.GetType().Name == "MessageBoxForm", f => { refused = true; f.DialogResult = DialogResult.OK; });
                ok.PerformClick();
                Assert.True(refused);
                Assert.True(dialog.Visible);
                Assert.Equal("Mine", ClassUnit.customwiegandlist.Single().format);
            }
        }

        [Fact]
        public void RuleFileWithAWrongHeaderOrLineLeavesNoFormats()
        {
            // The first file has a foreign header. The second has a proper header but the word
            // zero among its comma-separated numbers. In both cases no format is kept.
            foreach (string text in new[] { "Some other file\n0\n", "Wiegand Monitor V2.2.2\n1\nX\n8,8,0,0,0,zero,0,0,0\n1\nDDDDDDDD\n" })
            {
                Ui.NewFolder();
                File.WriteAllText("wiegand.rul", text);
                using (frmMain main = Ui.StartMain(false))
                {
                    Assert.Empty(ClassUnit.customwiegandlist);
                    // Only the 17 built-in layouts remain.
                    Assert.Equal(17, Ui.Get<ComboBox>(main, "cbbWiegand").Items.Count);
                }
            }
        }

        [Fact]
        public void HelpOpensOnceAndClosesWithTheDialog()
        {
            ClassUnit.selectedCustomIndex = -1;
            ClassUnit.frmCustomState = 1;
            frmCustomWiegandSetting dialog = new frmCustomWiegandSetting();
            dialog.Show();
            Label help = Ui.Get<Label>(dialog, "label5");
            // Two clicks on the help label must still leave just one help window.
            Ui.Raise(help, "OnClick", System.EventArgs.Empty);
            Ui.Raise(help, "OnClick", System.EventArgs.Empty);
            // Lets the help form open before OpenForms is checked.
            Application.DoEvents();
            Assert.Single(Application.OpenForms.Cast<Form>(), f => f.Name == "frmRulesHelp");
            dialog.Close();
            Application.DoEvents();
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Name == "frmRulesHelp");
        }
    }
}
