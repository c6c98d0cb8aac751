/*
 * Hosts a product tree beside a tab strip in which each tab holds one PmxCappCtrl, and routes
 * process operations to the control in the matching tab. Tabs are found by Name, which holds a
 * process object ID or an "objID,className" key, or by caption when the ID passed is "-1". Each
 * operation points the capp control at ReguMng.XML in the application base directory, calls it,
 * then adds, selects, renames or removes the tab according to its result. Results are 1 for
 * success and 0 for failure, with exceptions swallowed into 0; NewProcess can also return 2, and
 * NewReleaseProcess passes the capp control's code through.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace PMEapControl
{
    public partial class FcxEapTreeCtrl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Database handle that reaches the product tree only through LoadProductTree, so it must
        /// be set before that call.
        /// </summary>
        private Interop.EAPLib.ICxDalDatabase _PlmDatabase = null;
        public Interop.EAPLib.ICxDalDatabase PlmDatabase
        {
            get { return _PlmDatabase; }
            set { _PlmDatabase = value; }
        }
        /// <summary>
        /// Copied from the capp control after a successful SaveProcess, or a successful
        /// NewReleaseProcess on an open tab; when the save or release fails they keep their
        /// previous values.
        /// </summary>
        public int ProcessObjID = 0;
        public int ProcessLinkObjID = 0;
        public string ProcessName = "";

        /// <summary>
        /// Copied into the capp control used by NewProcess and BatchProcess; SetBomView does not
        /// change these, since it sets the tree's own BOM values.
        /// </summary>
        public string BomClassName = "Part";
        public string BomTableName = "T_Part";
        //--------------------------------------------------------
        public FcxEapTreeCtrl()
        {
            InitializeComponent();
        }
        //--------------------------------------------------------
        private void FcxEapTreeCtrl_Load(object sender, EventArgs e)
        {
            // Assigned on Load rather than in the constructor, so this class has not yet set the
            // tree's back-reference while the control is only constructed.
            fcxProductTreeCtrl1.EapTreeCtrl = this;
        }
        //--------------------------------------------------------
        public int ShowExcelReport(string reportFileName)
        {
            return 0;
        }
        //--------------------------------------------------------
        public int ShowCxpReport(string reportFileName)
        {
            return 0;
        }
        //--------------------------------------------------------
        public TabPage GetReportTabPage(string reportFileName, ref int index)
        {
            TabPage tabPage = null;
            int i = 0;
            try
            {
                // Matches tab Names case-insensitively against the report file name; with no match
                // it returns null and leaves index as the caller passed it.
                foreach (TabPage tp in tabControl1.Controls)
                {
                    if (string.Compare(tp.Name, reportFileName, true) == 0)
                    {
                        tabPage = tp;
                        index = i;
                        break;
                    }
                    i++;
                }
            }
            catch { }
            return tabPage;
        }
        //--------------------------------------------------------
        public TabPage GetCxpReportTabPage(string reportFileName, ref int index)
        {
            return null;
        }
        //--------------------------------------------------------
        public TabPage NewExcelReportTabPage(string reportFileName)
        {
            return null;
        }
        //--------------------------------------------------------
        public TabPage NewCxpReportTabPage(string reportFileName)
        {
            return null;
        }
        //--------------------------------------------------------
        public int CloseProcess()
        {
            try
            {
                // With no tab selected SelectedIndex is -1, the indexer throws, and the catch
                // turns that into a 0 result.
                int index = tabControl1.SelectedIndex;
                Control tabPage = tabControl1.Controls[index];
                tabControl1.Controls.RemoveAt(index);
                // Disposing the page also disposes the capp control it hosts.
                tabPage.Dispose();
                return 1;
            }
            catch { }
            return 0;
        }
        //--------------------------------------------------------
        public void SetProductTreeDisplay(int view)
        {
            // Only view 1 shows the tree panel; any other value, 0 included, collapses it so the
            // tabs fill the control.
            if (view == 1) splitContainer2.Panel1Collapsed = false;
            else splitContainer2.Panel1Collapsed = true;
        }
        //--------------------------------------------------------
        public void ReLoadProductTree()
        {
            // Unlike LoadProductTree, this does not copy PlmDatabase into the tree first and does
            // not catch exceptions.
            fcxProductTreeCtrl1.ReLoadProductTree();
        }
        //--------------------------------------------------------
        public void SetBomView(string className, string tabName, string bomid)
        {
            // Only the tree's BOM settings change; this control's BomClassName and BomTableName,
            // which new capp controls receive, stay as they were.
            fcxProductTreeCtrl1.BomClassName = className;
            fcxProductTreeCtrl1.BomTableName = tabName;
            fcxProductTreeCtrl1.BomView = bomid;
        }
        //--------------------------------------------------------
        public int LoadProductTree()
        {
            try
            {
                // The handle is pushed into the tree just before loading, so a later change to
                // PlmDatabase reaches the tree only on the next LoadProductTree.
                fcxProductTreeCtrl1.PlmDatabase = PlmDatabase;
                fcxProductTreeCtrl1.LoadProductTree();
                return 1;
            }
            catch { }
            return 0;
        }
        //--------------------------------------------------------
        public TabPage GetProcessTabPage(string objID, ref int index)
        {
            TabPage tabPage = null;
            int i = 0;
            try
            {
                // Same lookup as GetReportTabPage: a case-insensitive Name match, with null and an
                // untouched index when nothing matches.
                foreach (TabPage tp in tabControl1.Controls)
                {
                    if (string.Compare(tp.Name, objID, true) == 0)
                    {
                        tabPage = tp;
                        index = i;
                        break;
                    }
                    i++;
                }
            }
            catch { }
            return tabPage;
        }
        //--------------------------------------------------------
        public TabPage GetTabPage(string processID, string processName, ref int index)
        {
            TabPage tabPage = null;
            int i = 0;
            try
            {
                foreach (TabPage tp in tabControl1.Controls)
                {
                    // The ID decides which property is compared: a real processID is matched
                    // against the tab Name, while "-1" matches processName against the caption
                    // instead. For example ("-1", "Cut", ref i) finds a tab captioned "CUT", and
                    // ("345", "", ref i) finds the tab named "345"; index is set only on a match.
                    if (processID != "-1")
                    {
                        if (string.Compare(tp.Name, processID, true) == 0)
                        {
                            tabPage = tp;
                            index = i;
                            break;
                        }
                    }
                    else
                    {
                        if (string.Compare(tp.Text, processName, true) == 0)
                        {
                            tabPage = tp;
                            index = i;
                            break;
                        }
                    }
                    i++;
                }
            }
            catch { }
            return tabPage;
        }
        //--------------------------------------------------------
        public int NewProcess(int parentObjID, string parentClassName, string code, out string procName, out string reguName)
        {
            // Both out values start empty so they are defined on every return, the catch path
            // included.
            procName = "";
            reguName = "";
            TabPage tabPage = null;
            try
            {
                // The capp control is built before any tab lookup because the process name needed
                // for that lookup comes only from its NewProcess call.
                PMCappControl.PmxCappCtrl cappCtrl = new PMCappControl.PmxCappCtrl();
                cappCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
                cappCtrl.Enabled = true;
                cappCtrl.Location = new System.Drawing.Point(0, 0);
                cappCtrl.Name = "pmxCappCtrl1";
                cappCtrl.Size = new System.Drawing.Size(652, 439);
                cappCtrl.TabIndex = 1;

                // Each capp control is pointed at ReguMng.XML in the application base directory
                // before any of its operation calls, here and in the methods below.
                cappCtrl.ConfigFullFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReguMng.XML");
                cappCtrl.BomClassName = BomClassName;
                cappCtrl.BomTableName = BomTableName;
                // A 0 result means no process was created, so the unused control is disposed and
                // no tab is touched; otherwise procName and reguName come back filled.
                if (cappCtrl.NewProcess(parentObjID, parentClassName, code, ref procName, ref reguName) == 0)
                {
                    cappCtrl.Dispose();
                    return 0;
                }

                int index = 0;
                // The new process has no object ID yet, so "-1" forces a lookup by caption against
                // procName; a tab with that caption means the process is already open.
                tabPage = GetTabPage("-1", procName, ref index);
                if (tabPage == null)
                {
                    int tcnt = tabControl1.Controls.Count;
                    int maxIndex = tcnt;
                    // The new tab's TabIndex is the last tab's TabIndex plus one, e.g. three tabs
                    // with the last at 2 give 3.
                    if (tcnt > 0) maxIndex = tabControl1.Controls[tcnt - 1].TabIndex + 1;
                    tabPage = new TabPage();
                    tabPage.Controls.Add(cappCtrl);
                    this.tabControl1.Controls.Add(tabPage);
                    tabPage.Location = new System.Drawing.Point(4, 22);
                    // Name and caption both start as procName; SaveProcess later renames the tab
                    // to the saved object ID so that ID lookups find it.
                    tabPage.Name = procName;
                    tabPage.Padding = new System.Windows.Forms.Padding(3);
                    tabPage.Size = new System.Drawing.Size(493, 410);
                    tabPage.TabIndex = maxIndex;
                    tabPage.Text = procName;
                    tabPage.UseVisualStyleBackColor = true;
                    tabControl1.SelectedTab = tabPage;
                    return 1;
                }
                else
                {
                    // The freshly built control is discarded, and the already open tab is brought
                    // to the front instead.
                    cappCtrl.Dispose();
                    tabControl1.SelectedIndex = index;
                    return 2; // 對應節點已經開啟 CAPP 檔
                }
            }
            catch { }
            return 0;
        }
        //--------------------------------------------------------
        public int SaveProcess(string processID, string processName, int endEdit)
        {
            int i = 0;
            TabPage tabPage = null;
            try
            {
                // A processID of "-1" finds an unsaved tab by its caption, and any other value
                // finds a tab by its Name.
                tabPage = GetTabPage(processID, processName, ref i);
                if (tabPage == null) return 0;

                // Only a control whose exact runtime type is PmxCappCtrl matches, not a subclass,
                // and the first match is used; a tab holding no such control still ends with a 1
                // result.
                foreach (System.Windows.Forms.Control cap in tabPage.Controls)
                {
                    if (cap.GetType().Equals(typeof(PMCappControl.PmxCappCtrl)))
                    {
                        PMCappControl.PmxCappCtrl pmxCappCtrl = cap as PMCappControl.PmxCappCtrl;
                        pmxCappCtrl.ConfigFullFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReguMng.XML");
                        // On a failed save the tab keeps its old name and caption, the public
                        // Process fields are not updated and 0 is returned.
                        if (pmxCappCtrl.SaveProcess(endEdit) != 1) return 0;
                        ProcessObjID = pmxCappCtrl.ProcessObjID;
                        ProcessLinkObjID = pmxCappCtrl.ProcessLinkObjID;
                        ProcessName = pmxCappCtrl.ProcessName;
                        // Renaming the tab to the saved object ID, for example 345 becoming "345",
                        // lets later calls with processID "345" find it by Name instead of by
                        // caption.
                        tabPage.Name = ProcessObjID.ToString();
                        tabPage.Text = pmxCappCtrl.ProcessName;
                        break;
                    }
                }
                return 1;
            }
            catch { }
            return 0;
        }
        //--------------------------------------------------------
        public int OpenProcessP(int parentObjID, string parentClassName, string processID, string processLinkID, string processName, string reguName, int readOnly)
        {
            int i = 0;
            TabPage tabPage = null;
            PMCappControl.PmxCappCtrl cappCtrl = null;
            int existTabPage = 0;
            try
            {
                // On a miss a new page and capp control are built, but the page is not added to
                // the tab control yet, so a failed open can simply dispose it.
                tabPage = GetTabPage(processID, processName, ref i);
                if (tabPage == null)
                {
                    int tcnt = tabControl1.Controls.Count;
                    i = tcnt;
                    // Same TabIndex rule as in NewProcess.
                    if (tcnt > 0) i = tabControl1.Controls[tcnt - 1].TabIndex + 1;
                    tabPage = new TabPage();
                    cappCtrl = new PMCappControl.PmxCappCtrl();
                    cappCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
                    cappCtrl.Enabled = true;
                    cappCtrl.Location = new System.Drawing.Point(0, 0);
                    cappCtrl.Name = "pmxCappCtrl1";
                    cappCtrl.Size = new System.Drawing.Size(652, 439);
                    cappCtrl.TabIndex = 1;
                    tabPage.Controls.Add(cappCtrl);
                    tabPage.Location = new System.Drawing.Point(4, 22);
                    tabPage.Name = processID;
                    tabPage.Padding = new System.Windows.Forms.Padding(3);
                    tabPage.Size = new System.Drawing.Size(493, 410);
                    tabPage.TabIndex = i;
                    tabPage.Text = processName;
                    tabPage.UseVisualStyleBackColor = true;
                }
                else
                {
                    // An open tab is reused: its capp control reopens the process in place rather
                    // than a second tab being added.
                    existTabPage = 1;
                    foreach (System.Windows.Forms.Control cap in tabPage.Controls)
                    {
                        if (cap.GetType().Equals(typeof(PMCappControl.PmxCappCtrl)))
                        {
                            cappCtrl = cap as PMCappControl.PmxCappCtrl;
                            break;
                        }
                    }
                }
                // If an existing tab holds no PmxCappCtrl, cappCtrl stays null and the method
                // returns 1 without opening anything.
                if (cappCtrl != null)
                {
                    cappCtrl.ConfigFullFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReguMng.XML");
                    if (cappCtrl.OpenProcessP(parentObjID, parentClassName, processID, processLinkID, processName, reguName, readOnly) == 0)
                    {
                        // On failure only a page created by this call is disposed; a page that was
                        // already open stays in place.
                        if (existTabPage == 0) tabPage.Dispose();
                        return 0;
                    }
                    // A new page joins the tab control only after a successful open, and then the
                    // opened page is selected.
                    if (existTabPage == 0) tabControl1.Controls.Add(tabPage);
                    tabControl1.SelectedTab = tabPage;
                }
                return 1;
            }
            catch { }
            return 0;
        }
        //--------------------------------------------------------
        public int DeleteProcess(string processID, string processLinkID, string processName, string reguName, string reguType)
        {
            int i = 0;
            TabPage tabPage = null;
            try
            {
                tabPage = GetTabPage(processID, processName, ref i);
                if (tabPage != null)
                {
                    tabControl1.Controls.RemoveAt(i);
                    // For "-1", which was matched by caption, the tab is only closed and disposed,
                    // and the capp control's DeleteProcess is not called.
                    if (processID == "-1")
                    {
                        tabPage.Dispose();
                        return 1;
                    }
                    // The tab's own capp control deletes the process by ID; its return value is
                    // not read, and the page is disposed afterwards.
                    foreach (System.Windows.Forms.Control cap in tabPage.Controls)
                    {
                        if (cap.GetType().Equals(typeof(PMCappControl.PmxCappCtrl)))
                        {
                            (cap as PMCappControl.PmxCappCtrl).ConfigFullFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReguMng.XML");
                            (cap as PMCappControl.PmxCappCtrl).DeleteProcess(processID, processLinkID);
                            break;
                        }
                    }
                    tabPage.Dispose();
                }
                else
                {
                    // With no open tab, a "-1" request has nothing to act on and reports 1.
                    if (processID == "-1") return 1; 
                    //更新同時打開的程序表時
                    PMCappControl.PmxCappCtrl cappCtrl = new PMCappControl.PmxCappCtrl();
                    cappCtrl.ConfigFullFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReguMng.XML");
                    // A temporary capp control opens the process by ID with 0 as the last
                    // argument, then deletes it; a failed open returns 0 before any delete.
                    if (cappCtrl.OpenProcess(processID, processLinkID, processName, reguName, 0) == 0) return 0;
                    cappCtrl.DeleteProcess(processID, processLinkID);
                }
                return 1;
            }
            catch { }
            return 0;
        }
        //--------------------------------------------------------
        public int ReleaseProcess(string processID, string processLinkID, string processName, string reguName)
        {
            int i = 0;
            TabPage tabPage = null;
            try
            {
                tabPage = GetTabPage(processID, processName, ref i);
                if (tabPage != null)
                {
                    // Same flow as DeleteProcess: the open tab is removed, a "-1" tab is only
                    // disposed, and otherwise the hosted capp control releases the process by ID
                    // before the page is disposed.
                    tabControl1.Controls.RemoveAt(i);
                    if (processID == "-1")
                    {
                        tabPage.Dispose();
                        return 1;
                    }
                    foreach (System.Windows.Forms.Control cap in tabPage.Controls)
                    {
                        if (cap.GetType().Equals(typeof(PMCappControl.PmxCappCtrl)))
                        {
                            (cap as PMCappControl.PmxCappCtrl).ConfigFullFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReguMng.XML");
                            (cap as PMCappControl.PmxCappCtrl).ReleaseProcess(processID);
                            break;
                        }
                    }
                    tabPage.Dispose();
                }
                else
                {
                    if (processID == "-1") return 1; 
                    //更新同時打開的程序表時
                    PMCappControl.PmxCappCtrl cappCtrl = new PMCappControl.PmxCappCtrl();
                    cappCtrl.ConfigFullFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReguMng.XML");
                    // Without an open tab, a temporary capp control opens the process with 0 as
                    // the last argument and releases it only if the open succeeded.
                    if (cappCtrl.OpenProcess(processID, processLinkID, processName, reguName, 0) == 0) return 0;
                    cappCtrl.ReleaseProcess(processID);
                }
                return 1;
            }
            catch { }
            return 0;
        }

        //--------------------------------------------------------
        public int NewReleaseProcess(uint parentObjID, string parentClassName, string processID, string processLinkID, string processName, string reguName)
        {
            int i = 0;
            TabPage tabPage = null;
            // Carries the capp control's NewReleaseProcess result back to the caller; it stays 0
            // if an open tab holds no PmxCappCtrl.
            int rtn = 0;
            try
            {
                tabPage = GetTabPage(processID, processName, ref i);
                if (tabPage != null)
                {
                    tabControl1.Controls.RemoveAt(i);
                    if (processID == "-1") //開啟到空白發行表時
                    {
                        tabPage.Dispose();
                        return 1;
                    }
                    foreach (System.Windows.Forms.Control cap in tabPage.Controls)
                    {
                        if (cap.GetType().Equals(typeof(PMCappControl.PmxCappCtrl)))
                        {
                            PMCappControl.PmxCappCtrl pmxCappCtrl = cap as PMCappControl.PmxCappCtrl;
                            pmxCappCtrl.ConfigFullFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReguMng.XML");
                            // A result other than 1 skips updating the public Process fields and
                            // the tab, and that result is still returned once the page is
                            // disposed.
                            rtn = pmxCappCtrl.NewReleaseProcess(parentObjID, parentClassName);
                            if (rtn != 1) break;
                            // On success the saved IDs and name are copied into the public fields,
                            // as after SaveProcess.
                            ProcessObjID = pmxCappCtrl.ProcessObjID;
                            ProcessLinkObjID = pmxCappCtrl.ProcessLinkObjID;
                            ProcessName = pmxCappCtrl.ProcessName;
                            tabPage.Name = ProcessObjID.ToString();
                            tabPage.Text = pmxCappCtrl.ProcessName;
                            break;
                        }
                    }
                    // The page was already removed above, so it is disposed whichever way the loop
                    // ended.
                    tabPage.Dispose();
                }
                else
                {
                    if (processID == "-1") return 1; //開啟到空白發行表時
                    //更新同時打開的程序表時
                    PMCappControl.PmxCappCtrl cappCtrl = new PMCappControl.PmxCappCtrl();
                    cappCtrl.ConfigFullFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReguMng.XML");
                    // The temporary control opens with 1 as the last argument, where Delete and
                    // Release pass 0; an open result of 0 ends here.
                    rtn = cappCtrl.OpenProcess(processID, processLinkID, processName, reguName, 1);
                    if (rtn == 0) return 0;
                    // On this path the public Process fields are not updated, and only the result
                    // code is returned.
                    rtn = cappCtrl.NewReleaseProcess(parentObjID, parentClassName);
                }
                return rtn;
            }
            catch { }
            return 0;
        }
        //--------------------------------------------------------
        public int BatchProcess(string objID, string className, int applicationScene, string dynamicCondition, out string batchName, int readOnly)
        {
            batchName = "";
            // Batch tabs are keyed by object ID and class name joined by a comma, so "12" and
            // "Part" give "12,Part"; the key always contains a comma and so never equals "-1",
            // which means GetTabPage always matches it against tab Names and the empty name is
            // never used.
            string sobjID = objID + "," + className;
            int i = 0;
            TabPage tabPage = null;
            PMCappControl.PmxCappCtrl cappCtrl = null;
            int existTabPage = 0;
            try
            {
                tabPage = GetTabPage(sobjID, "", ref i);
                if (tabPage == null)
                {
                    int tcnt = tabControl1.Controls.Count;
                    i = tcnt;
                    if (tcnt > 0) i = tabControl1.Controls[tcnt - 1].TabIndex + 1;
                    tabPage = new TabPage();
                    cappCtrl = new PMCappControl.PmxCappCtrl();
                    cappCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
                    cappCtrl.Enabled = true;
                    cappCtrl.Location = new System.Drawing.Point(0, 0);
                    cappCtrl.Name = "pmxCappCtrl1";
                    cappCtrl.Size = new System.Drawing.Size(652, 439);
                    cappCtrl.TabIndex = 1;
                    tabPage.Controls.Add(cappCtrl);
                    tabPage.Location = new System.Drawing.Point(4, 22);
                    tabPage.Name = sobjID;
                    tabPage.Padding = new System.Windows.Forms.Padding(3);
                    tabPage.Size = new System.Drawing.Size(493, 410);
                    tabPage.TabIndex = i;
                    tabPage.UseVisualStyleBackColor = true;
                }
                else
                {
                    existTabPage = 1;
                    foreach (System.Windows.Forms.Control cap in tabPage.Controls)
                    {
                        if (cap.GetType().Equals(typeof(PMCappControl.PmxCappCtrl)))
                        {
                            cappCtrl = cap as PMCappControl.PmxCappCtrl;
                            break;
                        }
                    }
                }
                if (cappCtrl != null)
                {
                    // Unlike OpenProcessP, the BOM class and table names are handed to the control
                    // before every batch call, a reused tab included.
                    cappCtrl.BomClassName = BomClassName;
                    cappCtrl.BomTableName = BomTableName;
                    cappCtrl.ConfigFullFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReguMng.XML");
                    // A 0 result disposes only a page made by this call, as in OpenProcessP.
                    if (cappCtrl.BatchProcess(objID, className, applicationScene, dynamicCondition, ref batchName, readOnly) == 0)
                    {
                        if (existTabPage == 0) tabPage.Dispose();
                        return 0;
                    }
                    // batchName is filled by the capp control, so even a reused tab's caption is
                    // refreshed on each successful call.
                    tabPage.Text = batchName;
                    // A new page is added only after success, and then it is selected.
                    if (existTabPage == 0) tabControl1.Controls.Add(tabPage);
                    tabControl1.SelectedTab = tabPage;
                }
                return 1;
            }
            catch { }
            return 0;
        }
    }
}
