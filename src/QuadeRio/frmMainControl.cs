/*
 * Converts a set of mailbox files under one source directory into a single Unicode PST store at
 * the path in txtTargetPath. DefaultSettings runs on load and fills in the default target path and
 * saveDialog.FileName, which ConvertMBOXToPST later uses as the store's display name. For each
 * entry in srcMboxFiles, ConvertMBOXToPST rebuilds the file's path relative to strSourceDirectory
 * as nested PST folders under a top folder below the Inbox, then hands that folder and the file
 * path to ReadFolderStructure. Closing the form sets blIsCancelPressed, which the loop checks
 * before each file. ResetControls and SetTotalFilesProgressValue marshal themselves onto the UI
 * thread, so they can be called from a worker.
 */
using System;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Aspose.Email.Outlook.Pst;
using Aspose.Email.Mail;
using Aspose.Email.Outlook;
namespace QuadeRio
{
	public partial class frmMainControl : System.Windows.Forms.Form
	{
		private SautinSoft.UseOffice m_office;
		/// <summary>
		/// Kept public so the code that opens this form can fill it in; nothing shown here reads
		/// it.
		/// </summary>
		public System.Collections.Generic.List<string> ListSelectedPath;
		public bool blProfessionalEd;
		public string strApplicationTitle;
		public string strMessageBoxCaption;
		private string strServiceName;
		/// <summary>
		/// In demo mode DefaultSettings hides cmdMerge, and an extra notice is shown after a
		/// conversion.
		/// </summary>
		public bool blDemo;
		/// <summary>
		/// Written by FormClosing on the UI thread and read by the conversion loop between files. A
		/// file already being read is finished before the loop stops.
		/// </summary>
		private bool blIsCancelPressed;
		private Thread t;
		private string strCurrentMboxName;
		/// <summary>
		/// Mirrors cmbFolderStructure.SelectedIndex and picks the name layout in
		/// AppendSubFolderName.
		/// </summary>
		private int iFolderStructure;
		private int iConvertDate;
		/// <summary>
		/// Each path in srcMboxFiles must begin with this directory plus one separator character,
		/// because ConvertMBOXToPST cuts off Length + 1 characters to get the relative path.
		/// </summary>
		public string strSourceDirectory;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ProgressBar prgTotalProgress;
		private System.Windows.Forms.OpenFileDialog opnDialog;
		private System.Windows.Forms.TextBox txtTargetPath;
		private System.Windows.Forms.SaveFileDialog saveDialog;
		private System.Windows.Forms.RadioButton optFile;
		private System.Windows.Forms.TextBox txtSourcePath;
		private System.Windows.Forms.Label lblTargetPath;
		private System.Windows.Forms.Label lblSourcePath;
		private System.Windows.Forms.Button cmdTargetBrowse;
		private System.Windows.Forms.FolderBrowserDialog BrowseFolderDialog;
		private System.Windows.Forms.Label lblCurrentProgress;
		private System.Windows.Forms.ProgressBar prgCurrentProgress;
		private System.Windows.Forms.Label lblCurrentProcess;
		private System.Windows.Forms.Label lblTotalProgress;
		private System.Windows.Forms.DataGridView dgResult;
		private System.Windows.Forms.GroupBox grpOptions;
		private System.Windows.Forms.PictureBox picCancel;
		private System.Windows.Forms.PictureBox imgConvert;
		private System.Windows.Forms.Button cmdMerge;
		private System.Windows.Forms.ComboBox cmbDateFormat;
		private System.Windows.Forms.ComboBox cmbFolderStructure;
		private System.Windows.Forms.Label lblFolderStructure;
		private System.Windows.Forms.Label lblDateFormat;
		private System.Windows.Forms.Button cmdSelect;
		private System.Windows.Forms.Label lblTipInfo;
		private System.Windows.Forms.PictureBox picBanner;
		private System.Windows.Forms.Button cmdClose;
		private string strMboxFilePath = string.Empty;
		private string strUpdatedSourcePath = string.Empty;
		private string strFolderName = string.Empty;
		/// <summary>
		/// Holds full file paths as objects; entries are read back with ToString().
		/// </summary>
		public ArrayList srcMboxFiles = new ArrayList();
		public string GlobalFolderName = string.Empty;
		private ArrayList gscount = new ArrayList();
		private int propCount = 1;
		private ArrayList ColID = new ArrayList();
		private int iFormatOption;
		
