/*
 * Shows the rule reference as read-only, vertically scrolling Courier New text, so the characters
 * of the example rules line up in columns.
 */
using System.Windows.Forms;

namespace Wiegand_Monitor{
    /// <summary>
    /// Explains the rule strings that frmCustomWiegandSetting accepts and CustomWiegand codes.
    /// frmCustomWiegandSetting finds and closes it by its Name.
    /// </summary>
    public class frmRulesHelp : Form{
        private TextBox txtHelp;

        public frmRulesHelp(){
            InitializeComponent();
        }

        private void InitializeComponent(){
            txtHelp = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtHelp
            // 
            txtHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            txtHelp.Multiline = true;
            txtHelp.Name = "txtHelp";
            txtHelp.ReadOnly = true;
            txtHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            txtHelp.TabIndex = 0;
            txtHelp.Text = string.Join("\r\n", new string[] {
                "One rule per row. Every rule is exactly as long as the number of bits; its first",
                "character is the first bit received (the highest bit), its last the last bit.",
                "Spaces are ignored. No two rules may use the same bit.",
                "",
                "0   a bit the rule does not use (bits no rule uses stay unused)",
                "",
                "Field rules: one run of one letter, the rest 0; one rule a field.",
                "d D   ID (binary)",
                "f F   facility code (binary)",
                "s S   site code (binary)",
                "i I   issue number (binary)",
                "B     ID in BCD, 4 bits a digit",
                "b     ID in reversed BCD (first digit in the lowest 4 bits)",
                "r     ID in reversed 4-bit units",
                "R     ID in reversed bytes",
                "Z     ID with its bits reversed",
                "",
                "Parity rules: one parity letter; 1 marks the bits the parity covers.",
                "e E   even parity",
                "o O   odd parity",
                "",
                "Check rules: a run of check letters; a run of 1 marks the bits checked.",
                "c     checksum of half bytes (1 in groups of 4)",
                "x     XOR of half bytes (1 in groups of 4)",
                "      after the 1s: up to 8 c or 4 x; before them: up to 4 c or 8 x",
                "C     checksum of bytes (1 in groups of 8, up to 8 letters)",
                "X     XOR of bytes (1 in groups of 8, up to 8 letters)",
                "",
                "Example, 26 bits (26A):",
                "E1111111111110000000000000",
                "0FFFFFFFF00000000000000000",
                "000000000DDDDDDDDDDDDDDDD0",
                "0000000000000111111111111O",
            });
            // 
            // frmRulesHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 520);
            this.Controls.Add(txtHelp);
            this.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "frmRulesHelp";
            this.Text = "Rules help";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
