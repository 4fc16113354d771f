/*
 * The main window of a serial Wiegand monitor. timer1 polls the selected COM port through
 * ClassReader.ReadCard, stores each received bit count and code in ClassUnit statics, then matches
 * them against the selected format, then every standard format, then every custom format. A good
 * read is shown as raw bits (binary with coloured part spans, or hex), as a per-part breakdown
 * with a composed card number, as a new top row in the card grid, and as a daily log line. Custom
 * formats are kept in ClassUnit.customwiegandlist and mirrored in wiegand.rul, and the chosen UI
 * culture goes to language.ini. timer2 rebuilds the COM port menu whenever the system port list
 * changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.IO;

namespace Wiegand_Monitor
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Nothing runs beyond the designer setup; all start-up state is built in frmMain_Load,
        /// which runs after the controls exist.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// form load.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // This array must list the language items in exactly the order of bLanguageEnabled,
            // because the loop below pairs them by index.
            ToolStripMenuItem[] menus =     //与语言数组bLanguageEnabled对应的语言菜单
                {
                    MenuZH_CHS,
                    MenuZH_CHT,       
                    MenuCS,
                    MenuNL,
                    MenuEN,
                    MenuET,
                    MenuFA,
                    MenuFI,
                    MenuFR,
                    MenuJA,
                    MenuHE,
                    MenuIT,
                    MenuEL,
                    MenuKO,
                    MenuPT,
                    MenuRU,
                    MenuSL,
                    MenuES,
                    MenuSV,
                    MenuTR,
                    MenuEN_US,
                    MenuPL,
                    MenuHU,
                    MenuSR,
                    MenuAR,
                    MenuFR_CH,
                 };

            //设置菜单可见性
            for (int i = 0; i < menus.Length; i++)
            {
                // Languages marked false in bLanguageEnabled are hidden but not removed, so their
                // click handler and culture string stay wired.
                menus[i].Visible = bLanguageEnabled[i];
            }

            //上下文菜单
            MenuData.Items.Add(resouce.GetString("MenuSave"));
            // The context menu items are created here, before LoadLanguageconfig, because
            // SetLanguage writes MenuData.Items[0] and [1] and would fail if they did not exist
            // yet.
            MenuData.Items.Add(resouce.GetString("MenuClear"));
            // Index 0 is Save and index 1 is Clear, matching the order in which they were added.
            // SetLanguage relies on the same indices when it retitles them.
            MenuData.Items[0].Click += new EventHandler(MenuSave_Click);
            MenuData.Items[1].Click += new EventHandler(MenuClear_Click);

            // This restores the saved UI culture, or applies the default texts when no
            // language.ini is found. It runs before the format lists are bound so any resource
            // strings used later already match the chosen culture.
            LoadLanguageconfig();           //加载默认语言

            //初始化一些相关设置
            LoadCustomFormat();             //加载自定义韦根格式
            // Custom formats must already be loaded so the combo box lists the standard formats
            // followed by the custom ones, which is the index layout
            // cbbWiegand_SelectedIndexChanged expects.
            cbbWiegand_DataBind();          //韦根格式组合框绑定
            // Grid row i is bound to customwiegandlist[i], and the edit and delete handlers rely
            // on that pairing.
            dgvFormat_DataBind();           //自定义格式dataGridView绑定
            // This is the port-list helper in ClassUnit. The menu below is filled separately from
            // SerialPort.GetPortNames.
            ClassUnit.GetComPortList();     //取得系统端口列表

            // Setting the index raises SelectedIndexChanged, which copies the first standard
            // format into ClassUnit.wiegandformat before any read can arrive.
            cbbWiegand.SelectedIndex = 0;   //预设为韦根26
            // Binary is the default raw view. rdoDisplay_Click redraws when the user switches to
            // hex.
            rdoBinary.Checked = true;       //预设Binary显示           
            lblErrorFormat.Visible = false; //格式错误预设不可见
            // With a count of 0, every part row is hidden until a decoded read supplies real
            // parts.
            SetContentsBox(0);            //预设数据显示为0

            // This fills the COM menu and shows the select-port prompt. timer1_Tick does nothing
            // but repeat that prompt until a port is chosen and currentPortName is set.
            InitComMenu();                  //初始化端口状态显示（需在加载端口列表后调用）
            // timer1 polls the reader (400 ms interval) and timer2 checks the port list (3000 ms
            // interval).
            timer1.Enabled = true;          //启动定时器1
            timer2.Enabled = true;          //启动定时器2
        }

        #region 用户切换

        /// <summary>
        /// 切换格式。
        /// 将选定索引设为当前格式。
        /// </summary>
        private void cbbWiegand_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Combo box entries hold the standard formats first, then the custom ones, so an index
            // below wiegandlist.Length is a standard format. For example, with 10 standard
            // formats, index 12 maps to customwiegandlist[2].
            if (cbbWiegand.SelectedIndex < ClassUnit.wiegandlist.Length)            //索引值小于标准韦根表数量
            {
                ClassUnit.wiegandformat = ClassUnit.wiegandlist[cbbWiegand.SelectedIndex];
                // iscustomwiegand tells every display and decode method which of the two
                // current-format fields to use, so it must change together with the format it
                // describes.
                ClassUnit.iscustomwiegand = false;
            }
            else                                                                    //索引值大于标准韦根表
            {
                ClassUnit.customwiegandformat = ClassUnit.customwiegandlist[cbbWiegand.SelectedIndex-ClassUnit.wiegandlist.Length];
                ClassUnit.iscustomwiegand = true;
            }
        }

        /// <summary>
        /// HEX选中事件。
        /// </summary>
        private void rdoDisplay_Click(object sender, EventArgs e)
        {
            // Both radio buttons share this handler. The redraw reads rdoBinary.Checked, so it
            // needs no parameter.
            ShowRawData();
        }

        /// <summary>
        /// KeyPress事件之一。
        /// 禁止组合框输入。
        /// </summary>
        private void cbbs_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typed characters are discarded so the format can only be changed by picking from the
            // list.
            e.Handled = true;
        }

        /// <summary>
        /// KeyPress事件之二。
        /// 禁止textbox输入。
        /// </summary>
        private void txts_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every display text box uses this handler, so the boxes show results but drop typed
            // characters.
            e.Handled = true;
        }

        /// <summary>
        /// 用户切换界面选择
        /// </summary>
        private void tabControl1_SelectedIndexChange(object sender, EventArgs e)
        {
            // Returning to the reader tab rebuilds the combo box so formats added, edited or
            // deleted on the format tab appear in the same order as customwiegandlist.
            if (tabControl1.SelectedIndex == 0)
            {
                cbbWiegand_DataBind();
            }
        }

        #endregion

        #region 用户格式操作

        /// <summary>
        /// 新增格式
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // These shared ClassUnit fields are set before the dialog opens. An index of -1
            // together with state 1 is what this form passes for a new format.
            ClassUnit.selectedCustomIndex = -1;
            ClassUnit.frmCustomState = 1;   //新增状态
            if (new frmCustomWiegandSetting().ShowDialog() == DialogResult.OK)
            {
                // The grid is rebuilt and the rule file is rewritten only when the dialog returns
                // OK. On Cancel both are left unchanged.
                dgvFormat_DataBind();
                SaveCustomFormat();        //保存自定义格式
            }
        }

        /// <summary>
        /// 编辑格式。
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // dgvFormat has MultiSelect off, so this only bails out when no row is selected. The
            // same handler serves double-clicks on the grid.
            if (dgvFormat.SelectedRows.Count != 1)
            {
                return;
            }
            // The grid row index is used directly as the customwiegandlist index, which holds
            // because dgvFormat_DataBind adds one row per list entry in list order.
            ClassUnit.selectedCustomIndex = dgvFormat.SelectedRows[0].Index;    //选择编辑对象
            ClassUnit.frmCustomState = 2;   //编辑状态
            if (new frmCustomWiegandSetting().ShowDialog() == DialogResult.OK)
            {
                dgvFormat_DataBind();
                SaveCustomFormat();         //保存自定义格式
            }
        }

        /// <summary>
        /// 删除格式。
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The confirmation text and title come from the resource file, so they follow the
            // current UI culture.
            if (MessageBox.Show(resouce.GetString("MsgDelete"), resouce.GetString("Delete"), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Removing from the end of the selection keeps the indices of rows not yet
                // processed from shifting.
                for (int i = dgvFormat.SelectedRows.Count - 1; i >= 0; i--)             //复选的话索引会自动变化,最好从后往前遍历
                {
                    // The list entry and the grid row are removed at the same index to keep row i
                    // paired with customwiegandlist[i].
                    ClassUnit.customwiegandlist.RemoveAt(dgvFormat.SelectedRows[i].Index);
                    dgvFormat.Rows.RemoveAt(dgvFormat.SelectedRows[i].Index);
                    // The rule file is rewritten after every removal, so it matches the list even
                    // if a later removal throws.
                    SaveCustomFormat();         //保存自定义格式
                }
            }
        }

        /// <summary>
        /// 鼠标进入按钮显示提示信息。
        /// </summary>
        private void btns_MouseEnter(object sender, EventArgs e)
        {
            // Tooltips are cleared first so only the hovered button carries one. The form's own
            // MouseEnter uses this handler too and simply clears them.
            tt.RemoveAll();
            if (sender.Equals(btnNew))
            {
                tt.SetToolTip(btnNew, resouce.GetString("ttNew"));
            }
            else if (sender.Equals(btnEdit))
            {
                tt.SetToolTip(btnEdit, resouce.GetString("ttEdit"));
            }
            else if (sender.Equals(btnDelete))
            {
                tt.SetToolTip(btnDelete, resouce.GetString("ttDelete"));
            }
        }

        #endregion

        #region 定时器读取和数据display

        /// <summary>
        /// 定时器1。（400ms）
        /// 读取韦根信号
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // ReadCard fills these three values by reference. countbits is checked even when no
            // card frame is returned, to drive the status text.
            int countbits = 0;
            int NumberOfBit = 0;
            ulong wiegandcode = 0;

            // Without a selected port, no read is attempted. The prompt is written on every tick,
            // so it comes back even after another message clears it.
            if (currentPortName == "")
            {
                toolStripStatusLabel1.Text = resouce.GetString("MsgSelectCOM");
                return;
            }

            // The timer is stopped during the read and display so no further tick runs inside this
            // one. Application.DoEvents below pumps messages, and a timer tick could otherwise be
            // handled then.
            timer1.Enabled = false;

            if (ClassReader.ReadCard(comport, ref NumberOfBit, ref wiegandcode, ref countbits))
            {
                // The shared code and bit count are stored before the format check, because
                // CheckReceiveWiegandFormat and all display methods read them from ClassUnit.
                ClassUnit.numberofbitreceive = NumberOfBit;
                ClassUnit.wiegandcode = wiegandcode;

                if (CheckReceiveWiegandFormat())            //检查收到的数据是否匹配韦根格式
                {
                    // The flag is set before ShowRawData so the parameterless overload it
                    // delegates to applies the coloured part spans.
                    bWiegandCorrect = true;
                    ShowRawData(true);                          //显示Raw data
                    // ShowWiegandPart also composes ClassUnit.CardNumber, so it must run before
                    // the grid row and the log line that use it.
                    ShowWiegandPart();                          //显示数据明细
                    // Values follow the grid's column order: Time, Bits, Card number, Raw data,
                    // then the hidden full timestamp. Raw data is the code in binary, left-padded
                    // with zeros to the received bit count, so code 5 with 8 bits gives 00000101.
                    dgvCard.Rows.Insert(0, DateTime.Now.ToString("HH:mm:ss"), NumberOfBit, ClassUnit.CardNumber, Convert.ToString((long)ClassUnit.wiegandcode, 2).PadLeft(ClassUnit.numberofbitreceive, '0'), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)); //显示到记录表，显示时分秒，存储年月日时分秒
                    // Every other row is deselected so only the newest read, inserted at the top,
                    // stays highlighted.
                    for (int i = 1; i < dgvCard.Rows.Count; i++)
                    {
                        dgvCard.Rows[i].Selected = false;
                    }
                    dgvCard.Rows[0].Selected = true;            //自动选中第一行
                    // Only reads that match a format are logged. Unmatched reads update the
                    // display but are not written.
                    SaveLog();                                  //存储到文件记录
                }
                else
                {
                    bWiegandCorrect = false;
                    ShowRawData(false);                         //显示Raw data
                    // For an unmatched read, the part boxes are emptied and all part rows are
                    // hidden. The error label is shown by ShowRawData(false).
                    ClearContents();                            //清除内容显示
                    SetContentsBox(0);
                }
                // Any frame, matched or not, restarts the idle count that controls when the status
                // text is cleared.
                statusCycle = 0;                                //统计状态表示的周期
            }
            // The blank text is painted first so the status line visibly refreshes even when the
            // new count reads the same as before.
            if (countbits > 0)
            {
                toolStripStatusLabel1.Text = "";
                Application.DoEvents();
                toolStripStatusLabel1.Text = string.Format(resouce.GetString("MsgReceived"), countbits);
            }
            else if (++statusCycle >= 5)      //如果连续5个周期内都没有读到数据，则清除状态显示
            {
                toolStripStatusLabel1.Text = "";
            }
            // Polling resumes only after the whole read and display path has finished.
            timer1.Enabled = true;

        }

        /// <summary>
        /// 退出菜单事件
        /// </summary>
        private void MenuExit_Click(object sender, EventArgs e)
        {
            //结束程序
            Application.Exit();
        }

        /// <summary>
        /// 关于菜单。
        /// </summary>
        private void MenuAbout_Click(object sender, EventArgs e)
        {
            //弹出窗口
            new frmAbout().ShowDialog();
        }

        /// <summary>
        /// The grid contents are exported as plain text in the same line layout that SaveLog uses.
        /// </summary>
        private void MenuSave_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "*.txt|*.txt";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                SaveFile(saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// 韦根格式组合框绑定。
        /// </summary>
        private void cbbWiegand_DataBind()
        {
            // Items are re-added in the fixed order standard-then-custom.
            // cbbWiegand_SelectedIndexChanged maps indices back to the two lists by that order.
            cbbWiegand.Items.Clear();
            foreach (var item in ClassUnit.wiegandlist)
            {
                cbbWiegand.Items.Add(item.format);
            }
            foreach (var item in ClassUnit.customwiegandlist)
            {
                cbbWiegand.Items.Add(item.format);
            }

        }

        /// <summary>
        /// 自定义格式绑定DataGridView。
        /// </summary>
        private void dgvFormat_DataBind()
        {
            // Rows are rebuilt from scratch so grid row i always matches customwiegandlist[i].
            dgvFormat.Rows.Clear();
            foreach (var item in ClassUnit.customwiegandlist)
            {
                dgvFormat.Rows.Add(item.format);
            }
        }

        /// <summary>
        /// 清除记录
        /// </summary>
        private void MenuClear_Click(object sender, EventArgs e)
        {
            // Only the on-screen grid is cleared. Daily log files already written stay as they
            // are.
            dgvCard.Rows.Clear();
        }

        /// <summary>
        /// 将数据以Binary、Hex两种格式显示。
        /// 比特反序整理。
        /// </summary>
        private void ShowRawData()
        {
            // A bit count of zero means nothing has been read yet, so the text and bit-count boxes
            // keep their current content.
            if (ClassUnit.numberofbitreceive == 0)
            {
                return;
            }
            if (rdoBinary.Checked)
            {
                // The string is built most significant bit first, with leading zeros, so the first
                // character is the first transmitted bit.
                txtRowdata.Text = ToBinarry(ClassUnit.wiegandcode, ClassUnit.numberofbitreceive); //非C#规则
                if (bWiegandCorrect)
                {
                    // Colouring needs the text set just above, because it inserts spaces and
                    // selects ranges inside that exact string.
                    SetRawDataColor();                      //设置颜色和空格，依赖韦根格式库，放这里做RefreshCard不准
                }
                else
                {
                    txtRowdata.SelectAll();
                    txtRowdata.SelectionColor = Color.Black;     //设置字体颜色为黑
                }
            }
            else
            {
                // Hex shows one digit per started group of four bits and has no part separators,
                // so no part colouring is possible.
                txtRowdata.Text = ToHex(ClassUnit.wiegandcode, ClassUnit.numberofbitreceive);
                txtRowdata.SelectAll();
                txtRowdata.SelectionColor = Color.Black;    //以Hex格式显示时数据部分均为黑色显示
            }
            txtBitsreceive.Text = ClassUnit.numberofbitreceive.ToString();
        }

        /// <summary>
        /// 重载。
        /// 数据有效标志，控制raw data的颜色显示。
        /// </summary>
        /// <param name="IsCorrect">韦根格式是否正确</param>
        private void ShowRawData(bool IsCorrect)
        {
            // The correct case delegates to the parameterless overload, which colours by part only
            // when bWiegandCorrect is also true. timer1_Tick sets that flag before calling here.
            if (IsCorrect)
            {
                ShowRawData();
            }
            else
            {
                if (ClassUnit.numberofbitreceive == 0)
                {
                    return;
                }
                if (rdoBinary.Checked)
                {
                    txtRowdata.Text = ToBinarry(ClassUnit.wiegandcode, ClassUnit.numberofbitreceive);
                }
                else
                {
                    txtRowdata.Text = ToHex(ClassUnit.wiegandcode, ClassUnit.numberofbitreceive);
                }
                txtRowdata.SelectAll();
                txtRowdata.SelectionColor = Color.Black;     //设置字体颜色为黑色
            }
            txtBitsreceive.Text = ClassUnit.numberofbitreceive.ToString();
            // This is the only place the unknown-format label is shown or hidden. The
            // parameterless overload leaves it as it is.
            lblErrorFormat.Visible = !IsCorrect;
        }

        /// <summary>
        /// 设置Rawdata颜色显示。
        /// 依赖库。
        /// </summary>
        private void SetRawDataColor()
        {
            WiegandPart[] parts;
            // The parts are split with whichever current format iscustomwiegand selects. This must
            // be the format that CheckReceiveWiegandFormat matched, or the colours would not line
            // up.
            if (ClassUnit.iscustomwiegand)
            {
                CustomWiegand cw = new CustomWiegand();
                parts = cw.Split(ClassUnit.customwiegandformat.totalbits, ClassUnit.customwiegandformat.rules, ClassUnit.wiegandcode);
            }
            else
            {
                Wiegand w = new Wiegand();
                parts = w.Split(ClassUnit.wiegandformat, ClassUnit.wiegandcode);
            }

            //RawData设置为反序插入空格，可以用第4部分的start bit和num代替totalbit值
            for (int i = parts.Length - 1; i >= 0; i--) //倒序插入空格排序
            {
                // totalbit - heighestbit - 1 is the zero-based character index of a part's first
                // bit in the MSB-first string. Inserting from the last part backward leaves
                // earlier positions unshifted when parts run left to right. Example: parts
                // starting at 0, 1, 9 and 25 of a 26-character string get spaces inserted at 25,
                // 9, 1 and 0.
                txtRowdata.Text = txtRowdata.Text.Insert(parts[i].totalbit - parts[i].heighestbit - 1, " ");
            }
            // The space inserted before a part that starts at index 0 would lead the string, so it
            // is trimmed. That leaves exactly i spaces in front of part i.
            txtRowdata.Text = txtRowdata.Text.TrimStart();
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                // Each part is shifted right by the i spaces before it. Continuing the example,
                // after trimming the parts begin at characters 0, 2, 11 and 28, each selected for
                // its own length.
                txtRowdata.Select(parts[i].totalbit - parts[i].heighestbit - 1 + i, parts[i].length);    //插入的空格数为parts.length-i，所以+i（int形式）。有补0的话不用该，必须要0对齐，用总长度减一些东西代替
                switch (parts[i].type)
                {
                    case WiegandPartType.ID:
                        txtRowdata.SelectionColor = Color.Blue;
                        break;
                    case WiegandPartType.FacilityCode:
                        txtRowdata.SelectionColor = Color.Green;
                        break;
                    case WiegandPartType.SiteCode:
                        txtRowdata.SelectionColor = Color.Orange;
                        break;
                    case WiegandPartType.IssueNumber: 
                        txtRowdata.SelectionColor = Color.Purple;
                        break;
                    case WiegandPartType.Bit0:
                        txtRowdata.SelectionColor = Color.Black;
                        break;
                    case WiegandPartType.EvenParity:
                        txtRowdata.SelectionColor = Color.Red;
                        break;
                    case WiegandPartType.OddParity:
                        txtRowdata.SelectionColor = Color.Red;
                        break;
                    case WiegandPartType.CheckSum:
                        txtRowdata.SelectionColor = Color.Red;
                        break;
                    case WiegandPartType.XORbit:
                        txtRowdata.SelectionColor = Color.Red;
                        break;
                    default:
                        txtRowdata.SelectionColor = Color.Black;     //设置字体颜色为黑色
                        break;
                }
            }
        }

        /// <summary>
        /// 韦根格式按部分读取
        /// </summary>
        private void ShowWiegandPart()
        {
            // Custom formats need the rule-based splitter, so they take a separate path with the
            // same display logic.
            if (ClassUnit.iscustomwiegand)
            {
                ShowCustomWiegandPart();
                return;
            }

            // The boxes are cleared first, so a bit-count mismatch leaves them empty rather than
            // showing a previous card.
            ClearContents();                                                        //清除内容显示信息
            // Split is only attempted when the received length equals the format's total bits. A
            // mismatch returns before ClassUnit.CardNumber is recomposed.
            if (ClassUnit.wiegandformat.totalbits != ClassUnit.numberofbitreceive)  //如果韦根格式和读取到的数据对不上号，直接返回
            {
                return;
            }

            Wiegand wg = new Wiegand();
            WiegandPart[] parts = wg.Split(ClassUnit.wiegandformat, ClassUnit.wiegandcode);
            int count = parts.Length;
            // Rows are positioned and shown for exactly count parts before they are filled. At
            // most seven rows exist in the arrays below.
            SetContentsBox(count);                                                  //设置Contents显示的位置

            // The four arrays are parallel: index i is the label, start, length and value boxes of
            // display row i, which shows parts[i].
            Label[] lblDecimals = { lblDecimal1, lblDecimal2, lblDecimal3, lblDecimal4, lblDecimal5,lblDecimal6,lblDecimal7 };
            TextBox[] txtStarts = { txtStart1, txtStart2, txtStart3, txtStart4, txtStart5, txtStart6, txtStart7 };
            TextBox[] txtLengths = { txtLength1, txtLength2, txtLength3, txtLength4, txtLength5, txtLength6, txtLength7};
            TextBox[] txtContents = { txtContents1, txtContents2, txtContents3, txtContents4, txtContents5, txtContents6, txtContents7 };
            bool flagF = false;                                                     //设施码标识
            bool flagS = false;                                                     //站点码标识
            bool flagI = false;                                                     //块号标识
            for (int i = 0; i < count; i++)
            {
                switch (parts[i].type)
                {
                    case WiegandPartType.ID: 
                        // The decoded field values are stored back into ClassUnit, and the card
                        // number at the end of this method is built from them.
                        ClassUnit.ID = parts[i].data;
                        lblDecimals[i].ForeColor = Color.Blue;
                        txtStarts[i].ForeColor = Color.Blue;
                        txtLengths[i].ForeColor = Color.Blue;
                        txtContents[i].ForeColor = Color.Blue;
                        lblDecimals[i].Text = resouce.GetString("PartD");
                        break;
                    case WiegandPartType.FacilityCode:
                        ClassUnit.FacilityCode = parts[i].data;
                        flagF = true;
                        lblDecimals[i].ForeColor = Color.Green;
                        txtStarts[i].ForeColor = Color.Green;
                        txtLengths[i].ForeColor = Color.Green;
                        txtContents[i].ForeColor = Color.Green;
                        lblDecimals[i].Text = resouce.GetString("PartF");
                        break;
                    case WiegandPartType.SiteCode:
                        ClassUnit.SiteCode = parts[i].data;
                        flagS = true;
                        lblDecimals[i].ForeColor = Color.Orange;
                        txtStarts[i].ForeColor = Color.Orange;
                        txtLengths[i].ForeColor = Color.Orange;
                        txtContents[i].ForeColor = Color.Orange;
                        lblDecimals[i].Text = resouce.GetString("PartS");
                        break;
                    case WiegandPartType.IssueNumber:
                        ClassUnit.IssueNumber = parts[i].data;
                        lblDecimals[i].ForeColor = Color.Purple;
                        txtStarts[i].ForeColor = Color.Purple;
                        txtLengths[i].ForeColor = Color.Purple;
                        txtContents[i].ForeColor = Color.Purple;
                        lblDecimals[i].Text = resouce.GetString("PartI");
                        flagI = true;
                        break;
                    case WiegandPartType.Bit0:
                        lblDecimals[i].ForeColor = Color.Black;
                        txtStarts[i].ForeColor = Color.Black;
                        txtLengths[i].ForeColor = Color.Black;
                        txtContents[i].ForeColor = Color.Black;
                        lblDecimals[i].Text = resouce.GetString("Part0");
                        break;
                    case WiegandPartType.EvenParity:
                        lblDecimals[i].ForeColor = Color.Red;
                        txtStarts[i].ForeColor = Color.Red;
                        txtLengths[i].ForeColor = Color.Red;
                        txtContents[i].ForeColor = Color.Red;
                        lblDecimals[i].Text = resouce.GetString("PartE");
                        break;
                    case WiegandPartType.OddParity:
                        lblDecimals[i].ForeColor = Color.Red;
                        txtStarts[i].ForeColor = Color.Red;
                        txtLengths[i].ForeColor = Color.Red;
                        txtContents[i].ForeColor = Color.Red;
                        lblDecimals[i].Text = resouce.GetString("PartO");
                        break;
                    case WiegandPartType.CheckSum:
                        lblDecimals[i].ForeColor = Color.Red;
                        txtStarts[i].ForeColor = Color.Red;
                        txtLengths[i].ForeColor = Color.Red;
                        txtContents[i].ForeColor = Color.Red;
                        lblDecimals[i].Text = resouce.GetString("PartC");
                        break;
                    case WiegandPartType.XORbit:
                        lblDecimals[i].ForeColor = Color.Red;
                        txtStarts[i].ForeColor = Color.Red;
                        txtLengths[i].ForeColor = Color.Red;
                        txtContents[i].ForeColor = Color.Red;
                        lblDecimals[i].Text = resouce.GetString("PartX");
                        break;
                    // Part types not listed keep whatever colours and label text the row had
                    // before. Only the start, length and value boxes are refreshed.
                    default:
                        break;
                }
                // The start is shown one-based from the first transmitted bit. For example, a part
                // with highest bit 24 in a 26-bit frame shows start 2.
                txtStarts[i].Text = (parts[i].totalbit - parts[i].heighestbit).ToString();
                txtLengths[i].Text = parts[i].length.ToString();
                // In hex part mode the value uses one hex digit per started group of four bits of
                // the part's length. Otherwise it is shown in decimal.
                if (bHexPart)
                {
                    txtContents[i].Text = ToHex(parts[i].data, parts[i].length);
                }
                else
                {
                    txtContents[i].Text = parts[i].data.ToString();
                }
            }

            // The card number starts as the ID and is prefixed in turn with site, facility and
            // issue values when those parts exist, ending as issue,facility,site,ID. For example,
            // facility 12 and ID 345 give 12,345.
            ClassUnit.CardNumber = ClassUnit.ID.ToString();
            if (flagS)
                ClassUnit.CardNumber = ClassUnit.SiteCode + "," + ClassUnit.CardNumber;
            if (flagF)
                ClassUnit.CardNumber = ClassUnit.FacilityCode + "," + ClassUnit.CardNumber;
            if (flagI)
                ClassUnit.CardNumber = ClassUnit.IssueNumber + "," + ClassUnit.CardNumber;
        }

        /// <summary>
        /// 用户自定义韦根样式显示。
        /// 逻辑基本同标准韦根格式显示。
        /// 如果用户新增别的部分修改该函数即可。
        /// </summary>
        private void ShowCustomWiegandPart()
        {
            // Same flow as ShowWiegandPart, but with the custom format's total bits and rule list.
            ClearContents();                                                                        //清除内容显示信息
            if (ClassUnit.customwiegandformat.totalbits != ClassUnit.numberofbitreceive)            //如果韦根格式和读取到的数据对不上号，直接返回
            {
                return;
            }

            CustomWiegand cw = new CustomWiegand();
            // The custom splitter takes the bit count and the text rules stored with the format
            // instead of a format object.
            WiegandPart[] parts = cw.Split(ClassUnit.customwiegandformat.totalbits, 
                                            ClassUnit.customwiegandformat.rules, ClassUnit.wiegandcode);
            int count = parts.Length;
            SetContentsBox(count);                                                                  //设置Part显示的位置

            Label[] lblDecimals = { lblDecimal1, lblDecimal2, lblDecimal3, lblDecimal4, lblDecimal5, lblDecimal6, lblDecimal7 };
            TextBox[] txtStarts = { txtStart1, txtStart2, txtStart3, txtStart4, txtStart5, txtStart6, txtStart7 };
            TextBox[] txtLengths = { txtLength1, txtLength2, txtLength3, txtLength4, txtLength5, txtLength6, txtLength7 };
            TextBox[] txtContents = { txtContents1, txtContents2, txtContents3, txtContents4, txtContents5, txtContents6, txtContents7 };
            bool flagF = false;                                                     //设施码标识
            bool flagS = false;                                                     //站点码标识
            bool flagI = false;                                                     //块号标识
            for (int i = 0; i < count; i++)
            {
                switch (parts[i].type)
                {
                    case WiegandPartType.ID:
                        ClassUnit.ID = parts[i].data;
                        lblDecimals[i].ForeColor = Color.Blue;
                        txtStarts[i].ForeColor = Color.Blue;
                        txtLengths[i].ForeColor = Color.Blue;
                        txtContents[i].ForeColor = Color.Blue;
                        lblDecimals[i].Text = resouce.GetString("PartD");
                        break;
                    case WiegandPartType.FacilityCode:
                        ClassUnit.FacilityCode = parts[i].data;
                        flagF = true;
                        lblDecimals[i].ForeColor = Color.Green;
                        txtStarts[i].ForeColor = Color.Green;
                        txtLengths[i].ForeColor = Color.Green;
                        txtContents[i].ForeColor = Color.Green;
                        lblDecimals[i].Text = resouce.GetString("PartF");
                        break;
                    case WiegandPartType.SiteCode:
                        ClassUnit.SiteCode = parts[i].data;
                        flagS = true;
                        lblDecimals[i].ForeColor = Color.Orange;
                        txtStarts[i].ForeColor = Color.Orange;
                        txtLengths[i].ForeColor = Color.Orange;
                        txtContents[i].ForeColor = Color.Orange;
                        lblDecimals[i].Text = resouce.GetString("PartS");
                        break;
                    case WiegandPartType.IssueNumber:
                        ClassUnit.IssueNumber = parts[i].data;
                        lblDecimals[i].ForeColor = Color.Purple;
                        txtStarts[i].ForeColor = Color.Purple;
                        txtLengths[i].ForeColor = Color.Purple;
                        txtContents[i].ForeColor = Color.Purple;
                        lblDecimals[i].Text = resouce.GetString("PartI");
                        flagI = true;
                        break;
                    case WiegandPartType.Bit0:
                        lblDecimals[i].ForeColor = Color.Black;
                        txtStarts[i].ForeColor = Color.Black;
                        txtLengths[i].ForeColor = Color.Black;
                        txtContents[i].ForeColor = Color.Black;
                        lblDecimals[i].Text = resouce.GetString("Part0");
                        break;
                    case WiegandPartType.EvenParity:
                        lblDecimals[i].ForeColor = Color.Red;
                        txtStarts[i].ForeColor = Color.Red;
                        txtLengths[i].ForeColor = Color.Red;
                        txtContents[i].ForeColor = Color.Red;
                        lblDecimals[i].Text = resouce.GetString("PartE");
                        break;
                    case WiegandPartType.OddParity:
                        lblDecimals[i].ForeColor = Color.Red;
                        txtStarts[i].ForeColor = Color.Red;
                        txtLengths[i].ForeColor = Color.Red;
                        txtContents[i].ForeColor = Color.Red;
                        lblDecimals[i].Text = resouce.GetString("PartO");
                        break;
                    case WiegandPartType.CheckSum:
                        lblDecimals[i].ForeColor = Color.Red;
                        txtStarts[i].ForeColor = Color.Red;
                        txtLengths[i].ForeColor = Color.Red;
                        txtContents[i].ForeColor = Color.Red;
                        lblDecimals[i].Text = resouce.GetString("PartC");
                        break;
                    case WiegandPartType.XORbit:
                        lblDecimals[i].ForeColor = Color.Red;
                        txtStarts[i].ForeColor = Color.Red;
                        txtLengths[i].ForeColor = Color.Red;
                        txtContents[i].ForeColor = Color.Red;
                        lblDecimals[i].Text = resouce.GetString("PartX");
                        break;
                    default:
                        break;
                }
                txtStarts[i].Text = (parts[i].totalbit - parts[i].heighestbit).ToString();
                txtLengths[i].Text = parts[i].length.ToString();
                if (bHexPart)
                {
                    txtContents[i].Text = ToHex(parts[i].data, parts[i].length);
                }
                else
                {
                    txtContents[i].Text = parts[i].data.ToString();
                }
            }

            // The same prefix order applies as for standard formats, so card numbers look the same
            // whichever kind of format matched.
            ClassUnit.CardNumber = ClassUnit.ID.ToString();
            if (flagS)
                ClassUnit.CardNumber = ClassUnit.SiteCode + "," + ClassUnit.CardNumber;
            if (flagF)
                ClassUnit.CardNumber = ClassUnit.FacilityCode + "," + ClassUnit.CardNumber;
            if (flagI)
                ClassUnit.CardNumber = ClassUnit.IssueNumber + "," + ClassUnit.CardNumber;
        }

        /// <summary>
        /// 检查收到的数据是不是匹配已有格式。
        /// 依赖库。
        /// </summary>
        private bool CheckReceiveWiegandFormat()
        {
            // Decode fills these outputs by reference. They are copied to ClassUnit only when the
            // currently selected format matches.
            ulong id = 0, fc = 0, sc = 0, inum = 0;
            Wiegand w=new Wiegand();
            CustomWiegand cw=new CustomWiegand();
            if (ClassUnit.iscustomwiegand)
            {
                // The bit-count test comes first so Decode only runs on frames of the format's
                // exact length.
                if (ClassUnit.numberofbitreceive == ClassUnit.customwiegandformat.totalbits
                    && cw.Decode(ClassUnit.customwiegandformat, ClassUnit.wiegandcode, ref id, ref fc, ref inum, ref sc))
                {
                    ClassUnit.ID = id;
                    ClassUnit.FacilityCode = fc;
                    ClassUnit.SiteCode = sc;
                    ClassUnit.IssueNumber = inum;
                    return true;
                }
            }
            else
            {
                if (ClassUnit.numberofbitreceive == ClassUnit.wiegandformat.totalbits
                    && w.Decode(ClassUnit.wiegandformat, ClassUnit.wiegandcode, ref id, ref fc, ref inum, ref sc))
                {
                    ClassUnit.ID = id;
                    ClassUnit.FacilityCode = fc;
                    ClassUnit.SiteCode = sc;
                    ClassUnit.IssueNumber = inum;
                    return true;
                }
            }

            // If the selected format fails, every standard format is tried in list order, and the
            // first whose length and Decode both succeed wins.
            foreach (var item in ClassUnit.wiegandlist)
            {
                if (ClassUnit.numberofbitreceive == item.totalbits
                    && w.Decode(item, ClassUnit.wiegandcode, ref id, ref fc, ref inum, ref sc))
                {
                    // Setting the combo box text to a listed item's text selects that item, which
                    // runs cbbWiegand_SelectedIndexChanged and updates iscustomwiegand to match.
                    ClassUnit.wiegandformat = item;
                    cbbWiegand.Text = item.format;
                    return true;
                }
            }

            // Custom formats are tried only after every standard format has failed.
            foreach (var item in ClassUnit.customwiegandlist)
            {
                if (ClassUnit.numberofbitreceive == item.totalbits
                    && cw.Decode(item, ClassUnit.wiegandcode, ref id, ref fc, ref inum, ref sc))
                {
                    ClassUnit.customwiegandformat = item;
                    cbbWiegand.Text = item.format;
                    return true;
                }
            }
            // No format matched. timer1_Tick then shows the raw bits in black and the
            // unknown-format label.
            return false;
        }

        //清空Content中的显示
        private void ClearContents()
        {
            // Only the texts are cleared. Row labels, colours and visibility stay until
            // SetContentsBox or a later display sets them.
            TextBox[] txts = { txtStart1, txtStart2, txtStart3, txtStart4, txtStart5, txtStart6, txtStart7, 
                              txtLength1, txtLength2, txtLength3, txtLength4, txtLength5, txtLength6, txtLength7, 
                              txtContents1, txtContents2, txtContents3, txtContents4, txtContents5, txtContents6, txtContents7 };
            foreach (TextBox item in txts)
            {
                item.Text = "";
            }
        }

        //设置Contents各元件的位置
        private void SetContentsBox(int count)
        {
            // Each row groups a part's label, start, length and value controls. Column j of every
            // row shares the x coordinate xpos[j].
            Control[,] ctrls =  { {lblDecimal1, txtStart1, txtLength1, txtContents1},
                                  {lblDecimal2, txtStart2, txtLength2, txtContents2},
                                  {lblDecimal3, txtStart3, txtLength3, txtContents3},
                                  {lblDecimal4, txtStart4, txtLength4, txtContents4},
                                  {lblDecimal5, txtStart5, txtLength5, txtContents5},
                                  {lblDecimal6, txtStart6, txtLength6, txtContents6},
                                  {lblDecimal7, txtStart7, txtLength7, txtContents7},
                                };
            // Row spacing tightens as the count grows: 30 pixels for up to five rows, 25 for six
            // and 22 for seven, so every row fits inside the group box.
            int[] xpos = { 17, 136, 217, 300 };             //x坐标
            int[] dpos = { 138, 168, 198, 228, 258 };     //Decimal 5行的Y坐标
            int[] d6pos = { 138, 163, 188, 213, 238, 263 };     //Decimal共6行的Y坐标
            int[] d7pos = { 138, 160, 182, 204, 226, 248, 270 };     //Decimal共7行的Y坐标
            // With six parts, the seventh row is hidden explicitly. With seven parts, all rows are
            // shown, so nothing needs hiding.
            if (count == 6)
            {
                for (int i = 0; i < 6; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        ctrls[i, j].Location = new Point(xpos[j], d6pos[i]);
                        ctrls[i, j].Visible = true;
                    }
                }
                for (int i = 0; i < 4; i++)
                {
                    ctrls[6, i].Visible = false;
                }
                return;
            }
            else if (count == 7)
            {
                for (int i = 0; i < 7; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        ctrls[i, j].Location = new Point(xpos[j], d7pos[i]);
                        ctrls[i, j].Visible = true;
                    }
                }
                return;
            }
            else
            {
                // The general branch covers counts from zero to five, since dpos has five entries.
                // A count of zero hides every row.
                for (int j = 0; j < 4; j++)
                {
                    int i;
                    for (i = 0; i < count; i++)
                    {
                        ctrls[i, j].Location = new Point(xpos[j], dpos[i]);
                        ctrls[i, j].Visible = true;
                    }
                    for (i = count; i < 7; i++)         //其余行隐藏
                    {
                        ctrls[i, j].Visible = false;
                    }
                }
            }
        }

        #endregion

        #region 保存我处理

        /// <summary>
        /// 记录信息保存为文件。
        /// </summary>
        private void SaveLog()
        {
            // The daily log goes into a fixed subfolder of the current directory. This method does
            // not create that folder; SaveLanguageConfig does.
            string logpath = Directory.GetCurrentDirectory() + @"\Rosslare\Wiegand Monitor\";
            string filename;
            string logstr;
            // Taking the first 10 characters of this invariant-culture timestamp gives the
            // yyyy-MM-dd part, so there is one log file per day.
            filename = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            // Each log line holds the full timestamp, the bit count, the card number and the
            // zero-padded binary code, in the same order as the exported grid lines.
            logstr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "    " + ClassUnit.numberofbitreceive + "    " + ClassUnit.CardNumber + "\t   " + Convert.ToString((long)ClassUnit.wiegandcode, 2).PadLeft(ClassUnit.numberofbitreceive, '0'); //仍然存储年月日时分秒

            try
            {
                // The writer is opened in append mode, so each read adds one line to that day's
                // file.
                StreamWriter sw = new StreamWriter(logpath + filename.Substring(0, 10) + ".log", true); //.Substring(0, 10)得到年月日
                sw.WriteLine(logstr);
                sw.Close();
            }
            catch
            {
                try
                {
                    // If writing in the subfolder fails, for example because it does not exist,
                    // the same line is appended to a file directly in the current directory.
                    logpath = Directory.GetCurrentDirectory() + @"\";       //放文件同级目录
                    StreamWriter sw = new StreamWriter(logpath + filename.Substring(0, 10) + ".log", true); //.Substring(0, 10)得到年月日
                    sw.WriteLine(logstr);
                    sw.Close();
                }
                catch
                {
                    MessageBox.Show(resouce.GetString("msgSaveLogError"));
                }
            }
        }

        /// <summary>
        /// 保存为记录文件。 
        /// </summary>
        private void SaveFile(string filename)
        {
            try
            {
                StreamWriter sw = new StreamWriter(filename);
                // Rows are written top to bottom, which is newest first because new reads are
                // inserted at row 0.
                for (int i = 0; i < dgvCard.Rows.Count; i++)
                {
                    string str = "";
                    // Cell indices follow the grid's column order: 4 is the hidden full timestamp,
                    // 1 the bit count, 2 the card number and 3 the raw bits.
                    str += dgvCard.Rows[i].Cells[4].Value;
                    str += "    ";
                    str += dgvCard.Rows[i].Cells[1].Value;
                    str += "    ";
                    str += dgvCard.Rows[i].Cells[2].Value;
                    str += "\t   ";
                    str += dgvCard.Rows[i].Cells[3].Value;
                    sw.WriteLine(str);
                }
                sw.Close();
            }
            catch
            {
                MessageBox.Show(resouce.GetString("msgFileFail"));
            }

        }

        /// <summary>
        /// 加载自定义格式。
        /// 依赖库。
        /// </summary>
        private void LoadCustomFormat()
        {
            // The rule file is looked up relative to the current directory. A missing file simply
            // means there are no custom formats.
            if (!File.Exists("wiegand.rul"))
            {
                return;
            }
            StreamReader sr = null;
            try
            {
                sr = new StreamReader("wiegand.rul");
                // Only the first 15 characters of the header are compared, so the version that
                // SaveCustomFormat appends is ignored. A header shorter than 15 characters throws
                // and lands in the catch.
                if (sr.ReadLine().Substring(0,15) != "Wiegand Monitor")
                {
                    sr.Close();
                    return;
                }

                // After the header comes the record count. Each record is a name line, a line of
                // nine comma-separated integers and a rule count followed by that many rule lines.
                int count = Convert.ToInt32(sr.ReadLine());
                for (int i = 0; i < count; i++)                         //每条记录
                {
                    string format = sr.ReadLine();
                    string formatstring = sr.ReadLine();
                    string[] formats = formatstring.Split(',');                //不同属性分开
                    // Field positions 0 to 8 must match the order in which SaveCustomFormat writes
                    // them.
                    int totalbits = Convert.ToInt32(formats[0]);
                    int bitIDcode = Convert.ToInt32(formats[1]);
                    int bitFacilitycode = Convert.ToInt32(formats[2]);
                    int bitSitecode = Convert.ToInt32(formats[3]);
                    int bitIssuenumber = Convert.ToInt32(formats[4]);
                    int bit0 = Convert.ToInt32(formats[5]);
                    int bitParity = Convert.ToInt32(formats[6]);
                    int bitChecksum = Convert.ToInt32(formats[7]);
                    int bitXOR = Convert.ToInt32(formats[8]);
                    ClassUnit.customwiegandlist.Add(new CustomWiegandFormatInfo(format, totalbits, bitIDcode, bitFacilitycode, bitSitecode,
                                                                bitIssuenumber, bit0, bitParity, bitChecksum, bitXOR));
                    int countrule = Convert.ToInt32(sr.ReadLine());
                    for (int j = 0; j < countrule; j++)                         //列表的每条规则
                    {
                        // The record was added to the list just above, so index i refers to it,
                        // provided the list was empty when loading began.
                        ClassUnit.customwiegandlist[i].rules.Add(sr.ReadLine());
                    }
                }
                sr.Close();
            }
            catch
            {
                // Any parse error discards every format read so far, so a half-loaded list is
                // never left in place, and closes the file.
                ClassUnit.customwiegandlist.Clear();                //出错就当没有自定义格式
                if (sr != null) sr.Close();
            }
        }

        /// <summary>
        /// 保存自定义格式。
        /// </summary>
        private void SaveCustomFormat()
        {
            StreamWriter sw = new StreamWriter("wiegand.rul");
            // The header must begin with the 15 characters that LoadCustomFormat checks.
            sw.WriteLine("Wiegand Monitor " + ClassUnit.version);           //文件头和版本
            sw.WriteLine(ClassUnit.customwiegandlist.Count);
            foreach (var item in ClassUnit.customwiegandlist)       //每条记录
            {
                sw.WriteLine(item.format);
                // The nine fields are written in the exact order that LoadCustomFormat reads back
                // from formats[0] to formats[8].
                sw.WriteLine("{0},{1},{2},{3},{4},{5},{6},{7},{8}", item.totalbits, item.bitIDcode, item.bitFacilitycode, item.bitSitecode, item.bitIssuenumber, item.bit0, item.bitParity, item.bitChecksum, item.bitXOR);
                sw.WriteLine(item.rules.Count);
                foreach (var item2 in item.rules)                    //列表的每条规则
                {
                    sw.WriteLine(item2);
                }
            }
            sw.Close();
        }
        #endregion

        #region COM menu动态刷新

        /// <summary>
        /// 端口选择。
        /// </summary>
        private void MenuCOM_Click(object sender, EventArgs e)
        {
            // Polling stops while the port is closed and reopened, so no read touches a port that
            // is changing.
            timer1.Enabled = false;
            ToolStripMenuItem thisItem = (ToolStripMenuItem)sender;
            try
            {
                if (comport.IsOpen)
                {
                    comport.Close();
                }
            }
            catch
            { }
            // If opening fails, the error is shown and no port stays selected.
            comport.PortName = currentPortName = thisItem.Text;
            try
            {
                if (!comport.IsOpen)
                {
                    comport.Open();
                }
                // Bytes left over from earlier traffic are dropped, so the first read starts on
                // fresh data.
                comport.DiscardInBuffer();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // If the open fails, the error is shown and the name is cleared, so the loop below
                // leaves every item unchecked.
                currentPortName = "";
            }

            // Only the clicked item can end up checked. Clicking the item that is already checked
            // unchecks it and clears currentPortName, after which timer1_Tick just shows the
            // select-port prompt.
            for (int i = 0; i < MenuCOM.DropDownItems.Count; i++)
            {
                if (MenuCOM.DropDownItems[i].Equals(sender))
                {
                    if (!((ToolStripMenuItem)MenuCOM.DropDownItems[i]).Checked && currentPortName != "")
                    {
                        ((ToolStripMenuItem)MenuCOM.DropDownItems[i]).Checked = true;
                    }
                    else
                    {
                        ((ToolStripMenuItem)MenuCOM.DropDownItems[i]).Checked = false;
                        currentPortName = "";
                    }
                }
                else
                {
                    ((ToolStripMenuItem)MenuCOM.DropDownItems[i]).Checked = false;
                }
            }
            // Any old status text is cleared. The next tick either shows a read count or the
            // select-port prompt.
            toolStripStatusLabel1.Text = "";
            timer1.Enabled = true;
        }

        /// <summary>
        /// 定时刷新COM port列表。
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            // The previous timer1 state is saved so a refresh during a port change or an idle
            // period does not start polling on its own.
            bool bTimer1Enabled = timer1.Enabled;
            timer1.Enabled = false;
            RefreshCOMmenu();
            timer1.Enabled = bTimer1Enabled;
        }

        /// <summary>
        /// 加载串口列表。
        /// </summary>
        private void InitComMenu()
        {
            // The menu is assumed empty here, so item i is the one just added. This is called
            // once, at load.
            COMportList = System.IO.Ports.SerialPort.GetPortNames();
            for (int i = 0; i < COMportList.Length; i++)
            {
                MenuCOM.DropDownItems.Add(COMportList[i]);
                MenuCOM.DropDownItems[i].Click += new System.EventHandler(this.MenuCOM_Click); //加端口点击事件
            }
            // No port is selected at start-up, so the status line prompts for one.
            toolStripStatusLabel1.Text = resouce.GetString("MsgSelectCOM");
        }

        /// <summary>
        /// 刷新串口列表。
        /// </summary>
        private void RefreshCOMmenu()
        {
            // Port names are compared by position, so the same ports in a different order also
            // count as a change.
            string[] COMportListNew = System.IO.Ports.SerialPort.GetPortNames();
            bool bSame = true;
            // The menu is rebuilt only when the length or any name differs.
            if (COMportListNew.Length != COMportList.Length)        //列表数不相同
            {
                bSame = false;
            }
            if (bSame)
            {
                for (int i = 0; i < COMportListNew.Length; i++)     //列表数相同，比较内容是否相同
                {
                    if (COMportListNew[i] != COMportList[i])
                    {
                        bSame = false;
                        break;
                    }
                }
            }

            if (!bSame)
            {
                // The menu is rebuilt from a fresh port list, and every new item gets the click
                // handler again.
                MenuCOM.DropDownItems.Clear();
                COMportList = System.IO.Ports.SerialPort.GetPortNames();
                for (int i = 0; i < COMportList.Length; i++)
                {
                    MenuCOM.DropDownItems.Add(COMportList[i]);
                    MenuCOM.DropDownItems[i].Click += new System.EventHandler(this.MenuCOM_Click); //加端口点击事件
                }
                bool bSelected = false;
                // The previously chosen port is re-checked when it is still present, so the
                // selection survives a rebuild caused by other ports appearing or disappearing.
                foreach (ToolStripMenuItem item in MenuCOM.DropDownItems)
                {
                    if (item.Text == currentPortName)
                    {
                        item.Checked = true;
                        bSelected = true;
                    }
                }
                // If the chosen port is gone, the selection is cleared. timer1_Tick then returns
                // early with the select-port prompt.
                if (!bSelected)
                {
                    timer1.Enabled = false;
                    currentPortName = "";
                    toolStripStatusLabel1.Text = resouce.GetString("MsgSelectCOM");
                }
            }
        }

        #endregion

        #region 数值转换

        /// <summary>
        /// 转换Binary值。
        /// </summary>
        private string ToBinarry(ulong wiegandcode, int bits)
        {
            // Bits are taken from the low end and prepended, giving an MSB-first string of exactly
            // bits characters. For example, code 5 with 5 bits gives 00101.
            string str = "";
            for (int i = 0; i < bits; i++)
            {
                if ((wiegandcode & 1) == 1)
                {
                    str = "1" + str;
                }
                else
                {
                    str = "0" + str;
                }
                wiegandcode >>= 1;
            }
            return str;
        }

        /// <summary>
        /// 转换Hex值。
        /// </summary>
        private string ToHex(ulong wiegandcode, int bits)
        {
            // Each step prepends the low nibble as one digit, one digit per started group of four
            // bits. For example, 26 bits give 7 digits, and code 0x1A3 with 10 bits gives 1A3.
            string str = "";
            char[] hexs = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };
            for (int i = 0; i < bits; i += 4)
            {
                str = hexs[wiegandcode & 0xf] + str;
                wiegandcode >>= 4;
            }
            return str;
        }
        #endregion

        #region 切换界面语言

        /// <summary>
        /// 切换控件显示语言。
        /// </summary>
        private void SetLanguage()
        {
            // Each control's resource key is its Name, including the form itself, so renaming a
            // control needs the same rename in the resource file.
            Control[] ctls = { this, label1, label7, label8, label9, label10, label11, label12, label13, lblErrorFormat, rdoBinary, rdoHex,
                               groupBox1, groupBox2, tabPage1, tabPage2};

            ToolStripMenuItem[] items = { MenuFile, MenuExit, MenuOption, MenuCOM, MenuLanguage, MenuAbout, MenuSave };

            foreach (var ctl in ctls)
            {
                // GetString looks the key up in the current UI culture, so this must run after the
                // culture is switched.
                ctl.Text = resouce.GetString(ctl.Name);
            }

            foreach(var item in items)
            {
                item.Text = resouce.GetString(item.Name);
            }

            // Status text is cleared because it would still be in the old language. Callers that
            // need the port prompt set it again afterwards.
            toolStripStatusLabel1.Text = "";
            // The hidden fifth column is left untitled since it is never shown.
            Column1.HeaderText = resouce.GetString("Column1");
            Column2.HeaderText = resouce.GetString("Column2");
            Column3.HeaderText = resouce.GetString("Column3");
            Column4.HeaderText = resouce.GetString("Column4");
            MenuData.Items[0].Text = resouce.GetString("MenuSave");
            MenuData.Items[1].Text = resouce.GetString("MenuClear");

        }

        /// <summary>
        /// 菜单-语言设定
        /// </summary>
        private void MenuLanguages_Click(object sender, EventArgs e)
        {
            // This array and culturestrs below are parallel, and both follow the order of
            // bLanguageEnabled.
            ToolStripMenuItem[] menus =         //与语言数组对应的语言菜单
                {
                    MenuZH_CHS,
                    MenuZH_CHT,       
                    MenuCS,   
                    MenuNL,   
                    MenuEN,   
                    MenuET,   
                    MenuFA,   
                    MenuFI,   
                    MenuFR,   
                    MenuJA,   
                    MenuHE,   
                    MenuIT,   
                    MenuEL,   
                    MenuKO,   
                    MenuPT,   
                    MenuRU,   
                    MenuSL,   
                    MenuES,   
                    MenuSV,   
                    MenuTR,
                    MenuEN_US,
                    MenuPL,
                    MenuHU,
                    MenuSR,
                    MenuAR,
                    MenuFR_CH,
                 };
            string[] culturestrs =              //对应语言表示的字符串 
                {
                    "zh-CHS",
                    "zh-CHT",       
                    "cs",   
                    "nl",   
                    "en",   
                    "et",   
                    "fa",   
                    "fi",   
                    "fr",   
                    "ja",   
                    "he",   
                    "it",   
                    "el",   
                    "ko",   
                    "pt",   
                    "ru",   
                    "sl",   
                    "es",   
                    "sv",   
                    "tr",
                    "en-US",
                    "pl",
                    "hu",
                    "sr",
                    "ar",
                    "fr-CH",
                };

            for (int i = 0; i < menus.Length; i++)
            {
                if (sender.Equals(menus[i]))
                {
                    // Both the formatting culture and the UI culture are switched. Only the UI
                    // culture is saved and restored at startup. Stored timestamps use the invariant
                    // culture, so they stay Gregorian in any language.
                    Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo(culturestrs[i]);
                    // GetString reads this UI culture, so it must be set before SetLanguage.
                    // Saving afterwards writes the culture name read back from this same property.
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(culturestrs[i]);
                    SetLanguage();
                    SaveLanguageConfig();
                    break;
                }
            }
            // The part labels are resource strings, so a decoded card is redrawn in the new
            // language.
            if (bWiegandCorrect)
            {
                ShowWiegandPart();
            }
            // SetLanguage cleared the status line, so the prompt is restored when no port is
            // selected.
            if (currentPortName == "")
            {
                toolStripStatusLabel1.Text = resouce.GetString("MsgSelectCOM");
            }
        }

        /// <summary>
        /// 保存语言配置文件。
        /// </summary>
        private void SaveLanguageConfig()
        {
            try
            {
                // The subfolder is created if needed. SaveLog's daily logs also write into this
                // folder.
                string path = Directory.GetCurrentDirectory() + @"\Rosslare\Wiegand Monitor\";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                StreamWriter sw = new StreamWriter(path + "language.ini");
                // Only the UI culture name is saved. LoadLanguageconfig restores only that at
                // start-up.
                string culturestr = Thread.CurrentThread.CurrentUICulture.Name;
                sw.WriteLine(culturestr);
                sw.Close();
            }
            catch
            {
                try
                {
                    // If the subfolder cannot be written, the file goes directly into the current
                    // directory, which LoadLanguageconfig also checks.
                    string path = Directory.GetCurrentDirectory() + @"\";
                    StreamWriter sw = new StreamWriter(path + "language.ini");
                    string culturestr = Thread.CurrentThread.CurrentUICulture.Name;
                    sw.WriteLine(culturestr);
                    sw.Close();
                }
                catch
                {
                    MessageBox.Show(resouce.GetString("msgSetLanguageError"));
                }
            }
        }

        /// <summary>
        /// 加载语言配置文件。
        /// </summary>
        private void LoadLanguageconfig()
        {
            string path = Directory.GetCurrentDirectory() + @"\Rosslare\Wiegand Monitor\";
            // If neither file exists, the form texts are still pulled from resources in the
            // default UI culture.
            if (!File.Exists(path + "language.ini") && !File.Exists("language.ini"))
            {
                SetLanguage();   //直接用默认演示语言表现
                return;
            }
            // The saved name is compared with the current one, so an unchanged culture skips the
            // relabelling.
            string oldculturestr = Thread.CurrentThread.CurrentUICulture.Name;
            try
            {
                // If the subfolder file is missing, this throws and the catch tries the copy in
                // the current directory instead.
                StreamReader sr = new StreamReader(path + "language.ini");
                string culturestr = sr.ReadLine();
                if (oldculturestr != culturestr)
                {
                    // An unknown culture name throws here, which also falls through to the second
                    // attempt. If that fails too, the current culture is kept without any message.
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(culturestr);
                    SetLanguage();
                }
                sr.Close();
            }
            catch
            {
                try
                {
                    path = Directory.GetCurrentDirectory() + @"\";
                    StreamReader sr = new StreamReader(path + "language.ini");
                    string culturestr = sr.ReadLine();
                    if (oldculturestr != culturestr)
                    {
                        Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(culturestr);
                        SetLanguage();
                    }
                    sr.Close();
                }
                catch
                {
                }
            }
        }
        #endregion

        #region 出厂设置切换
        /// <summary>
        /// The hidden button toggles whether part values are shown in hex or decimal. The column
        /// header switches between two resource strings to match.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            bHexPart = !bHexPart;
            if (bHexPart)
            {
                label13.Text = resouce.GetString("label13_2");
            }
            else
            {
                label13.Text = resouce.GetString("label13");
            }
            // Only a valid decoded card is redrawn. Otherwise the new mode applies from the next
            // good read.
            if (bWiegandCorrect)
            {
                ShowWiegandPart();
            }
        }

        /// <summary>
        /// When true, ShowWiegandPart and ShowCustomWiegandPart write each part's value with ToHex
        /// instead of decimal.
        /// </summary>
        private bool bHexPart;

        /// <summary>
        /// KeyPreview is on, so the form sees every typed key before any control. Keys are
        /// collected into a buffer of at most three characters that restarts at each 'b'.
        /// </summary>
        private void frmMain_KeyPress(object sender, KeyPressEventArgs e)
        {
            //出厂设置对比切换
            if (e.KeyChar == 'b')
            {
                // Pressing 'b' always starts a new buffer. For example, typing x, b, e, n gives x,
                // xb, then b, be and ben.
                backdoor = "b";
            }
            else if (backdoor.Length < 3)
            {
                backdoor += e.KeyChar;
            }
            else
            {
                // After three characters, the next key starts a fresh buffer.
                backdoor = e.KeyChar.ToString();
            }
            // Every key is consumed, so no control receives typed characters while this form has
            // focus.
            e.Handled = true;
            // Each completed sequence flips the mode, so typing it again turns it back off.
            if (backdoor == "ben")  //手动十六进制切换密令
            {
                bBenMode = !bBenMode;
            }
            if (bBenMode)
            {
                button1.Visible = true;
            }
            else
            {
                // Leaving the mode hides the button, returns values to decimal and redraws a valid
                // card. This block runs on every key press while the mode is off.
                button1.Visible = false;
                label13.Text = resouce.GetString("label13");
                bHexPart = false;
                if (bWiegandCorrect)
                {
                    ShowWiegandPart();
                    ShowRawData();
                }
            }
        }
        /// <summary>
        /// When true, button1 is visible and the hex part display can be toggled.
        /// </summary>
        bool bBenMode = false;
        #endregion
    }
}