		public frmMainControl()
		{
			InitializeComponent();
			// With this handler, closing the window asks a running conversion to stop instead of
			// leaving it to run on its own.
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMainControl_FormClosing);
		}
		
		/// <summary>
		/// Fakes a centred caption by putting a run of "x" characters in front of the title until
		/// they are about as wide as the space left of a centred title. Example: a 600 px form
		/// gives width 300; a 200 px title gives nameWidth 200; with "x" 8 px wide the loop runs
		/// for i = 0..184, 24 times, so the prefix is 25 characters (about 200 px). The prefix
		/// always has at least one "x".
		/// </summary>
		private void CenterTitle()
		{
			Graphics g = this.CreateGraphics();
			// Width / 2 is integer division, done before the result is turned into a float.
			float width = this.Width / 2;
			System.Drawing.SizeF sTitle = g.MeasureString(Text.Trim(), Font);
			double nameWidth = width - sTitle.Width / 2;
			sTitle = g.MeasureString("x", Font);
			double xWidth = sTitle.Width;
			string tmpStr = "x";
			for (double i = 0; i + xWidth < nameWidth; i = i + xWidth) {
				tmpStr = tmpStr + "x";
			}
			this.Text = tmpStr + Text.Trim();
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		
		private void frmMainControl_Load(object sender, System.EventArgs e)
		{
			// Mono draws the last added control on top, so picBanner would cover the Convert button;
			// before the handles exist (in the constructor) the call has no effect there.
			this.cmdSelect.BringToFront();
			// DefaultSettings must run before the title is centred and before any conversion,
			// since it sets the target path and the saveDialog name that ConvertMBOXToPST reads.
			this.DefaultSettings();
			this.InitializeOptions();
		}
		
		private bool DefaultSettings()
		{
			if (this.blDemo) {
				this.cmdMerge.Visible = false;
			} else {
				this.cmdMerge.Visible = true;
				// picCancel stays disabled until other code enables it.
				this.picCancel.Enabled = false;
			}
			this.iConvertDate = 0;
			this.cmbDateFormat.SelectedIndex = 0;
			this.cmbFolderStructure.SelectedIndex = 0;
			this.iFolderStructure = 0;
			// The date format combo starts disabled, and ResetControls disables it again after
			// each run.
			this.cmbDateFormat.Enabled = false;
			this.txtTargetPath.Text = Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
			this.saveDialog.InitialDirectory = this.txtTargetPath.Text;
			// saveDialog.FileName holds the timestamped name without extension. ConvertMBOXToPST
			// later uses it as the store display name, while the target path adds the extension.
			this.strFolderName = "\u0050\u0065\u0072\u0073\u006f\u006e\u0061\u006c\u0020\u0046\u006f\u006c\u0064\u0065\u0072\u0073";
			string strFileName = DateTime.Now.ToString("\u0064\u0064\u004d\u004d\u0079\u0079\u0079\u0079\u0048\u0068\u006d\u006d\u0073\u0073");
			strFileName = "\u004f\u0075\u0074\u006c\u006f\u006f\u006b\u0050\u0065\u0072\u0073\u006f\u006e\u0061\u006c" + strFileName;
			this.saveDialog.FileName = strFileName;
			// The default target is the Desktop folder plus the timestamped name plus an
			// extension, so a new name is made on each load.
			this.txtTargetPath.Text = this.txtTargetPath.Text + "\\" + strFileName + "\u002e\u0070\u0073\u0074";
			if (!(blProfessionalEd)) {
				// Each removal at index 4 shifts later items down, so these seven calls remove the
				// entries that were at positions 4 to 10 and keep the first four. The combo needs
				// at least 11 items, or RemoveAt throws.
				this.cmbFolderStructure.Items.RemoveAt(4);
				this.cmbFolderStructure.Items.RemoveAt(4);
				this.cmbFolderStructure.Items.RemoveAt(4);
				this.cmbFolderStructure.Items.RemoveAt(4);
				this.cmbFolderStructure.Items.RemoveAt(4);
				this.cmbFolderStructure.Items.RemoveAt(4);
				this.cmbFolderStructure.Items.RemoveAt(4);
			}
			return true;
		}
		
		/// <summary>
		/// Builds a name from a message's subject, sender and date. The layout is chosen by the
		/// iFolderStructure field; folderStructureOpt is only used as the whole name in case 9. Any
		/// other index gives an empty string.
		/// </summary>
		private string AppendSubFolderName(MailMessage msg, int folderStructureOpt)
		{
			string strSubFolderName = string.Empty;
			string strSubject = string.Empty;
			string strFrom = string.Empty;
			string strDay = string.Empty;
			string strMonth = string.Empty;
			string strYear = string.Empty;
			string strHour = string.Empty;
			string strMinute = string.Empty;
			string strSecond = string.Empty;
			try {
				// A null subject throws here; the catch leaves strSubject empty and the other
				// fields are still built.
				if (msg.Subject.Length > 0) {
					strSubject = msg.Subject;
					// Characters not allowed in Windows file names are replaced with '_', so "Re:
					// hi" becomes "Re_ hi".
					strSubject = strSubject.Replace(':', '_');
					strSubject = strSubject.Replace('*', '_');
					strSubject = strSubject.Replace('?', '_');
					strSubject = strSubject.Replace('>', '_');
					strSubject = strSubject.Replace('<', '_');
					strSubject = strSubject.Replace('|', '_');
					strSubject = strSubject.Replace('\"', '_');
					strSubject = strSubject.Replace('\\', '_');
					strSubject = strSubject.Replace('/', '_');
					strSubject = strSubject.Replace('\t', '_');
					strSubject = strSubject.Replace('\n', '_');
				}
			} catch {
			}
			try {
				if (msg.From.ToString().Length > 0) {
					strFrom = msg.From.ToString();
					strFrom = strFrom.Replace(':', '_');
					strFrom = strFrom.Replace('*', '_');
					strFrom = strFrom.Replace('?', '_');
					strFrom = strFrom.Replace('>', '_');
					strFrom = strFrom.Replace('<', '_');
					strFrom = strFrom.Replace('|', '_');
					strFrom = strFrom.Replace('\"', '_');
					strFrom = strFrom.Replace('\\', '_');
					strFrom = strFrom.Replace('/', '_');
					strFrom = strFrom.Replace('\t', '_');
					strFrom = strFrom.Replace('\n', '_');
				}
			} catch {
			}
			try {
				// Date parts are not zero-padded, so 5 March gives day "5" and month "3"; if Date
				// throws, all six parts stay empty.
				strDay = msg.Date.Day.ToString();
				strMonth = msg.Date.Month.ToString();
				strYear = msg.Date.Year.ToString();
				strHour = msg.Date.Hour.ToString();
				strMinute = msg.Date.Minute.ToString();
				strSecond = msg.Date.Second.ToString();
			} catch {
			}
			if (iFolderStructure == 0) {
				strSubFolderName = strSubject + "\u0020\u002d\u0020" + strDay + "\u002f" + strMonth + "\u002f" + strYear;
			} else if (iFolderStructure == 1) {
				strSubFolderName = strFrom + "\u0020\u002d\u0020" + strSubject + "\u0020\u002d\u0020" + strYear + "\u002f" + strMonth + "\u002f" + strDay;
			} else if (iFolderStructure == 2) {
				strSubFolderName = strFrom + "\u0020\u002d\u0020" + strSubject + "\u0020\u002d\u0020" + strDay + "\u002f" + strMonth + "\u002f" + strYear;
			} else if (iFolderStructure == 3) {
				strSubFolderName = strDay + "\u002f" + strMonth + "\u002f" + strYear + "\u0020\u002d\u0020" + strFrom + "\u0020\u002d\u0020" + strSubject;
			} else if (iFolderStructure == 4) {
				strSubFolderName = strYear + "\u002f" + strMonth + "\u002f" + strDay + " \u002d\u0020" + strHour + "\u0020\u002d\u0020" + strMinute + "\u0020\u002d\u0020" + strSecond + "\u0020\u002d\u0020" + strFrom + "\u0020\u002d\u0020" + strSubject;
			} else if (iFolderStructure == 5) {
				// Hour and minute are joined with no separator, so 9:05 gives "95".
				strSubFolderName = strYear + "\u002f" + strMonth + "\u002f" + strDay + "\u002f" + strHour + strMinute;
			} else if (iFolderStructure == 6) {
				strSubFolderName = strFrom + "\u0020\u002d\u0020" + strYear + "\u002f" + strMonth + "\u002f" + strDay + "\u002f" + strHour + strMinute;
			} else if (iFolderStructure == 7) {
				strSubFolderName = strMonth + "\u002f" + strDay + "\u002f" + strYear + "\u0020\u002d\u0020" + strSubject + "\u0020\u002d\u0020" + strFrom;
			} else if (iFolderStructure == 8) {
				strSubFolderName = strYear + "\u002f" + strMonth + "\u002f" + strDay + "\u0020\u002d\u0020" + strFrom + "\u0020\u002d\u0020" + strSubject;
			} else if (iFolderStructure == 9) {
				strSubFolderName = folderStructureOpt.ToString();
			}
			return strSubFolderName;
		}
		
		private void ConvertMBOXToPST()
		{
			PersonalStorage eImportPst = null;
			try {
				// Creates the target file. Any failure from here on goes to the catch at the end,
				// which shows the message and resets the controls.
				eImportPst = Aspose.Email.Outlook.Pst.PersonalStorage.Create(this.txtTargetPath.Text.Trim(), FileFormatVersion.Unicode);
				// After the save dialog has been used, FileName holds what the user picked, not
				// the default name without an extension.
				eImportPst.Store.ChangeDisplayName(this.saveDialog.FileName);
				int length = strSourceDirectory.Length;
				for (int i = 0; i < this.srcMboxFiles.Count; i++) {
					if (this.blIsCancelPressed)
						break;
					FolderInfo folderInfo = null;
					string strFolderNameToBeCreated = string.Empty;
					// The last segment of the source directory names the top folder. If creating
					// it throws, the Inbox itself becomes the parent.
					int iIndex = strSourceDirectory.LastIndexOf('\\');
					if (iIndex != -1) {
						strFolderNameToBeCreated = strSourceDirectory.Substring(iIndex + 1);
						try {
							folderInfo = eImportPst.CreatePredefinedFolder(strFolderNameToBeCreated, StandardIpmFolder.Inbox);
						} catch {
							folderInfo = eImportPst.GetPredefinedFolder(StandardIpmFolder.Inbox);
						}
					} else {
						folderInfo = eImportPst.CreatePredefinedFolder("\u0049\u006d\u0070\u006f\u0072\u0074\u0065\u0064\u0020\u0043\u006f\u006e\u0074\u0065\u006e\u0074\u0073", StandardIpmFolder.Inbox);
					}
					// Example: with source "C:\Mail" (length 7) and file "C:\Mail\Work\a.mbox",
					// this gives "Work\a.mbox". A path shorter than length + 1 throws and ends the
					// whole conversion.
					string strSubFolderName = srcMboxFiles[i].ToString().Substring(length + 1);
					iIndex = strSourceDirectory.LastIndexOf('\\');
      				if (iIndex != -1) {
      					int iSubFolderIndex = srcMboxFiles[i].ToString().LastIndexOf('\\');
      					if (iSubFolderIndex != -1) {
      						this.strCurrentMboxName = srcMboxFiles[i].ToString().Substring(iSubFolderIndex + 1);
      					}
      					// iIndex starts non-negative only so the loop is entered. Each pass then
      					// finds or adds the next directory segment ("Work"), and the last segment
      					// ("a.mbox") is always added as a new subfolder, which ends the loop.
      					while (iIndex != -1) {
      						iIndex = strSubFolderName.IndexOf('\\');
      						if (iIndex != -1) {
      							string s = strSubFolderName.Substring(0, iIndex);
      							FolderInfo subfolder = folderInfo.GetSubFolder(s);
      							if (subfolder == null) {
      								folderInfo = folderInfo.AddSubFolder(s);
      							} else {
      								folderInfo = subfolder;
      							}
      							strSubFolderName = strSubFolderName.Remove(0, iIndex + 1);
      						} else {
      							folderInfo = folderInfo.AddSubFolder(strSubFolderName);
      							break;
      						}
      					};
      				}
					this.ReadFolderStructure(0, folderInfo, "", this.srcMboxFiles[i].ToString(), "");
				}
				// The store is disposed before the result message, so the file is complete before
				// it is opened below.
				eImportPst.Dispose();
				eImportPst = null;
				string strMessage;
				if (this.blIsCancelPressed)
					strMessage = "\u0043\u006f\u006e\u0076\u0065\u0072\u0073\u0069\u006f\u006e\u0020\u0068\u0061\u0073\u0020\u0062\u0065\u0065\u006e\u0020\u0073\u0075\u0063\u0063\u0065\u0073\u0073\u0066\u0075\u006c\u0079\u0020\u0043\u0061\u006e\u0063\u0065\u006c\u006c\u0065\u0064\u002e";
				else
					strMessage = "\u0043\u006f\u006e\u0076\u0065\u0072\u0073\u0069\u006f\u006e\u0020\u0068\u0061\u0073\u0020\u0062\u0065\u0065\u006e\u0020\u0073\u0075\u0063\u0063\u0065\u0073\u0073\u0066\u0075\u006c\u006c\u0079\u0020\u0063\u006f\u006d\u0070\u006c\u0065\u0074\u0065\u0064\u002e\u000A\u000A\u0054\u006f\u0020\u0061\u0063\u0063\u0065\u0073\u0073\u0020\u0074\u0068\u0065\u0020\u0063\u006f\u006e\u0076\u0065\u0072\u0074\u0065\u0064\u0020\u0064\u0061\u0074\u0061\u0020\u0070\u006c\u0065\u0061\u0073\u0065\u0020\u0063\u006c\u0069\u0063\u006b\u0020\u0049\u006e\u0066\u006f\u0072\u006d\u0061\u0074\u0069\u006f\u006e\u0020\u0069\u006e\u0020\u0074\u0068\u0065\u0020\u0061\u0020\u006e\u0061\u0076\u0069\u0067\u0061\u0074\u0069\u006f\u006e\u0020\u0062\u0061\u0072\u002e\u000A\u000A\u004e\u006f\u0074\u0065\u003a\u0020\u0050\u0072\u0065\u0073\u0073\u0020\u0043\u004f\u004e\u0054\u0052\u004f\u004c\u0020\u002b\u0020\u0043\u0020\u006b\u0065\u0079\u0020\u0069\u006e\u0020\u004f\u0075\u0074\u006c\u006f\u006f\u006b\u0020\u0074\u006f\u0020\u0063\u006f\u0070\u0079\u0020\u0074\u0068\u0065\u0020\u0073\u0065\u006c\u0065\u0063\u0074\u0065\u0064\u0020\u0069\u0074\u0065\u006d\u00a0\u0075\u006e\u0064\u0065\u0072\u0020\u0049\u006e\u0066\u006f\u0072\u006d\u0061\u0074\u0069\u006f\u006e\u002e";
				strMessage += "\u000A\u000A\u004f\u0075\u0074\u0070\u0075\u0074\u0020\u0066\u0069\u006c\u0065\u003a\u0020" + this.txtTargetPath.Text.Trim();
				string strFolderToBeBrowsed = string.Empty;
				int iFolderLocationIndex = this.txtTargetPath.Text.LastIndexOf('\\');
				if (iFolderLocationIndex != -1) {
					strFolderToBeBrowsed = this.txtTargetPath.Text;
					// Keeps the path up to and including the last backslash: "C:\Out\x.pst" gives
					// "C:\Out\". With no backslash it stays empty, Directory.Exists is false and
					// nothing is launched.
					strFolderToBeBrowsed = strFolderToBeBrowsed.Remove(iFolderLocationIndex + 1);
				}
				// Controls are reset before the modal message, so the form is usable again once
				// the message is dismissed.
				ResetControls();
				TopMostMessageBox.Show(strMessage, this.strMessageBoxCaption);
				if (this.blDemo) {
					strMessage = "\u0044\u0065\u006d\u006f\u0020\u0056\u0065\u0072\u0073\u0069\u006f\u006e\u0020\u0069\u0073\u0020\u004c\u0069\u006d\u0069\u0074\u0065\u0064\u0020\u0074\u006f\u0020\u0043\u006f\u006e\u0076\u0065\u0072\u0074\u0020\u006f\u006e\u006c\u0079\u0020\u0032\u0020\u004d\u0042\u0020\u0050\u0065\u006e\u0064\u0072\u0069\u0076\u0065\u002f\u0050\u0053\u0054\u002f\u004f\u0073\u0074\u0020\u0046\u0069\u006c\u0065\u002e";
					TopMostMessageBox.Show(strMessage, this.strMessageBoxCaption);
				}
				if (Directory.Exists(strFolderToBeBrowsed)) {
					Process.Start("\u0065\u0078\u0070\u006c\u006f\u0072\u0065\u0072", strFolderToBeBrowsed);
				}
				// Failures from GetFileName or Process.Start are ignored, so the conversion still
				// counts as finished.
				try {
					Process.Start(this.GetFileName(this.txtTargetPath.Text.Trim()));
				} catch {
				}
			} catch (Exception ex) {
				// A store left open by the failure is closed, so its file is written and released.
				if (eImportPst != null)
					eImportPst.Dispose();
				// Errors are shown with MessageBox, not the top-most box used for success.
				MessageBox.Show(ex.Message);
				ResetControls();
				return;
			}
		}
		
		private void InitializeOptions()
		{
			this.CenterTitle();
		}
		
		private void frmMainControl_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only sets the flag; the close itself is not delayed while a conversion thread is
			// still running.
			this.blIsCancelPressed = true;
		}
		
