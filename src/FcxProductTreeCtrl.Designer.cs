namespace PMEapControl
{
    partial class FcxProductTreeCtrl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.UltraWinTree.UltraTree ultraTree1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSumReport;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem MenuItemBrowseReport;
        private System.Windows.Forms.ToolStripMenuItem MenuItemStartWorkFlow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem MenuItemRefresh;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
        private System.Windows.Forms.ToolStripMenuItem MenuItemBatchEditProcess;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem MenuItemRefresh1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip4;
        private System.Windows.Forms.ToolStripMenuItem MenuItemNewProcess;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem MenuItemRefresh2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip5;
        private System.Windows.Forms.ToolStripMenuItem MenuItemViewProcess;
        private System.Windows.Forms.ToolStripMenuItem MenuItemEditProcess;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSaveProcess;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSaveAsProcess;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem MenuItemDeleteProcess;
        private System.Windows.Forms.ToolStripMenuItem MenuItemCancelEditProcess;
        private System.Windows.Forms.ToolStripMenuItem MenuItemSaveProcess1;
        private System.Windows.Forms.ToolStripMenuItem MenuItemBatchEditProcess4;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip6;
        private System.Windows.Forms.ToolStripMenuItem MenuItemBatchEditProcess6;
        private System.Windows.Forms.ToolStripMenuItem MenuItemBatchViewProcess;
        private System.Windows.Forms.ToolStripMenuItem MenuItemBatchViewProcess4;
        private System.Windows.Forms.ToolStripMenuItem MenuItemBatchViewProcess6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem MenuItemReleaseProcess;
        private System.Windows.Forms.ToolStripMenuItem MenuItemNewReleaseProcess;
        private System.Windows.Forms.ToolStripMenuItem MenuExportCxp;
        private System.Windows.Forms.ToolStripMenuItem MenuExportExcel;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FcxProductTreeCtrl));
            this.ultraTree1 = new Infragistics.Win.UltraWinTree.UltraTree();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemSumReport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemBrowseReport = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemStartWorkFlow = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemBatchEditProcess = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemBatchViewProcess = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemRefresh1 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip4 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemNewProcess = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemBatchEditProcess4 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemBatchViewProcess4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemRefresh2 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip5 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemViewProcess = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemEditProcess = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemCancelEditProcess = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSaveProcess = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSaveProcess1 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSaveAsProcess = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemReleaseProcess = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemNewReleaseProcess = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemDeleteProcess = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuExportCxp = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip6 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItemBatchEditProcess6 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemBatchViewProcess6 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuExportExcel = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            this.contextMenuStrip4.SuspendLayout();
            this.contextMenuStrip5.SuspendLayout();
            this.contextMenuStrip6.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTree1
            // 
            this.ultraTree1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTree1.FullRowSelect = true;
            this.ultraTree1.HideSelection = false;
            this.ultraTree1.ImageList = this.imageList1;
            this.ultraTree1.Location = new System.Drawing.Point(0, 0);
            this.ultraTree1.Margin = new System.Windows.Forms.Padding(0);
            this.ultraTree1.Name = "ultraTree1";
            this.ultraTree1.Size = new System.Drawing.Size(290, 380);
            this.ultraTree1.TabIndex = 6;
            this.ultraTree1.AfterActivate += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.ultraTree1_AfterActivate);
            this.ultraTree1.AfterExpand += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.ultraTree1_AfterExpand);
            this.ultraTree1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ultraTree1_MouseDoubleClick);
            this.ultraTree1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ultraTree1_MouseUp);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ProdBig.png");
            this.imageList1.Images.SetKeyName(1, "Prod.png");
            this.imageList1.Images.SetKeyName(2, "AssPart.png");
            this.imageList1.Images.SetKeyName(3, "RefAssPart.png");
            this.imageList1.Images.SetKeyName(4, "Part.png");
            this.imageList1.Images.SetKeyName(5, "RefPart.png");
            this.imageList1.Images.SetKeyName(6, "excel.png");
            this.imageList1.Images.SetKeyName(7, "Word.png");
            this.imageList1.Images.SetKeyName(8, "Cxp.png");
            this.imageList1.Images.SetKeyName(9, "Green.png");
            this.imageList1.Images.SetKeyName(10, "Red.png");
            this.imageList1.Images.SetKeyName(11, "Grey.png");
            this.imageList1.Images.SetKeyName(12, "CTHLINKS.BMP");
            this.imageList1.Images.SetKeyName(13, "COPYOF~1.BMP");
            this.imageList1.Images.SetKeyName(14, "Excel.gif");
            this.imageList1.Images.SetKeyName(15, "Word.png");
            this.imageList1.Images.SetKeyName(16, "ST Completed.ico");
            this.imageList1.Images.SetKeyName(17, "ST Released Last Locked.ico");
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemSumReport,
            this.toolStripSeparator1,
            this.MenuItemRefresh});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(125, 54);
            // 
            // MenuItemSumReport
            // 
            this.MenuItemSumReport.Name = "MenuItemSumReport";
            this.MenuItemSumReport.Size = new System.Drawing.Size(124, 22);
            this.MenuItemSumReport.Text = "汇总报表";
            this.MenuItemSumReport.Click += new System.EventHandler(this.MenuItemSumReport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(121, 6);
            // 
            // MenuItemRefresh
            // 
            this.MenuItemRefresh.Name = "MenuItemRefresh";
            this.MenuItemRefresh.Size = new System.Drawing.Size(124, 22);
            this.MenuItemRefresh.Text = "刷新";
            this.MenuItemRefresh.Click += new System.EventHandler(this.MenuItemRefresh_Click);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemBrowseReport,
            this.MenuItemStartWorkFlow});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            this.contextMenuStrip2.Size = new System.Drawing.Size(125, 48);
            // 
            // MenuItemBrowseReport
            // 
            this.MenuItemBrowseReport.Name = "MenuItemBrowseReport";
            this.MenuItemBrowseReport.Size = new System.Drawing.Size(124, 22);
            this.MenuItemBrowseReport.Text = "浏览";
            this.MenuItemBrowseReport.Click += new System.EventHandler(this.MenuItemBrowseReport_Click);
            // 
            // MenuItemStartWorkFlow
            // 
            this.MenuItemStartWorkFlow.Name = "MenuItemStartWorkFlow";
            this.MenuItemStartWorkFlow.Size = new System.Drawing.Size(124, 22);
            this.MenuItemStartWorkFlow.Text = "启动流程";
            this.MenuItemStartWorkFlow.Click += new System.EventHandler(this.MenuItemStartWorkFlow_Click);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemBatchEditProcess,
            this.MenuItemBatchViewProcess,
            this.toolStripSeparator2,
            this.MenuItemRefresh1});
            this.contextMenuStrip3.Name = "contextMenuStrip1";
            this.contextMenuStrip3.Size = new System.Drawing.Size(149, 76);
            // 
            // MenuItemBatchEditProcess
            // 
            this.MenuItemBatchEditProcess.Name = "MenuItemBatchEditProcess";
            this.MenuItemBatchEditProcess.Size = new System.Drawing.Size(148, 22);
            this.MenuItemBatchEditProcess.Text = "批量编制工艺";
            this.MenuItemBatchEditProcess.Click += new System.EventHandler(this.MenuItemBatchEditProcess_Click);
            // 
            // MenuItemBatchViewProcess
            // 
            this.MenuItemBatchViewProcess.Name = "MenuItemBatchViewProcess";
            this.MenuItemBatchViewProcess.Size = new System.Drawing.Size(148, 22);
            this.MenuItemBatchViewProcess.Text = "批量浏览工艺";
            this.MenuItemBatchViewProcess.Click += new System.EventHandler(this.MenuItemBatchViewProcess_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(145, 6);
            // 
            // MenuItemRefresh1
            // 
            this.MenuItemRefresh1.Name = "MenuItemRefresh1";
            this.MenuItemRefresh1.Size = new System.Drawing.Size(148, 22);
            this.MenuItemRefresh1.Text = "刷新";
            this.MenuItemRefresh1.Click += new System.EventHandler(this.MenuItemRefresh1_Click);
            // 
            // contextMenuStrip4
            // 
            this.contextMenuStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemNewProcess,
            this.MenuItemBatchEditProcess4,
            this.MenuItemBatchViewProcess4,
            this.toolStripSeparator3,
            this.MenuItemRefresh2});
            this.contextMenuStrip4.Name = "contextMenuStrip1";
            this.contextMenuStrip4.Size = new System.Drawing.Size(149, 98);
            // 
            // MenuItemNewProcess
            // 
            this.MenuItemNewProcess.Name = "MenuItemNewProcess";
            this.MenuItemNewProcess.Size = new System.Drawing.Size(148, 22);
            this.MenuItemNewProcess.Text = "新建工艺";
            this.MenuItemNewProcess.Click += new System.EventHandler(this.MenuItemNewProcess_Click);
            // 
            // MenuItemBatchEditProcess4
            // 
            this.MenuItemBatchEditProcess4.Name = "MenuItemBatchEditProcess4";
            this.MenuItemBatchEditProcess4.Size = new System.Drawing.Size(148, 22);
            this.MenuItemBatchEditProcess4.Text = "批量编制工艺";
            this.MenuItemBatchEditProcess4.Click += new System.EventHandler(this.MenuItemBatchEditProcess4_Click);
            // 
            // MenuItemBatchViewProcess4
            // 
            this.MenuItemBatchViewProcess4.Name = "MenuItemBatchViewProcess4";
            this.MenuItemBatchViewProcess4.Size = new System.Drawing.Size(148, 22);
            this.MenuItemBatchViewProcess4.Text = "批量浏览工艺";
            this.MenuItemBatchViewProcess4.Click += new System.EventHandler(this.MenuItemBatchViewProcess4_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(145, 6);
            // 
            // MenuItemRefresh2
            // 
            this.MenuItemRefresh2.Name = "MenuItemRefresh2";
            this.MenuItemRefresh2.Size = new System.Drawing.Size(148, 22);
            this.MenuItemRefresh2.Text = "刷新";
            this.MenuItemRefresh2.Click += new System.EventHandler(this.MenuItemRefresh2_Click);
            // 
            // contextMenuStrip5
            // 
            this.contextMenuStrip5.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemViewProcess,
            this.MenuItemEditProcess,
            this.MenuItemCancelEditProcess,
            this.MenuItemSaveProcess,
            this.MenuItemSaveProcess1,
            this.MenuItemSaveAsProcess,
            this.toolStripSeparator5,
            this.MenuItemReleaseProcess,
            this.MenuItemNewReleaseProcess,
            this.toolStripSeparator4,
            this.MenuItemDeleteProcess,
            this.MenuExportCxp,
            this.MenuExportExcel});
            this.contextMenuStrip5.Name = "contextMenuStrip1";
            this.contextMenuStrip5.Size = new System.Drawing.Size(181, 280);
            // 
            // MenuItemViewProcess
            // 
            this.MenuItemViewProcess.Name = "MenuItemViewProcess";
            this.MenuItemViewProcess.Size = new System.Drawing.Size(180, 22);
            this.MenuItemViewProcess.Text = "浏览工艺";
            this.MenuItemViewProcess.Click += new System.EventHandler(this.MenuItemViewProcess_Click);
            // 
            // MenuItemEditProcess
            // 
            this.MenuItemEditProcess.Name = "MenuItemEditProcess";
            this.MenuItemEditProcess.Size = new System.Drawing.Size(180, 22);
            this.MenuItemEditProcess.Text = "编辑工艺";
            this.MenuItemEditProcess.Click += new System.EventHandler(this.MenuItemEditProcess_Click);
            // 
            // MenuItemCancelEditProcess
            // 
            this.MenuItemCancelEditProcess.Name = "MenuItemCancelEditProcess";
            this.MenuItemCancelEditProcess.Size = new System.Drawing.Size(180, 22);
            this.MenuItemCancelEditProcess.Text = "结束编辑";
            this.MenuItemCancelEditProcess.Visible = false;
            this.MenuItemCancelEditProcess.Click += new System.EventHandler(this.MenuItemCancelEditProcess_Click);
            // 
            // MenuItemSaveProcess
            // 
            this.MenuItemSaveProcess.Name = "MenuItemSaveProcess";
            this.MenuItemSaveProcess.Size = new System.Drawing.Size(180, 22);
            this.MenuItemSaveProcess.Text = "保存工艺(继续编辑)";
            this.MenuItemSaveProcess.Visible = false;
            this.MenuItemSaveProcess.Click += new System.EventHandler(this.MenuItemSaveProcess_Click);
            // 
            // MenuItemSaveProcess1
            // 
            this.MenuItemSaveProcess1.Name = "MenuItemSaveProcess1";
            this.MenuItemSaveProcess1.Size = new System.Drawing.Size(180, 22);
            this.MenuItemSaveProcess1.Text = "保存工艺(结束编辑)";
            this.MenuItemSaveProcess1.Visible = false;
            this.MenuItemSaveProcess1.Click += new System.EventHandler(this.MenuItemSaveProcess1_Click);
            // 
            // MenuItemSaveAsProcess
            // 
            this.MenuItemSaveAsProcess.Name = "MenuItemSaveAsProcess";
            this.MenuItemSaveAsProcess.Size = new System.Drawing.Size(180, 22);
            this.MenuItemSaveAsProcess.Text = "另存工艺";
            this.MenuItemSaveAsProcess.Visible = false;
            this.MenuItemSaveAsProcess.Click += new System.EventHandler(this.MenuItemSaveAsProcess_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(177, 6);
            // 
            // MenuItemReleaseProcess
            // 
            this.MenuItemReleaseProcess.Name = "MenuItemReleaseProcess";
            this.MenuItemReleaseProcess.Size = new System.Drawing.Size(180, 22);
            this.MenuItemReleaseProcess.Text = "发布工艺";
            this.MenuItemReleaseProcess.Click += new System.EventHandler(this.MenuItemReleaseProcess_Click);
            // 
            // MenuItemNewReleaseProcess
            // 
            this.MenuItemNewReleaseProcess.Name = "MenuItemNewReleaseProcess";
            this.MenuItemNewReleaseProcess.Size = new System.Drawing.Size(180, 22);
            this.MenuItemNewReleaseProcess.Text = "变更工艺";
            this.MenuItemNewReleaseProcess.Click += new System.EventHandler(this.MenuItemNewReleaseProcess_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(177, 6);
            // 
            // MenuItemDeleteProcess
            // 
            this.MenuItemDeleteProcess.Name = "MenuItemDeleteProcess";
            this.MenuItemDeleteProcess.Size = new System.Drawing.Size(180, 22);
            this.MenuItemDeleteProcess.Text = "删除工艺";
            this.MenuItemDeleteProcess.Click += new System.EventHandler(this.MenuItemDeleteProcess_Click);
            // 
            // MenuExportCxp
            // 
            this.MenuExportCxp.Name = "MenuExportCxp";
            this.MenuExportCxp.Size = new System.Drawing.Size(180, 22);
            this.MenuExportCxp.Text = "输出Cxp";
            this.MenuExportCxp.Click += new System.EventHandler(this.MenuExportCxp_Click);
            // 
            // contextMenuStrip6
            // 
            this.contextMenuStrip6.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemBatchEditProcess6,
            this.MenuItemBatchViewProcess6});
            this.contextMenuStrip6.Name = "contextMenuStrip1";
            this.contextMenuStrip6.Size = new System.Drawing.Size(149, 48);
            // 
            // MenuItemBatchEditProcess6
            // 
            this.MenuItemBatchEditProcess6.Name = "MenuItemBatchEditProcess6";
            this.MenuItemBatchEditProcess6.Size = new System.Drawing.Size(148, 22);
            this.MenuItemBatchEditProcess6.Text = "批量编制工艺";
            this.MenuItemBatchEditProcess6.Click += new System.EventHandler(this.MenuItemBatchEditProcess6_Click);
            // 
            // MenuItemBatchViewProcess6
            // 
            this.MenuItemBatchViewProcess6.Name = "MenuItemBatchViewProcess6";
            this.MenuItemBatchViewProcess6.Size = new System.Drawing.Size(148, 22);
            this.MenuItemBatchViewProcess6.Text = "批量浏览工艺";
            this.MenuItemBatchViewProcess6.Click += new System.EventHandler(this.MenuItemBatchViewProcess6_Click);
            // 
            // MenuExportExcel
            // 
            this.MenuExportExcel.Name = "MenuExportExcel";
            this.MenuExportExcel.Size = new System.Drawing.Size(180, 22);
            this.MenuExportExcel.Text = "输出Excel";
            this.MenuExportExcel.Click += new System.EventHandler(this.MenuExportExcel_Click);
            // 
            // FcxProductTreeCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraTree1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "FcxProductTreeCtrl";
            this.Size = new System.Drawing.Size(290, 380);
            this.Load += new System.EventHandler(this.FcxProductTreeCtrl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.contextMenuStrip3.ResumeLayout(false);
            this.contextMenuStrip4.ResumeLayout(false);
            this.contextMenuStrip5.ResumeLayout(false);
            this.contextMenuStrip6.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
