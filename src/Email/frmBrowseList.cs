/*
 * Shows Exchange name-resolution results in a two-column grid of name and e-mail address and lets
 * the user pick entries. The constructor stores the collection and the resolve type; on load the
 * toolbar and status bar are built, then the columns, then the rows, and the status pane's item
 * count depends on that order. Double-click, Enter or the Select button rebuild
 * EmailAddressToReturn from the chosen rows as a semicolon-terminated list of display names or
 * addresses. Double-click and Select close the form; Enter only fills the result.
 */
using System;
using System.Windows.Forms;
using Microsoft.Exchange.WebServices.Data;

namespace AlriNo.Email
{
    public partial class frmBrowseList : Form
    {
        private XtremeCommandBars.CommandBarButton cmdButton;
        private XtremeCommandBars.CommandBar ToolBar;
        private XtremeCommandBars.StatusBar StatusBar;
        private XtremeCommandBars.StatusBarPane Pane;

        /// <summary>
        /// Read when the grid is filled on load; assigning it later does not refresh the rows.
        /// </summary>
        public NameResolutionCollection nameresolutioncollection { get; set; }
        /// <summary>
        /// Chooses which grid column GetEmailAddressorDisplayName copies into the result.
        /// </summary>
        private BELMEVELResolveType _sysproresolvetype { get; set; }
        public enum BELMEVELResolveType { ResolveToDisplayName, ResolveToEmailAddress };
        /// <summary>
        /// Null until a selection is made, and reset to null at the start of each selection, so it
        /// only holds the latest pick.
        /// </summary>
        public string EmailAddressToReturn { get; set; }

        #region LicenceInfo
        private string ReportControl()
        {
            string license = "Report Control Copyright (c) 1998-2016 Codejock Software" + Environment.NewLine +
                   "PRODUCT-ID: Codejock.ReportControl.ActiveX.v17.3" + Environment.NewLine +
                   "VALIDATE-CODE: <REPORTCONTROL-VALIDATE-CODE>";
            return license;
        }

