namespace AlriNo.Email
{
    partial class frmBrowseList
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBrowseList));
            this.wndReportControl = new AxXtremeReportControl.AxReportControl();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.CommandBars = new AxXtremeCommandBars.AxCommandBars();
            this.axImageManager = new AxXtremeCommandBars.AxImageManager();
            ((System.ComponentModel.ISupportInitialize)(this.wndReportControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommandBars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axImageManager)).BeginInit();
            this.SuspendLayout();
            // 
            // wndReportControl
            // 
            this.wndReportControl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.wndReportControl.Location = new System.Drawing.Point(0, 87);
            this.wndReportControl.Name = "wndReportControl";
            this.wndReportControl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wndReportControl.OcxState")));
            this.wndReportControl.Size = new System.Drawing.Size(572, 187);
            this.wndReportControl.TabIndex = 0;
            this.wndReportControl.RowDblClick += new AxXtremeReportControl._DReportControlEvents_RowDblClickEventHandler(this.wndReportControl_RowDblClick);
            this.wndReportControl.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.wndReportControl_KeyDownEvent);
            this.wndReportControl.Resize += new System.EventHandler(this.wndReportControl_Resize);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(138, 197);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(303, 251);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "OK";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            // 
            // CommandBars
            // 
            this.CommandBars.Enabled = true;
            this.CommandBars.Location = new System.Drawing.Point(266, 26);
            this.CommandBars.Name = "CommandBars";
            this.CommandBars.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("CommandBars.OcxState")));
            this.CommandBars.Size = new System.Drawing.Size(24, 24);
            this.CommandBars.TabIndex = 3;
            this.CommandBars.Execute += new AxXtremeCommandBars._DCommandBarsEvents_ExecuteEventHandler(this.CommandBars_Execute);
            this.CommandBars.ResizeEvent += new System.EventHandler(this.CommandBars_ResizeEvent);
            // 
            // axImageManager
            // 
            this.axImageManager.Enabled = true;
            this.axImageManager.Location = new System.Drawing.Point(393, 26);
            this.axImageManager.Name = "axImageManager";
            this.axImageManager.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axImageManager.OcxState")));
            this.axImageManager.Size = new System.Drawing.Size(24, 24);
            this.axImageManager.TabIndex = 4;
            // 
            // frmBrowseList
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(598, 334);
            this.Controls.Add(this.axImageManager);
            this.Controls.Add(this.CommandBars);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.wndReportControl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBrowseList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Check Names";
            this.Load += new System.EventHandler(this.frmBrowseList_Load);
            this.DoubleClick += new System.EventHandler(this.frmBrowseList_DoubleClick);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmBrowseList_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.wndReportControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CommandBars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axImageManager)).EndInit();
            this.ResumeLayout(false);

        }

        private AxXtremeReportControl.AxReportControl wndReportControl;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private AxXtremeCommandBars.AxCommandBars CommandBars;
        private AxXtremeCommandBars.AxImageManager axImageManager;
    }
}
