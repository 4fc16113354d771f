/*
 * Runs a dialog that adds or edits a custom Wiegand format: a description, a bit count and a list
 * of rule strings. On load it reads the mode and the selected index from ClassUnit, enables the
 * controls to match, and fills the fields from the selected entry. OK checks that the description
 * is unique across the built-in and custom lists, removes blank rule rows, and checks each rule
 * and then the whole set through CustomWiegand. It then writes the result into
 * ClassUnit.customwiegandlist and closes with DialogResult.OK. A help window opens on demand and
 * is closed together with this dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Wiegand_Monitor{
    public class frmCustomWiegandSetting : Form{
        private Label label1;
        private TextBox txtDescript;
        private Label label2;
        private NumericUpDown nudBits;
        private Label label3;
        private DataGridView dgvRules;
        private Button btnOK;
        private Button btnCancel;
        private Label label4;
        private DataGridViewTextBoxColumn Column1;
        private Label label5;
        private IContainer components;
        
        private CustomWiegand cWiegand = new CustomWiegand();
        public ComponentResourceManager resource = new ComponentResourceManager(typeof(frmCustomWiegandSetting));
        /// <summary>
        /// bits is read from nudBits only when OK is pressed, and CheckDataGridRow reads it
        /// afterwards; Estate keeps the last mode accepted by SetState.
        /// </summary>
        private int bits=0, Estate = 0;

        public frmCustomWiegandSetting(){
            InitializeComponent();
        }

        /// <summary>
        /// Mode 0 is read-only, mode 1 adds a new entry, and mode 2 edits the selected entry with
        /// the bit count locked. Any other value leaves Estate and the controls as they were.
        /// </summary>
        public void SetState(int state){
            switch (state){
                case 0: Estate = 0; txtDescript.Enabled = false; nudBits.Enabled = false; dgvRules.Enabled=false; break;
                case 1: Estate = 1; txtDescript.Enabled = true; nudBits.Enabled = true; dgvRules.Enabled = true; break;
                case 2: Estate = 2; txtDescript.Enabled = true; nudBits.Enabled = false; dgvRules.Enabled = true; break;
            }
        }

        private void frmCustomWiegandSetting_Load(object sender, EventArgs e){
            SetState(ClassUnit.frmCustomState);
            SetLanguage();
            // An index of -1 means nothing is selected, so the fields keep their designer
            // defaults: 1 bit, an empty description and no rules.
            if (ClassUnit.selectedCustomIndex != -1)
            {
                CustomWiegandFormatInfo x = ClassUnit.customwiegandlist[ClassUnit.selectedCustomIndex];
                nudBits.Value = x.totalbits;
                txtDescript.Text = x.format;
                foreach (string rule in x.rules) dgvRules.Rows.Add(rule);
            }
        }

        private void frmCustomWiegandSetting_Close(object sender, FormClosedEventArgs e){
            // Goes backwards because closing a form removes it from OpenForms, which would shift
            // the indexes still to be visited.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                if (Application.OpenForms[i].Name == "frmRulesHelp")
                    Application.OpenForms[i].Close();
        }

        private void txtDescript_Click(object sender, EventArgs e){
            label4.Visible = false;
        }

        private void btnOK_Click(object sender, EventArgs e){
            List<string> rulelist = new List<string>();
            string format = txtDescript.Text.Trim();
            if (format == ""){
                label4.Visible = true;
                label4.Text = resource.GetString("msgEnterWiegand");
                return;
            }

            // In mode 1 any matching description in either list counts as a duplicate. In mode 0
            // neither check runs, and the list is not changed further down.
            if (Estate == 1){
                for (int i = 0; i < ClassUnit.wiegandlist.Length; i++){
                    if (ClassUnit.wiegandlist[i].format == format){
                        label4.Visible = true;
                        label4.Text = resource.GetString("msgWiegandExists");
                        return;
                    }
                }
                for (int i = 0; i < ClassUnit.customwiegandlist.Count; i++){
                    if (ClassUnit.customwiegandlist[i].format == format){
                        label4.Visible = true;
                        label4.Text = resource.GetString("msgWiegandExists");
                        return;
                    }
                }
            }else if (Estate == 2){
                for (int i = 0; i < ClassUnit.wiegandlist.Length; i++){
                    if (ClassUnit.wiegandlist[i].format == format){
                        label4.Visible = true;
                        label4.Text = resource.GetString("msgWiegandExists");
                        return;
                    }
                }
                for (int i = 0; i < ClassUnit.customwiegandlist.Count; i++){
                    // Skipping the selected index lets an edited entry keep its own description
                    // without being reported as a duplicate.
                    if (ClassUnit.customwiegandlist[i].format == format && i != ClassUnit.selectedCustomIndex){
                        label4.Visible = true;
                        label4.Text = resource.GetString("msgWiegandExists");
                        return;
                    }
                }
            }

            bits = (int)nudBits.Value;

            bool isvalid = true;
            // Starts at Count-2 to skip the grid's trailing new-row placeholder, and goes
            // backwards so RemoveAt does not shift rows not yet visited. For example, with three
            // rules plus the placeholder, Count is 4 and rows 2, 1 and 0 are checked.
            for (int i=dgvRules.Rows.Count-2;i>=0;--i){
                if (dgvRules.Rows[i].Cells[0].Value == null || dgvRules.Rows[i].Cells[0].Value.ToString().Trim() == "")
                    dgvRules.Rows.RemoveAt(i);
            }

            Application.DoEvents();

            // Each row is checked even after one fails, so every invalid rule turns red, not only
            // the first. Blank rows were removed above, so Value is not null here.
            for (int i = 0; i < dgvRules.Rows.Count - 1;i++){
                rulelist.Add(dgvRules.Rows[i].Cells[0].Value.ToString());
                isvalid = CheckDataGridRow(i) ? isvalid : false;
            }
            if (!isvalid) return;

            // Once every rule passes on its own, CheckRules judges the whole set against the bit
            // count. The list is changed only if this passes.
            if (cWiegand.CheckRules(bits, rulelist)){
                if (Estate == 1) ClassUnit.customwiegandlist.Add(cWiegand.GetInfo(format, bits, rulelist));
                else if (Estate == 2) ClassUnit.customwiegandlist[ClassUnit.selectedCustomIndex] = cWiegand.GetInfo(format, bits, rulelist);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
                MessageBox.Show(resource.GetString("msgRulesError"));
        }

        /// <summary>
        /// Resets the red or blue mark left by the last check and starts editing without selecting
        /// the cell's text.
        /// </summary>
        private void dgvRules_Click(object sender, DataGridViewCellEventArgs e){
            dgvRules.Rows[e.RowIndex].Cells[0].Style.ForeColor = Color.Black;
            dgvRules.BeginEdit(false);
        }

        private void btnCancel_Click(object sender, EventArgs e){
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private bool CheckDataGridRow(int RowIndex){
            string str = dgvRules.Rows[RowIndex].Cells[0].Value.ToString();
            // CheckRule signals a valid rule by returning the string "OK"; any other result
            // colours the row red.
            if (cWiegand.CheckRule(bits, str) != "OK"){
                dgvRules.Rows[RowIndex].Cells[0].Style.ForeColor = Color.Red;
                return false;
            }else{
                dgvRules.Rows[RowIndex].Cells[0].Style.ForeColor = Color.Blue;
                return true;
            }
        }

        private void SetLanguage(){
            // Each control's Name doubles as the resource key for its localised text.
            foreach (Control x in new Control[] { this, label1, label2, label3, label5, btnOK, btnCancel })
                x.Text = resource.GetString(x.Name);
        }

        private void label5_Click(object sender, EventArgs e)
        {
            // Brings an already open help window forward instead of opening a second one.
            foreach (Form f in Application.OpenForms)
                if (f.Name == "frmRulesHelp")
                {
                    f.Focus();
                    return;
                }
            new frmRulesHelp().Show();
        }

        protected override void Dispose(bool disposing){
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent(){
            label1 = new System.Windows.Forms.Label();
            txtDescript = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            nudBits = new System.Windows.Forms.NumericUpDown();
            label3 = new System.Windows.Forms.Label();
            dgvRules = new System.Windows.Forms.DataGridView();
            Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(nudBits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dgvRules)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(29, 82);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(64, 15);
            label1.TabIndex = 0;
            label1.Text = "Description";
            // 
            // txtDescript
            // 
            txtDescript.Location = new System.Drawing.Point(31, 101);
            txtDescript.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            txtDescript.Name = "txtDescript";
            txtDescript.Size = new System.Drawing.Size(532, 21);
            txtDescript.TabIndex = 1;
            txtDescript.Click += new System.EventHandler(txtDescript_Click);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(31, 24);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(80, 15);
            label2.TabIndex = 2;
            label2.Text = "Number of bits";
            // 
            // nudBits
            // 
            nudBits.Location = new System.Drawing.Point(31, 44);
            nudBits.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            nudBits.Maximum = new decimal(new int[] {
            64,
            0,
            0,
            0});
            nudBits.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            nudBits.Name = "nudBits";
            nudBits.Size = new System.Drawing.Size(80, 21);
            nudBits.TabIndex = 3;
            nudBits.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(31, 149);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(34, 15);
            label3.TabIndex = 4;
            label3.Text = "Rules";
            // 
            // dgvRules
            // 
            dgvRules.AllowUserToOrderColumns = true;
            dgvRules.AllowUserToResizeColumns = false;
            dgvRules.AllowUserToResizeRows = false;
            dgvRules.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            dgvRules.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvRules.ColumnHeadersVisible = false;
            dgvRules.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            Column1});
            dgvRules.Location = new System.Drawing.Point(31, 169);
            dgvRules.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            dgvRules.MultiSelect = false;
            dgvRules.Name = "dgvRules";
            dgvRules.RowHeadersVisible = false;
            dgvRules.RowTemplate.Height = 23;
            dgvRules.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            dgvRules.Size = new System.Drawing.Size(532, 188);
            dgvRules.TabIndex = 5;
            dgvRules.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvRules_Click);
            // 
            // Column1
            // 
            Column1.HeaderText = "rule";
            Column1.Name = "Column1";
            Column1.Width = 532;
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(98, 380);
            btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(87, 29);
            btnOK.TabIndex = 6;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(402, 380);
            btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(87, 29);
            btnCancel.TabIndex = 7;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.ForeColor = System.Drawing.Color.Red;
            label4.Location = new System.Drawing.Point(155, 82);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(13, 15);
            label4.TabIndex = 8;
            label4.Text = "*";
            label4.Visible = false;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Cursor = System.Windows.Forms.Cursors.Hand;
            label5.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label5.ForeColor = System.Drawing.Color.Blue;
            label5.Location = new System.Drawing.Point(518, 149);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(31, 15);
            label5.TabIndex = 9;
            label5.Text = "Help";
            label5.Click += new System.EventHandler(label5_Click);
            // 
            // frmCustomWiegandSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(588, 424);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dgvRules);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.nudBits);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDescript);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmCustomWiegandSetting";
            this.Text = "Custom Wiegand Format Setting";
            this.Load += new System.EventHandler(this.frmCustomWiegandSetting_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCustomWiegandSetting_Close);
            ((System.ComponentModel.ISupportInitialize)(nudBits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dgvRules)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
