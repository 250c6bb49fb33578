/*
 * Holds a helper that shows message boxes owned by a tiny temporary top-most form, plus the main
 * form's start and browse button handlers. The browse handler sets the output target and records
 * output_type: a file from a save dialog when conversion_type is 0, otherwise a newly created
 * timestamped folder. The start handler reads output_type to choose its branch. When the button
 * reads "&Cancel", the start handler instead sets blIsCancelPressed and asks about overwriting. In
 * the directory branch it starts the thread already held in m_conv_thread, and in the file branch
 * it starts a new thread running ConvertMBOXToPST.
 */
#region usings

using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Collections;



#endregion

namespace QuadeRio
{
    #region TopMostMessageBox
    /// <summary>
    /// Gives a message box an owner window that is top-most, so the dialog is shown above other
    /// applications' windows.
    /// </summary>
    public static class TopMostMessageBox
    {
        /// <summary>
        /// Uses an empty title and an OK button by forwarding to the three-argument overload.
        /// </summary>
        public static DialogResult Show(string message)
        {
            return Show(message, String.Empty, MessageBoxButtons.OK);
        }

        public static DialogResult Show(string message, string title)
        {
            return Show(message, title, MessageBoxButtons.OK);
        }

        /// <summary>
        /// Creates an owner form, shows it, makes it top-most, runs the modal box against it and
        /// disposes it once the user answers.
        /// </summary>
        public static DialogResult Show(string message, string title, MessageBoxButtons buttons)
        {
            //Create a new hidden form 
            Form topmostForm = new Form();


            // A 1x1 size keeps the owner form barely visible, and a Manual start position is
            // needed for the Location assigned below to take effect.
            topmostForm.Size = new System.Drawing.Size(1, 1);
            topmostForm.StartPosition = FormStartPosition.Manual;
            System.Drawing.Rectangle rect = SystemInformation.VirtualScreen;
            topmostForm.Location = new System.Drawing.Point(rect.Bottom + 10, rect.Right + 10);
            topmostForm.Show();
            topmostForm.Focus();
            topmostForm.BringToFront();
            // TopMost is set after the form is shown and focused, and the message box owned by it
            // inherits the top-most placement.
            topmostForm.TopMost = true;

            //Show the MessageBox as a modal dialog with the hidden form as the owner
            DialogResult result = MessageBox.Show(topmostForm, message, title, buttons);

            //Clean up the hidden form
            topmostForm.Dispose();

            return result;
        }
    } 
    #endregion

    public partial class frmMainControl : System.Windows.Forms.Form
    {
        #region delegates
        public delegate void CloseDelegate();
        delegate void UpdateStatusTextBox();
        delegate void SetPbarMax(int Total);
        delegate void CountCallback(int Total);
        #endregion
        #region fields
        /// <summary>
        /// Set from the user's Yes/No answer each time Cancel is clicked during a run.
        /// </summary>
        private bool overwrite;
        private Thread m_conv_thread;
        /// <summary>
        /// Zero selects single-file output through the save dialog; any other value selects folder
        /// output.
        /// </summary>
        private int conversion_type;
        private TextBox output_textbox;
        private SaveFileDialog save_file_dialog;
        private FolderBrowserDialog select_path_dialog;
        private ProgressBar pbarStatus;
        private ComboBox opt_output_format;
        private ComboBox opt_input_format;
        private Button start_button;
        private Button browse_button;
        /// <summary>
        /// Holds "file" or "directory" from the browse handler, or null before any successful
        /// browse; with any other value the start handler starts nothing.
        /// </summary>
        private string output_type;
        #endregion