		private void PassToSaveName(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Assumes this handles the dialog's confirmation, so the full chosen path replaces the
			// default target.
			this.txtTargetPath.Text = this.saveDialog.FileName;
		}
		
		private void imgConvert_Click(object sender, System.EventArgs e)
		{
			// Clicking the image does the same as start_button_Click.
			this.start_button_Click(sender, e);
		}
		
		private void cmbDateFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.iConvertDate = this.cmbDateFormat.SelectedIndex;
		}
		
		private void cmbFolderStructure_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.iFolderStructure = this.cmbFolderStructure.SelectedIndex;
		}
		
		private void SetTotalFilesProgressValue(int iCount)
		{
			if (this.prgTotalProgress.InvokeRequired) {
				// When called off the UI thread, it calls itself again through Invoke and then
				// returns.
				this.prgTotalProgress.Invoke(new CountCallback(SetTotalFilesProgressValue), iCount);
				return;
			}
			// The bar's Maximum is the number of files, while the count is of messages.
			this.prgTotalProgress.Value = Math.Min(iCount, this.prgTotalProgress.Maximum);
		}
		
		private void ResetControls()
		{
			// Invoke needs a live window handle, so calls made after the form is closed or before
			// it is shown do nothing.
			if (this.IsDisposed || !this.IsHandleCreated)
				return;
			if (this.InvokeRequired) {
				this.Invoke(new UpdateStatusTextBox(ResetControls));
				return;
			}
			this.cmdSelect.Text = "Convert";
			this.cmdTargetBrowse.Enabled = true;
			this.cmbFolderStructure.Enabled = true;
			this.cmbDateFormat.Enabled = false;
			this.prgTotalProgress.Value = 0;
		}
		
		private string GetFileName(string strPath)
		{
			// With no backslash, LastIndexOf returns -1 and the whole string is returned.
			return strPath.Substring(strPath.LastIndexOf('\\') + 1);
		}
	}
}
