/*
 * Starts an external program found in the application's startup folder and turns its exit code
 * into errors. DoIntegrationOperation calls CallBELMEVELOfficeCloudProcess, which runs the program
 * with an argument and an operation name, waits for it to exit and passes the finished process to
 * CheckExitCode. Exceptions from those steps travel back to DoIntegrationOperation, which shows
 * them in a message box instead of rethrowing, so its callers never see a failure.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace AlriNo
{
    public partial class BELMEVELIntegration : UserControl
    {
        public BELMEVELIntegration()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The first parameter becomes the program's argument and the second its operation name,
        /// which also titles the error box, for example "Export Error".
        /// </summary>
        public void DoIntegrationOperation(string parameter1, string parameter2)
        {
            try
            {
                CallBELMEVELOfficeCloudProcess(parameter1, parameter2);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, parameter2 + " Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
        }

        private void CallBELMEVELOfficeCloudProcess(string CommandLineArgument, string OperationName)
        {
            using (Process SysproofficeCloudProcess = new Process())
            {
                try
                {
                    if (File.Exists(Application.StartupPath + @"\BELMEVELOfficeCloud.exe") == false)
                        throw new InvalidProgramException("Could not find program 'BELMEVELOfficeCloud.exe' in " + Application.StartupPath);

                    SysproofficeCloudProcess.StartInfo.FileName = Application.StartupPath + @"\BELMEVELOfficeCloud.exe";
                    SysproofficeCloudProcess.StartInfo.Arguments = CommandLineArgument + " " + OperationName;
                    SysproofficeCloudProcess.Start();
                    // Blocks the calling thread until the program ends, so the exit code is final
                    // when it is checked.
                    SysproofficeCloudProcess.WaitForExit();
                    // Runs before the finally block deletes the error log, so exit code 10 can
                    // still read the log written by this run.
                    CheckExitCode(SysproofficeCloudProcess);
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    //Delete error log if found
                    if (File.Exists(Path.GetTempPath() + "BELMEVEL_Integration_ErrorLog.txt") == true)
                        File.Delete(Path.GetTempPath() + "BELMEVEL_Integration_ErrorLog.txt");

                    if (SysproofficeCloudProcess != null)
                        SysproofficeCloudProcess.Dispose();
                }
            }
        }

        private void CheckExitCode(Process SysproofficeCloudProcess)
        {
            switch (SysproofficeCloudProcess.ExitCode)
            {
                // Arguments is "argument operationName", so the text before the last space is the
                // argument; "in.xml Export" yields the file name "in.xml".
                case 404:
                    // The file is the argument before the operation name.
                    throw new FileNotFoundException("Could not find File.", SysproofficeCloudProcess.StartInfo.Arguments.Substring(0, SysproofficeCloudProcess.StartInfo.Arguments.LastIndexOf(' ')));

                case 10:
                    // Code 10 without a log file raises nothing, and every other code, zero or
                    // not, counts as success.
                    if (File.Exists(Path.GetTempPath() + "BELMEVEL_Integration_ErrorLog.txt"))
                        throw new InvalidProgramException(File.ReadAllText(Path.GetTempPath() + "BELMEVEL_Integration_ErrorLog.txt"));
                    break;
                default:
                    break;
            }
        }
    }
}
