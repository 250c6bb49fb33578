/*
 * Converts each mailbox file listed in srcMboxFiles by handing it to ReadFolderStructure, with
 * mode 4 in ProcessTif_Convert and mode 3 in ProcessDownload_Convert, after building a matching
 * output folder under txtTargetPath. Each output folder mirrors the file's path relative to
 * strSourceDirectory, is prefixed with the source directory's last segment, and ends in a folder
 * named after the file itself. blIsCancelPressed is checked before each file, so a cancel takes
 * effect between files. When the loop ends, both methods show a decrypted summary message and a
 * trial notice when blDemo is set, then start a decrypted program on the target's parent folder
 * and start GetFileName of the target path.
 */
using System;
using Aspose.Email.Mime;
using System.Windows.Forms;
using QuadeRio;
using System.IO;
using System.Diagnostics;
using Aspose.Email;
using Aspose.Email.Exchange;
using Aspose.Email.Outlook;
using Template_Original;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.html.simpleparser;
using NReco.PdfGenerator;
using System.Security.Cryptography;
using System.Collections.Generic;

namespace QuadeRio
{
    public partial class frmMainControl : System.Windows.Forms.Form
    {
        #region Process Code (Tif and Download)
        /// <summary>
        /// Runs the mode 4 pass over srcMboxFiles; the body matches ProcessDownload_Convert except
        /// for the mode passed to ReadFolderStructure.
        /// </summary>
        private void ProcessTif_Convert()
        {
           
            try
            {
                // The trimmed length lets Substring(strSDLength + 1) skip the separator after the
                // source directory whether or not strSourceDirectory ends in a backslash: for
                // D:\Mail or D:\Mail\ it is 7, so D:\Mail\2020\a.mbox leaves 2020\a.mbox.
                int strSDLength = strSourceDirectory.TrimEnd((char)92).Length;
                int i = 0;
                // i advances only after ReadFolderStructure returns, so the files are handled once
                // each in list order.
                while (i < srcMboxFiles.Count)
                {
                    if (blIsCancelPressed == true)
                    {
                        break;
                    }

                    string strFilename = string.Empty;
                    // The last backslash separates the file name with extension, which is stored
                    // in strCurrentMboxName; a path without a backslash leaves strCurrentMboxName
                    // as it was for the previous file.
                    int pos2 = srcMboxFiles[i].ToString().LastIndexOf((char)92);
                    if (pos2 != -1)
                    {
                        strFilename = srcMboxFiles[i].ToString().Substring(pos2 + 1);
                        strCurrentMboxName = strFilename;
                        pos2 = strFilename.ToString().LastIndexOf((char)46);
                        if (pos2 != -1)
                            strFilename = strFilename.ToString().Substring(0, pos2);
                    }
                    string final = string.Empty;
                    string strdirectorydrive = string.Empty;
                    // The root output folder is txtTargetPath plus the last segment of
                    // strSourceDirectory, so E:\Out and D:\Mail give E:\Out\Mail.
                    pos2 = strSourceDirectory.ToString().LastIndexOf((char)92);
                    if (pos2 != -1)
                    {
                        strdirectorydrive = strSourceDirectory.ToString().Substring(pos2 + 1);
                        final = strdirectorydrive;
                        // A failure creating this root folder is swallowed here, but the later
                        // CreateDirectory calls are outside this try, so the same problem then
                        // reaches the outer catch and ends the run.
                        try
                        {
                            final = txtTargetPath.Text + (char)92 + final;
                            if (!Directory.Exists(final))
                            {
                                DirectoryInfo di = Directory.CreateDirectory(final);
                            }
                        }

                        catch
                        {
                        }
                    }
                    else
                    {
                        // With no backslash in strSourceDirectory, the relative-path loop below is
                        // skipped as well, so ReadFolderStructure gets txtTargetPath itself.
                        final = txtTargetPath.Text;
                    }

                    // remain is the file's path relative to the source directory, consumed one
                    // folder segment at a time below.
                    string remain = srcMboxFiles[i].ToString().Substring(strSDLength + 1);
                    pos2 = strSourceDirectory.ToString().LastIndexOf((char)92);
                    if (pos2 != -1)
                    {
                        // pos2 only starts the loop here; it is reset from remain on each pass,
                        // and the loop ends through the break once no backslash is left.
                        while (pos2 != -1)
                        {
                            // Each leading folder segment is appended to final, created if absent,
                            // then cut from remain. For 2020\inbox.mbox under E:\Out\Mail, the
                            // first pass gives E:\Out\Mail\2020 and leaves inbox.mbox, which takes
                            // the else branch.
                            pos2 = remain.IndexOf((char)92);
                            if (pos2 != -1)
                            {
                                string strdir = remain.Substring(0, pos2);
                                if (!Directory.Exists(final + (char)92 + strdir))
                                {
                                    final = final + (char)92 + strdir;
                                    Directory.CreateDirectory(final);
                                }
                                else
                                    final = final + (char)92 + strdir;
                                remain = remain.Remove(0, pos2 + 1);
                            }
                            else
                            {
                                // The last segment is the file name itself: final becomes a folder
                                // named after the file, created when it is absent.
                                string strdir = remain;
                                if (!Directory.Exists(final + (char)92 + strdir))
                                {
                                    final = final + (char)92 + strdir;
                                    DirectoryInfo di = Directory.CreateDirectory(final);
                                }
                                else
                                    final = final + (char)92 + strdir;
                                break;
                            }
                        }
                    }
                    // final is the per-file folder, such as E:\Out\Mail\2020\inbox.mbox; mode 4 is
                    // what sets this worker apart from ProcessDownload_Convert.
                    ReadFolderStructure(4, null, final, srcMboxFiles[i].ToString(), "");
                    i++;
                }
                string strMessageBoxString;
                // The opening text depends on whether the loop stopped on a cancel; it is followed
                // by a further decrypted string and the trimmed target path.
                if (blIsCancelPressed == true) //k3B
                    strMessageBoxString = DecryptString(strMessageBoxstring22, strDecryptionKey); //k3B
                else //k3B
                    strMessageBoxString = DecryptString(strMessageBoxstring21, strDecryptionKey); //k3B
                strMessageBoxString = strMessageBoxString + DecryptString(strMessageBoxRegStringAlso, strDecryptionKey) + txtTargetPath.Text.Trim(); ;
                string pdirectory = string.Empty;
                // pdirectory is the parent of the output folder, keeping the trailing backslash.
                // D:\Out\Conv gives D:\Out\. With no backslash it stays empty, so Directory.Exists
                // fails and nothing is launched.
                int pos = txtTargetPath.Text.LastIndexOf((char)92);
                if (pos != -1)
                {
                    pdirectory = txtTargetPath.Text.Substring(0);
                    pdirectory = pdirectory.Remove(pos + 1);
                }
                // Restores the default cursor before the modal summary is shown.
                Cursor.Current = Cursors.Default;
                DialogResult dlgResult = TopMostMessageBox.Show(strMessageBoxString, strMessageBoxCaption); //k1A //k3B

                // When blDemo is set, a second decrypted notice follows the summary.
                if (blDemo == true) //k3B 
                {
                    strMessageBoxString = DecryptString(strDecryptionTrial, strDecryptionKey); //k3B 
                    TopMostMessageBox.Show(strMessageBoxString, strMessageBoxCaption); //k3B 
                }

                // The program named by decrypting the literal is started with pdirectory as its
                // argument, and only when that parent folder exists.
                if (Directory.Exists(pdirectory))
                {
                    Process prsStart = Process.Start(DecryptString("3G2LOpH8KRCb/XCGFHoLLg==", strDecryptionKey), pdirectory);
                }
                // Any failure starting what GetFileName returns is ignored, so it never reaches
                // the outer handler.
                try
                {
                    Process prsStart = Process.Start(GetFileName(txtTargetPath.Text.Trim()));
                }
                catch
                { }
            }
            catch (System.Exception e)
            {
                // Any other exception stops the loop at that file, skips the remaining files and
                // the summary, and shows only the exception text.
                DialogResult Result = MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// Runs the mode 3 pass; the folder building, cancel check and closing messages match
        /// ProcessTif_Convert step for step.
        /// </summary>
        private void ProcessDownload_Convert()
        {
            try
            {
                // Same trimmed source length as the other worker, so the relative path excludes
                // the separator after the source directory.
                int strSDLength = strSourceDirectory.TrimEnd((char)92).Length;
                int i = 0;
                while (i < srcMboxFiles.Count)
                {
                    if (blIsCancelPressed == true)
                    {
                        break;
                    }

                    string strFilename = string.Empty;
                    int pos2 = srcMboxFiles[i].ToString().LastIndexOf((char)92);
                    if (pos2 != -1)
                    {
                        strFilename = srcMboxFiles[i].ToString().Substring(pos2 + 1);
                        strCurrentMboxName = strFilename;
                        pos2 = strFilename.ToString().LastIndexOf((char)46);
                        if (pos2 != -1)
                            strFilename = strFilename.ToString().Substring(0, pos2);
                    }
                    string final = string.Empty;
                    string strdirectorydrive = string.Empty;
                    pos2 = strSourceDirectory.ToString().LastIndexOf((char)92);
                    if (pos2 != -1)
                    {
                        strdirectorydrive = strSourceDirectory.ToString().Substring(pos2 + 1);
                        final = strdirectorydrive;
                        try
                        {
                            // Creation failures for this root folder are swallowed, while failures
                            // in the segment loop below reach the outer catch.
                            final = txtTargetPath.Text + (char)92 + final;
                            if (!Directory.Exists(final))
                            {
                                DirectoryInfo di = Directory.CreateDirectory(final);
                            }
                        }

                        catch
                        {
                        }
                    }
                    else
                    {
                        final = txtTargetPath.Text;
                    }

                    // This is the current file's relative path, split below into created folders
                    // plus a final folder named after the file.
                    string remain = srcMboxFiles[i].ToString().Substring(strSDLength + 1);
                    pos2 = strSourceDirectory.ToString().LastIndexOf((char)92);
                    if (pos2 != -1)
                    {
                        while (pos2 != -1)
                        {
                            pos2 = remain.IndexOf((char)92);
                            if (pos2 != -1)
                            {
                                string strdir = remain.Substring(0, pos2);
                                if (!Directory.Exists(final + (char)92 + strdir))
                                {
                                    final = final + (char)92 + strdir;
                                    Directory.CreateDirectory(final);
                                }
                                else
                                    final = final + (char)92 + strdir;
                                remain = remain.Remove(0, pos2 + 1);
                            }
                            else
                            {
                                // The last segment is the file name with extension, so the output
                                // folder for D:\Mail\a.mbox is E:\Out\Mail\a.mbox.
                                string strdir = remain;
                                if (!Directory.Exists(final + (char)92 + strdir))
                                {
                                    final = final + (char)92 + strdir;
                                    Directory.CreateDirectory(final);
                                }
                                else
                                    final = final + (char)92 + strdir;
                                break;
                            }
                        }
                    }
                    // Mode 3 is what distinguishes this worker from ProcessTif_Convert; the
                    // per-file folder already exists at this point.
                    ReadFolderStructure(3, null, final, srcMboxFiles[i].ToString(), "");
                    i++;
                }
                string strMessageBoxString;
                // A cancel picks which decrypted text opens the summary, and the trimmed target
                // path is appended at its end.
                if (blIsCancelPressed == true) //k3B
                    strMessageBoxString = DecryptString(strMessageBoxstring22, strDecryptionKey); //k3B
                else //k3B
                    strMessageBoxString = DecryptString(strMessageBoxstring21, strDecryptionKey); //k3B
                strMessageBoxString = strMessageBoxString + DecryptString(strMessageBoxRegStringAlso, strDecryptionKey) + txtTargetPath.Text.Trim(); ;
                string pdirectory = string.Empty;
                // Same parent-folder derivation as the other worker: E:\Out\Conv gives E:\Out\,
                // and a path without a backslash leaves it empty, so nothing is launched.
                int pos = txtTargetPath.Text.LastIndexOf((char)92);
                if (pos != -1)
                {
                    pdirectory = txtTargetPath.Text.Substring(0);
                    pdirectory = pdirectory.Remove(pos + 1);
                }
                Cursor.Current = Cursors.Default;
                DialogResult dlgResult = TopMostMessageBox.Show(strMessageBoxString, strMessageBoxCaption); //k1A //k3B 

                // The trial notice appears only when blDemo is set.
                if (blDemo == true) //k1A 
                {
                    strMessageBoxString = DecryptString(strDecryptionTrial, strDecryptionKey); //k3B 
                    dlgResult = TopMostMessageBox.Show(strMessageBoxString, strMessageBoxCaption); //k3B 
                }

                if (Directory.Exists(pdirectory))
                {
                    Process.Start(DecryptString("3G2LOpH8KRCb/XCGFHoLLg==", strDecryptionKey), pdirectory);
                }
                try
                {
                    // Failures here are swallowed, leaving the outer catch for errors from the
                    // loop and the messages.
                    Process prsStart = Process.Start(GetFileName(txtTargetPath.Text.Trim()));
                }
                catch
                {
                }
            }
            catch (System.Exception e)
            {
                // Shows the exception text; files after the failing one are not processed.
                DialogResult Result = MessageBox.Show(e.Message);
            }
        }
        #endregion
    }
}
