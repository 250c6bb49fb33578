// Stand-in for Aspose.Email's MailMessage, SaveOptions and MailMessageLoadOptions (a paid library
// that is not served): only the members this program calls. MIME parsing and writing is handed to
// MimeKit; the stand-in's MSG and MHTML are MIME too.
using System;
using System.IO;
using System.Net;
using System.Text;
using Aspose.Email.Formats;
using MimeKit;

namespace Aspose.Email.Mail
{
    public class MailMessage
    {
        internal MimeMessage Mime;

        internal MailMessage(MimeMessage mime)
        {
            Mime = mime;
        }

        /// <summary>
        /// options is ignored here: every file is parsed as MIME, whichever load options are
        /// passed.
        /// </summary>
        public static MailMessage Load(string fileName, MailMessageLoadOptions options)
        {
            return new MailMessage(MimeMessage.Load(fileName));
        }

        public void Save(string fileName, SaveOptions options)
        {
            if (options.IsHtml)
                File.WriteAllText(fileName, HtmlBody ?? "<pre>" + WebUtility.HtmlEncode(Mime.TextBody) + "</pre>", Encoding.UTF8);
            else
                Mime.WriteTo(fileName);
        }

        public string Subject => Mime.Subject;
        public InternetAddressList From => Mime.From;
        public InternetAddressList To => Mime.To;
        public InternetAddressList CC => Mime.Cc;
        public InternetAddressList Bcc => Mime.Bcc;
        public DateTime Date => Mime.Date.DateTime;

        public string HtmlBody
        {
            get { return Mime.HtmlBody; }
            set
            {
                BodyBuilder builder = new BodyBuilder { HtmlBody = value, TextBody = Mime.TextBody };
                foreach (MimeEntity attachment in Mime.Attachments)
                    builder.Attachments.Add(attachment);
                Mime.Body = builder.ToMessageBody();
            }
        }
    }
}

namespace Aspose.Email
{
    public class SaveOptions
    {
        internal bool IsHtml;

        public static readonly SaveOptions DefaultEml = new SaveOptions();
        public static readonly SaveOptions DefaultMhtml = new SaveOptions();
        public static readonly SaveOptions DefaultMsgUnicode = new SaveOptions();
        public static readonly SaveOptions DefaultHtml = new SaveOptions { IsHtml = true };
    }
}

namespace Aspose.Email.Formats
{
    public class MailMessageLoadOptions
    {
        public static readonly MailMessageLoadOptions DefaultEml = new MailMessageLoadOptions();
        public static readonly MailMessageLoadOptions DefaultMsg = new MailMessageLoadOptions();
    }
}
