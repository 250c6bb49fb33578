/*
 * Writes a two-message mbox to a temporary file, splits it with MessageClass and saves each
 * message back as its own file.
 */
using System.IO;
using QuadeRio;
using Xunit;

namespace QuadeRio.Tests
{
    public class MessageClassTests
    {
        [Fact]
        public void SplitsAtFromLinesAndUnescapesMboxrdOnce()
        {
            string mbox = Path.GetTempFileName();
            File.WriteAllText(mbox, "From a@b Mon Jan  1 10:00:00 2024\nSubject: one\n\n>From here\n>>From there\nFrom: not a separator\n"
                + "From c@d Mon Jan  1 11:00:00 2024\nSubject: two\n\nbody\n");
            MessageClass messages = new MessageClass();
            Assert.Equal(2, messages.GetMessageCountFromTreePath(mbox));

            string eml = Path.GetTempFileName();
            messages.SetMessageStreamtoFileName(0, eml);
            // ">From here" loses one '>' and ">>From there" keeps one; "From: not a separator"
            // starts no message, as it lacks the space after "From".
            Assert.Equal(new[] { "Subject: one", "", "From here", ">From there", "From: not a separator" }, File.ReadAllLines(eml));
            messages.SetMessageStreamtoFileName(1, eml);
            Assert.Equal(new[] { "Subject: two", "", "body" }, File.ReadAllLines(eml));

            // An empty file gives 0, since each call clears the messages from the previous one.
            File.WriteAllText(mbox, "");
            Assert.Equal(0, messages.GetMessageCountFromTreePath(mbox));
        }
    }
}
