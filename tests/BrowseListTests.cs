/*
 * Drives frmBrowseList as a user would: each test resolves a name against directory.txt beside the
 * test program and shows the dialog. It then selects rows in its AxReportControl, presses command
 * bar buttons by Id or raises mouse and key events, and finally checks EmailAddressToReturn and
 * whether the dialog closed. The helpers find the list, the status bar and the buttons among the
 * dialog's own Controls, so those must sit directly on the form. Button 1 builds the result from
 * the selected rows and closes, and button 2 closes without changing the result.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlriNo.Email;
using AxXtremeReportControl;
using Microsoft.Exchange.WebServices.Data;
using XtremeCommandBars;
using Xunit;
using ResolveType = AlriNo.Email.frmBrowseList.BELMEVELResolveType;

namespace AlriNo.Tests
{
    public class BrowseListTests
    {
        const string Ann = "ann.lee@contoso.com;";

        // Resolves through the Exchange stand-in's directory file.
        static NameResolutionCollection Resolve(string name)
        {
            return new ExchangeService { Url = new Uri(Path.Combine(Application.StartupPath, "directory.txt")) }.ResolveName(name);
        }

        // Shows the dialog, which loads itself.
        static frmBrowseList Show(string name, ResolveType resolveType)
        {
            frmBrowseList dialog = new frmBrowseList(Resolve(name), resolveType);
            dialog.Show();
            // DoEvents runs the window messages that Show queued before the test reads the
            // controls.
            Application.DoEvents();
            return dialog;
        }

        static AxReportControl List(Form dialog)
        {
            return dialog.Controls.OfType<AxReportControl>().Single();
        }

        static string Status(Form dialog)
        {
            // Pane 0 holds the match count, for example "2 Items" for two rows.
            return dialog.Controls.OfType<XtremeCommandBars.StatusBar>().Single().FindPane(0).Text;
        }

        static void Press(Form dialog, int id)
        {
            // Single throws when no button, or more than one, carries the Id, so a renumbered
            // button fails here.
            dialog.Controls.OfType<CommandBar>().SelectMany(bar => bar.Items.OfType<CommandBarButton>()).Single(button => button.Id == id).PerformClick();
        }

        // Stands for the user's mouse or key on the list: Mono under Xvfb takes no SendKeys.
        static void Raise(Control control, string method, EventArgs e)
        {
            // The call through reflection still dispatches virtually, so overrides such as
            // AxReportControl.OnKeyDown and OnMouseDoubleClick run.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        [Theory]
        [InlineData(ResolveType.ResolveToDisplayName, "Ann Lee;Andrew Hill;")]
        [InlineData(ResolveType.ResolveToEmailAddress, "ann.lee@contoso.com;andrew.hill@contoso.com;")]
        public void SelectReturnsTheSelectedRows(ResolveType resolveType, string expected)
        {
            frmBrowseList dialog = Show("AN", resolveType);
            Assert.Equal("2 Items", Status(dialog));
            // With every row selected, the result is each row's name or address followed by a
            // semicolon, in list order.
            foreach (ListViewItem item in List(dialog).Items)
                item.Selected = true;
            Press(dialog, 1);
            Assert.Equal(expected, dialog.EmailAddressToReturn);
            // Close disposes a form shown with Show, so IsDisposed proves the dialog closed rather
            // than just hid.
            Assert.True(dialog.IsDisposed);
        }

        [Fact]
        public void DoubleClickReturnsThatRowAndCloses()
        {
            frmBrowseList dialog = Show("an", ResolveType.ResolveToEmailAddress);
            AxReportControl list = List(dialog);
            // Row 1 is selected first so that the result proves it is the double-clicked row 0
            // that is returned, not the selection.
            list.Items[1].Selected = true;
            // A double-click on the form outside the list does nothing.
            Raise(dialog, "OnDoubleClick", EventArgs.Empty);
            Assert.True(dialog.Visible);
            System.Drawing.Rectangle row = list.Items[0].Bounds;
            // The point lies five pixels inside row 0's bounds, so GetItemAt finds that row.
            Raise(list, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, row.X + 5, row.Y + 5, 0));
            Assert.Equal(Ann, dialog.EmailAddressToReturn);
            Assert.True(dialog.IsDisposed);
        }

        [Fact]
        public void EnterBuildsTheResultAndCloseKeepsIt()
        {
            frmBrowseList dialog = Show("an", ResolveType.ResolveToEmailAddress);
            AxReportControl list = List(dialog);
            list.Items[0].Selected = true;
            // Enter fills EmailAddressToReturn but leaves the dialog open.
            Raise(list, "OnKeyDown", new KeyEventArgs(Keys.Return));
            Assert.Equal(Ann, dialog.EmailAddressToReturn);
            Assert.True(dialog.Visible);
            Press(dialog, 2);
            Assert.Equal(Ann, dialog.EmailAddressToReturn);
            Assert.True(dialog.IsDisposed);
        }

        [Fact]
        public void NoMatchShowsZeroItems()
        {
            frmBrowseList dialog = Show("nobody", ResolveType.ResolveToEmailAddress);
            Assert.Equal("0 Items", Status(dialog));
            Press(dialog, 1);
            // With no rows, button 1 leaves the result null rather than an empty string.
            Assert.Null(dialog.EmailAddressToReturn);
        }

        [Fact]
        public void DialogIsOwnedByTheHostWindow()
        {
            using (Form host = new Form())
            using (frmBrowseList dialog = new frmBrowseList(Resolve("an"), ResolveType.ResolveToEmailAddress))
            {
                host.Show();
                Form owner = null;
                // The dialog reads its Owner once shown and closes itself, so ShowDialog returns
                // without user input.
                dialog.Shown += delegate { owner = dialog.Owner; dialog.Close(); };
                dialog.ShowDialog(new ParentWndWrapper(host.Handle.ToInt64()));
                Assert.Same(host, owner);
            }
        }
    }
}
