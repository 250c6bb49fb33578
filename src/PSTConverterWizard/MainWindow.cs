/*
 * Appends each given message as one line to ErrorLog.txt beside the running executable.
 */
using System.IO;
using System.Windows.Forms;

namespace PSTConverterWizard
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// The trailing backslash lets the file name be joined on directly.
        /// </summary>
        private string strInstallationPath = Application.StartupPath + "\\";
        private string m_strErrorFile = "ErrorLog.txt";

        private void WriteErrorLog(string strDescription)
        {
            // Any exception is caught and ignored, so a failed write is silently dropped.
            try
            {
                FileStream objBaseStream = null;
                string strFilePath = strInstallationPath + m_strErrorFile;
                FileInfo objFileInfo;
                objFileInfo = new FileInfo(strFilePath);
                // A missing file is created, and an existing one is opened for appending.
                if (objFileInfo.Exists == false)
                {
                    objBaseStream = objFileInfo.Create();
                }
                else
                {
                    objBaseStream = new FileStream(strFilePath, System.IO.FileMode.Append);
                }
                StreamWriter objStreamWriter = new StreamWriter(objBaseStream);
                objStreamWriter.WriteLine(strDescription);
                // Closing the writer flushes the line and closes the file stream.
                objStreamWriter.Close();
            }
            catch
            {
            }
        }
    }
}
