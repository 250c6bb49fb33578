/*
 * Drives the main form as Program builds it from a temporary folder of mbox files, and checks what
 * a conversion stores. Convert runs the form's ReadFolderStructure in mode 0 into a
 * PersonalStorage, whose disposal writes a zip here, then reads that zip back and groups each
 * stored Subject line by folder. BoxesClosed dismisses and counts the message boxes a run raises,
 * so faults can be asserted without a person clicking. Controls and private fields are reached by
 * name through reflection.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Aspose.Email.Outlook.Pst;
using QuadeRio;
using Xunit;

namespace QuadeRio.Tests
{
    public class MainWindowTests
    {
        private static T Field<T>(frmMainControl form, string name)
        {
            // GetField gives null for a name the form lacks, so a renamed field fails here with a
            // NullReferenceException; the cast throws if the field has another type.
            return (T)typeof(frmMainControl).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        private static string Mbox(int count)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 1; i <= count; i++)
                text.Append("From a@example.com Mon Jan  1 10:00:00 2024\nFrom: a@example.com\nSubject: Message " + i + "\n\nBody " + i + "\n\n");
            return text.ToString();
        }

        // A source folder as Program receives it: Mail/Archive/home.mbox and Mail/Archive/2020/work.mbox.
        private static string SourceFolder(int homeCount, int workCount)
        {
            string mail = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Mail");
            Directory.CreateDirectory(Path.Combine(mail, "Archive", "2020"));
            File.WriteAllText(Path.Combine(mail, "Archive", "home.mbox"), Mbox(homeCount));
            File.WriteAllText(Path.Combine(mail, "Archive", "2020", "work.mbox"), Mbox(workCount));
            return mail;
        }

        // Runs ReadFolderStructure in mode 0 for each source file into one store, as ConvertMBOXToPST does,
        // and returns the subjects stored per file.
        private static ILookup<string, string> Convert(frmMainControl form)
        {
            string store = Path.GetTempFileName();
            using (PersonalStorage pst = PersonalStorage.Create(store, FileFormatVersion.Unicode))
            {
                FolderInfo top = pst.CreatePredefinedFolder("Mail", StandardIpmFolder.Inbox);
                foreach (string file in form.srcMboxFiles)
                    form.ReadFolderStructure(0, top.AddSubFolder(file.Substring(file.LastIndexOf('\\') + 1)), "", file, "");
            }
            using (ZipArchive zip = ZipFile.OpenRead(store))
                return zip.Entries.Where(e => e.Name.EndsWith(".eml")).ToLookup(
                    e => e.FullName.Substring(0, e.FullName.LastIndexOf('/')),
                    e => new StreamReader(e.Open()).ReadToEnd().Split('\n').First(l => l.StartsWith("Subject:")).Trim());
        }

        // Closes each message box that comes up while action runs, and returns how many did.
        private static int BoxesClosed(Action action)
        {
            int boxes = 0;
            // This is the WinForms timer, whose Tick runs on this thread, so it fires only while
            // action pumps messages, as a modal dialog's loop does.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        box.Close();
                        boxes++;
                    }
                };
                timer.Start();
                action();
            }
            return boxes;
        }

        [Fact]
        public void StartShowsTheDemoDefaults()
        {
            using (frmMainControl form = Program.CreateMainForm(new string[0]))
            {
                form.Show();
                Assert.False(Field<Button>(form, "cmdMerge").Visible);
                Assert.Equal(new object[] { "PDF", "XLS", "XLSX", "RTF" }, Field<ComboBox>(form, "cmbFolderStructure").Items.Cast<object>());
                Assert.EndsWith(".pst", Field<TextBox>(form, "txtTargetPath").Text);
            }
        }

        [Fact]
        public void ConvertStoresEachFileUpToTheDemoLimit()
        {
            using (frmMainControl form = Program.CreateMainForm(new[] { SourceFolder(30, 3) }))
            {
                // Set to the file count, 2 here, because Convert calls ReadFolderStructure
                // directly rather than through the form's own run.
                Field<ProgressBar>(form, "prgTotalProgress").Maximum = form.srcMboxFiles.Count;
                ILookup<string, string> stored = Convert(form);
                // home.mbox holds 30 messages but only the first 25 are stored in the demo edition
                // Program starts; work.mbox's 3 stay under that limit.
                Assert.Equal(Enumerable.Range(1, 25).Select(i => "Subject: Message " + i), stored["Mail/home.mbox"]);
                Assert.Equal(Enumerable.Range(1, 3).Select(i => "Subject: Message " + i), stored["Mail/work.mbox"]);
            }
        }

        [Fact]
        public void ConvertReportsWhatItCouldNotRead()
        {
            string mail = SourceFolder(2, 1);
            // An unescaped "From " line in a body starts a fourth message, one with no headers.
            File.AppendAllText(Path.Combine(mail, "Archive", "home.mbox"), Mbox(1).Replace("Body 1", "From here on\nit is text"));
            using (frmMainControl form = Program.CreateMainForm(new[] { mail }))
            {
                // A mailbox that is gone by the time Convert runs.
                File.Delete(Path.Combine(mail, "Archive", "2020", "work.mbox"));
                Field<ProgressBar>(form, "prgTotalProgress").Maximum = form.srcMboxFiles.Count;
                ILookup<string, string> stored = null;
                // Two boxes come up, yet the run goes on: messages 1 and 2 are stored, then the
                // appended copy of 1, whose body was cut short at "From here on".
                Assert.Equal(2, BoxesClosed(() => stored = Convert(form)));
                Assert.Equal(new[] { "Subject: Message 1", "Subject: Message 2", "Subject: Message 1" }, stored["Mail/home.mbox"]);
                Assert.False(File.Exists("4.eml"));
            }
        }

        [Fact]
        public void ConvertClickedDuringARunCancelsIt()
        {
            using (frmMainControl form = Program.CreateMainForm(new[] { SourceFolder(2, 2) }))
            {
                form.Show();
                Button convert = Field<Button>(form, "cmdSelect");
                // As start_button_Click leaves it while a run goes.
                convert.Text = "&Cancel";
                // One box comes up for the click, and the run after it stores nothing, so the
                // cancel outlasts the click.
                Assert.Equal(1, BoxesClosed(convert.PerformClick));
                Assert.Empty(Convert(form));
            }
        }

        [Fact]
        public void ClosingTheWindowCancelsTheConversion()
        {
            frmMainControl form = Program.CreateMainForm(new[] { SourceFolder(2, 2) });
            form.Show();
            // Close on a shown modeless form also disposes it, so no using is needed here.
            form.Close();
            Assert.Empty(Convert(form));
        }

        [Fact]
        public void CombosSetTheirOptions()
        {
            using (frmMainControl form = Program.CreateMainForm(new string[0]))
            {
                form.Show();
                Field<ComboBox>(form, "cmbFolderStructure").SelectedIndex = 2;
                Field<ComboBox>(form, "cmbDateFormat").SelectedIndex = 3;
                // Setting SelectedIndex alone, with no user input, brings both fields to the
                // chosen index.
                Assert.Equal(2, Field<int>(form, "iFolderStructure"));
                Assert.Equal(3, Field<int>(form, "iConvertDate"));
            }
        }
    }
}
