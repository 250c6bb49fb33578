// Stand-in for Aspose.Email's MboxrdStorageWriter (a paid library that is not served): writes
// each message to an mboxrd file, after a "From " line, with every line matching ^>*From  given
// one more '>'.
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Aspose.Email.Mail;

namespace Aspose.Email.Formats.Mbox
{
    public class MboxrdStorageWriter : IDisposable
    {
        private static readonly Regex FromLine = new Regex("^>*From ", RegexOptions.Multiline);
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        private readonly StreamWriter writer;

        public MboxrdStorageWriter(string fileName, bool append)
        {
            writer = new StreamWriter(fileName, append, Latin1);
        }

        public void WriteMessage(MailMessage message)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                message.Mime.WriteTo(stream);
                string text = Latin1.GetString(stream.ToArray()).Replace("\r\n", "\n");
                writer.Write("From MAILER-DAEMON " + message.Date.ToString("ddd MMM d HH:mm:ss yyyy") + "\n");
                writer.Write(FromLine.Replace(text, ">$0"));
                writer.Write(text.EndsWith("\n") ? "\n" : "\n\n");
            }
        }

        public void Dispose()
        {
            writer.Dispose();
        }
    }
}
