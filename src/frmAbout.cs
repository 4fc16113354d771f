/*
 * A fixed-size dialog, centred on its owner, that shows the program's title and its version
 * string; OK closes it.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Wiegand_Monitor{
    public class frmAbout : Form{
        private Label label1;
        private Label label2;
        private Button btnOK;

        public frmAbout(){
            InitializeComponent();
            // Title and caption come from frmMain's resources, so they follow the chosen language.
            ComponentResourceManager resource = new ComponentResourceManager(typeof(frmMain));
            this.Text = resource.GetString("MenuAbout");
            label1.Text = resource.GetString("frmMain");
            label2.Text = ClassUnit.version;
        }

        /// <summary>
        /// Enter reaches this handler too, because btnOK is the form's AcceptButton.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e){
            this.Close();
        }

        private void InitializeComponent(){
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new System.Drawing.Point(29, 24);
            label1.Name = "label1";
            label1.TabIndex = 0;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(31, 56);
            label2.Name = "label2";
            label2.TabIndex = 1;
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(98, 92);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(87, 29);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // frmAbout
            // 
            this.AcceptButton = btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 140);
            this.Controls.Add(btnOK);
            this.Controls.Add(label2);
            this.Controls.Add(label1);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
