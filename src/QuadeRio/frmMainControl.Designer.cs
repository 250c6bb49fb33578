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
            this.prgTotalProgress = new ProgressBar();
            this.opnDialog = new OpenFileDialog();
            this.txtTargetPath = new TextBox();
            this.saveDialog = new SaveFileDialog();
            this.optFile = new RadioButton();
            this.txtSourcePath = new TextBox();
            this.lblTargetPath = new Label();
            this.lblSourcePath = new Label();
            this.cmdClose = new Button();
            this.BrowseFolderDialog = new FolderBrowserDialog();
            this.lblCurrentProgress = new Label();
            this.prgCurrentProgress = new ProgressBar();
            this.lblCurrentProcess = new Label();
            this.lblTotalProgress = new Label();
            this.dgResult = new DataGridView();
            this.grpOptions = new GroupBox();
            this.picCancel = new PictureBox();
            this.imgConvert = new PictureBox();
            this.cmdMerge = new Button();
            this.cmbDateFormat = new ComboBox();
            this.cmbFolderStructure = new ComboBox();
            this.lblFolderStructure = new Label();
            this.lblDateFormat = new Label();
            this.cmdSelect = new Button();
            this.lblTipInfo = new Label();
            this.cmdTargetBrowse = new Button();
            this.picBanner = new PictureBox();
            ((ISupportInitialize)(this.dgResult)).BeginInit();
            ((ISupportInitialize)(this.picCancel)).BeginInit();
            ((ISupportInitialize)(this.imgConvert)).BeginInit();
            ((ISupportInitialize)(this.picBanner)).BeginInit();
            this.SuspendLayout();
            // 
            // prgTotalProgress
            // 
            this.prgTotalProgress.Location = new Point(569, 403);
            this.prgTotalProgress.Name = "prgTotalProgress";
            this.prgTotalProgress.Size = new Size(31, 9);
            this.prgTotalProgress.TabIndex = 51;
            this.prgTotalProgress.Visible = false;
            // 
            // opnDialog
            // 
            this.opnDialog.FileName = "opnDialog";
            // 
            // txtTargetPath
            // 
            this.txtTargetPath.BackColor = Color.White;
            this.txtTargetPath.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.txtTargetPath.Location = new Point(204, 127);
            this.txtTargetPath.Name = "txtTargetPath";
            this.txtTargetPath.ReadOnly = true;
            this.txtTargetPath.Size = new Size(399, 23);
            this.txtTargetPath.TabIndex = 12;
            // 
            // saveDialog
            // 
            this.saveDialog.Filter = "All Files(*.*)|*.*";
            this.saveDialog.FileOk += new CancelEventHandler(this.PassToSaveName);
            // 
            // optFile
            // 
            this.optFile.Location = new Point(0, 0);
            this.optFile.Name = "optFile";
            this.optFile.Size = new Size(104, 24);
            this.optFile.TabIndex = 0;
            // 
            // txtSourcePath
            // 
            this.txtSourcePath.BackColor = Color.White;
            this.txtSourcePath.Location = new Point(250, 430);
            this.txtSourcePath.Name = "txtSourcePath";
            this.txtSourcePath.ReadOnly = true;
            this.txtSourcePath.Size = new Size(184, 20);
            this.txtSourcePath.TabIndex = 43;
            this.txtSourcePath.Visible = false;
            // 
            // lblTargetPath
            // 
            this.lblTargetPath.AutoSize = true;
            this.lblTargetPath.BackColor = SystemColors.ButtonHighlight;
            this.lblTargetPath.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblTargetPath.Location = new Point(225, 128);
            this.lblTargetPath.Name = "lblTargetPath";
            this.lblTargetPath.Size = new Size(0, 16);
            this.lblTargetPath.TabIndex = 48;
            // 
            // lblSourcePath
            // 
            this.lblSourcePath.AutoSize = true;
            this.lblSourcePath.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblSourcePath.Location = new Point(16, 652);
            this.lblSourcePath.Name = "lblSourcePath";
            this.lblSourcePath.Size = new Size(0, 15);
            this.lblSourcePath.TabIndex = 47;
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new Point(543, 428);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new Size(75, 23);
            this.cmdClose.TabIndex = 75;
            this.cmdClose.Visible = false;
            // 
            // lblCurrentProgress
            // 
            this.lblCurrentProgress.AutoSize = true;
            this.lblCurrentProgress.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblCurrentProgress.Location = new Point(413, 652);
            this.lblCurrentProgress.Name = "lblCurrentProgress";
            this.lblCurrentProgress.Size = new Size(0, 16);
            this.lblCurrentProgress.TabIndex = 57;
            // 
            // prgCurrentProgress
            // 
            this.prgCurrentProgress.BackColor = Color.Red;
            this.prgCurrentProgress.ForeColor = Color.Red;
            this.prgCurrentProgress.Location = new Point(33, 244);
            this.prgCurrentProgress.Name = "prgCurrentProgress";
            this.prgCurrentProgress.Size = new Size(441, 10);
            this.prgCurrentProgress.Step = 1;
            this.prgCurrentProgress.Style = ProgressBarStyle.Marquee;
            this.prgCurrentProgress.TabIndex = 59;
            this.prgCurrentProgress.Visible = false;
            // 
            // lblCurrentProcess
            // 
            this.lblCurrentProcess.AutoSize = true;
            this.lblCurrentProcess.BackColor = Color.Transparent;
            this.lblCurrentProcess.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lblCurrentProcess.ForeColor = Color.Black;
            this.lblCurrentProcess.Location = new Point(406, 414);
            this.lblCurrentProcess.Name = "lblCurrentProcess";
            this.lblCurrentProcess.Size = new Size(100, 13);
            this.lblCurrentProcess.TabIndex = 66;
            this.lblCurrentProcess.Text = "Creating Format....";
            this.lblCurrentProcess.Visible = false;
            // 
            // lblTotalProgress
            // 
            this.lblTotalProgress.AutoSize = true;
            this.lblTotalProgress.BackColor = Color.White;
            this.lblTotalProgress.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lblTotalProgress.ForeColor = Color.Black;
            this.lblTotalProgress.Location = new Point(31, 227);
            this.lblTotalProgress.Name = "lblTotalProgress";
            this.lblTotalProgress.Size = new Size(225, 14);
            this.lblTotalProgress.TabIndex = 67;
            this.lblTotalProgress.Text = "Please select the destination to save...";
            this.lblTotalProgress.Visible = false;
            // 
            // dgResult
            // 
            this.dgResult.AllowUserToAddRows = false;
            this.dgResult.BackgroundColor = Color.FromArgb(224, 224, 224);
            this.dgResult.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.dgResult.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgResult.Location = new Point(67, 431);
            this.dgResult.Name = "dgResult";
            this.dgResult.ReadOnly = true;
            this.dgResult.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.dgResult.RowHeadersVisible = false;
            this.dgResult.RowTemplate.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.dgResult.RowTemplate.DefaultCellStyle.ForeColor = Color.Green;
            this.dgResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgResult.Size = new Size(216, 10);
            this.dgResult.TabIndex = 49;
            this.dgResult.Visible = false;
            // 
            // grpOptions
            // 
            this.grpOptions.BackColor = Color.Transparent;
            this.grpOptions.FlatStyle = FlatStyle.Popup;
            this.grpOptions.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.grpOptions.Location = new Point(569, 361);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new Size(22, 13);
            this.grpOptions.TabIndex = 63;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "Label10";
            this.grpOptions.Visible = false;
            // 
            // picCancel
            // 
            this.picCancel.Location = new Point(0, 0);
            this.picCancel.Name = "picCancel";
            this.picCancel.Size = new Size(100, 10);
            this.picCancel.TabIndex = 92;
            this.picCancel.TabStop = false;
            this.picCancel.Visible = false;
            // 
            // imgConvert
            // 
            this.imgConvert.BackColor = Color.Transparent;
            this.imgConvert.Cursor = Cursors.Hand;
            this.imgConvert.Location = new Point(502, 361);
            this.imgConvert.Name = "imgConvert";
            this.imgConvert.Size = new Size(108, 36);
            this.imgConvert.TabIndex = 74;
            this.imgConvert.TabStop = false;
            this.imgConvert.Click += new EventHandler(this.imgConvert_Click);
            // 
            // cmdMerge
            // 
            this.cmdMerge.BackColor = Color.White;
            this.cmdMerge.BackgroundImageLayout = ImageLayout.None;
            this.cmdMerge.Enabled = false;
            this.cmdMerge.FlatAppearance.BorderSize = 0;
            this.cmdMerge.FlatStyle = FlatStyle.Flat;
            this.cmdMerge.ForeColor = Color.White;
            this.cmdMerge.Location = new Point(192, 403);
            this.cmdMerge.Margin = new Padding(4);
            this.cmdMerge.Name = "cmdMerge";
            this.cmdMerge.Size = new Size(109, 38);
            this.cmdMerge.TabIndex = 78;
            this.cmdMerge.UseVisualStyleBackColor = false;
            // 
            // cmbDateFormat
            // 
            this.cmbDateFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDateFormat.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.cmbDateFormat.FormattingEnabled = true;
            this.cmbDateFormat.Items.AddRange(new object[] {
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
            this.cmbDateFormat.Location = new Point(205, 78);
            this.cmbDateFormat.Name = "cmbDateFormat";
            this.cmbDateFormat.Size = new Size(398, 24);
            this.cmbDateFormat.TabIndex = 84;
            this.cmbDateFormat.SelectedIndexChanged += new EventHandler(this.cmbDateFormat_SelectedIndexChanged);
            // 
            // cmbFolderStructure
            // 
            this.cmbFolderStructure.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFolderStructure.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.cmbFolderStructure.FormattingEnabled = true;
            this.cmbFolderStructure.Items.AddRange(new object[] {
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
            this.cmbFolderStructure.Location = new Point(205, 28);
            this.cmbFolderStructure.Name = "cmbFolderStructure";
            this.cmbFolderStructure.Size = new Size(118, 24);
            this.cmbFolderStructure.TabIndex = 86;
            this.cmbFolderStructure.SelectedIndexChanged += new EventHandler(this.cmbFolderStructure_SelectedIndexChanged);
            // 
            // lblFolderStructure
            // 
            this.lblFolderStructure.AutoSize = true;
            this.lblFolderStructure.BackColor = Color.Transparent;
            this.lblFolderStructure.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lblFolderStructure.ForeColor = Color.Black;
            this.lblFolderStructure.Location = new Point(14, 29);
            this.lblFolderStructure.Name = "lblFolderStructure";
            this.lblFolderStructure.Size = new Size(178, 18);
            this.lblFolderStructure.TabIndex = 87;
            this.lblFolderStructure.Text = "Select Output type:";
            // 
            // lblDateFormat
            // 
            this.lblDateFormat.AutoSize = true;
            this.lblDateFormat.BackColor = Color.Transparent;
            this.lblDateFormat.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lblDateFormat.ForeColor = Color.Black;
            this.lblDateFormat.Location = new Point(27, 77);
            this.lblDateFormat.Name = "lblDateFormat";
            this.lblDateFormat.Size = new Size(159, 18);
            this.lblDateFormat.TabIndex = 88;
            this.lblDateFormat.Text = "Select the data to export";
            // 
            // cmdSelect
            // 
            this.cmdSelect.BackColor = Color.RoyalBlue;
            this.cmdSelect.FlatAppearance.BorderColor = Color.RoyalBlue;
            this.cmdSelect.FlatAppearance.BorderSize = 0;
            this.cmdSelect.FlatStyle = FlatStyle.Flat;
            this.cmdSelect.Font = new Font("Times New Roman", 14.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.cmdSelect.ForeColor = Color.White;
            this.cmdSelect.Location = new Point(495, 231);
            this.cmdSelect.Name = "cmdSelect";
            this.cmdSelect.Size = new Size(108, 37);
            this.cmdSelect.TabIndex = 89;
            this.cmdSelect.Text = "Convert";
            this.cmdSelect.UseVisualStyleBackColor = false;
            this.cmdSelect.Click += new EventHandler(this.start_button_Click);
            // 
            // lblTipInfo
            // 
            this.lblTipInfo.AutoSize = true;
            this.lblTipInfo.BackColor = Color.Transparent;
            this.lblTipInfo.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.lblTipInfo.ForeColor = Color.Black;
            this.lblTipInfo.Location = new Point(45, 128);
            this.lblTipInfo.Name = "lblTipInfo";
            this.lblTipInfo.Size = new Size(141, 18);
            this.lblTipInfo.TabIndex = 90;
            this.lblTipInfo.Text = "Destination Location";
            // 
            // cmdTargetBrowse
            // 
            this.cmdTargetBrowse.BackColor = Color.FromArgb(224, 224, 224);
            this.cmdTargetBrowse.FlatAppearance.BorderColor = Color.Black;
            this.cmdTargetBrowse.FlatStyle = FlatStyle.Flat;
            this.cmdTargetBrowse.Font = new Font("Times New Roman", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.cmdTargetBrowse.ForeColor = Color.Black;
            this.cmdTargetBrowse.Location = new Point(495, 158);
            this.cmdTargetBrowse.Name = "cmdTargetBrowse";
            this.cmdTargetBrowse.Size = new Size(108, 29);
            this.cmdTargetBrowse.TabIndex = 91;
            this.cmdTargetBrowse.Text = "Browse";
            this.cmdTargetBrowse.UseVisualStyleBackColor = false;
            this.cmdTargetBrowse.Click += new EventHandler(this.browse_button_Click);
            // 
            // picBanner
            // 
            this.picBanner.BackColor = Color.White;
            this.picBanner.Location = new Point(0, 214);
            this.picBanner.Name = "picBanner";
            this.picBanner.Size = new Size(639, 67);
            this.picBanner.TabIndex = 93;
            this.picBanner.TabStop = false;
            // 
            // frmMainControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Khaki;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(629, 281);
            this.Controls.Add(this.cmdTargetBrowse);
            this.Controls.Add(this.lblTipInfo);
            this.Controls.Add(this.cmdSelect);
            this.Controls.Add(this.lblDateFormat);
            this.Controls.Add(this.lblFolderStructure);
            this.Controls.Add(this.cmbFolderStructure);
            this.Controls.Add(this.cmbDateFormat);
            this.Controls.Add(this.cmdMerge);
            this.Controls.Add(this.imgConvert);
            this.Controls.Add(this.picCancel);
            this.Controls.Add(this.dgResult);
            this.Controls.Add(this.txtTargetPath);
            this.Controls.Add(this.lblTotalProgress);
            this.Controls.Add(this.lblCurrentProcess);
            this.Controls.Add(this.grpOptions);
            this.Controls.Add(this.prgCurrentProgress);
            this.Controls.Add(this.lblCurrentProgress);
            this.Controls.Add(this.prgTotalProgress);
            this.Controls.Add(this.txtSourcePath);
            this.Controls.Add(this.lblTargetPath);
            this.Controls.Add(this.lblSourcePath);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.picBanner);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmMainControl";
            this.RightToLeft = RightToLeft.No;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DB_Wizard_Enterprise";
            this.Load += new EventHandler(this.frmMainControl_Load);
            ((ISupportInitialize)(this.dgResult)).EndInit();
            ((ISupportInitialize)(this.picCancel)).EndInit();
            ((ISupportInitialize)(this.imgConvert)).EndInit();
            ((ISupportInitialize)(this.picBanner)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
