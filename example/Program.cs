// The host's part: a short console program that calls the library's classes.
using System;
using System.Configuration;
using System.IO;
using System.Text;
using System.Windows.Forms;
using AlriNo;
using AlriNo.Email;
using Microsoft.Exchange.WebServices.Data;

namespace Example
{
    static class Program
    {
        /// <summary>
        /// Windows Forms expects its UI thread to be a single-threaded apartment, and the
        /// checknames branch shows a dialog on this thread.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            Conversion conversion = new Conversion();
            // With no arguments the command is empty, which matches no branch and ends in the
            // usage message with exit code 2.
            string command = args.Length > 0 ? args[0] : "";
            // Each branch also checks the argument count, so a known command with too few or too
            // many words falls through to the usage message; for encrypt the password is args[1]
            // and goes in as the second argument of EncryptByte.
            if (command == "base64" && args.Length == 2)
                Print(conversion.ConvertBytesToBase64(Encoding.UTF8.GetBytes(args[1]), null));
            else if (command == "unbase64" && args.Length == 2)
                Print(conversion.ConvertBase64ToBytes(Encoding.UTF8.GetBytes(args[1]), null));
            else if (command == "encrypt" && args.Length == 3)
                Print(conversion.ConvertBytesToBase64(new Encryption().EncryptByte(Encoding.UTF8.GetBytes(args[2]), Encoding.UTF8.GetBytes(args[1])), null));
            else if (command == "decrypt" && args.Length == 3)
            {
                // Bad Base64 comes back as bytes of text beginning with ERROR:, not as an
                // exception, as ByteJobsTests asserts.
                byte[] data = conversion.ConvertBase64ToBytes(Encoding.UTF8.GetBytes(args[2]), null);
                // That ERROR: text is printed as it is, because decrypting it would only give
                // another error.
                Print(Encoding.UTF8.GetString(data).StartsWith("ERROR:") ? data : new Encryption().DecryptByte(data, Encoding.UTF8.GetBytes(args[1])));
            }
            else if (command == "integrate" && args.Length == 3)
                new BELMEVELIntegration().DoIntegrationOperation(args[1], args[2]);
            else if (command == "checknames" && (args.Length == 2 || args.Length == 3))
            {
                ExchangeService service = new ExchangeService();
                // Path.Combine returns the setting unchanged when it is already a rooted path, and
                // otherwise places it under the program's folder; the Uri built from it is a file
                // URI.
                service.Url = new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["ExchangeServiceUrl"]));
                // Only a third argument of exactly "display" gives display names; "email", any
                // other word or no third argument gives addresses.
                frmBrowseList.BELMEVELResolveType resolveType = args.Length == 3 && args[2] == "display"
                    ? frmBrowseList.BELMEVELResolveType.ResolveToDisplayName : frmBrowseList.BELMEVELResolveType.ResolveToEmailAddress;
                using (Form host = new Form { Text = "Host" })
                using (frmBrowseList dialog = new frmBrowseList(service.ResolveName(args[1]), resolveType))
                {
                    host.Show();
                    // ParentWndWrapper passes the host only as a numeric handle;
                    // DialogIsOwnedByTheHostWindow checks that the dialog's Owner still becomes
                    // the host form.
                    dialog.ShowDialog(new ParentWndWrapper(host.Handle.ToInt64()));
                    // EmailAddressToReturn can be null, as when nothing matched, and WriteLine
                    // then prints an empty line.
                    Console.WriteLine(dialog.EmailAddressToReturn);
                }
            }
            else
            {
                Console.Error.WriteLine("usage: Example base64 TEXT | unbase64 TEXT | encrypt PASSWORD TEXT | decrypt PASSWORD BASE64"
                    + " | integrate ARGUMENT OPERATION | checknames NAME [display|email]");
                // Every handled command returns 0, even one that printed an ERROR: text, so only
                // wrong usage gives a non-zero exit code.
                return 2;
            }
            return 0;
        }

        static void Print(byte[] bytes)
        {
            // Invalid UTF-8 sequences, which unbase64 of arbitrary data can produce, print as
            // replacement characters.
            Console.WriteLine(Encoding.UTF8.GetString(bytes));
        }
    }
}