        private string CommandBarsLicence()
        {
            try
            {
                string license = "CommandBars Control Copyright (c) 1998-2016 Codejock Software" + Environment.NewLine +
                                 "PRODUCT-ID: Codejock.CommandBars.ActiveX.v17.3" + Environment.NewLine +
                                 "VALIDATE-CODE: <COMMANDBARS-VALIDATE-CODE>";
                return license;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Global settings objects for the report and command bar controls; the constructor sets
        /// their License values.
        /// </summary>
        XtremeReportControl.ReportControlGlobalSettings R_ReportControl = new XtremeReportControl.ReportControlGlobalSettingsClass();
        public XtremeCommandBars.CommandBarsGlobalSettings c_ShortCut = new XtremeCommandBars.CommandBarsGlobalSettingsClass();

        public frmBrowseList(NameResolutionCollection NRC, BELMEVELResolveType sysproresolvetype)
        {
            // The licenses are assigned before InitializeComponent creates the ActiveX controls on
            // the form.
            R_ReportControl.License = ReportControl();
            c_ShortCut.License = CommandBarsLicence();
            InitializeComponent();

            nameresolutioncollection = NRC;
            this._sysproresolvetype = sysproresolvetype;
        }

        #region Events
        /// <summary>
        /// A failure in any build step skips the remaining steps and is shown as "Error on Load";
        /// the form still opens.
        /// </summary>
        private void frmBrowseList_Load(object sender, EventArgs e)
        {
            try
            {
                BuildCommandBars();
                BuildListView();
                PopulateListview();
                StatusBar.Visible = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error on Load", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
        }

        private void SetUIThemes()
        {
            wndReportControl.PaintManager.ColumnStyle = XtremeReportControl.XTPReportColumnStyle.xtpReportColumnOffice2007;
            FormBorderStyle = FormBorderStyle.Sizable;
        }

        private void BuildListView()
        {
            try
            {
                // Existing columns are cleared first so the grid holds exactly these two, with
                // indexes 0 and 1 that each record fills in the same order.
                wndReportControl.Columns.DeleteAll();
                wndReportControl.Columns.Add(0, "Name", 200, true);
                wndReportControl.Columns.Add(1, "E-mail address", 200, true);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void BuildCommandBars()
        {
            try
            {
                CommandBars.ActiveMenuBar.Visible = false;
                CommandBars.ActiveMenuBar.Closeable = false;
                CommandBars.ActiveMenuBar.ShowGripper = true;
                CommandBars.ActiveMenuBar.ShowExpandButton = false;

                CommandBars.VisualTheme = XtremeCommandBars.XTPVisualTheme.xtpThemeOffice2007;
                CommandBars.Icons = axImageManager.Icons;
                ToolBar = CommandBars.Add("SaveForToolbar", XtremeCommandBars.XTPBarPosition.xtpBarTop);
                ToolBar.EnableDocking(XtremeCommandBars.XTPToolBarFlags.xtpFlagStretched);
                ToolBar.DefaultButtonStyle = XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption;
                ToolBar.Visible = true;

                #region Add CommandBar On toolbar
                // Id 1 is the Select action handled in CommandBars_Execute; IconId 1 takes its
                // image from the image manager's icons assigned above.
                cmdButton = (XtremeCommandBars.CommandBarButton)ToolBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, 1, "&Select", -1, false);
                cmdButton.BeginGroup = true;
                cmdButton.Style = XtremeCommandBars.XTPButtonStyle.xtpButtonIconAndCaption;
                cmdButton.IconId = 1;
                cmdButton.TooltipText = "&Select";

                // Id 2 closes the form in CommandBars_Execute; this button shows only its caption.
                cmdButton = (XtremeCommandBars.CommandBarButton)ToolBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, 2, "&Close", -1, false);
                cmdButton.BeginGroup = true;
                cmdButton.Style = XtremeCommandBars.XTPButtonStyle.xtpButtonCaption;
                cmdButton.TooltipText = "&Close";
                #endregion

                CommandBars.Refresh();

                BuildStatusBar();
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void PopulateListview()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Old rows are cleared first so repeated calls do not duplicate entries.
                wndReportControl.Records.DeleteAll();
                XtremeReportControl.ReportRecord RC = null;

                // With an empty collection the grid stays cleared and Populate is skipped; the
                // pane then reads "0 Items".
                if (nameresolutioncollection.Count > 0)
                {
                    for (int i = 0; i < nameresolutioncollection.Count; i++)
                    {
                        // Each record gets the mailbox name and then its address, matching columns
                        // 0 and 1.
                        RC = wndReportControl.Records.Add();
                        RC.AddItem(nameresolutioncollection[i].Mailbox.Name);
                        RC.AddItem(nameresolutioncollection[i].Mailbox.Address);
                    }

                    wndReportControl.Populate();
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Runs on failure too, so the item count and the cursor are always restored. The
                // pane comes from BuildStatusBar, which BuildCommandBars calls on load before this
                // method runs.
                Pane = StatusBar.FindPane(0);
                // For example, three resolved names give "3 Items", replacing the initial "0
                // Item(s)".
                Pane.Text = wndReportControl.Records.Count.ToString() + " Items";
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Backs the Select button: appends every selected row, in the order SelectedRows lists
        /// them, to EmailAddressToReturn.
        /// </summary>
        private void SelectRecord()
        {
            try
            {
                // Reset first so values from an earlier pick are not kept.
                EmailAddressToReturn = null;
                for (int i = 0; i < wndReportControl.SelectedRows.Count; i++)
                    GetEmailAddressorDisplayName(wndReportControl.SelectedRows[i].Record);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void BuildStatusBar()
        {
            try
            {
                StatusBar = CommandBars.StatusBar;
                CommandBars.StatusBar.Visible = true;
                CommandBars.ToolTipContext.Style = XtremeCommandBars.XTPToolTipStyle.xtpToolTipOffice2007;

                // Pane id 0 is the one PopulateListview finds with FindPane(0) to show the item
                // count.
                Pane = StatusBar.AddPane(0);
                Pane.Style = XtremeCommandBars.XTPStatusPaneStyle.xtpStatusPaneNoBorders;
                Pane.Text = "0 Item(s)";
                Pane.Width = 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void frmBrowseList_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                XtremeReportControl.ReportRecord RC = sender as XtremeReportControl.ReportRecord;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Takes only the clicked row and then closes, so the result holds a single entry such as
        /// "Ann;".
        /// </summary>
        private void wndReportControl_RowDblClick(object sender, AxXtremeReportControl._DReportControlEvents_RowDblClickEvent e)
        {
            EmailAddressToReturn = null;
            GetEmailAddressorDisplayName(e.row.Record);
            Close();
        }

        /// <summary>
        /// Appends one row's value plus ";" to EmailAddressToReturn. ResolveToDisplayName copies
        /// column 0, the name; ResolveToEmailAddress and any other value copy column 1, the
        /// address. For example, selecting rows named "Ann" and "Bob" with ResolveToDisplayName
        /// gives "Ann;Bob;".
        /// </summary>
        private void GetEmailAddressorDisplayName(XtremeReportControl.ReportRecord RC)
        {
            try
            {
                switch (_sysproresolvetype)
                {
                    case BELMEVELResolveType.ResolveToDisplayName:
                        EmailAddressToReturn = EmailAddressToReturn + RC[0].Value.ToString() + ";";
                        break;
                    case BELMEVELResolveType.ResolveToEmailAddress:
                        EmailAddressToReturn = EmailAddressToReturn + RC[1].Value.ToString() + ";";
                        break;
                    default:
                        EmailAddressToReturn = EmailAddressToReturn + RC[1].Value.ToString() + ";";
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void wndReportControl_KeyDownEvent(object sender, AxXtremeReportControl._DReportControlEvents_KeyDownEvent e)
        {
            try
            {
                // keyCode is a raw integer, so it is compared with the numeric value of
                // Keys.Return.
                if (e.keyCode == (int)Keys.Return)
                {
                    TrapEnterKeyDown();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gathers the selection the same way SelectRecord does, but leaves the form open.
        /// </summary>
        private void TrapEnterKeyDown()
        {
            try
            {
                EmailAddressToReturn = null;
                for (int i = 0; i < wndReportControl.SelectedRows.Count; i++)
                    GetEmailAddressorDisplayName(wndReportControl.SelectedRows[i].Record);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Handles Enter when the form raises the key event; the grid reports its keys through its
        /// own event.
        /// </summary>
        private void frmBrowseList_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                    TrapEnterKeyDown();
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void CommandBars_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            try
            {
                // The ids match those given to the toolbar buttons in BuildCommandBars; any other
                // id is ignored.
                switch (e.control.Id)
                {
                    case 1:
                        {
                            // The chosen rows are gathered before closing, so EmailAddressToReturn
                            // is set once the form is gone.
                            SelectRecord();
                            Close();
                            break;
                        }

                    case 2:
                        {
                            Close();
                            break;
                        }
                    default:
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Fits the grid to the command bars' client area, leaving 28 pixels at the bottom. For
        /// example, a client rect of 0, 50, 598, 334 gives bounds 0, 50 with width 598 and height
        /// 256.
        /// </summary>
        private void wndReportControl_Resize(object sender, EventArgs e)
        {
            try
            {
                int Left, Top, Right, Bottom = 0;
                CommandBars.GetClientRect(out Left, out Top, out Right, out Bottom);
                wndReportControl.SetBounds(Left, Top, Right - Left, Bottom - Top - 28);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Repeats the fitting in wndReportControl_Resize when the command bars resize, so the grid
        /// tracks their client area.
        /// </summary>
        private void CommandBars_ResizeEvent(object sender, EventArgs e)
        {
            int Left, Top, Right, Bottom = 0;
            CommandBars.GetClientRect(out Left, out Top, out Right, out Bottom);
            wndReportControl.SetBounds(Left, Top, Right - Left, Bottom - Top - 28);
        }

    }
}
