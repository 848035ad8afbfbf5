/*
 * Runs BELMEVELIntegration.DoIntegrationOperation against the BELMEVELOfficeCloud.exe beside the
 * test program, and checks either the journal that program writes or the message box that the
 * library shows. A box would block the call, so Run polls Application.OpenForms from a timer
 * during the call, records the box's title and text, and closes it. The expected titles show that
 * the box is titled with the operation followed by " Error".
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlriNo;
using Xunit;

namespace AlriNo.Tests
{
    public class IntegrationTests
    {
        static readonly string Companion = Path.Combine(Application.StartupPath, "BELMEVELOfficeCloud.exe");
        static readonly string ErrorLog = Path.GetTempPath() + "BELMEVEL_Integration_ErrorLog.txt";

        /// <summary>
        /// Runs the operation and closes the message box that it shows, if any; gives the box's
        /// title and text, or null when none was shown.
        /// </summary>
        static string[] Run(string argument, string operation)
        {
            string[] shown = null;
            // A Windows Forms timer ticks through this thread's message loop, so it only fires
            // while the operation pumps messages, as a modal box does.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // A box of any other type name is not seen, and Run then gives null.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().Name == "MessageBoxForm");
                    if (box == null)
                        return;
                    // Mono's message box keeps its text in this field.
                    shown = new[] { box.Text, (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(box) };
                    box.Close();
                };
                timer.Start();
                new BELMEVELIntegration().DoIntegrationOperation(argument, operation);
            }
            return shown;
        }

        [Fact]
        public void ExistingFileRunsWithoutError()
        {
            string file = Path.GetTempFileName();
            string journal = Path.Combine(Application.StartupPath, "BELMEVELOfficeCloud.journal.txt");
            // Deleting first, which does nothing when the file is missing, means only this run's
            // line is read back.
            File.Delete(journal);
            Assert.Null(Run(file, "Upload"));
            // The journal line is the operation, a space and the full path, and GetTempFileName
            // already gives a full path.
            Assert.Equal("Upload " + file, File.ReadAllText(journal).Trim());
        }

        [Fact]
        public void MissingCompanionIsShown()
        {
            // The finally block moves the program back, so later tests still find it even when an
            // assertion fails.
            File.Move(Companion, Companion + ".away");
            try
            {
                string[] shown = Run(Path.GetTempFileName(), "Upload");
                Assert.Equal("Upload Error", shown[0]);
                Assert.StartsWith("Could not find program 'BELMEVELOfficeCloud.exe'", shown[1]);
            }
            finally
            {
                File.Move(Companion + ".away", Companion);
            }
        }

        [Fact]
        public void CompanionErrorLogIsShownAndDeleted()
        {
            // An empty operation reaches the program as one argument only, so it writes the error
            // log and exits with 10; the library shows the log's text and deletes the file.
            string[] shown = Run(Path.GetTempFileName(), "");
            Assert.Equal(" Error", shown[0]);
            Assert.StartsWith("Expected a file and an operation name, got 1 argument(s)", shown[1]);
            Assert.False(File.Exists(ErrorLog));
        }
    }
}
