// Stand-in for Aspose.Email's MapiMessage, MapiAttachment and the message interpretor (a paid
// library that is not served): only the members this program calls, over the MimeKit message
// that the MailMessage stand-in holds.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aspose.Email.Mail;
using MimeKit;

namespace Aspose.Email.Outlook
{
    public class MapiMessage
    {
        internal MailMessage Mail;

        /// <summary>
        /// A fixed value in this stub; Aspose's MapiMessage reports the message's own class.
        /// </summary>
        public string MessageClass => "IPM.Note";
        public List<MapiAttachment> Attachments { get; private set; }

        public static MapiMessage FromMailMessage(MailMessage mail)
        {
            return new MapiMessage
            {
                Mail = mail,
                Attachments = mail.Mime.Attachments.Select(entity => new MapiAttachment(entity)).ToList()
            };
        }
    }

    public class MapiAttachment
    {
        private readonly MimeEntity entity;

        internal MapiAttachment(MimeEntity entity)
        {
            this.entity = entity;
        }

        public string LongFileName => entity.ContentDisposition?.FileName;
        public string DisplayName => entity.ContentType.Name;
        public string FileName => (entity as MimePart)?.FileName;

        public void Save(string fileName)
        {
            using (FileStream stream = File.Create(fileName))
            {
                if (entity is MimePart part)
                    part.Content.DecodeTo(stream);
                else if (entity is MessagePart message)
                    message.Message.WriteTo(stream);
            }
        }
    }

    public class MailMessageInterpretorFactory
    {
        public static MailMessageInterpretorFactory Instance { get; } = new MailMessageInterpretorFactory();

        /// <summary>
        /// messageClass is ignored, and Interpret returns the wrapped MailMessage itself rather
        /// than building one from the MAPI message.
        /// </summary>
        public MailMessageInterpretor GetIntepretor(string messageClass)
        {
            return new MailMessageInterpretor();
        }
    }

    public class MailMessageInterpretor
    {
        public MailMessage Interpret(MapiMessage message)
        {
            return message.Mail;
        }
    }
}
