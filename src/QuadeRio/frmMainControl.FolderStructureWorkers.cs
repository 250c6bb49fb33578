/*
 * Six frmMainControl methods go through every path in srcMboxFiles and rebuild each file's place
 * under strSourceDirectory as a chain of folders below textBoxDestination.Text, ending in a folder
 * named after the file itself. Each method then passes the source file and that folder to
 * ReadFolderStructure, with a mode number that differs from method to method. Before each file the
 * loop checks blImportCancelled, and the summary afterwards reports whether the run was cancelled.
 * When the loop finishes without throwing, each method runs convert2Pdf, shows the summary and
 * opens the destination's parent folder. The two TIFF methods also open a Word session through the
 * useMMS field before the loop and close it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using QuadeRio;
using SautinSoft;
using Aspose.Email.Mail;
using NReco.PdfGenerator;

namespace QuadeRio
{
    public partial class frmMainControl : System.Windows.Forms.Form
    {
        /// <summary>
        /// Turns each selected file into its own mirrored folder and passes mode 2 to
        /// ReadFolderStructure. Apart from that mode number, it runs the same steps as
        /// convertFolderStructure1.
        /// </summary>
        private void convertFolderStructure2()
        {
            try
            {
                // Trimming trailing backslashes makes sourcelen the index of the separator after
                // the source folder, so Substring(sourcelen + 1) gives the file's path relative to
                // that folder. Example: "C:\Mail\" trims to "C:\Mail" (length 7), and
                // "C:\Mail\2020\a.mbox" yields "2020\a.mbox". Every file must lie below the source
                // folder; a shorter path throws, and the outer catch handles it.
                int sourcelen = strSourceDirectory.TrimEnd('\\').Length;
                for (int cnt = 0; cnt < srcMboxFiles.Count; cnt++)
                {
                    // The flag is checked once per file, so a cancel takes effect only after the
                    // current ReadFolderStructure call returns. The summary is still shown after a
                    // cancel.
                    if (blImportCancelled)
                        break;

                    string srcFile = srcMboxFiles[cnt].ToString();
                    // dp is assigned only when the path contains a backslash. Otherwise it keeps
                    // the value left by the previous file.
                    int flen = srcFile.LastIndexOf('\\');
                    if (flen != -1)
                        dp = srcFile.Substring(flen + 1);

                    string strdstPath;
                    // flen is reused here for the source folder's last backslash, and it also
                    // gates the folder chain below. If the source folder has no backslash, the
                    // file's folder is the destination itself and no subfolders are made.
                    flen = strSourceDirectory.LastIndexOf('\\');
                    if (flen != -1)
                    {
                        // The top-level output folder takes the source folder's last path segment,
                        // so "C:\Mail" with destination "D:\Out" gives "D:\Out\Mail". Any error
                        // while creating it is swallowed.
                        strdstPath = textBoxDestination.Text + "\\" + strSourceDirectory.Substring(flen + 1);
                        try
                        {
                            if (!Directory.Exists(strdstPath))
                                Directory.CreateDirectory(strdstPath);
                        }
                        catch
                        {
                        }
                    }
                    else
                        strdstPath = textBoxDestination.Text;

                    string substr = srcFile.Substring(sourcelen + 1);
                    if (flen != -1)
                    {
                        // Every segment, including the file name, becomes one folder level.
                        // Example: "2020\a.mbox" ends in the directory "D:\Out\Mail\2020\a.mbox",
                        // and that directory is what ReadFolderStructure receives.
                        string[] parts = substr.Split('\\');
                        for (int p = 0; p < parts.Length; p++)
                        {
                            string next = strdstPath + "\\" + parts[p];
                            // A folder that exists from an earlier run is entered, not created.
                            strdstPath = next;
                            // This create call has no local catch. If it fails, the outer catch
                            // takes over and ends the whole run before convert2Pdf and the
                            // summary.
                            if (!Directory.Exists(strdstPath))
                                Directory.CreateDirectory(strdstPath);
                        }
                    }
                    // Runs once per file with the file's mirrored folder. The loop goes on with
                    // the next file unless this call throws.
                    ReadFolderStructure(2, null, strdstPath, srcFile, "");
                }

                // The summary starts with message 183 after a cancel and message 222 otherwise. It
                // then names the destination folder.
                string strMsgBoxtxt = blImportCancelled ? getMessage(183) : getMessage(222);
                strMsgBoxtxt += "\n" + getMessage(291) + "...: " + textBoxDestination.Text.Trim();
                string strsingledstpath = string.Empty;
                // Remove(indx + 1) keeps the text up to and including the last backslash, which is
                // the destination's parent: "D:\Out\Run" becomes "D:\Out\". With no backslash the
                // string stays empty, and Directory.Exists("") is false, so Explorer is not
                // opened.
                int indx = textBoxDestination.Text.LastIndexOf('\\');
                if (indx != -1)
                    strsingledstpath = textBoxDestination.Text.Remove(indx + 1);

                // Runs after every file has been handled, or after a cancel, and before any
                // message box. The summary therefore appears only after this step has finished.
                convert2Pdf();

                TopMostMessageBox.Show(strMsgBoxtxt, strMessageBoxCaption);
                // The extra notice (message 358) follows the summary only when blDemo is set.
                if (blDemo)
                    TopMostMessageBox.Show(getMessage(358), strMessageBoxCaption);

                if (Directory.Exists(strsingledstpath))
                    Process.Start("Explorer.exe", strsingledstpath);

                try
                {
                    // Errors from this second start are swallowed, so the method still ends
                    // normally.
                    Process.Start(getTextAfterLastBackSlash(textBoxDestination.Text.Trim()));
                }
                catch
                {
                }
            }
            catch (Exception e)
            {
                // Only the exception text is shown. Every step after the failing one is skipped,
                // including convert2Pdf, the summary and Explorer.
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Runs the same steps as convertFolderStructure2 but passes mode 1 to ReadFolderStructure.
        /// </summary>
        private void convertFolderStructure1()
        {
            try
            {
                // sourcelen marks the separator after the trimmed source folder, and
                // Substring(sourcelen + 1) below reads the relative path from it.
                int sourcelen = strSourceDirectory.TrimEnd('\\').Length;
                for (int cnt = 0; cnt < srcMboxFiles.Count; cnt++)
                {
                    if (blImportCancelled)
                        break;

                    string srcFile = srcMboxFiles[cnt].ToString();
                    int flen = srcFile.LastIndexOf('\\');
                    if (flen != -1)
                        dp = srcFile.Substring(flen + 1);

                    string strdstPath;
                    // Reusing flen here means the folder chain is built only when the source
                    // folder has a backslash.
                    flen = strSourceDirectory.LastIndexOf('\\');
                    if (flen != -1)
                    {
                        strdstPath = textBoxDestination.Text + "\\" + strSourceDirectory.Substring(flen + 1);
                        try
                        {
                            if (!Directory.Exists(strdstPath))
                                Directory.CreateDirectory(strdstPath);
                        }
                        catch
                        {
                        }
                    }
                    else
                        strdstPath = textBoxDestination.Text;

                    string substr = srcFile.Substring(sourcelen + 1);
                    if (flen != -1)
                    {
                        // Splitting on backslashes makes each segment, file name included, one
                        // folder level below the source-named top folder. Folders that already
                        // exist are entered as they are.
                        string[] parts = substr.Split('\\');
                        for (int p = 0; p < parts.Length; p++)
                        {
                            string next = strdstPath + "\\" + parts[p];
                            strdstPath = next;
                            if (!Directory.Exists(strdstPath))
                                Directory.CreateDirectory(strdstPath);
                        }
                    }
                    // Passes mode 1 together with the mirrored folder and the full source path.
                    ReadFolderStructure(1, null, strdstPath, srcFile, "");
                }

                string strMsgBoxtxt = blImportCancelled ? getMessage(183) : getMessage(222);
                strMsgBoxtxt += "\n" + getMessage(291) + "...: " + textBoxDestination.Text.Trim();
                string strsingledstpath = string.Empty;
                int indx = textBoxDestination.Text.LastIndexOf('\\');
                if (indx != -1)
                    strsingledstpath = textBoxDestination.Text.Remove(indx + 1);

                // As in convertFolderStructure2, the summary waits until convert2Pdf has returned.
                convert2Pdf();

                TopMostMessageBox.Show(strMsgBoxtxt, strMessageBoxCaption);
                if (blDemo)
                    TopMostMessageBox.Show(getMessage(358), strMessageBoxCaption);

                if (Directory.Exists(strsingledstpath))
                    Process.Start("Explorer.exe", strsingledstpath);

                try
                {
                    Process.Start(getTextAfterLastBackSlash(textBoxDestination.Text.Trim()));
                }
                catch
                {
                }
            }
            catch (Exception e)
            {
                // A failure anywhere, including an unguarded folder creation, skips everything
                // after it, convert2Pdf included.
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Passes mode 6 to ReadFolderStructure and builds the folder chain with a while loop
        /// instead of Split. The loop peels one leading segment off substr on each pass and
        /// produces the same folders as the Split version.
        /// </summary>
        private void convert2MSGImageProcess()
        {
            try
            {
                int sourcelen = strSourceDirectory.TrimEnd('\\').Length;
                for (int cnt = 0; cnt < srcMboxFiles.Count; cnt++)
                {
                    if (blImportCancelled)
                        break;

                    string fileName = string.Empty;
                    int flen = srcMboxFiles[cnt].ToString().LastIndexOf('\\');
                    if (flen != -1)
                    {
                        // fileName and dp get the text after the last backslash only when there is
                        // one. Otherwise dp keeps its earlier value.
                        fileName = srcMboxFiles[cnt].ToString().Substring(flen + 1);
                        dp = fileName;
                    }


                    string strdstPath = string.Empty;
                    string fd = string.Empty;
                    // The source folder's last segment names the top-level output folder below the
                    // destination. If the source folder has no backslash, the destination itself
                    // is used.
                    flen = strSourceDirectory.ToString().LastIndexOf('\\');
                    if (flen != -1)
                    {
                        fd = strSourceDirectory.ToString().Substring(flen + 1);
                        strdstPath = fd;
                        try
                        {
                            // Errors while creating the top-level folder are swallowed, so the
                            // per-file folders below still get their own attempt.
                            strdstPath = textBoxDestination.Text + "\\" + strdstPath;
                            if (!Directory.Exists(strdstPath))
                            {
                                DirectoryInfo di = Directory.CreateDirectory(strdstPath);
                            }
                        }
                        catch
                        {
                        }
                    }
                    else
                        strdstPath = textBoxDestination.Text;

                    string substr = srcMboxFiles[cnt].ToString().Substring(sourcelen + 1);
                    // The source folder's backslash is looked up again only to decide whether to
                    // enter the loop. Inside the loop flen holds positions in substr, and the loop
                    // always ends through one of the breaks.
                    flen = strSourceDirectory.ToString().LastIndexOf('\\');
                    if (flen != -1)
                        while (flen != -1)
                        {
                            // Example: substr "2020\Q1\a.mbox" creates or enters "2020", then
                            // "Q1". That leaves "a.mbox", which the else branch turns into the
                            // last folder.
                            flen = substr.IndexOf('\\');

                            if (flen != -1)
                            {
                                string temp = substr.Substring(0, flen);
                                if (!Directory.Exists(strdstPath + "\\" + temp))
                                {
                                    strdstPath = strdstPath + "\\" + temp;
                                    Directory.CreateDirectory(strdstPath);
                                }
                                else
                                {
                                    strdstPath = strdstPath + "\\" + temp;
                                }
                                // Dropping the segment together with its backslash lets the next
                                // IndexOf find the following level.
                                substr = substr.Remove(0, flen + 1);
                            }
                            else
                            {
                                string temp = substr;
                                // A folder for the file name that already exists is entered as it is.
                                if (Directory.Exists(strdstPath + "\\" + temp))
                                {
                                    strdstPath = strdstPath + "\\" + temp;
                                    break;
                                }
                                strdstPath = strdstPath + "\\" + temp;
                                // This creation and the ones above it have no local catch. A
                                // failure ends the run through the outer catch.
                                DirectoryInfo di = Directory.CreateDirectory(strdstPath);
                                break;

                            }
                        }
                    // Mode 6 is passed with the folder that the while loop built.
                    ReadFolderStructure(6, null, strdstPath, srcMboxFiles[cnt].ToString(), "");

                }
                string strMsgBoxtxt;
                if (blImportCancelled)
                    strMsgBoxtxt = getMessage(183);
                else
                    strMsgBoxtxt = getMessage(222);

                strMsgBoxtxt += "\n" + getMessage(291) + "...: " + textBoxDestination.Text.Trim();
                string strsingledstpath = string.Empty;
                int indx = textBoxDestination.Text.LastIndexOf('\\');
                if (indx != -1)
                {
                    // Substring(0) takes the whole destination text, and Remove then cuts after
                    // the last backslash to get the parent folder.
                    strsingledstpath = textBoxDestination.Text.Substring(0);
                    strsingledstpath = strsingledstpath.Remove(indx + 1);
                }

                // Runs once after the loop, and also after a cancel.
                convert2Pdf();

                DialogResult ret = TopMostMessageBox.Show(strMsgBoxtxt, strMessageBoxCaption);
                if (blDemo)
                {
                    strMsgBoxtxt = getMessage(358);
                    TopMostMessageBox.Show(strMsgBoxtxt, strMessageBoxCaption);
                }

                // Explorer is opened only when the parent path exists. An empty path fails that
                // test.
                if (Directory.Exists(strsingledstpath))
                    Process.Start("Explorer.exe", strsingledstpath);

                try
                {
                    Process.Start(getTextAfterLastBackSlash(textBoxDestination.Text.Trim()));
                }
                catch
                {
                }

            }
            catch (Exception e)
            {
                // Catches any failure from the loop or the steps after it and shows only its
                // message.
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Uses the same while-loop flow as convert2MSGImageProcess but passes mode 5 to
        /// ReadFolderStructure.
        /// </summary>
        private void convert2MSGSinglePage()
        {
            try
            {
                // Relative paths are cut at sourcelen + 1, so every listed file must sit below the
                // trimmed source folder.
                int sourcelen = strSourceDirectory.TrimEnd('\\').Length;
                for (int cnt = 0; cnt < srcMboxFiles.Count; cnt++)
                {
                    if (blImportCancelled)
                        break;

                    string fileName = string.Empty;
                    int flen = srcMboxFiles[cnt].ToString().LastIndexOf('\\');
                    if (flen != -1)
                    {
                        fileName = srcMboxFiles[cnt].ToString().Substring(flen + 1);
                        dp = fileName;
                    }


                    string strdstPath = string.Empty;
                    string fd = string.Empty;
                    flen = strSourceDirectory.ToString().LastIndexOf('\\');
                    if (flen != -1)
                    {
                        fd = strSourceDirectory.ToString().Substring(flen + 1);
                        strdstPath = fd;
                        try
                        {
                            strdstPath = textBoxDestination.Text + "\\" + strdstPath;
                            if (!Directory.Exists(strdstPath))
                                Directory.CreateDirectory(strdstPath);
                        }
                        catch
                        {
                        }
                    }
                    else
                        strdstPath = textBoxDestination.Text;

                    string substr = srcMboxFiles[cnt].ToString().Substring(sourcelen + 1);
                    flen = strSourceDirectory.ToString().LastIndexOf('\\');
                    // The loop runs only when the source folder contains a backslash. Otherwise
                    // strdstPath stays the destination, and no per-file folder is made.
                    if (flen != -1)
                        while (flen != -1)
                        {
                            flen = substr.IndexOf('\\');

                            if (flen != -1)
                            {
                                string temp = substr.Substring(0, flen);
                                if (!Directory.Exists(strdstPath + "\\" + temp))
                                {
                                    strdstPath = strdstPath + "\\" + temp;
                                    Directory.CreateDirectory(strdstPath);
                                }
                                else
                                {
                                    strdstPath = strdstPath + "\\" + temp;
                                }
                                substr = substr.Remove(0, flen + 1);
                            }
                            else
                            {
                                // What remains after the last backslash is the file name, and it
                                // becomes the innermost folder.
                                string temp = substr;
                                if (Directory.Exists(strdstPath + "\\" + temp))
                                {
                                    strdstPath = strdstPath + "\\" + temp;
                                    break;
                                }
                                strdstPath = strdstPath + "\\" + temp;
                                DirectoryInfo di = Directory.CreateDirectory(strdstPath);
                                break;

                            }
                        }
                    // Mode 5 is passed with the file's own folder.
                    ReadFolderStructure(5, null, strdstPath, srcMboxFiles[cnt].ToString(), "");

                }
                string strMsgBoxtxt;
                if (blImportCancelled)
                    strMsgBoxtxt = getMessage(183);
                else
                    strMsgBoxtxt = getMessage(222);

                strMsgBoxtxt += "\n" + getMessage(291) + "...: " + textBoxDestination.Text.Trim();
                string strsingledstpath = string.Empty;
                int indx = textBoxDestination.Text.LastIndexOf('\\');
                if (indx != -1)
                {
                    strsingledstpath = textBoxDestination.Text.Substring(0);
                    strsingledstpath = strsingledstpath.Remove(indx + 1);
                }

                // convert2Pdf runs before the summary box, as in the other methods.
                convert2Pdf();

                TopMostMessageBox.Show(strMsgBoxtxt, strMessageBoxCaption);
                if (blDemo)
                {
                    strMsgBoxtxt = getMessage(358);
                    DialogResult ret = TopMostMessageBox.Show(strMsgBoxtxt, strMessageBoxCaption);
                }

                if (Directory.Exists(strsingledstpath))
                    Process.Start("Explorer.exe", strsingledstpath);

                try
                {
                    Process.Start(getTextAfterLastBackSlash(textBoxDestination.Text.Trim()));
                }
                catch
                {
                }


            }
            catch (Exception e)
            {
                // Shows the exception text only. The summary, Explorer and the later start are all
                // skipped.
                DialogResult r = MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Follows the while-loop flow with mode 7 and wraps it in a Word session. useMMS is
        /// created and started before any file is read and closed after the loop.
        /// </summary>
        private void convert2MSGMultiPageTiff()
        {
            try
            {
                try
                {
                    // Serial is taken from message 1140. If the constructor throws, the exception
                    // is swallowed and useMMS keeps whatever it held before.
                    useMMS = new UseOffice();
                    useMMS.Serial = getMessage(1140);
                }
                catch
                {
                }
                try
                {
                    // A return value of 4 is the only result checked. It shows message 1163 and
                    // returns before any file, which skips convert2Pdf and the summary. Any
                    // exception here, including useMMS being null, is swallowed, and the loop runs
                    // anyway.
                    int ret = useMMS.InitWord();
                    if (ret == 4)
                    {
                        string sz;
                        sz = getMessage(1163);
                        DialogResult r = TopMostMessageBox.Show(sz, strMessageBoxCaption);
                        return;
                    }
                }
                catch
                {

                }
                // From here on the per-file steps match convert2MSGImageProcess.
                int sourcelen = strSourceDirectory.TrimEnd('\\').Length;
                for (int cnt = 0; cnt < srcMboxFiles.Count; cnt++)
                {
                    if (blImportCancelled)
                        break;

                    string fileName = string.Empty;
                    int flen = srcMboxFiles[cnt].ToString().LastIndexOf('\\');
                    if (flen != -1)
                    {
                        fileName = srcMboxFiles[cnt].ToString().Substring(flen + 1);
                        dp = fileName;
                    }


                    string strdstPath = string.Empty;
                    string fd = string.Empty;
                    // The top-level output folder is named after the source folder's last segment.
                    // Errors while creating it are swallowed.
                    flen = strSourceDirectory.ToString().LastIndexOf('\\');
                    if (flen != -1)
                    {
                        fd = strSourceDirectory.ToString().Substring(flen + 1);
                        strdstPath = fd;
                        try
                        {
                            strdstPath = textBoxDestination.Text + "\\" + strdstPath;
                            if (!Directory.Exists(strdstPath))
                            {
                                DirectoryInfo di = Directory.CreateDirectory(strdstPath);
                            }
                        }
                        catch
                        {
                        }
                    }
                    else
                        strdstPath = textBoxDestination.Text;

                    string substr = srcMboxFiles[cnt].ToString().Substring(sourcelen + 1);
                    flen = strSourceDirectory.ToString().LastIndexOf('\\');
                    // The loop builds one folder per relative segment, ending with the file name,
                    // and leaves through a break.
                    if (flen != -1)
                        while (flen != -1)
                        {
                            flen = substr.IndexOf('\\');

                            if (flen != -1)
                            {
                                string temp = substr.Substring(0, flen);
                                if (!Directory.Exists(strdstPath + "\\" + temp))
                                {
                                    strdstPath = strdstPath + "\\" + temp;
                                    DirectoryInfo di = Directory.CreateDirectory(strdstPath);
                                }
                                else
                                {
                                    strdstPath = strdstPath + "\\" + temp;
                                }
                                substr = substr.Remove(0, flen + 1);
                            }
                            else
                            {
                                string temp = substr;
                                if (Directory.Exists(strdstPath + "\\" + temp))
                                {
                                    strdstPath = strdstPath + "\\" + temp;
                                    break;
                                }
                                strdstPath = strdstPath + "\\" + temp;
                                DirectoryInfo di = Directory.CreateDirectory(strdstPath);
                                break;

                            }
                        }
                    // Mode 7 is passed while useMMS still holds the session opened above.
                    ReadFolderStructure(7, null, strdstPath, srcMboxFiles[cnt].ToString(), "");

                }
                try
                {
                    // Word is closed before convert2Pdf runs. When the loop throws, the outer
                    // catch closes it.
                    useMMS.CloseWord();
                }
                catch
                {
                }
                string strMsgBoxtxt;
                if (blImportCancelled)
                    strMsgBoxtxt = getMessage(183);
                else
                    strMsgBoxtxt = getMessage(222);

                strMsgBoxtxt += "\n" + getMessage(291) + "...: " + textBoxDestination.Text.Trim();
                string strsingledstpath = string.Empty;
                int indx = textBoxDestination.Text.LastIndexOf('\\');
                if (indx != -1)
                {
                    strsingledstpath = textBoxDestination.Text.Substring(0);
                    strsingledstpath = strsingledstpath.Remove(indx + 1);
                }

                // Runs after Word has been closed. If this step or a later one throws, the outer
                // catch calls CloseWord a second time.
                convert2Pdf();

                DialogResult res = TopMostMessageBox.Show(strMsgBoxtxt, strMessageBoxCaption);
                if (blDemo)
                {
                    strMsgBoxtxt = getMessage(358);
                    DialogResult ret = TopMostMessageBox.Show(strMsgBoxtxt, strMessageBoxCaption);
                }
                if (Directory.Exists(strsingledstpath))
                {
                    // Opens the destination's parent only when the cut path exists.
                    Process.Start("Explorer.exe", strsingledstpath);
                }
                try
                {
                    Process.Start(getTextAfterLastBackSlash(textBoxDestination.Text.Trim()));
                }
                catch
                {
                }

            }
            catch (Exception e)
            {
                // Errors from closing are swallowed, so the exception message is still shown.
                try { useMMS.CloseWord(); } catch { }
                DialogResult r = MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Same as convert2MSGMultiPageTiff, including the Word session around the loop, but passes
        /// mode 8 to ReadFolderStructure.
        /// </summary>
        private void convert2MSGSingleTiffImage()
        {
            try
            {
                try
                {
                    // The Serial comes from message 1140. Failures during construction are
                    // swallowed, as in the multi-page method.
                    useMMS = new UseOffice();
                    useMMS.Serial = getMessage(1140);
                }
                catch
                {
                }
                try
                {
                    // A result of 4 shows message 1163 and returns before any file is read. Other
                    // results, and exceptions, let the loop run.
                    int ret = useMMS.InitWord();
                    if (ret == 4)
                    {
                        string sz;
                        sz = getMessage(1163);
                        TopMostMessageBox.Show(sz, strMessageBoxCaption);
                        return;
                    }
                }
                catch
                {

                }
                // sourcelen is the trimmed source folder's length, and every file path must be
                // longer than it.
                int sourcelen = strSourceDirectory.TrimEnd('\\').Length;
                for (int cnt = 0; cnt < srcMboxFiles.Count; cnt++)
                {
                    if (blImportCancelled)
                        break;

                    string fileName = string.Empty;
                    int flen = srcMboxFiles[cnt].ToString().LastIndexOf('\\');
                    if (flen != -1)
                    {
                        fileName = srcMboxFiles[cnt].ToString().Substring(flen + 1);
                        dp = fileName;
                    }

                    string strdstPath = string.Empty;
                    string fd = string.Empty;
                    flen = strSourceDirectory.ToString().LastIndexOf('\\');
                    if (flen != -1)
                    {
                        fd = strSourceDirectory.ToString().Substring(flen + 1);
                        strdstPath = fd;
                        try
                        {
                            strdstPath = textBoxDestination.Text + "\\" + strdstPath;
                            if (!Directory.Exists(strdstPath))
                            {
                                DirectoryInfo di = Directory.CreateDirectory(strdstPath);
                            }
                        }
                        catch
                        {
                        }
                    }
                    else
                        strdstPath = textBoxDestination.Text;

                    string substr = srcMboxFiles[cnt].ToString().Substring(sourcelen + 1);
                    flen = strSourceDirectory.ToString().LastIndexOf('\\');
                    // The while loop turns each backslash-separated segment, and then the file
                    // name, into nested folders.
                    if (flen != -1)
                        while (flen != -1)
                        {
                            flen = substr.IndexOf('\\');

                            if (flen != -1)
                            {
                                string temp = substr.Substring(0, flen);
                                if (!Directory.Exists(strdstPath + "\\" + temp))
                                {
                                    strdstPath = strdstPath + "\\" + temp;
                                    DirectoryInfo di = Directory.CreateDirectory(strdstPath);
                                }
                                else
                                {
                                    strdstPath = strdstPath + "\\" + temp;
                                }
                                substr = substr.Remove(0, flen + 1);
                            }
                            else
                            {
                                string temp = substr;
                                if (Directory.Exists(strdstPath + "\\" + temp))
                                {
                                    strdstPath = strdstPath + "\\" + temp;
                                    break;
                                }
                                strdstPath = strdstPath + "\\" + temp;
                                DirectoryInfo di = Directory.CreateDirectory(strdstPath);
                                break;

                            }
                        }
                    // Mode 8 is passed with the file's mirrored folder.
                    ReadFolderStructure(8, null, strdstPath, srcMboxFiles[cnt].ToString(), "");

                }
                try
                {
                    // As in convert2MSGMultiPageTiff, the outer catch closes Word when the loop
                    // throws.
                    useMMS.CloseWord();
                }
                catch
                {
                }
                string strMsgBoxtxt;
                if (blImportCancelled)
                    strMsgBoxtxt = getMessage(183);
                else
                    strMsgBoxtxt = getMessage(222);

                strMsgBoxtxt += "\n" + getMessage(291) + "...: " + textBoxDestination.Text.Trim();
                string strsingledstpath = string.Empty;
                int indx = textBoxDestination.Text.LastIndexOf('\\');
                if (indx != -1)
                {
                    strsingledstpath = textBoxDestination.Text.Substring(0);
                    strsingledstpath = strsingledstpath.Remove(indx + 1);
                }

                // Runs after Word is closed and before the summary box.
                convert2Pdf();

                DialogResult result = TopMostMessageBox.Show(strMsgBoxtxt, strMessageBoxCaption);
                if (blDemo)
                {
                    strMsgBoxtxt = getMessage(358);
                    DialogResult ret = TopMostMessageBox.Show(strMsgBoxtxt, strMessageBoxCaption);
                }
                if (Directory.Exists(strsingledstpath))
                {
                    Process.Start("Explorer.exe", strsingledstpath);
                }
                try
                {
                    // Errors from this start are ignored.
                    Process.Start(getTextAfterLastBackSlash(textBoxDestination.Text.Trim()));
                }
                catch
                {
                }

            }
            catch (Exception e)
            {
                // Word is closed here when any earlier step throws, and any error from that close
                // is ignored.
                try { useMMS.CloseWord(); } catch { }
                DialogResult r = MessageBox.Show(e.Message);
            }
        }
    }
}
