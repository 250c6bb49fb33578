using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuadeRio
{
    public partial class frmMainControl : Form
    {
        /// <summary>
        /// Designer layout; controls placed below y=281 fall outside the 629x281 client area.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmMainControl));
            this.prgProgress = new ProgressBar();
            this.openFileDialog2 = new OpenFileDialog();
            this.txtPath = new TextBox();
            this.saveFileDialog1 = new SaveFileDialog();
            this.radioButton1 = new RadioButton();
            this.txtRows = new TextBox();
            this.Label1 = new Label();
            this.label2 = new Label();
            this.btnPrintPages = new Button();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.lblPath = new Label();
            this.progressBar1 = new ProgressBar();
            this.label9 = new Label();
            this.label11 = new Label();
            this.dataGridView1 = new DataGridView();
            this.groupBox2 = new GroupBox();
            this.pictureBox3 = new PictureBox();
            this.pictureBox1 = new PictureBox();
            this.btnCancel = new Button();
            this.cmbTables = new ComboBox();
            this.cmbFormat = new ComboBox();
            this.lblSelectTable = new Label();
            this.label4 = new Label();
            this.btnPreview = new Button();
            this.label22 = new Label();
            this.btnBrowse = new Button();
            this.pictureBox2 = new PictureBox();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // prgProgress
            // 
            this.prgProgress.Location = new Point(569, 403);
            this.prgProgress.Name = "prgProgress";
            this.prgProgress.Size = new Size(31, 9);
            this.prgProgress.TabIndex = 51;
            this.prgProgress.Visible = false;
            // 
            // openFileDialog2
            // 
            this.openFileDialog2.FileName = "openFileDialog2";
            // 
            // txtPath
            // 
            this.txtPath.BackColor = Color.White;
            this.txtPath.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.txtPath.Location = new Point(204, 127);
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            this.txtPath.Size = new Size(399, 23);
            this.txtPath.TabIndex = 12;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "All Files(*.*)|*.*";
            this.saveFileDialog1.FileOk += new CancelEventHandler(this.PassToSaveName);
            // 
            // radioButton1
            // 
            this.radioButton1.Location = new Point(0, 0);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(104, 24);
            this.radioButton1.TabIndex = 0;
            // 
            // txtRows
            // 
            this.txtRows.BackColor = Color.White;
            this.txtRows.Location = new Point(250, 430);
            this.txtRows.Name = "txtRows";
            this.txtRows.ReadOnly = true;
            this.txtRows.Size = new Size(184, 20);
            this.txtRows.TabIndex = 43;
            this.txtRows.Visible = false;
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.BackColor = SystemColors.ButtonHighlight;
            this.Label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.Label1.Location = new Point(225, 128);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(0, 16);
            this.Label1.TabIndex = 48;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.label2.Location = new Point(16, 652);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0, 15);
            this.label2.TabIndex = 47;
            // 
            // btnPrintPages
            // 
            this.btnPrintPages.Location = new Point(543, 428);
            this.btnPrintPages.Name = "btnPrintPages";
            this.btnPrintPages.Size = new Size(75, 23);
            this.btnPrintPages.TabIndex = 75;
            this.btnPrintPages.Visible = false;
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblPath.Location = new Point(413, 652);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new Size(0, 16);
            this.lblPath.TabIndex = 57;
            // 
            // progressBar1
            // 
            this.progressBar1.BackColor = Color.Red;
            this.progressBar1.ForeColor = Color.Red;
            this.progressBar1.Location = new Point(33, 244);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(441, 10);
            this.progressBar1.Step = 1;
            this.progressBar1.Style = ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 59;
            this.progressBar1.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = Color.Transparent;
            this.label9.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.label9.ForeColor = Color.Black;
            this.label9.Location = new Point(406, 414);
            this.label9.Name = "label9";
            this.label9.Size = new Size(100, 13);
            this.label9.TabIndex = 66;
            this.label9.Text = "Creating Format....";
            this.label9.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = Color.White;
            this.label11.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.label11.ForeColor = Color.Black;
            this.label11.Location = new Point(31, 227);
            this.label11.Name = "label11";
            this.label11.Size = new Size(225, 14);
            this.label11.TabIndex = 67;
            this.label11.Text = "Please select the destination to save...";
            this.label11.Visible = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.BackgroundColor = Color.FromArgb(224, 224, 224);
            this.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(67, 431);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.dataGridView1.RowTemplate.DefaultCellStyle.ForeColor = Color.Green;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(216, 10);
            this.dataGridView1.TabIndex = 49;
            this.dataGridView1.Visible = false;
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = Color.Transparent;
            this.groupBox2.FlatStyle = FlatStyle.Popup;
            this.groupBox2.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.groupBox2.Location = new Point(569, 361);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(22, 13);
            this.groupBox2.TabIndex = 63;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Label10";
            this.groupBox2.Visible = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Location = new Point(0, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(100, 10);
            this.pictureBox3.TabIndex = 92;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.Cursor = Cursors.Hand;
            this.pictureBox1.Location = new Point(502, 361);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(108, 36);
            this.pictureBox1.TabIndex = 74;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.White;
            this.btnCancel.BackgroundImageLayout = ImageLayout.None;
            this.btnCancel.Enabled = false;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(192, 403);
            this.btnCancel.Margin = new Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(109, 38);
            this.btnCancel.TabIndex = 78;
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // cmbTables
            // 
            this.cmbTables.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTables.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.cmbTables.FormattingEnabled = true;
            this.cmbTables.Items.AddRange(new object[] {
            "OUTPUT1(10MB)",
            "OUTPUT2(200MB)",
            "OUTPUT3(400MB)",
            "OUTPUT4(600MB)",
            "OUTPUT5(800MB)",
            "OUTPUT6(1000MB)",
            "OUTPUT7(1200MB)",
            "OUTPUT8(1400MB)",
            "OUTPUT9(1600MB)",
            "OUTPUT10(1800MB)"});
            this.cmbTables.Location = new Point(205, 78);
            this.cmbTables.Name = "cmbTables";
            this.cmbTables.Size = new Size(398, 24);
            this.cmbTables.TabIndex = 84;
            this.cmbTables.SelectedIndexChanged += new EventHandler(this.cmbTables_SelectedIndexChanged);
            // 
            // cmbFormat
            // 
            this.cmbFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFormat.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.cmbFormat.FormattingEnabled = true;
            this.cmbFormat.Items.AddRange(new object[] {
            "PDF",
            "XLS",
            "XLSX",
            "RTF",
            "DOC",
            "HTML",
            "EPUB",
            "TXT",
            "ODT",
            "CSV",
            "FORMAT"});
            this.cmbFormat.Location = new Point(205, 28);
            this.cmbFormat.Name = "cmbFormat";
            this.cmbFormat.Size = new Size(118, 24);
            this.cmbFormat.TabIndex = 86;
            this.cmbFormat.SelectedIndexChanged += new EventHandler(this.cmbFormat_SelectedIndexChanged);
            // 
            // lblSelectTable
            // 
            this.lblSelectTable.AutoSize = true;
            this.lblSelectTable.BackColor = Color.Transparent;
            this.lblSelectTable.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lblSelectTable.ForeColor = Color.Black;
            this.lblSelectTable.Location = new Point(14, 29);
            this.lblSelectTable.Name = "lblSelectTable";
            this.lblSelectTable.Size = new Size(178, 18);
            this.lblSelectTable.TabIndex = 87;
            this.lblSelectTable.Text = "Select Output type:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(27, 77);
            this.label4.Name = "label4";
            this.label4.Size = new Size(159, 18);
            this.label4.TabIndex = 88;
            this.label4.Text = "Select the data to export";
            // 
            // btnPreview
            // 
            this.btnPreview.BackColor = Color.RoyalBlue;
            this.btnPreview.FlatAppearance.BorderColor = Color.RoyalBlue;
            this.btnPreview.FlatAppearance.BorderSize = 0;
            this.btnPreview.FlatStyle = FlatStyle.Flat;
            this.btnPreview.Font = new Font("Times New Roman", 14.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.btnPreview.ForeColor = Color.White;
            this.btnPreview.Location = new Point(495, 231);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new Size(108, 37);
            this.btnPreview.TabIndex = 89;
            this.btnPreview.Text = "Convert";
            this.btnPreview.UseVisualStyleBackColor = false;
            this.btnPreview.Click += new EventHandler(this.btnPreview_Click);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.BackColor = Color.Transparent;
            this.label22.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.label22.ForeColor = Color.Black;
            this.label22.Location = new Point(45, 128);
            this.label22.Name = "label22";
            this.label22.Size = new Size(141, 18);
            this.label22.TabIndex = 90;
            this.label22.Text = "Destination Location";
            // 
            // btnBrowse
            // 
            this.btnBrowse.BackColor = Color.FromArgb(224, 224, 224);
            this.btnBrowse.FlatAppearance.BorderColor = Color.Black;
            this.btnBrowse.FlatStyle = FlatStyle.Flat;
            this.btnBrowse.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.btnBrowse.ForeColor = Color.Black;
            this.btnBrowse.Location = new Point(495, 158);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(108, 29);
            this.btnBrowse.TabIndex = 91;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = Color.White;
            this.pictureBox2.Location = new Point(0, 214);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(639, 67);
            this.pictureBox2.TabIndex = 93;
            this.pictureBox2.TabStop = false;
            // 
            // frmMainControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Khaki;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(629, 281);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblSelectTable);
            this.Controls.Add(this.cmbFormat);
            this.Controls.Add(this.cmbTables);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.prgProgress);
            this.Controls.Add(this.txtRows);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnPrintPages);
            this.Controls.Add(this.pictureBox2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmMainControl";
            this.RightToLeft = RightToLeft.No;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DB_Wizard_Enterprise";
            this.Load += new EventHandler(this.frmMainControl_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            ((ISupportInitialize)(this.pictureBox3)).EndInit();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