        #region start button event
        private void start_button_Click(object sender, EventArgs e) 
        {
            try
            {
                // While a conversion runs the button reads "&Cancel". A click sets the cancel flag,
                // which the worker reads before each file, and the user is asked about overwriting.
                if (cmdSelect.Text == "&Cancel") 
                {
                    // Setting the flag comes before the question, so cancellation takes effect
                    // whatever the user answers.
                    blIsCancelPressed = true;
                    string strMessageBoxText = "Do you want to overwrite any Existing file?";
                    DialogResult result = MessageBox.Show(strMessageBoxText, strMessageBoxCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes) overwrite = true; else overwrite = false;
                   

                } 
                else 
                {
                    // Check for any parameter required
                        
                    prgTotalProgress.Maximum=srcMboxFiles.Count;


                    // The progress maximum was already set from the count, so with no sources it
                    // is 0 when this warning returns.
                    if(srcMboxFiles.Count==0)
                    {
                        string strMessage = "Must select at least one source mailbox!";
                        MessageBox.Show(strMessage, strMessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                      
                        return;
                    }

                    // A path of only spaces counts as empty and is refused.
                    if(txtTargetPath.Text.Trim()!=string.Empty)
                    {
                        // A new run starts uncancelled, also after an earlier run was cancelled.
                        blIsCancelPressed = false;

                        if(output_type == "directory")
                            {
                                // Recreates the folder if it was removed after browsing, since the
                                // folder handler creates it up front.
                                if(!Directory.Exists(txtTargetPath.Text)) 
                                {
                                    Directory.CreateDirectory(txtTargetPath.Text);
                                }
                                // The controls are locked and the button turned into Cancel only
                                // when a thread object is held.
                                if (m_conv_thread !=null)
                                {
                                    cmdSelect.Text = "&Cancel";
                                    cmdTargetBrowse.Enabled = false;
                                    cmbDateFormat.Enabled = false;
                                    cmbFolderStructure.Enabled = false;
                                }
                                
                                m_conv_thread.Start();
                        }
                        else if (output_type == "file")
                        {
                            // A fresh Thread is built for each file run because a Thread object
                            // cannot be started a second time.
                            m_conv_thread = new Thread(new ThreadStart(ConvertMBOXToPST));
                            if (m_conv_thread != null)
                            {
                                cmdSelect.Text = "&Cancel";
                                cmbDateFormat.Enabled = false;
                                cmbFolderStructure.Enabled = false;
                            }
                            m_conv_thread.Start();
                        }
                    }
                    else
                    {
                        string strMessage = "Output file name cannot be empty!";
                        MessageBox.Show(strMessage, strMessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;                        
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure here, such as creating the folder or starting the thread, is shown
                // as the exception's full text.
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion
        #region output button event
        private void browse_button_Click(object sender, EventArgs e) 
        {
            string timestamp, oDir;
            if (conversion_type != 0) 
            {
                // Clearing the path first means a cancelled folder dialog leaves it empty, and
                // Start then refuses to run.
                txtTargetPath.Text = string.Empty;
                BrowseFolderDialog.SelectedPath = string.Empty;
                if (BrowseFolderDialog.ShowDialog() != DialogResult.OK) 
                {
                    return;
                }

                // The yyyyMMdd-HHmmss pattern gives eight digits, a dash and six digits, so names
                // made in different seconds differ.
                timestamp = System.DateTime.Now.ToString("yyyyMMdd-HHmmss");
                oDir = BrowseFolderDialog.SelectedPath;
                oDir += @"\SyveTra" + timestamp;
                // The output folder is created at browse time, before any conversion is started.
                System.IO.Directory.CreateDirectory(oDir);
                txtTargetPath.Text = oDir;
                output_type = "directory";
            } 
            else if (conversion_type == 0) 
            {
                timestamp = System.DateTime.Now.ToString("yyyyMMdd-HHmmss");
                // Only the default name is suggested; any extension comes from the save dialog's
                // own settings.
                saveDialog.FileName = "SyveTra" + timestamp;
                if (saveDialog.ShowDialog() == DialogResult.OK) 
                {
                    // output_type changes only on OK, so cancelling keeps the earlier target and
                    // type.
                    txtTargetPath.Text = saveDialog.FileName;
                    output_type = "file";
                }
            }
        }
        #endregion
    }
}
