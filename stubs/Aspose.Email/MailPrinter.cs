// Stand-in for Aspose.Email's MailPrinter (a renderer, not rebuilt): prints the message's
// headers and text to the file as plain text.
using System.IO;
using Aspose.Email.Mail;

namespace Aspose.Email.Printing
{
    public enum PrintFormat
    {
        Xps
    }

    public class MailPrinter
    {
        public int FormattingFlags { get; set; }

        public void Print(MailMessage message, string fileName, PrintFormat format)
        {
            File.WriteAllText(fileName, "Date: " + message.Date + "\r\nFrom: " + message.From + "\r\nTo: " + message.To
                + "\r\nCc: " + message.CC + "\r\nSubject: " + message.Subject + "\r\n\r\n" + message.Mime.TextBody);
        }
    }
}
