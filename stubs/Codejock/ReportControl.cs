// Stand-in for Codejock's ActiveX ReportControl and its interop (commercial, and there is no COM
// or ActiveX here): a plain Windows Forms list with only the members that AlriNo calls.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace XtremeReportControl
{
    public interface ReportControlGlobalSettings
    {
        string License { get; set; }
    }

    /// <summary>Keeps the licence text it is given; nothing checks it.</summary>
    public class ReportControlGlobalSettingsClass : ReportControlGlobalSettings
    {
        public string License { get; set; }
    }

    public enum XTPReportColumnStyle { xtpReportColumnOffice2007 }

    public class ReportPaintManager
    {
        public XTPReportColumnStyle ColumnStyle { get; set; }
    }

    public class ReportRecordItem
    {
        public object Value { get; set; }
    }

    /// <summary>A record's items, in the order of the columns that show them.</summary>
    public class ReportRecord : List<ReportRecordItem>
    {
        public ReportRecordItem AddItem(object Value)
        {
            ReportRecordItem item = new ReportRecordItem { Value = Value };
            Add(item);
            return item;
        }
    }

    public class ReportRecords : List<ReportRecord>
    {
        public void DeleteAll()
        {
            Clear();
        }

        public ReportRecord Add()
        {
            ReportRecord record = new ReportRecord();
            Add(record);
            return record;
        }
    }

    public class ReportColumns
    {
        private readonly ListView.ColumnHeaderCollection headers;

        internal ReportColumns(ListView.ColumnHeaderCollection headers)
        {
            this.headers = headers;
        }

        public void DeleteAll()
        {
            headers.Clear();
        }

        /// <summary>The column at position ItemIndex shows item ItemIndex of each record.</summary>
        public ColumnHeader Add(int ItemIndex, string Caption, int Width, bool Resizable)
        {
            ColumnHeader header = new ColumnHeader { Text = Caption, Width = Width };
            headers.Insert(ItemIndex, header);
            return header;
        }
    }

    public class ReportRow
    {
        public ReportRow(ReportRecord record)
        {
            Record = record;
        }

        public ReportRecord Record { get; private set; }
    }
}

namespace AxXtremeReportControl
{
    using XtremeReportControl;

    public class _DReportControlEvents_RowDblClickEvent
    {
        public ReportRow row;

        public _DReportControlEvents_RowDblClickEvent(ReportRow row)
        {
            this.row = row;
        }
    }

    public class _DReportControlEvents_KeyDownEvent
    {
        public int keyCode;

        public _DReportControlEvents_KeyDownEvent(int keyCode)
        {
            this.keyCode = keyCode;
        }
    }

    public delegate void _DReportControlEvents_RowDblClickEventHandler(object sender, _DReportControlEvents_RowDblClickEvent e);
    public delegate void _DReportControlEvents_KeyDownEventHandler(object sender, _DReportControlEvents_KeyDownEvent e);

    /// <summary>
    /// Shows its Records as rows once Populate is called; several rows can be selected at once.
    /// </summary>
    public class AxReportControl : ListView, ISupportInitialize
    {
        public AxReportControl()
        {
            View = View.Details;
            FullRowSelect = true;
            HideSelection = false;
            Columns = new ReportColumns(base.Columns);
            Records = new ReportRecords();
            PaintManager = new ReportPaintManager();
        }

        public event _DReportControlEvents_RowDblClickEventHandler RowDblClick;
        public event _DReportControlEvents_KeyDownEventHandler KeyDownEvent;

        /// <summary>
        /// Only stored here; AxHost, the base of generated ActiveX wrappers, applies this persisted
        /// state to the control.
        /// </summary>
        public AxHost.State OcxState { get; set; }
        public new ReportColumns Columns { get; private set; }
        public ReportRecords Records { get; private set; }
        public ReportPaintManager PaintManager { get; private set; }

        public List<ReportRow> SelectedRows
        {
            get { return SelectedItems.Cast<ListViewItem>().Select(item => new ReportRow((ReportRecord)item.Tag)).ToList(); }
        }

        public void Populate()
        {
            Items.Clear();
            foreach (ReportRecord record in Records)
                Items.Add(new ListViewItem(record.Select(item => item.Value.ToString()).ToArray()) { Tag = record });
        }

        /// <summary>
        /// Empty here, unlike AxHost's initialization methods, which take part in creating the
        /// ActiveX control.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        // Enter belongs to the list, so that the form's AcceptButton does not take it first.
        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Return || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (KeyDownEvent != null)
                KeyDownEvent(this, new _DReportControlEvents_KeyDownEvent((int)e.KeyCode));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            ListViewItem item = GetItemAt(e.X, e.Y);
            if (item != null && RowDblClick != null)
                RowDblClick(this, new _DReportControlEvents_RowDblClickEvent(new ReportRow((ReportRecord)item.Tag)));
        }
    }
}
