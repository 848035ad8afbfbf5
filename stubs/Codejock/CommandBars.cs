// Stand-in for Codejock's ActiveX CommandBars and ImageManager and their interop (commercial, and
// there is no COM or ActiveX here): plain Windows Forms tool and status strips with only the
// members that AlriNo calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace XtremeCommandBars
{
    public interface CommandBarsGlobalSettings
    {
        string License { get; set; }
    }

    /// <summary>Keeps the licence text it is given; nothing checks it.</summary>
    public class CommandBarsGlobalSettingsClass : CommandBarsGlobalSettings
    {
        public string License { get; set; }
    }

    public enum XTPVisualTheme { xtpThemeOffice2007 }
    public enum XTPBarPosition { xtpBarTop }
    public enum XTPToolBarFlags { xtpFlagStretched }
    public enum XTPButtonStyle { xtpButtonCaption, xtpButtonIconAndCaption }
    public enum XTPControlType { xtpControlButton }
    public enum XTPToolTipStyle { xtpToolTipOffice2007 }
    public enum XTPStatusPaneStyle { xtpStatusPaneNoBorders }

    public class ToolTipContext
    {
        public XTPToolTipStyle Style { get; set; }
    }

    public class CommandBarButton : ToolStripButton
    {
        public int Id { get; set; }
        public bool BeginGroup { get; set; }
        public XTPButtonStyle Style { get; set; }
        public int IconId { get; set; }

        public string TooltipText
        {
            get { return ToolTipText; }
            set { ToolTipText = value; }
        }
    }

    public class CommandBarControls
    {
        private readonly ToolStrip bar;
        private readonly AxXtremeCommandBars.AxCommandBars owner;

        internal CommandBarControls(ToolStrip bar, AxXtremeCommandBars.AxCommandBars owner)
        {
            this.bar = bar;
            this.owner = owner;
        }

        /// <summary>Adds a button whose click raises the owner's Execute; Before -1 puts it last.</summary>
        public CommandBarButton Add(XTPControlType Type, int Id, string Caption, int Before, bool Temporary)
        {
            CommandBarButton button = new CommandBarButton { Id = Id, Text = Caption };
            button.Click += delegate { owner.OnExecute(button); };
            bar.Items.Insert(Before < 0 ? bar.Items.Count : Before, button);
            return button;
        }
    }

    public class CommandBar : ToolStrip
    {
        internal CommandBar(AxXtremeCommandBars.AxCommandBars owner)
        {
            Controls = new CommandBarControls(this, owner);
        }

        // A command bar's controls are its buttons, not child windows.
        public new CommandBarControls Controls { get; private set; }
        public bool Closeable { get; set; }
        public bool ShowGripper { get; set; }
        public bool ShowExpandButton { get; set; }
        public XTPButtonStyle DefaultButtonStyle { get; set; }

        public void EnableDocking(XTPToolBarFlags Flags)
        {
            Stretch = Flags == XTPToolBarFlags.xtpFlagStretched;
        }
    }

    public class StatusBarPane : ToolStripStatusLabel
    {
        public int Id { get; set; }
        public XTPStatusPaneStyle Style { get; set; }
    }

    public class StatusBar : StatusStrip
    {
        public StatusBarPane AddPane(int Id)
        {
            StatusBarPane pane = new StatusBarPane { Id = Id };
            Items.Add(pane);
            return pane;
        }

        public StatusBarPane FindPane(int Id)
        {
            return Items.OfType<StatusBarPane>().FirstOrDefault(pane => pane.Id == Id);
        }
    }
}

namespace AxXtremeCommandBars
{
    using XtremeCommandBars;

    public class _DCommandBarsEvents_ExecuteEvent
    {
        public CommandBarButton control;

        public _DCommandBarsEvents_ExecuteEvent(CommandBarButton control)
        {
            this.control = control;
        }
    }

    public delegate void _DCommandBarsEvents_ExecuteEventHandler(object sender, _DCommandBarsEvents_ExecuteEvent e);

    /// <summary>
    /// Puts its command bars along the top of its parent and its status bar along the bottom; the
    /// control itself stays hidden.
    /// </summary>
    public class AxCommandBars : Control, ISupportInitialize
    {
        private readonly List<CommandBar> bars = new List<CommandBar>();
        private StatusBar statusBar;
        private Rectangle clientRect;

        public AxCommandBars()
        {
            Visible = false;
            ActiveMenuBar = new CommandBar(this);
            ToolTipContext = new ToolTipContext();
        }

        public event _DCommandBarsEvents_ExecuteEventHandler Execute;
        public event EventHandler ResizeEvent;

        /// <summary>
        /// OcxState is only stored here; on AxHost, which generated ActiveX wrappers derive from,
        /// setting it loads persisted state into the control.
        /// </summary>
        public AxHost.State OcxState { get; set; }
        public CommandBar ActiveMenuBar { get; private set; }
        public XTPVisualTheme VisualTheme { get; set; }
        public ImageList Icons { get; set; }
        public ToolTipContext ToolTipContext { get; private set; }

        public StatusBar StatusBar
        {
            get
            {
                if (statusBar == null)
                {
                    statusBar = new StatusBar();
                    Parent.Controls.Add(statusBar);
                }
                return statusBar;
            }
        }

        public CommandBar Add(string Name, XTPBarPosition Position)
        {
            CommandBar bar = new CommandBar(this) { Name = Name, Dock = DockStyle.Top };
            bars.Add(bar);
            Parent.Controls.Add(bar);
            return bar;
        }

        /// <summary>The parent's client area between the command bars and the status bar.</summary>
        public void GetClientRect(out int Left, out int Top, out int Right, out int Bottom)
        {
            Left = 0;
            Top = bars.Sum(bar => bar.Height);
            Right = Parent.ClientSize.Width;
            Bottom = Parent.ClientSize.Height - (statusBar == null ? 0 : statusBar.Height);
        }

        /// <summary>
        /// Both are empty here, whereas AxHost's BeginInit and EndInit take part in creating the
        /// ActiveX control.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        internal void OnExecute(CommandBarButton control)
        {
            if (Execute != null)
                Execute(this, new _DCommandBarsEvents_ExecuteEvent(control));
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null)
                Parent.Layout += Parent_Layout;
        }

        // Raises ResizeEvent whenever the client area between the bars has changed.
        private void Parent_Layout(object sender, LayoutEventArgs e)
        {
            int left, top, right, bottom;
            GetClientRect(out left, out top, out right, out bottom);
            Rectangle rect = Rectangle.FromLTRB(left, top, right, bottom);
            if (rect != clientRect && ResizeEvent != null)
            {
                clientRect = rect;
                ResizeEvent(this, EventArgs.Empty);
            }
        }
    }

    public class AxImageManager : Control, ISupportInitialize
    {
        public AxImageManager()
        {
            Visible = false;
            Icons = new ImageList();
        }

        public AxHost.State OcxState { get; set; }
        public ImageList Icons { get; private set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
