namespace Wiegand_Monitor
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbbWiegand = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.rdoHex = new System.Windows.Forms.RadioButton();
            this.lblDecimal7 = new System.Windows.Forms.Label();
            this.txtContents7 = new System.Windows.Forms.TextBox();
            this.rdoBinary = new System.Windows.Forms.RadioButton();
            this.txtLength7 = new System.Windows.Forms.TextBox();
            this.txtStart7 = new System.Windows.Forms.TextBox();
            this.lblDecimal6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtContents6 = new System.Windows.Forms.TextBox();
            this.txtLength6 = new System.Windows.Forms.TextBox();
            this.txtStart6 = new System.Windows.Forms.TextBox();
            this.lblDecimal5 = new System.Windows.Forms.Label();
            this.txtContents5 = new System.Windows.Forms.TextBox();
            this.txtLength5 = new System.Windows.Forms.TextBox();
            this.txtStart5 = new System.Windows.Forms.TextBox();
            this.lblErrorFormat = new System.Windows.Forms.Label();
            this.lblDecimal4 = new System.Windows.Forms.Label();
            this.lblDecimal3 = new System.Windows.Forms.Label();
            this.lblDecimal2 = new System.Windows.Forms.Label();
            this.lblDecimal1 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtContents4 = new System.Windows.Forms.TextBox();
            this.txtContents3 = new System.Windows.Forms.TextBox();
            this.txtContents2 = new System.Windows.Forms.TextBox();
            this.txtContents1 = new System.Windows.Forms.TextBox();
            this.txtLength4 = new System.Windows.Forms.TextBox();
            this.txtLength3 = new System.Windows.Forms.TextBox();
            this.txtLength2 = new System.Windows.Forms.TextBox();
            this.txtLength1 = new System.Windows.Forms.TextBox();
            this.txtStart4 = new System.Windows.Forms.TextBox();
            this.txtStart3 = new System.Windows.Forms.TextBox();
            this.txtStart2 = new System.Windows.Forms.TextBox();
            this.txtStart1 = new System.Windows.Forms.TextBox();
            this.txtRowdata = new System.Windows.Forms.RichTextBox();
            this.txtBitsreceive = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.dgvCard = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MenuData = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.dgvFormat = new System.Windows.Forms.DataGridView();
            this.ColFormat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.MenuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuOption = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuCOM = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuZH_CHS = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuZH_CHT = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuCS = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuNL = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEN = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuET = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFA = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFI = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFR = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuJA = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHE = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuIT = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEL = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuKO = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPT = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuRU = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSL = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuES = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSV = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuTR = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEN_US = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPL = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHU = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSR = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAR = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFR_CH = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCard)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFormat)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cbbWiegand);
            this.groupBox1.Location = new System.Drawing.Point(15, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(450, 56);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Settings";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select wiegand format";
            // 
            // cbbWiegand
            // 
            this.cbbWiegand.FormattingEnabled = true;
            this.cbbWiegand.Location = new System.Drawing.Point(154, 25);
            this.cbbWiegand.Name = "cbbWiegand";
            this.cbbWiegand.Size = new System.Drawing.Size(290, 20);
            this.cbbWiegand.TabIndex = 1;
            this.cbbWiegand.SelectedIndexChanged += new System.EventHandler(this.cbbWiegand_SelectedIndexChanged);
            this.cbbWiegand.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbbs_KeyPress);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.rdoHex);
            this.groupBox2.Controls.Add(this.lblDecimal7);
            this.groupBox2.Controls.Add(this.txtContents7);
            this.groupBox2.Controls.Add(this.rdoBinary);
            this.groupBox2.Controls.Add(this.txtLength7);
            this.groupBox2.Controls.Add(this.txtStart7);
            this.groupBox2.Controls.Add(this.lblDecimal6);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.txtContents6);
            this.groupBox2.Controls.Add(this.txtLength6);
            this.groupBox2.Controls.Add(this.txtStart6);
            this.groupBox2.Controls.Add(this.lblDecimal5);
            this.groupBox2.Controls.Add(this.txtContents5);
            this.groupBox2.Controls.Add(this.txtLength5);
            this.groupBox2.Controls.Add(this.txtStart5);
            this.groupBox2.Controls.Add(this.lblErrorFormat);
            this.groupBox2.Controls.Add(this.lblDecimal4);
            this.groupBox2.Controls.Add(this.lblDecimal3);
            this.groupBox2.Controls.Add(this.lblDecimal2);
            this.groupBox2.Controls.Add(this.lblDecimal1);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.txtContents4);
            this.groupBox2.Controls.Add(this.txtContents3);
            this.groupBox2.Controls.Add(this.txtContents2);
            this.groupBox2.Controls.Add(this.txtContents1);
            this.groupBox2.Controls.Add(this.txtLength4);
            this.groupBox2.Controls.Add(this.txtLength3);
            this.groupBox2.Controls.Add(this.txtLength2);
            this.groupBox2.Controls.Add(this.txtLength1);
            this.groupBox2.Controls.Add(this.txtStart4);
            this.groupBox2.Controls.Add(this.txtStart3);
            this.groupBox2.Controls.Add(this.txtStart2);
            this.groupBox2.Controls.Add(this.txtStart1);
            this.groupBox2.Controls.Add(this.txtRowdata);
            this.groupBox2.Controls.Add(this.txtBitsreceive);
            this.groupBox2.Location = new System.Drawing.Point(15, 68);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(450, 295);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Received data analysis";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(424, 17);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(20, 23);
            this.button1.TabIndex = 53;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // rdoHex
            // 
            this.rdoHex.AutoSize = true;
            this.rdoHex.Location = new System.Drawing.Point(343, 38);
            this.rdoHex.Name = "rdoHex";
            this.rdoHex.Size = new System.Drawing.Size(41, 16);
            this.rdoHex.TabIndex = 52;
            this.rdoHex.TabStop = true;
            this.rdoHex.Text = "Hex";
            this.rdoHex.UseVisualStyleBackColor = true;
            this.rdoHex.Click += new System.EventHandler(this.rdoDisplay_Click);
            // 
            // lblDecimal7
            // 
            this.lblDecimal7.AutoSize = true;
            this.lblDecimal7.ForeColor = System.Drawing.Color.Fuchsia;
            this.lblDecimal7.Location = new System.Drawing.Point(17, 273);
            this.lblDecimal7.Name = "lblDecimal7";
            this.lblDecimal7.Size = new System.Drawing.Size(11, 12);
            this.lblDecimal7.TabIndex = 47;
            this.lblDecimal7.Text = "*";
            // 
            // txtContents7
            // 
            this.txtContents7.Location = new System.Drawing.Point(300, 270);
            this.txtContents7.Name = "txtContents7";
            this.txtContents7.Size = new System.Drawing.Size(131, 21);
            this.txtContents7.TabIndex = 50;
            this.txtContents7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txts_KeyPress);
            // 
            // rdoBinary
            // 
            this.rdoBinary.AutoSize = true;
            this.rdoBinary.Location = new System.Drawing.Point(261, 38);
            this.rdoBinary.Name = "rdoBinary";
            this.rdoBinary.Size = new System.Drawing.Size(59, 16);
            this.rdoBinary.TabIndex = 51;
            this.rdoBinary.TabStop = true;
            this.rdoBinary.Text = "Binary";
            this.rdoBinary.UseVisualStyleBackColor = true;
            this.rdoBinary.Click += new System.EventHandler(this.rdoDisplay_Click);
            // 
            // txtLength7
            // 
            this.txtLength7.Location = new System.Drawing.Point(217, 270);
            this.txtLength7.Name = "txtLength7";
            this.txtLength7.Size = new System.Drawing.Size(57, 21);
            this.txtLength7.TabIndex = 49;
            this.txtLength7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txts_KeyPress);
            // 
            // txtStart7
            // 
            this.txtStart7.Location = new System.Drawing.Point(136, 270);
            this.txtStart7.Name = "txtStart7";
            this.txtStart7.Size = new System.Drawing.Size(57, 21);
            this.txtStart7.TabIndex = 48;
            this.txtStart7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txts_KeyPress);
            // 
            // lblDecimal6
            // 
            this.lblDecimal6.AutoSize = true;
            this.lblDecimal6.ForeColor = System.Drawing.Color.Fuchsia;
            this.lblDecimal6.Location = new System.Drawing.Point(17, 251);
            this.lblDecimal6.Name = "lblDecimal6";
            this.lblDecimal6.Size = new System.Drawing.Size(11, 12);
            this.lblDecimal6.TabIndex = 43;
            this.lblDecimal6.Text = "*";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(259, 22);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(149, 12);
            this.label8.TabIndex = 14;
            this.label8.Text = "Raw data display setting";
            // 
            // txtContents6
            // 
            this.txtContents6.Location = new System.Drawing.Point(300, 248);
            this.txtContents6.Name = "txtContents6";
            this.txtContents6.Size = new System.Drawing.Size(131, 21);
            this.txtContents6.TabIndex = 46;
            this.txtContents6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txts_KeyPress);
            // 
            // txtLength6
            // 
            this.txtLength6.Location = new System.Drawing.Point(217, 248);
            this.txtLength6.Name = "txtLength6";
            this.txtLength6.Size = new System.Drawing.Size(57, 21);
            this.txtLength6.TabIndex = 45;
            this.txtLength6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txts_KeyPress);
            // 
            // txtStart6
            // 
            this.txtStart6.Location = new System.Drawing.Point(136, 248);
            this.txtStart6.Name = "txtStart6";
            this.txtStart6.Size = new System.Drawing.Size(57, 21);
            this.txtStart6.TabIndex = 44;
            this.txtStart6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txts_KeyPress);
            // 
            // lblDecimal5
            // 
            this.lblDecimal5.AutoSize = true;
            this.lblDecimal5.ForeColor = System.Drawing.Color.Fuchsia;
            this.lblDecimal5.Location = new System.Drawing.Point(17, 229);
            this.lblDecimal5.Name = "lblDecimal5";
            this.lblDecimal5.Size = new System.Drawing.Size(11, 12);
            this.lblDecimal5.TabIndex = 39;
            this.lblDecimal5.Text = "*";
            // 
            // txtContents5
            // 
            this.txtContents5.Location = new System.Drawing.Point(300, 226);
            this.txtContents5.Name = "txtContents5";
            this.txtContents5.Size = new System.Drawing.Size(131, 21);
            this.txtContents5.TabIndex = 42;
            this.txtContents5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txts_KeyPress);
            // 
            // txtLength5
            // 
            this.txtLength5.Location = new System.Drawing.Point(217, 226);
            this.txtLength5.Name = "txtLength5";
            this.txtLength5.Size = new System.Drawing.Size(57, 21);
            this.txtLength5.TabIndex = 41;
            this.txtLength5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txts_KeyPress);
            // 
            // txtStart5
            // 
            this.txtStart5.Location = new System.Drawing.Point(136, 226);
            this.txtStart5.Name = "txtStart5";
            this.txtStart5.Size = new System.Drawing.Size(57, 21);
            this.txtStart5.TabIndex = 40;
            this.txtStart5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txts_KeyPress);
            // 
            // lblErrorFormat
            // 
            this.lblErrorFormat.AutoSize = true;
            this.lblErrorFormat.ForeColor = System.Drawing.Color.Red;
            this.lblErrorFormat.Location = new System.Drawing.Point(291, 69);
            this.lblErrorFormat.Name = "lblErrorFormat";
            this.lblErrorFormat.Size = new System.Drawing.Size(137, 12);
            this.lblErrorFormat.TabIndex = 17;
            this.lblErrorFormat.Text = "Unknown wiegand format";
            // 
            // lblDecimal4
            // 
            this.lblDecimal4.AutoSize = true;
            this.lblDecimal4.ForeColor = System.Drawing.Color.Fuchsia;
            this.lblDecimal4.Location = new System.Drawing.Point(17, 207);
            this.lblDecimal4.Name = "lblDecimal4";
            this.lblDecimal4.Size = new System.Drawing.Size(65, 12);
            this.lblDecimal4.TabIndex = 35;
            this.lblDecimal4.Text = "Odd parity";
            // 
            // lblDecimal3
            // 
            this.lblDecimal3.AutoSize = true;
            this.lblDecimal3.ForeColor = System.Drawing.Color.Blue;
            this.lblDecimal3.Location = new System.Drawing.Point(17, 185);
            this.lblDecimal3.Name = "lblDecimal3";
            this.lblDecimal3.Size = new System.Drawing.Size(47, 12);
            this.lblDecimal3.TabIndex = 31;
            this.lblDecimal3.Text = "User ID";
            // 
            // lblDecimal2
            // 
            this.lblDecimal2.AutoSize = true;
            this.lblDecimal2.ForeColor = System.Drawing.Color.Lime;
            this.lblDecimal2.Location = new System.Drawing.Point(17, 163);
            this.lblDecimal2.Name = "lblDecimal2";
            this.lblDecimal2.Size = new System.Drawing.Size(83, 12);
            this.lblDecimal2.TabIndex = 27;
            this.lblDecimal2.Text = "Facility code";
            // 
            // lblDecimal1
            // 
            this.lblDecimal1.AutoSize = true;
            this.lblDecimal1.ForeColor = System.Drawing.Color.Red;
            this.lblDecimal1.Location = new System.Drawing.Point(17, 141);
            this.lblDecimal1.Name = "lblDecimal1";
            this.lblDecimal1.Size = new System.Drawing.Size(71, 12);
            this.lblDecimal1.TabIndex = 23;
            this.lblDecimal1.Text = "Even parity";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(300, 115);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(125, 12);
            this.label13.TabIndex = 22;
            this.label13.Text = "Data value (Decimal)";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(224, 115);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 12);
            this.label12.TabIndex = 21;
            this.label12.Text = "Length";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(134, 115);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(59, 12);
            this.label11.TabIndex = 20;
            this.label11.Text = "Start bit";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(17, 115);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(95, 12);
            this.label10.TabIndex = 19;
            this.label10.Text = "Format Contents";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(17, 69);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 16;
            this.label9.Text = "Raw data";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(83, 12);
            this.label7.TabIndex = 12;
            this.label7.Text = "Received bits";
            // 
            // txtContents4
            // 
            this.txtContents4.Location = new System.Drawing.Point(300, 204);
            this.txtContents4.Name = "txtContents4";
            this.txtContents4.Size = new System.Drawing.Size(131, 21);
            this.txtContents4.TabIndex = 38;
            this.txtContents4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txts_KeyPress);
            // 
            // txtContents3
            // 
            this.txtContents3.Location = new System.Drawing.Point(300, 182);
            this.txtContents3.Name = "txtContents3";
            this.txtContents3.Size = new System.Drawing.Size(131, 21);
            this.txtContents3.TabIndex = 34;
            this.txtContents3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txts_KeyPress);
            // 
            // txtContents2
            // 
            this.txtContents2.Location = new System.Drawing.Point(300, 160);
            this.txtContents2.Name = "txtContents2";
            this.txtContents2.Size = new System.Drawing.Size(131, 21);
            this.txtContents2.TabIndex = 30;
            this.txtContents2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txts_KeyPress);
            // 
            // txtContents1
            // 
            this.txtContents1.Location = new System.Drawing.Point(300, 138);
            this.txtContents1.Name = "txtContents1";
            this.txtContents1.Size = new System.Drawing.Size(131, 21);
            this.txtContents1.TabIndex = 26;
            this.txtContents1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txts_KeyPress);
            // 
            // txtLength4
            // 
            this.txtLength4.Location = new System.Drawing.Point(217, 204);
            this.txtLength4.Name = "txtLength4";
            this.txtLength4.Size = new System.Drawing.Size(57, 21);
            this.txtLength4.TabIndex = 37;
            this.txtLength4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txts_KeyPress);
            // 
            // txtLength3
            // 
            this.txtLength3.Location = new System.Drawing.Point(217, 182);
            this.txtLength3.Name = "txtLength3";
            this.txtLength3.Size = new System.Drawing.Size(57, 21);
            this.txtLength3.TabIndex = 33;
            this.txtLength3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txts_KeyPress);
            // 
            // txtLength2
            // 
            this.txtLength2.Location = new System.Drawing.Point(217, 160);
            this.txtLength2.Name = "txtLength2";
            this.txtLength2.Size = new System.Drawing.Size(57, 21);
            this.txtLength2.TabIndex = 29;
            this.txtLength2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txts_KeyPress);
            // 
            // txtLength1
            // 
            this.txtLength1.Location = new System.Drawing.Point(217, 138);
            this.txtLength1.Name = "txtLength1";
            this.txtLength1.Size = new System.Drawing.Size(57, 21);
            this.txtLength1.TabIndex = 25;
            this.txtLength1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txts_KeyPress);
            // 
            // txtStart4
            // 
            this.txtStart4.Location = new System.Drawing.Point(136, 204);
            this.txtStart4.Name = "txtStart4";
            this.txtStart4.Size = new System.Drawing.Size(57, 21);
            this.txtStart4.TabIndex = 36;
            this.txtStart4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txts_KeyPress);
            // 
            // txtStart3
            // 
            this.txtStart3.Location = new System.Drawing.Point(136, 182);
            this.txtStart3.Name = "txtStart3";
            this.txtStart3.Size = new System.Drawing.Size(57, 21);
            this.txtStart3.TabIndex = 32;
            this.txtStart3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txts_KeyPress);
            // 
            // txtStart2
            // 
            this.txtStart2.Location = new System.Drawing.Point(136, 160);
            this.txtStart2.Name = "txtStart2";
            this.txtStart2.Size = new System.Drawing.Size(57, 21);
            this.txtStart2.TabIndex = 28;
            this.txtStart2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txts_KeyPress);
            // 
            // txtStart1
            // 
            this.txtStart1.Location = new System.Drawing.Point(136, 138);
            this.txtStart1.Name = "txtStart1";
            this.txtStart1.Size = new System.Drawing.Size(57, 21);
            this.txtStart1.TabIndex = 24;
            this.txtStart1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txts_KeyPress);
            // 
            // txtRowdata
            // 
            this.txtRowdata.Location = new System.Drawing.Point(19, 84);
            this.txtRowdata.Name = "txtRowdata";
            this.txtRowdata.Size = new System.Drawing.Size(412, 21);
            this.txtRowdata.TabIndex = 18;
            this.txtRowdata.Text = "";
            this.txtRowdata.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txts_KeyPress);
            // 
            // txtBitsreceive
            // 
            this.txtBitsreceive.Location = new System.Drawing.Point(19, 37);
            this.txtBitsreceive.Name = "txtBitsreceive";
            this.txtBitsreceive.Size = new System.Drawing.Size(141, 21);
            this.txtBitsreceive.TabIndex = 13;
            this.txtBitsreceive.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txts_KeyPress);
            // 
            // timer1
            // 
            this.timer1.Interval = 400;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // dgvCard
            // 
            this.dgvCard.AllowUserToAddRows = false;
            this.dgvCard.AllowUserToDeleteRows = false;
            this.dgvCard.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.dgvCard.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCard.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column4,
            this.Column3,
            this.Column5});
            this.dgvCard.ContextMenuStrip = this.MenuData;
            this.dgvCard.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnF2;
            this.dgvCard.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            this.dgvCard.Location = new System.Drawing.Point(15, 369);
            this.dgvCard.Name = "dgvCard";
            this.dgvCard.ReadOnly = true;
            this.dgvCard.RowHeadersVisible = false;
            this.dgvCard.RowTemplate.Height = 23;
            this.dgvCard.RowTemplate.ReadOnly = true;
            this.dgvCard.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCard.Size = new System.Drawing.Size(450, 166);
            this.dgvCard.TabIndex = 51;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Time";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 70;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Bits";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 50;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "Card number";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Raw data";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 400;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "Time2";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Visible = false;
            // 
            // MenuData
            // 
            this.MenuData.Name = "MenuData";
            this.MenuData.Size = new System.Drawing.Size(61, 4);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 34);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(490, 576);
            this.tabControl1.TabIndex = 6;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChange);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.dgvCard);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(482, 550);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Read wiegand";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.tabPage2.Controls.Add(this.btnDelete);
            this.tabPage2.Controls.Add(this.btnEdit);
            this.tabPage2.Controls.Add(this.btnNew);
            this.tabPage2.Controls.Add(this.dgvFormat);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(482, 550);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Format Define";
            // 
            // btnDelete
            // 
            this.btnDelete.Image = global::Wiegand_Monitor.Properties.Resources.record2;
            this.btnDelete.Location = new System.Drawing.Point(94, 16);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(40, 45);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnDelete.MouseEnter += new System.EventHandler(this.btns_MouseEnter);
            // 
            // btnEdit
            // 
            this.btnEdit.Image = global::Wiegand_Monitor.Properties.Resources.record3;
            this.btnEdit.Location = new System.Drawing.Point(54, 16);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(40, 45);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.btnEdit.MouseEnter += new System.EventHandler(this.btns_MouseEnter);
            // 
            // btnNew
            // 
            this.btnNew.Image = global::Wiegand_Monitor.Properties.Resources.record1;
            this.btnNew.Location = new System.Drawing.Point(14, 16);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(40, 45);
            this.btnNew.TabIndex = 1;
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnNew.MouseEnter += new System.EventHandler(this.btns_MouseEnter);
            // 
            // dgvFormat
            // 
            this.dgvFormat.AllowUserToAddRows = false;
            this.dgvFormat.AllowUserToDeleteRows = false;
            this.dgvFormat.AllowUserToResizeRows = false;
            this.dgvFormat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFormat.ColumnHeadersVisible = false;
            this.dgvFormat.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColFormat});
            this.dgvFormat.Location = new System.Drawing.Point(14, 71);
            this.dgvFormat.MultiSelect = false;
            this.dgvFormat.Name = "dgvFormat";
            this.dgvFormat.ReadOnly = true;
            this.dgvFormat.RowHeadersVisible = false;
            this.dgvFormat.RowTemplate.Height = 23;
            this.dgvFormat.RowTemplate.ReadOnly = true;
            this.dgvFormat.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFormat.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFormat.ShowCellToolTips = false;
            this.dgvFormat.Size = new System.Drawing.Size(451, 530);
            this.dgvFormat.TabIndex = 0;
            this.dgvFormat.DoubleClick += new System.EventHandler(this.btnEdit_Click);
            // 
            // ColFormat
            // 
            this.ColFormat.HeaderText = "Format";
            this.ColFormat.Name = "ColFormat";
            this.ColFormat.ReadOnly = true;
            this.ColFormat.Width = 450;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuFile,
            this.MenuOption,
            this.MenuAbout});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(517, 25);
            this.menuStrip1.TabIndex = 7;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // MenuFile
            // 
            this.MenuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuSave,
            this.MenuExit});
            this.MenuFile.Name = "MenuFile";
            this.MenuFile.Size = new System.Drawing.Size(39, 21);
            this.MenuFile.Text = "File";
            // 
            // MenuSave
            // 
            this.MenuSave.Name = "MenuSave";
            this.MenuSave.Size = new System.Drawing.Size(103, 22);
            this.MenuSave.Text = "Save";
            this.MenuSave.Click += new System.EventHandler(this.MenuSave_Click);
            // 
            // MenuExit
            // 
            this.MenuExit.Name = "MenuExit";
            this.MenuExit.Size = new System.Drawing.Size(103, 22);
            this.MenuExit.Text = "Exit";
            this.MenuExit.Click += new System.EventHandler(this.MenuExit_Click);
            // 
            // MenuOption
            // 
            this.MenuOption.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuCOM,
            this.MenuLanguage});
            this.MenuOption.Name = "MenuOption";
            this.MenuOption.Size = new System.Drawing.Size(60, 21);
            this.MenuOption.Text = "Option";
            // 
            // MenuCOM
            // 
            this.MenuCOM.Name = "MenuCOM";
            this.MenuCOM.Size = new System.Drawing.Size(135, 22);
            this.MenuCOM.Text = "COM port";
            // 
            // MenuLanguage
            // 
            this.MenuLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuZH_CHS,
            this.MenuZH_CHT,
            this.MenuCS,
            this.MenuNL,
            this.MenuEN,
            this.MenuET,
            this.MenuFA,
            this.MenuFI,
            this.MenuFR,
            this.MenuJA,
            this.MenuHE,
            this.MenuIT,
            this.MenuEL,
            this.MenuKO,
            this.MenuPT,
            this.MenuRU,
            this.MenuSL,
            this.MenuES,
            this.MenuSV,
            this.MenuTR,
            this.MenuEN_US,
            this.MenuPL,
            this.MenuHU,
            this.MenuSR,
            this.MenuAR,
            this.MenuFR_CH});
            this.MenuLanguage.Name = "MenuLanguage";
            this.MenuLanguage.Size = new System.Drawing.Size(135, 22);
            this.MenuLanguage.Text = "Language";
            // 
            // MenuZH_CHS
            // 
            this.MenuZH_CHS.Name = "MenuZH_CHS";
            this.MenuZH_CHS.Size = new System.Drawing.Size(184, 22);
            this.MenuZH_CHS.Text = "简体中文";
            this.MenuZH_CHS.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuZH_CHT
            // 
            this.MenuZH_CHT.Name = "MenuZH_CHT";
            this.MenuZH_CHT.Size = new System.Drawing.Size(184, 22);
            this.MenuZH_CHT.Text = "繁體中文";
            this.MenuZH_CHT.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuCS
            // 
            this.MenuCS.Name = "MenuCS";
            this.MenuCS.Size = new System.Drawing.Size(184, 22);
            this.MenuCS.Text = "Czech";
            this.MenuCS.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuNL
            // 
            this.MenuNL.Name = "MenuNL";
            this.MenuNL.Size = new System.Drawing.Size(184, 22);
            this.MenuNL.Text = "Dutch";
            this.MenuNL.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuEN
            // 
            this.MenuEN.Name = "MenuEN";
            this.MenuEN.Size = new System.Drawing.Size(184, 22);
            this.MenuEN.Text = "English";
            this.MenuEN.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuET
            // 
            this.MenuET.Name = "MenuET";
            this.MenuET.Size = new System.Drawing.Size(184, 22);
            this.MenuET.Text = "Estonian";
            this.MenuET.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuFA
            // 
            this.MenuFA.Name = "MenuFA";
            this.MenuFA.Size = new System.Drawing.Size(184, 22);
            this.MenuFA.Text = "Farsi";
            this.MenuFA.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuFI
            // 
            this.MenuFI.Name = "MenuFI";
            this.MenuFI.Size = new System.Drawing.Size(184, 22);
            this.MenuFI.Text = "Finnish";
            this.MenuFI.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuFR
            // 
            this.MenuFR.Name = "MenuFR";
            this.MenuFR.Size = new System.Drawing.Size(184, 22);
            this.MenuFR.Text = "French";
            this.MenuFR.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuJA
            // 
            this.MenuJA.Name = "MenuJA";
            this.MenuJA.Size = new System.Drawing.Size(184, 22);
            this.MenuJA.Text = "Japenese";
            this.MenuJA.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuHE
            // 
            this.MenuHE.Name = "MenuHE";
            this.MenuHE.Size = new System.Drawing.Size(184, 22);
            this.MenuHE.Text = "Hebrew";
            this.MenuHE.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuIT
            // 
            this.MenuIT.Name = "MenuIT";
            this.MenuIT.Size = new System.Drawing.Size(184, 22);
            this.MenuIT.Text = "Italian";
            this.MenuIT.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuEL
            // 
            this.MenuEL.Name = "MenuEL";
            this.MenuEL.Size = new System.Drawing.Size(184, 22);
            this.MenuEL.Text = "Greek";
            this.MenuEL.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuKO
            // 
            this.MenuKO.Name = "MenuKO";
            this.MenuKO.Size = new System.Drawing.Size(184, 22);
            this.MenuKO.Text = "Korean";
            this.MenuKO.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuPT
            // 
            this.MenuPT.Name = "MenuPT";
            this.MenuPT.Size = new System.Drawing.Size(184, 22);
            this.MenuPT.Text = "Dortuguese";
            this.MenuPT.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuRU
            // 
            this.MenuRU.Name = "MenuRU";
            this.MenuRU.Size = new System.Drawing.Size(184, 22);
            this.MenuRU.Text = "Russian";
            this.MenuRU.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuSL
            // 
            this.MenuSL.Name = "MenuSL";
            this.MenuSL.Size = new System.Drawing.Size(184, 22);
            this.MenuSL.Text = "Slouenian";
            this.MenuSL.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuES
            // 
            this.MenuES.Name = "MenuES";
            this.MenuES.Size = new System.Drawing.Size(184, 22);
            this.MenuES.Text = "Spanish";
            this.MenuES.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuSV
            // 
            this.MenuSV.Name = "MenuSV";
            this.MenuSV.Size = new System.Drawing.Size(184, 22);
            this.MenuSV.Text = "Swedish";
            this.MenuSV.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuTR
            // 
            this.MenuTR.Name = "MenuTR";
            this.MenuTR.Size = new System.Drawing.Size(184, 22);
            this.MenuTR.Text = "Turkish";
            this.MenuTR.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuEN_US
            // 
            this.MenuEN_US.Name = "MenuEN_US";
            this.MenuEN_US.Size = new System.Drawing.Size(184, 22);
            this.MenuEN_US.Text = "English(USA)";
            this.MenuEN_US.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuPL
            // 
            this.MenuPL.Name = "MenuPL";
            this.MenuPL.Size = new System.Drawing.Size(184, 22);
            this.MenuPL.Text = "Polish";
            this.MenuPL.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuHU
            // 
            this.MenuHU.Name = "MenuHU";
            this.MenuHU.Size = new System.Drawing.Size(184, 22);
            this.MenuHU.Text = "Hungarian";
            this.MenuHU.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuSR
            // 
            this.MenuSR.Name = "MenuSR";
            this.MenuSR.Size = new System.Drawing.Size(184, 22);
            this.MenuSR.Text = "SerbianLatin";
            this.MenuSR.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuAR
            // 
            this.MenuAR.Name = "MenuAR";
            this.MenuAR.Size = new System.Drawing.Size(184, 22);
            this.MenuAR.Text = "Arabic";
            this.MenuAR.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuFR_CH
            // 
            this.MenuFR_CH.Name = "MenuFR_CH";
            this.MenuFR_CH.Size = new System.Drawing.Size(184, 22);
            this.MenuFR_CH.Text = "French(Swizerland)";
            this.MenuFR_CH.Click += new System.EventHandler(this.MenuLanguages_Click);
            // 
            // MenuAbout
            // 
            this.MenuAbout.Name = "MenuAbout";
            this.MenuAbout.Size = new System.Drawing.Size(55, 21);
            this.MenuAbout.Text = "About";
            this.MenuAbout.Click += new System.EventHandler(this.MenuAbout_Click);
            // 
            // timer2
            // 
            this.timer2.Interval = 3000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 622);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(517, 22);
            this.statusStrip1.TabIndex = 8;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(517, 644);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Wiegand Monitor";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmMain_KeyPress);
            this.MouseEnter += new System.EventHandler(this.btns_MouseEnter);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCard)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFormat)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbbWiegand;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblDecimal4;
        private System.Windows.Forms.Label lblDecimal3;
        private System.Windows.Forms.Label lblDecimal2;
        private System.Windows.Forms.Label lblDecimal1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtContents4;
        private System.Windows.Forms.TextBox txtContents3;
        private System.Windows.Forms.TextBox txtContents2;
        private System.Windows.Forms.TextBox txtContents1;
        private System.Windows.Forms.TextBox txtLength4;
        private System.Windows.Forms.TextBox txtLength3;
        private System.Windows.Forms.TextBox txtLength2;
        private System.Windows.Forms.TextBox txtLength1;
        private System.Windows.Forms.TextBox txtStart4;
        private System.Windows.Forms.TextBox txtStart3;
        private System.Windows.Forms.TextBox txtStart2;
        private System.Windows.Forms.TextBox txtStart1;
        private System.Windows.Forms.RichTextBox txtRowdata;
        private System.Windows.Forms.TextBox txtBitsreceive;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.DataGridView dgvCard;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView dgvFormat;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFormat;
        private System.Windows.Forms.RadioButton rdoHex;
        private System.Windows.Forms.RadioButton rdoBinary;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem MenuFile;
        private System.Windows.Forms.ToolStripMenuItem MenuExit;
        private System.Windows.Forms.ToolStripMenuItem MenuOption;
        private System.Windows.Forms.ToolStripMenuItem MenuCOM;
        private System.Windows.Forms.ToolStripMenuItem MenuAbout;
        private System.Windows.Forms.Timer timer2;
        public static System.IO.Ports.SerialPort comport = new System.IO.Ports.SerialPort();
        public static string[] COMportList;
        private int statusCycle;
        private bool bWiegandCorrect;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripMenuItem MenuLanguage;
        private System.Windows.Forms.ToolStripMenuItem MenuZH_CHS;
        private System.Windows.Forms.ToolStripMenuItem MenuZH_CHT;
        private System.Windows.Forms.ToolStripMenuItem MenuCS;
        private System.Windows.Forms.ToolStripMenuItem MenuNL;
        private System.Windows.Forms.ToolStripMenuItem MenuEN;
        private System.Windows.Forms.ToolStripMenuItem MenuET;
        private System.Windows.Forms.ToolStripMenuItem MenuFA;
        private System.Windows.Forms.ToolStripMenuItem MenuFI;
        private System.Windows.Forms.ToolStripMenuItem MenuFR;
        private System.Windows.Forms.ToolStripMenuItem MenuJA;
        private System.Windows.Forms.ToolStripMenuItem MenuHE;
        private System.Windows.Forms.ToolStripMenuItem MenuIT;
        private System.Windows.Forms.ToolStripMenuItem MenuEL;
        private System.Windows.Forms.ToolStripMenuItem MenuKO;
        private System.Windows.Forms.ToolStripMenuItem MenuPT;
        private System.Windows.Forms.ToolStripMenuItem MenuRU;
        private System.Windows.Forms.ToolStripMenuItem MenuSL;
        private System.Windows.Forms.ToolStripMenuItem MenuES;
        private System.Windows.Forms.ToolStripMenuItem MenuSV;
        private System.Windows.Forms.ToolStripMenuItem MenuTR;
        private System.Windows.Forms.ToolStripMenuItem MenuEN_US;
        private System.Windows.Forms.ToolStripMenuItem MenuPL;
        private System.Windows.Forms.ToolStripMenuItem MenuHU;
        private System.Windows.Forms.ToolStripMenuItem MenuSR;
        private System.Windows.Forms.ToolStripMenuItem MenuAR;
        private System.Windows.Forms.ToolStripMenuItem MenuFR_CH;
        private bool[] bLanguageEnabled = {
                true,   //MenuZH_CHS
                true,   //MenuZH_CHT
                false,  //MenuCS
                false,  //MenuNL
                true,   //MenuEN
                false,  //MenuET
                false,  //MenuFA
                false,  //MenuFI
                false,  //MenuFR
                false,  //MenuJA
                false,  //MenuHE
                false,  //MenuIT
                false,  //MenuEL
                false,  //MenuKO
                false,  //MenuPT
                false,  //MenuRU
                false,  //MenuSL
                false,  //MenuES
                false,  //MenuSV
                false,  //MenuTR
                false,  //MenuEN_US
                false,  //MenuPL
                false,  //MenuHU
                false,  //MenuSR
                false,  //MenuAR
                false,  //MenuFR-CH
            };
        private System.Windows.Forms.ToolTip tt;
        private string currentPortName = "";
        private System.ComponentModel.ComponentResourceManager resouce = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ContextMenuStrip MenuData;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem MenuSave;
        private string backdoor="";
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.Label lblErrorFormat;
        private System.Windows.Forms.Label lblDecimal5;
        private System.Windows.Forms.TextBox txtContents5;
        private System.Windows.Forms.TextBox txtLength5;
        private System.Windows.Forms.TextBox txtStart5;
        private System.Windows.Forms.Label lblDecimal7;
        private System.Windows.Forms.TextBox txtContents7;
        private System.Windows.Forms.TextBox txtLength7;
        private System.Windows.Forms.TextBox txtStart7;
        private System.Windows.Forms.Label lblDecimal6;
        private System.Windows.Forms.TextBox txtContents6;
        private System.Windows.Forms.TextBox txtLength6;
        private System.Windows.Forms.TextBox txtStart6;
    }
}
