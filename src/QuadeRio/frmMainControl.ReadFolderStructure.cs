/*
 * Converts every message of one mail folder, selected by a tree path, into a chosen output format
 * and writes the results under a target directory. ReadFolderStructure asks a MessageClass for the
 * folder's message count. For each index it has that object write the message to a numbered .eml
 * file in the working directory, then loads and reinterprets the file through Aspose.Email. It
 * hands the result to one branch per saving type: a PST folder, MSG, MHTML or HTML, EML, one
 * shared MBOX file, PDF with embedded attachments, XPS, DOC or DOCX. The loop honours the form's
 * cancel and demo flags, reports progress, counts the messages that threw, and reports that count
 * in one message box at the end.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Aspose.Email;
using Aspose.Email.Mail;
using Aspose.Email.Outlook;
using Aspose.Email.Outlook.Pst;
using Aspose.Email.Formats;
using static SautinSoft.UseOffice;
using iTextSharp.text.pdf; 
using NReco.PdfGenerator; 
using Aspose.Email.Formats.Mbox;
using Aspose.Email.Printing;

namespace QuadeRio
{
    public partial class frmMainControl : Form
    { 
        /// <summary>
        /// iSavingType is compared against enumSavingOptions values to pick the output branch.
        /// folderInfo_Write is used only by the PST branch. folderPath is both the output directory
        /// and the base for the working files of the HTML, PDF, XPS, DOC and DOCX branches.
        /// strTreePath selects the messages and is named in the failure summary. A message that
        /// throws is counted and skipped; an exception raised outside the loop body is shown in a
        /// message box rather than passed to the caller.
        /// </summary>
        public void ReadFolderStructure(int iSavingType, FolderInfo folderInfo_Write, string folderPath, string strTreePath, string strCurrentFolder)
        {
            // This outer handler covers the steps outside the per-message try, such as the count
            // lookup and creating the MBOX writer. When it fires, the remaining messages are not
            // processed.
            try
            {
                // One instance serves both the count lookup and every per-index write inside the
                // loop, so indices 0 to iItemCount-1 are all passed to this same object.
                MessageClass msgCls = new MessageClass();
                // This count is the loop bound. Zero or a negative value means the loop body never
                // runs, no MBOX writer is created and no failure box appears.
                int iItemCount = msgCls.GetMessageCountFromTreePath(strTreePath);
                // The writer stays null unless MBOX output was chosen and the folder has messages.
                // The MBOX branch inside the loop can use it without a null check, because the
                // loop only runs when iItemCount is above zero.
                MboxrdStorageWriter mboxWriter = null;

                #region Create MBOX Writer
                // MBOX output collects the whole folder into a single file, so the writer is
                // opened once here and disposed after the loop, unlike the per-message formats.
                if (iSavingType == (Int32)enumSavingOptions.Mbox)
                {
                    if (iItemCount > 0)
                    {
                        string strFolderName = string.Empty;
                        // The file is named after the last path segment. For example, folderPath
                        // C:\Export\Inbox gives strFolderName Inbox and the file
                        // C:\Export\Inbox\Inbox.mbx. With no backslash in folderPath, the name
                        // part stays empty.
                        int iIndex = folderPath.LastIndexOf('\\');
                        if (iIndex != -1) strFolderName = folderPath.Substring(iIndex + 1);

                        // full file path
                        string strFileName = folderPath + "\\" + strFolderName + ".mbx";

                        mboxWriter = new MboxrdStorageWriter(strFileName, false);
                    }
                }
                #endregion

                #region GetMessage from TreePath by FileName
                // iCount is incremented before any other work in each pass, so it always equals
                // i+1 for the message being handled. It serves as the progress value, the demo
                // cap, the numeric fallback file name and the collision suffix. iFailed counts
                // messages whose processing threw.
                int iCount = 0;
                int iFailed = 0;
                for (int i = 0; i < iItemCount; i++)
                {
                    try
                    {
                        // The cancel flag is checked once per message, at the top of the
                        // iteration. Breaking here still reaches the MBOX close and the failure
                        // summary below.
                        if (blIsCancelPressed) break;
                        // Demo cap example: with blDemo set and 40 messages, indices 0 to 24 are
                        // processed and iCount reaches 25. At i = 25 the check breaks the loop, so
                        // at most 25 messages are converted.
                        if ((blDemo) && (iCount >= 25)) break;
                        iCount += 1;
                        // Progress is reported before the conversion runs, so it counts messages
                        // that were started, including ones that later fail.
                        SetTotalFilesProgressValue(iCount);

                        // The working file name comes from the index, so i = 0 gives 1.eml. It is
                        // a relative path resolved against the process's current directory, not
                        // folderPath. A leftover file of that name is removed first, so the
                        // existence check below reflects only the write that follows.
                        if (File.Exists((i + 1).ToString() + ".eml")) File.Delete((i + 1).ToString() + ".eml");
                        // MessageClass is asked to write message i to the numbered file.
                        // Everything below depends on that file existing afterwards.
                        msgCls.SetMessageStreamtoFileName(i, (i + 1).ToString() + ".eml");

                        // If no file appeared, nothing is saved for this index and iFailed is not
                        // incremented. The message is passed over without any report.
                        if (File.Exists((i + 1).ToString() + ".eml"))
                        {
                            #region GetMessage from Local Folder
                            // The .eml is loaded and turned into a MapiMessage. An interpreter is
                            // then chosen by the MAPI message class and turns the MapiMessage back
                            // into a MailMessage. The PST branch uses mapiMessage; every other
                            // branch uses the interpreted mailMessage.
                            MailMessage emlMessage = Aspose.Email.Mail.MailMessage.Load((i+1) + ".eml", MailMessageLoadOptions.DefaultEml);
                            MapiMessage mapiMessage = MapiMessage.FromMailMessage(emlMessage);
                            MailMessageInterpretor interp = MailMessageInterpretorFactory.Instance.GetIntepretor(mapiMessage.MessageClass);
                            MailMessage mailMessage = interp.Interpret(mapiMessage);
                            #endregion

                            #region Save message in the required format
                            //PST
                            if (iSavingType == (Int32)enumSavingOptions.PST)
                            {
                                // The MAPI form is added directly to the caller's PST folder. No
                                // file is written under folderPath for this type.
                                folderInfo_Write.AddMessage(mapiMessage);
                            }
                            else
                            //All Other Types of Saving Accepting MailMessage as input 
                            {
                                #region Save in Different Formats
                                // MSG
                                if (iSavingType == (Int32)enumSavingOptions.MSG)
                                {
                                    // Common File Name
                                    string strConvertFileName = String.Empty, strFileName = String.Empty;
                                    // This naming scheme is shared by the MSG, MHTML, HTML, EML,
                                    // PDF, XPS, DOC and DOCX branches. The base name from
                                    // AppendSubFolderName gets the extension. If that file already
                                    // exists, _iCount is inserted: for base Report and message 12,
                                    // Report.msg becomes Report_12.msg. The suffixed name is not
                                    // checked again.
                                    strConvertFileName = AppendSubFolderName(mailMessage, iCount);
                                    strFileName = folderPath + "\\" + strConvertFileName + ".msg";
                                    if(File.Exists(strFileName))
                                    {
                                        strFileName = folderPath + "\\" + strConvertFileName + "_" + iCount + ".msg";
                                    }
                                    try
                                    {
                                        // Creating the file is a probe: it tests whether the name
                                        // can be created in folderPath at all. Any exception, for
                                        // example from characters Windows rejects in file names,
                                        // is swallowed.
                                        using (FileStream fs = File.Create(strFileName))
                                        {
                                            File.Create(strFileName).Close();
                                        }
                                    }
                                    catch { }
                                    // If the probe left a file, it is removed so Save writes a
                                    // fresh one. If no file exists, the name could not be created
                                    // and the plain message number is used instead, for example
                                    // folderPath\12.msg.
                                    if (File.Exists(strFileName)) File.Delete(strFileName);
                                    else strFileName = folderPath + "\\" + iCount + ".msg";
                                    // The interpreted message is written as a Unicode MSG file at
                                    // the chosen name.
                                    mailMessage.Save(strFileName, SaveOptions.DefaultMsgUnicode);
                                }
                                // HTML
                                else if (iSavingType == (Int32)enumSavingOptions.HTML)
                                {
                                    // Within the HTML saving type, iFormatOption 7 selects MHTML
                                    // output. Any other value takes the HTML path below, which
                                    // adds a header block.
                                    if (iFormatOption == 7)
                                    {
                                        // MHTML
                                        string strConvertFileName = String.Empty, strFileName = String.Empty;
                                        // The MHTML target uses the same base name, collision
                                        // suffix, probe and numeric fallback as the MSG branch.
                                        strConvertFileName = AppendSubFolderName(mailMessage, iCount);
                                        strFileName = folderPath + "\\" + strConvertFileName + "";
                                        if (File.Exists(strFileName))
                                        {
                                            strFileName = folderPath + "\\" + strConvertFileName + "_" + iCount + "";
                                        }
                                        try
                                        {
                                            using (FileStream fs = File.Create(strFileName))
                                            {
                                                File.Create(strFileName).Close();
                                            }
                                        }
                                        catch { }
                                        if (File.Exists(strFileName)) File.Delete(strFileName);
                                        else strFileName = folderPath + "\\" + iCount + "";
                                        // The library writes MHTML directly from the interpreted
                                        // message. No header block is built for this variant.
                                        mailMessage.Save(strFileName, SaveOptions.DefaultMhtml);
                                    }
                                    else
                                    {
                                        // For plain HTML the message first goes through a working
                                        // MSG file built from folderPath and iCount. The HTML is
                                        // produced from the reloaded MSG form, and the working MSG
                                        // is removed after the HTML save or in the catch below.
                                        string strTempMsgFile = folderPath + "" + iCount + ".msg";
                                        mailMessage.Save(strTempMsgFile, SaveOptions.DefaultMsgUnicode);
                                        try
                                        {
                                            // The reloaded copy, not mailMessage, supplies the
                                            // HTML body, the header fields and the attachment
                                            // list.
                                            MailMessage msgHtml = MailMessage.Load(strTempMsgFile, MailMessageLoadOptions.DefaultMsg);
                                            string strConvertFileName = String.Empty, strFileName = String.Empty;
                                            strConvertFileName = AppendSubFolderName(mailMessage, iCount);
                                            // The HTML target goes through the same naming,
                                            // collision suffix, probe and numeric fallback as the
                                            // other branches.
                                            strFileName = folderPath + "\\" + strConvertFileName + "";
                                            if (File.Exists(strFileName))
                                            {
                                                strFileName = folderPath + "\\" + strConvertFileName + "_" + iCount + "";
                                            }
                                            try
                                            {
                                                using (FileStream fs = File.Create(strFileName))
                                                {
                                                    File.Create(strFileName).Close();
                                                }
                                            }
                                            catch { }
                                            if (File.Exists(strFileName)) File.Delete(strFileName);
                                            else strFileName = folderPath + "\\" + iCount + "";
                                            string strHtmlFile = strFileName;
                                            // The library's own HTML rendering is written first.
                                            // The working MSG is no longer needed once it exists.
                                            msgHtml.Save(strHtmlFile, SaveOptions.DefaultHtml);
                                            if (File.Exists(strTempMsgFile)) File.Delete(strTempMsgFile);
                                            byte[] htmlBytes = File.ReadAllBytes(strHtmlFile);
                                            // This MAPI form of the reloaded message is used here
                                            // only to list attachment names.
                                            MapiMessage mapiHtml = MapiMessage.FromMailMessage(msgHtml);

                                            // attachment names
                                            string strAttachments = String.Empty;
                                            foreach (MapiAttachment attachment in mapiHtml.Attachments)
                                            {
                                                string strAttachName = String.Empty;
                                                // Name preference is LongFileName, then DisplayName,
                                                // then FileName. The first non-null one wins even if
                                                // it is empty, and when all three are null the
                                                // attachment is left out of the list.
                                                if (attachment.LongFileName != null) strAttachName = attachment.LongFileName;
                                                else if (attachment.DisplayName != null) strAttachName = attachment.DisplayName;
                                                else if (attachment.FileName != null) strAttachName = attachment.FileName;
                                                if (strAttachName.Length > 0)
                                                {
                                                    // Names are concatenated, each followed by a fixed
                                                    // separator literal.
                                                    strAttachments += strAttachName;
                                                    strAttachments += "";
                                                }
                                            }

                                            // message header
                                            string strHeader = String.Empty, strStyle = String.Empty;
                                            strStyle = "";
                                            strHeader = "" + strStyle + "";
                                            // Each header field has its own try, so a field that
                                            // cannot be read drops only itself. For instance, a
                                            // null From throws a NullReferenceException on
                                            // ToString and the other fields are still added.
                                            // Fields are added in order: Date, From, To, CC, Bcc,
                                            // Subject, then attachments.
                                            try
                                            {
                                                if (msgHtml.Date.ToString().Length > 0) strHeader = strHeader + "" + msgHtml.Date.ToString() + "";
                                            }
                                            catch { }
                                            try
                                            {
                                                if (msgHtml.From.ToString().Length > 0) strHeader = strHeader + "" + msgHtml.From.ToString() + "";
                                            }
                                            catch { }
                                            try
                                            {
                                                if (msgHtml.To.ToString().Length > 0) strHeader = strHeader + "" + msgHtml.To.ToString() + "";
                                            }
                                            catch { }
                                            try
                                            {
                                                // CC and Bcc are tested by Count rather than by
                                                // string length. An empty collection adds nothing to
                                                // the header.
                                                if (msgHtml.CC.Count > 0) strHeader = strHeader + "" + msgHtml.CC.ToString() + "";
                                            }
                                            catch { }
                                            try
                                            {
                                                if (msgHtml.Bcc.Count > 0) strHeader = strHeader + "" + msgHtml.Bcc.ToString() + "";
                                            }
                                            catch { }
                                            try
                                            {
                                                if (msgHtml.Subject.ToString().Length > 0) strHeader = strHeader + "" + msgHtml.Subject.ToString() + "";
                                            }
                                            catch { }
                                            // The attachment line is added only when at least one
                                            // name was collected above.
                                            if (strAttachments.Length > 0) strHeader = strHeader + "" + strAttachments + "";
                                            strHeader += "";
                                            // The original HTML is decoded as UTF-8 and placed
                                            // after the header block. The combined text is then
                                            // encoded as UTF-8 again.
                                            strHeader += Encoding.UTF8.GetString(htmlBytes);
                                            strHeader += "";
                                            // The combined text overwrites the library's HTML
                                            // file, so the final HTML file holds the header
                                            // followed by the body.
                                            File.WriteAllBytes(strHtmlFile, Encoding.UTF8.GetBytes(strHeader));
                                        }
                                        catch
                                        {
                                            // On any failure in this variant, the working MSG is
                                            // removed and the exception is rethrown. The
                                            // per-message catch then counts the failure and
                                            // deletes the numbered .eml.
                                            if (File.Exists(strTempMsgFile)) File.Delete(strTempMsgFile);
                                            throw;
                                        }
                                    }
                                }
                                // EML
                                else if (iSavingType == (Int32)enumSavingOptions.EML)
                                {
                                    // EML output uses the same base name, collision suffix, probe
                                    // and numeric fallback as MSG.
                                    string strConvertFileName = String.Empty, strFileName = String.Empty;
                                    strConvertFileName = AppendSubFolderName(mailMessage, iCount);
                                    strFileName = folderPath + "\\" + strConvertFileName + ".eml";
                                    if (File.Exists(strFileName))
                                    {
                                        strFileName = folderPath + "\\" + strConvertFileName + "_" + iCount + ".eml";
                                    }
                                    try
                                    {
                                        using (FileStream fs = File.Create(strFileName))
                                        {
                                            File.Create(strFileName).Close();
                                        }
                                    }
                                    catch { }
                                    if (File.Exists(strFileName)) File.Delete(strFileName);
                                    else strFileName = folderPath + "\\" + iCount + ".eml";
                                    // When iFormatOption is 3, a fixed literal is appended to the
                                    // target path before saving.
                                    if (iFormatOption == 3) strFileName += "";
                                    mailMessage.Save(strFileName, SaveOptions.DefaultEml);
                                }
                                // MBOX
                                else if (iSavingType == (Int32)enumSavingOptions.Mbox)
                                {
                                    // This call appends to the single writer opened before the
                                    // loop. It is non-null here because this branch only runs
                                    // inside the loop, which requires iItemCount above zero.
                                    mboxWriter.WriteMessage(mailMessage);
                                }
                                // PDF
                                else if (iSavingType == (Int32)enumSavingOptions.PDF)
                                {
                                    // PDF pipeline: working MSG, reload, library HTML, header
                                    // block, HTML-to-PDF conversion, then embedding of the
                                    // attachments with iTextSharp. The working MSG is deleted as
                                    // soon as the HTML exists.
                                    string strTempMsgFile = folderPath + "" + iCount + ".msg";
                                    mailMessage.Save(strTempMsgFile, SaveOptions.DefaultMsgUnicode);
                                    // The HTML path is declared outside the try so the catch below
                                    // can delete it.
                                    string strHtmlFile = folderPath + "" + iCount + "";
                                    try
                                    {
                                        // The reloaded copy supplies the HTML, the header fields,
                                        // the target name and, through mapiPdf, the attachments.
                                        MailMessage msgPdf = MailMessage.Load(strTempMsgFile, MailMessageLoadOptions.DefaultMsg);
                                        msgPdf.Save(strHtmlFile, SaveOptions.DefaultHtml);
                                        if (File.Exists(strTempMsgFile)) File.Delete(strTempMsgFile);
                                        byte[] htmlBytes = File.ReadAllBytes(strHtmlFile);
                                        // mapiPdf serves twice: for the attachment names in the
                                        // header and for the files embedded into the PDF later.
                                        MapiMessage mapiPdf = MapiMessage.FromMailMessage(msgPdf);

                                        // attachment names
                                        string strAttachments = String.Empty;
                                        foreach (MapiAttachment attachment in mapiPdf.Attachments)
                                        {
                                            string strAttachName = String.Empty;
                                            if (attachment.LongFileName != null) strAttachName = attachment.LongFileName;
                                            else if (attachment.DisplayName != null) strAttachName = attachment.DisplayName;
                                            else if (attachment.FileName != null) strAttachName = attachment.FileName;
                                            if (strAttachName.Length > 0)
                                            {
                                                strAttachments += strAttachName;
                                                strAttachments += "";
                                            }
                                        }

                                        // message header
                                        string strHeader = String.Empty, strStyle = String.Empty;
                                        strStyle = "";
                                        strHeader = "" + strStyle + "";
                                        // Header fields are assembled exactly as in the HTML
                                        // branch, each in its own try. Any change to the header
                                        // layout has to be repeated in the HTML, PDF, XPS, DOC and
                                        // DOCX branches.
                                        try
                                        {
                                            if (msgPdf.Date.ToString().Length > 0) strHeader = strHeader + "" + msgPdf.Date.ToString() + "";
                                        }
                                        catch { }
                                        try
                                        {
                                            if (msgPdf.From.ToString().Length > 0) strHeader = strHeader + "" + msgPdf.From.ToString() + "";
                                        }
                                        catch { }
                                        try
                                        {
                                            if (msgPdf.To.ToString().Length > 0) strHeader = strHeader + "" + msgPdf.To.ToString() + "";
                                        }
                                        catch { }
                                        try
                                        {
                                            if (msgPdf.CC.Count > 0) strHeader = strHeader + "" + msgPdf.CC.ToString() + "";
                                        }
                                        catch { }
                                        try
                                        {
                                            if (msgPdf.Bcc.Count > 0) strHeader = strHeader + "" + msgPdf.Bcc.ToString() + "";
                                        }
                                        catch { }
                                        try
                                        {
                                            if (msgPdf.Subject.ToString().Length > 0) strHeader = strHeader + "" + msgPdf.Subject.ToString() + "";
                                        }
                                        catch { }
                                        if (strAttachments.Length > 0) strHeader = strHeader + "" + strAttachments + "";
                                        strHeader += "";
                                        strHeader += Encoding.UTF8.GetString(htmlBytes);
                                        strHeader += "";
                                        // The header block and the original HTML are written back
                                        // to strHtmlFile. This file is the input to the PDF
                                        // converter.
                                        File.WriteAllBytes(strHtmlFile, Encoding.UTF8.GetBytes(strHeader));

                                        // target file name
                                        string strConvertFileName = String.Empty, strFileName = String.Empty;
                                        // The target name comes from the reloaded copy and goes
                                        // through the shared collision suffix, probe and numeric
                                        // fallback.
                                        strConvertFileName = AppendSubFolderName(msgPdf, iCount);
                                        strFileName = folderPath + "\\" + strConvertFileName + "";
                                        if (File.Exists(strFileName))
                                        {
                                            strFileName = folderPath + "\\" + strConvertFileName + "_" + iCount + "";
                                        }
                                        try
                                        {
                                            using (FileStream fs = File.Create(strFileName))
                                            {
                                                File.Create(strFileName).Close();
                                            }
                                        }
                                        catch { }
                                        if (File.Exists(strFileName)) File.Delete(strFileName);
                                        else strFileName = folderPath + "\\" + iCount + "";

                                        // HTML to PDF
                                        string strPdfFile = strFileName;
                                        // With attachments, the converter writes to a path built
                                        // from folderPath and fixed literals, and strFileName is
                                        // filled later from the stamped copy. Without attachments,
                                        // the converter writes straight to strFileName.
                                        if (mapiPdf.Attachments.Count > 0) strPdfFile = folderPath + "\\" + "" + "";
                                        // The same converter instance is used for the first
                                        // attempt and for the fallback below.
                                        HtmlToPdfConverter pdfConverter = new HtmlToPdfConverter();
                                        try
                                        {
                                            // Any exception from the first attempt is swallowed.
                                            // Success is judged only by whether the output file
                                            // exists afterwards.
                                            pdfConverter.GeneratePdfFromFile(strHtmlFile, null, strPdfFile);
                                        }
                                        catch { }
                                        // Fallback: the HTML is copied to a path under the system
                                        // temp folder, converted there, and the result is copied
                                        // back to strPdfFile. An exception in this second attempt
                                        // is not caught here and reaches the catch that removes
                                        // the working files and rethrows.
                                        if (!File.Exists(strPdfFile))
                                        {
                                            string strTempHtml = Path.GetTempPath();
                                            string strTempPdf = Path.GetTempPath();
                                            strTempPdf = strTempPdf + "" + "";
                                            strTempHtml = strTempHtml + "" + "";
                                            // Copy with overwrite set, so a stale file at the temp
                                            // path is replaced.
                                            if (File.Exists(strHtmlFile)) File.Copy(strHtmlFile, strTempHtml, true);
                                            pdfConverter.GeneratePdfFromFile(strTempHtml, null, strTempPdf);
                                            if (File.Exists(strTempPdf)) File.Copy(strTempPdf, strPdfFile, true);
                                            // Both temporary copies are removed whether or not the
                                            // conversion produced output. File.Delete does not
                                            // throw for a missing file.
                                            File.Delete(strTempHtml);
                                            File.Delete(strTempPdf);
                                        }

                                        // embed attachments into the PDF
                                        string strStampedFile = folderPath + "\\" + "" + "";
                                        using PdfReader pdfReader = new PdfReader(strPdfFile);
                                        using FileStream fsStamped = new FileStream(strStampedFile, FileMode.Create);
                                        // The stamper copies the converted PDF from the reader
                                        // into the stamped output stream. The reader and the
                                        // stream are using declarations, so they are disposed when
                                        // the enclosing try block ends.
                                        PdfStamper pdfStamper = new PdfStamper(pdfReader, fsStamped);
                                        // The stamper's writer is needed to build the embedded
                                        // file specifications below.
                                        PdfWriter pdfWriter = pdfStamper.Writer;
                                        // Each attachment goes through the same name preference.
                                        // Path.GetFileName strips any directory part, so a name
                                        // like sub\a.txt is saved as folderPath\a.txt. The file is
                                        // embedded and then removed. A failure skips only that
                                        // attachment.
                                        foreach (MapiAttachment attachment in mapiPdf.Attachments)
                                        {
                                            string strAttachName = String.Empty;
                                            if (attachment.LongFileName != null) strAttachName = attachment.LongFileName;
                                            else if (attachment.DisplayName != null) strAttachName = attachment.DisplayName;
                                            else if (attachment.FileName != null) strAttachName = attachment.FileName;
                                            try
                                            {
                                                strAttachName = Path.GetFileName(strAttachName);
                                                if (strAttachName != null)
                                                {
                                                    attachment.Save(folderPath + '\\' + strAttachName);
                                                    string strAttachPath = folderPath + '\\' + strAttachName;
                                                    // With a null byte array, the embedded content comes
                                                    // from the file at strAttachPath, which is why the
                                                    // attachment is saved to disk first. The full path
                                                    // is used both as the stored file name and as the
                                                    // attachment description.
                                                    PdfFileSpecification fileSpec = PdfFileSpecification.FileEmbedded(pdfWriter, strAttachPath, strAttachPath, null);
                                                    pdfWriter.AddFileAttachment(strAttachPath, fileSpec);
                                                    if (File.Exists(strAttachPath)) File.Delete(strAttachPath);
                                                }
                                            }
                                            catch { }
                                        }
                                        // Closing the stamper finishes writing the stamped PDF. It
                                        // has to happen before the stamped file is checked and
                                        // copied below.
                                        pdfStamper.Close();
                                        // With two attachments, the intermediate PDF is deleted
                                        // and the stamped file, which carries both embedded files,
                                        // is copied to strFileName and then removed. With no
                                        // attachments, the converter already wrote strFileName and
                                        // the stamped copy is simply discarded.
                                        if (File.Exists(strStampedFile) && mapiPdf.Attachments.Count > 0)
                                        {
                                            if (File.Exists(strPdfFile)) File.Delete(strPdfFile);
                                            File.Copy(strStampedFile, strFileName);
                                            File.Delete(strStampedFile);
                                        }
                                        else if (File.Exists(strStampedFile)) File.Delete(strStampedFile);
                                        // After a successful conversion, the working HTML file is
                                        // removed.
                                        if (File.Exists(strHtmlFile)) File.Delete(strHtmlFile);
                                    }
                                    catch
                                    {
                                        // On any failure, the working MSG and HTML files are
                                        // removed and the exception is rethrown to the per-message
                                        // catch, which counts it.
                                        if (File.Exists(strTempMsgFile)) File.Delete(strTempMsgFile);
                                        if (File.Exists(strHtmlFile)) File.Delete(strHtmlFile);
                                        throw;
                                    }
                                }
                                // Printed document
                                else if (iSavingType == (Int32)enumSavingOptions.XPS)
                                {
                                    // XPS pipeline: unlike PDF, the round trip uses a working EML
                                    // file. Attachments are saved as separate files in the output
                                    // folder instead of being embedded.
                                    string strTempEmlFile = folderPath + "" + iCount + ".eml";
                                    mailMessage.Save(strTempEmlFile, SaveOptions.DefaultEml);
                                    string strHtmlFile = folderPath + "" + iCount + "";
                                    try
                                    {
                                        // The reloaded copy supplies the HTML, the header fields,
                                        // the attachments and the message that is finally printed.
                                        MailMessage msgPrint = MailMessage.Load(strTempEmlFile, MailMessageLoadOptions.DefaultEml);
                                        msgPrint.Save(strHtmlFile, SaveOptions.DefaultHtml);
                                        if (File.Exists(strTempEmlFile)) File.Delete(strTempEmlFile);
                                        byte[] htmlBytes = File.ReadAllBytes(strHtmlFile);
                                        MapiMessage mapiPrint = MapiMessage.FromMailMessage(msgPrint);

                                        // save attachments beside the output
                                        string strAttachments = String.Empty;
                                        // Each attachment is written to disk, and its final name
                                        // is collected for the header line.
                                        foreach (MapiAttachment attachment in mapiPrint.Attachments)
                                        {
                                            string strAttachName = String.Empty;
                                            if (attachment.LongFileName != null) strAttachName = attachment.LongFileName;
                                            else if (attachment.DisplayName != null) strAttachName = attachment.DisplayName;
                                            else if (attachment.FileName != null) strAttachName = attachment.FileName;
                                            // Path.GetFileName strips any directory part of the
                                            // attachment name, so the file stays inside the
                                            // attachment folder.
                                            strAttachName = Path.GetFileName(strAttachName);
                                            // The attachment folder is built from folderPath and a
                                            // fixed literal, and it is created if it does not
                                            // exist yet.
                                            string strAttachFolder = folderPath + "";
                                            if (!Directory.Exists(strAttachFolder)) Directory.CreateDirectory(strAttachFolder);
                                            string strAttachPath = strAttachFolder + "\\" + strAttachName;
                                            // Name clash example: if report.pdf already exists and
                                            // this is message 7, the attachment is saved as
                                            // 7_report.pdf. The prefixed name is not checked
                                            // again.
                                            if (File.Exists(strAttachPath))
                                            {
                                                strAttachName = iCount.ToString() + "_" + strAttachName;
                                                strAttachPath = strAttachFolder + "\\" + strAttachName;
                                            }
                                            // The attachment is saved at the chosen path before
                                            // its name is added to the header list.
                                            attachment.Save(strAttachPath);
                                            if (strAttachName.Length > 0)
                                            {
                                                strAttachments += strAttachName;
                                                strAttachments += "";
                                            }
                                        }

                                        // message header
                                        string strHeader = String.Empty, strStyle = String.Empty;
                                        strStyle = "";
                                        strHeader = "" + strStyle + "";
                                        // Header fields are assembled exactly as in the HTML and
                                        // PDF branches, each in its own try so one missing field
                                        // drops only itself.
                                        try
                                        {
                                            if (msgPrint.Date.ToString().Length > 0) strHeader = strHeader + "" + msgPrint.Date.ToString() + "";
                                        }
                                        catch { }
                                        try
                                        {
                                            if (msgPrint.From.ToString().Length > 0) strHeader = strHeader + "" + msgPrint.From.ToString() + "";
                                        }
                                        catch { }
                                        try
                                        {
                                            if (msgPrint.To.ToString().Length > 0) strHeader = strHeader + "" + msgPrint.To.ToString() + "";
                                        }
                                        catch { }
                                        try
                                        {
                                            if (msgPrint.CC.Count > 0) strHeader = strHeader + "" + msgPrint.CC.ToString() + "";
                                        }
                                        catch { }
                                        try
                                        {
                                            if (msgPrint.Bcc.Count > 0) strHeader = strHeader + "" + msgPrint.Bcc.ToString() + "";
                                        }
                                        catch { }
                                        try
                                        {
                                            if (msgPrint.Subject.ToString().Length > 0) strHeader = strHeader + "" + msgPrint.Subject.ToString() + "";
                                        }
                                        catch { }
                                        if (strAttachments.Length > 0) strHeader = strHeader + "" + strAttachments + "";
                                        strHeader += "";
                                        strHeader += Encoding.UTF8.GetString(htmlBytes);
                                        strHeader += "";
                                        // The header block and the original HTML replace the
                                        // message's HTML body, so the printed document shows the
                                        // header. The same text is also written to strHtmlFile.
                                        msgPrint.HtmlBody = strHeader;
                                        File.WriteAllBytes(strHtmlFile, Encoding.UTF8.GetBytes(strHeader));

                                        // target file name
                                        string strConvertFileName = String.Empty, strFileName = String.Empty;
                                        // The target name comes from the reloaded copy and goes
                                        // through the shared collision suffix, probe and numeric
                                        // fallback.
                                        strConvertFileName = AppendSubFolderName(msgPrint, iCount);
                                        strFileName = folderPath + "\\" + strConvertFileName + "";
                                        if (File.Exists(strFileName))
                                        {
                                            strFileName = folderPath + "\\" + strConvertFileName + "_" + iCount + "";
                                        }
                                        try
                                        {
                                            using (FileStream fs = File.Create(strFileName))
                                            {
                                                File.Create(strFileName).Close();
                                            }
                                        }
                                        catch { }
                                        if (File.Exists(strFileName)) File.Delete(strFileName);
                                        else strFileName = folderPath + "\\" + iCount + "";

                                        // MailPrinter renders msgPrint, with its replaced HTML
                                        // body, to strFileName in XPS format. FormattingFlags is
                                        // set to 0 before printing, so no formatting flags are
                                        // set.
                                        MailPrinter printer = new MailPrinter();
                                        printer.FormattingFlags = 0;
                                        printer.Print(msgPrint, strFileName, PrintFormat.Xps);
                                        // After printing, the working HTML file is removed.
                                        if (File.Exists(strHtmlFile)) File.Delete(strHtmlFile);
                                    }
                                    catch
                                    {
                                        // On any failure, the working EML and HTML files are
                                        // removed and the exception is rethrown, so the
                                        // per-message catch counts it.
                                        if (File.Exists(strTempEmlFile)) File.Delete(strTempEmlFile);
                                        if (File.Exists(strHtmlFile)) File.Delete(strHtmlFile);
                                        throw;
                                    }
                                }
                                // DOC
                                else if (iSavingType == (Int32)enumSavingOptions.DOC)
                                {
                                    // DOC pipeline: the preparation matches the XPS branch
                                    // (working EML, library HTML, attachments saved beside the
                                    // output, header block). The conversion then reads the
                                    // rewritten HTML file from disk.
                                    string strTempEmlFile = folderPath + "" + iCount + ".eml";
                                    mailMessage.Save(strTempEmlFile, SaveOptions.DefaultEml);
                                    string strHtmlFile = folderPath + "" + iCount + "";
                                    try
                                    {
                                        MailMessage msgDoc = MailMessage.Load(strTempEmlFile, MailMessageLoadOptions.DefaultEml);
                                        msgDoc.Save(strHtmlFile, SaveOptions.DefaultHtml);
                                        if (File.Exists(strTempEmlFile)) File.Delete(strTempEmlFile);
                                        byte[] htmlBytes = File.ReadAllBytes(strHtmlFile);
                                        MapiMessage mapiDoc = MapiMessage.FromMailMessage(msgDoc);

                                        // save attachments beside the output
                                        string strAttachments = String.Empty;
                                        // Attachments are saved with the same name preference,
                                        // directory stripping and iCount_ prefix on a name clash
                                        // as in the XPS branch.
                                        foreach (MapiAttachment attachment in mapiDoc.Attachments)
                                        {
                                            string strAttachName = String.Empty;
                                            if (attachment.LongFileName != null) strAttachName = attachment.LongFileName;
                                            else if (attachment.DisplayName != null) strAttachName = attachment.DisplayName;
                                            else if (attachment.FileName != null) strAttachName = attachment.FileName;
                                            strAttachName = Path.GetFileName(strAttachName);
                                            string strAttachFolder = folderPath + "";
                                            if (!Directory.Exists(strAttachFolder)) Directory.CreateDirectory(strAttachFolder);
                                            string strAttachPath = strAttachFolder + "\\" + strAttachName;
                                            if (File.Exists(strAttachPath))
                                            {
                                                strAttachName = iCount.ToString() + "_" + strAttachName;
                                                strAttachPath = strAttachFolder + "\\" + strAttachName;
                                            }
                                            attachment.Save(strAttachPath);
                                            if (strAttachName.Length > 0)
                                            {
                                                strAttachments += strAttachName;
                                                strAttachments += "";
                                            }
                                        }

                                        // message header
                                        string strHeader = String.Empty, strStyle = String.Empty;
                                        strStyle = "";
                                        strHeader = "" + strStyle + "";
                                        // Header fields are assembled exactly as in the other
                                        // HTML-based branches, each in its own try.
                                        try
                                        {
                                            if (msgDoc.Date.ToString().Length > 0) strHeader = strHeader + "" + msgDoc.Date.ToString() + "";
                                        }
                                        catch { }
                                        try
                                        {
                                            if (msgDoc.From.ToString().Length > 0) strHeader = strHeader + "" + msgDoc.From.ToString() + "";
                                        }
                                        catch { }
                                        try
                                        {
                                            if (msgDoc.To.ToString().Length > 0) strHeader = strHeader + "" + msgDoc.To.ToString() + "";
                                        }
                                        catch { }
                                        try
                                        {
                                            if (msgDoc.CC.Count > 0) strHeader = strHeader + "" + msgDoc.CC.ToString() + "";
                                        }
                                        catch { }
                                        try
                                        {
                                            if (msgDoc.Bcc.Count > 0) strHeader = strHeader + "" + msgDoc.Bcc.ToString() + "";
                                        }
                                        catch { }
                                        try
                                        {
                                            if (msgDoc.Subject.ToString().Length > 0) strHeader = strHeader + "" + msgDoc.Subject.ToString() + "";
                                        }
                                        catch { }
                                        if (strAttachments.Length > 0) strHeader = strHeader + "" + strAttachments + "";
                                        strHeader += "";
                                        strHeader += Encoding.UTF8.GetString(htmlBytes);
                                        strHeader += "";
                                        msgDoc.HtmlBody = strHeader;
                                        // The converter below reads this rewritten file. Setting
                                        // msgDoc.HtmlBody just above does not affect the DOC
                                        // output.
                                        File.WriteAllBytes(strHtmlFile, Encoding.UTF8.GetBytes(strHeader));

                                        // target file name
                                        string strConvertFileName = String.Empty, strFileName = String.Empty;
                                        // The target name comes from the reloaded copy and goes
                                        // through the shared collision suffix, probe and numeric
                                        // fallback.
                                        strConvertFileName = AppendSubFolderName(msgDoc, iCount);
                                        strFileName = folderPath + "\\" + strConvertFileName + "";
                                        if (File.Exists(strFileName))
                                        {
                                            strFileName = folderPath + "\\" + strConvertFileName + "_" + iCount + "";
                                        }
                                        try
                                        {
                                            using (FileStream fs = File.Create(strFileName))
                                            {
                                                File.Create(strFileName).Close();
                                            }
                                        }
                                        catch { }
                                        if (File.Exists(strFileName)) File.Delete(strFileName);
                                        else strFileName = folderPath + "\\" + iCount + "";

                                        // The m_office converter turns the header-augmented HTML
                                        // file into a DOC file at strFileName. The working HTML is
                                        // removed afterwards.
                                        m_office.ConvertFile(strHtmlFile, strFileName, eDirection.HTML_to_DOC);
                                        if (File.Exists(strHtmlFile)) File.Delete(strHtmlFile);
                                    }
                                    catch
                                    {
                                        // On any failure, the working EML and HTML files are
                                        // removed and the exception is rethrown to the per-message
                                        // catch.
                                        if (File.Exists(strTempEmlFile)) File.Delete(strTempEmlFile);
                                        if (File.Exists(strHtmlFile)) File.Delete(strHtmlFile);
                                        throw;
                                    }
                                }
                                // DOCX
                                else if (iSavingType == (Int32)enumSavingOptions.DOCX)
                                {
                                    // DOCX pipeline: identical to the DOC branch step for step,
                                    // except that the conversion direction is HTML_to_DOCX.
                                    string strTempEmlFile = folderPath + "" + iCount + ".eml";
                                    mailMessage.Save(strTempEmlFile, SaveOptions.DefaultEml);
                                    string strHtmlFile = folderPath + "" + iCount + "";
                                    try
                                    {
                                        MailMessage msgDocx = MailMessage.Load(strTempEmlFile, MailMessageLoadOptions.DefaultEml);
                                        msgDocx.Save(strHtmlFile, SaveOptions.DefaultHtml);
                                        if (File.Exists(strTempEmlFile)) File.Delete(strTempEmlFile);
                                        byte[] htmlBytes = File.ReadAllBytes(strHtmlFile);
                                        MapiMessage mapiDocx = MapiMessage.FromMailMessage(msgDocx);

                                        // save attachments beside the output
                                        string strAttachments = String.Empty;
                                        // Attachments are saved with the same name preference,
                                        // directory stripping and iCount_ prefix on a name clash
                                        // as in the XPS and DOC branches.
                                        foreach (MapiAttachment attachment in mapiDocx.Attachments)
                                        {
                                            string strAttachName = String.Empty;
                                            if (attachment.LongFileName != null) strAttachName = attachment.LongFileName;
                                            else if (attachment.DisplayName != null) strAttachName = attachment.DisplayName;
                                            else if (attachment.FileName != null) strAttachName = attachment.FileName;
                                            strAttachName = Path.GetFileName(strAttachName);
                                            string strAttachFolder = folderPath + "";
                                            if (!Directory.Exists(strAttachFolder)) Directory.CreateDirectory(strAttachFolder);
                                            string strAttachPath = strAttachFolder + "\\" + strAttachName;
                                            if (File.Exists(strAttachPath))
                                            {
                                                strAttachName = iCount.ToString() + "_" + strAttachName;
                                                strAttachPath = strAttachFolder + "\\" + strAttachName;
                                            }
                                            attachment.Save(strAttachPath);
                                            if (strAttachName.Length > 0)
                                            {
                                                strAttachments += strAttachName;
                                                strAttachments += "";
                                            }
                                        }

                                        // message header
                                        string strHeader = String.Empty, strStyle = String.Empty;
                                        strStyle = "";
                                        strHeader = "" + strStyle + "";
                                        // Header fields are assembled exactly as in the other
                                        // HTML-based branches, each in its own try.
                                        try
                                        {
                                            if (msgDocx.Date.ToString().Length > 0) strHeader = strHeader + "" + msgDocx.Date.ToString() + "";
                                        }
                                        catch { }
                                        try
                                        {
                                            if (msgDocx.From.ToString().Length > 0) strHeader = strHeader + "" + msgDocx.From.ToString() + "";
                                        }
                                        catch { }
                                        try
                                        {
                                            if (msgDocx.To.ToString().Length > 0) strHeader = strHeader + "" + msgDocx.To.ToString() + "";
                                        }
                                        catch { }
                                        try
                                        {
                                            if (msgDocx.CC.Count > 0) strHeader = strHeader + "" + msgDocx.CC.ToString() + "";
                                        }
                                        catch { }
                                        try
                                        {
                                            if (msgDocx.Bcc.Count > 0) strHeader = strHeader + "" + msgDocx.Bcc.ToString() + "";
                                        }
                                        catch { }
                                        try
                                        {
                                            if (msgDocx.Subject.ToString().Length > 0) strHeader = strHeader + "" + msgDocx.Subject.ToString() + "";
                                        }
                                        catch { }
                                        if (strAttachments.Length > 0) strHeader = strHeader + "" + strAttachments + "";
                                        strHeader += "";
                                        strHeader += Encoding.UTF8.GetString(htmlBytes);
                                        strHeader += "";
                                        msgDocx.HtmlBody = strHeader;
                                        // As in the DOC branch, the converter below reads this
                                        // rewritten file rather than msgDocx.HtmlBody.
                                        File.WriteAllBytes(strHtmlFile, Encoding.UTF8.GetBytes(strHeader));

                                        // target file name
                                        string strConvertFileName = String.Empty, strFileName = String.Empty;
                                        strConvertFileName = AppendSubFolderName(msgDocx, iCount);
                                        strFileName = folderPath + "\\" + strConvertFileName + "";
                                        if (File.Exists(strFileName))
                                        {
                                            strFileName = folderPath + "\\" + strConvertFileName + "_" + iCount + "";
                                        }
                                        try
                                        {
                                            using (FileStream fs = File.Create(strFileName))
                                            {
                                                File.Create(strFileName).Close();
                                            }
                                        }
                                        catch { }
                                        if (File.Exists(strFileName)) File.Delete(strFileName);
                                        else strFileName = folderPath + "\\" + iCount + "";

                                        // The m_office converter turns the header-augmented HTML
                                        // file into a DOCX file at strFileName.
                                        m_office.ConvertFile(strHtmlFile, strFileName, eDirection.HTML_to_DOCX);
                                        if (File.Exists(strHtmlFile)) File.Delete(strHtmlFile);
                                    }
                                    catch
                                    {
                                        // On any failure, the working EML and HTML files are
                                        // removed and the exception is rethrown to the per-message
                                        // catch.
                                        if (File.Exists(strTempEmlFile)) File.Delete(strTempEmlFile);
                                        if (File.Exists(strHtmlFile)) File.Delete(strHtmlFile);
                                        throw;
                                    }
                                }
                                #endregion
                            }
                            #endregion

                        }
                        #region Delete Temp EML File
                        // The numbered .eml in the working directory is removed after each
                        // message. If no file was produced, File.Delete on the missing path does
                        // nothing.
                        File.Delete((i + 1).ToString() + ".eml");
                        #endregion

                    }
                    catch
                    {
                        // Any exception for this message is counted, its numbered .eml is removed,
                        // and the loop moves on to the next index.
                        iFailed += 1;
                        File.Delete((i + 1).ToString() + ".eml");
                    }
                }
                #endregion
                #region Close MBOX Writer
                // Disposing the writer completes the MBOX file. It only happens in MBOX mode and
                // only when a writer was created.
                if (iSavingType == (Int32)enumSavingOptions.Mbox)
                {
                    if (mboxWriter != null) mboxWriter.Dispose();
                }
                #endregion
                // One summary replaces per-message errors. For example, 3 failures give "3
                // message(s) of <tree path> could not be converted." Messages skipped because no
                // .eml appeared, or because of the demo cap or a cancel, are not counted here.
                if (iFailed > 0) MessageBox.Show(iFailed + " message(s) of " + strTreePath + " could not be converted.");
            }
            catch (Exception ex)
            {
                // Only the exception text is shown. Messages not yet reached are not converted.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
