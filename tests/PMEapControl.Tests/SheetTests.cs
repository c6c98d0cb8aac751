/*
 * Drives plan creation, viewing, editing, saving, deletion, release, change, batch lists and
 * export through a Panel harness and checks the results in the UI and in the database. Each test
 * builds a Panel, reaches part A100 under product P10 in the tree, then either clicks context-menu
 * items or calls the control's methods directly. It then checks the tabs, the tree nodes and rows
 * read back with EapDb.Query. Plan reads single columns of T_Process, so holder and state changes
 * are asserted in the database rather than only in the UI. Every Panel is disposed by its using
 * block.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Interop.EAPLib;
using Xunit;

namespace PMEapControl.Tests
{
    public class SheetTests
    {
        /// <summary>
        /// Returns the named column of the T_Process row whose OBJ_ID is id, as a string.
        /// SingleOrDefault gives null when no row matches, and Convert.ToString turns null or
        /// DBNull into an empty string, so deleted plans and cleared holders both read as "". More
        /// than one matching row would throw.
        /// </summary>
        private static string Plan(string id, string column)
        {
            return Convert.ToString(EapDb.Query("select * from T_Process where OBJ_ID=@p0", id).Select(r => r[column]).SingleOrDefault());
        }

        /// <summary>
        /// Opens the tree down to part A100 (category 机床, product P10). The tree tests show its
        /// first child is the sub-part A102, followed by plans 1000, 1001 and 1002 at indexes 1 to
        /// 3, and the sheet tests rely on those indexes.
        /// </summary>
        private static UltraTreeNode Part(Panel p)
        {
            return p.Open("机床", "【P10】【车床】", "【A100】【主轴】【1】");
        }

        [Fact]
        public void NewPlan_OpensATabAndAnUnsavedNode_TwiceSelectsIt()
        {
            using (Panel p = new Panel())
            {
                UltraTreeNode part = Part(p);
                string name, regu;
                // Opening plans for parts 101 and 102 and closing tab 0 leaves one tab that
                // belongs to another part. A new plan for A100 therefore opens as the second tab.
                p.Eap.NewProcess(101, "Part", "A101", out name, out regu);
                p.Eap.NewProcess(102, "Part", "A102", out name, out regu);
                p.Tabs.SelectedIndex = 0;
                p.Eap.CloseProcess();
                p.Click(part, "MenuItemNewProcess");
                Assert.Equal("A100-机械加工工艺过程卡", p.Tabs.SelectedTab.Text);
                // The four existing children take indexes 0 to 3, so the unsaved node is appended
                // at 4. Its ProcessID of -1 marks it as not yet stored, and PartID carries the
                // part's id 100.
                UltraTreeNode node = part.Nodes[4];
                Assert.Equal("A100-机械加工工艺过程卡", node.Text);
                Assert.Equal("-1", ((FcxProductTag)node.Tag).ProcessID);
                Assert.Equal("100", ((FcxProductTag)node.Tag).PartID);

                // Moving the selection away first shows that a second click selects the existing
                // unsaved tab at index 1. It opens no third tab and adds no sixth node, and
                // calling NewProcess directly for the same part then returns 2.
                p.Tabs.SelectedIndex = 0;
                p.Click(part, "MenuItemNewProcess");
                Assert.Equal(2, p.Tabs.TabCount);
                Assert.Equal(1, p.Tabs.SelectedIndex);
                Assert.Equal(5, part.Nodes.Count);
                Assert.Equal(2, p.Eap.NewProcess(100, "Part", "A100", out name, out regu));
            }
        }

        [Fact]
        public void NewPlan_WithoutRegulations_LeavesTheTabs()
        {
            using (Panel p = new Panel())
            {
                // With the regulations file moved away, NewProcess is expected to return 0 and
                // open no tab. The finally block moves the file back even when an assertion
                // throws, so the other tests, which create plans, still find it.
                string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReguMng.XML");
                File.Move(config, config + ".away");
                try
                {
                    string name, regu;
                    Assert.Equal(0, p.Eap.NewProcess(100, "Part", "A100", out name, out regu));
                    Assert.Equal(0, p.Tabs.TabCount);
                }
                finally
                {
                    File.Move(config + ".away", config);
                }
            }
        }

        [Fact]
        public void ViewAndEdit_OpenOneTabPerPlan_AndEditHoldsIt()
        {
            using (Panel p = new Panel())
            {
                UltraTreeNode part = Part(p);
                // Viewing opens a tab named by the plan id and leaves EditUser empty.
                p.Click(part.Nodes[1], "MenuItemViewProcess");
                Assert.Equal("1000", p.Tabs.SelectedTab.Name);
                Assert.Equal("", Plan("1000", "EditUser"));
                p.Click(part.Nodes[3], "MenuItemViewProcess");
                // Editing plan 1000 while plan 1002's tab is selected reuses 1000's tab, so the
                // count stays at 2. The current user is written as holder in the EditUser column.
                p.Click(part.Nodes[1], "MenuItemEditProcess");
                Assert.Equal(2, p.Tabs.TabCount);
                Assert.Equal("1000", p.Tabs.SelectedTab.Name);
                Assert.Equal(CardModal.TdxProcessData.CurrentUser, Plan("1000", "EditUser"));
            }
        }

        [Fact]
        public void SaveProcess_StoresTheNewPlan_AndRefreshShowsIt()
        {
            using (Panel p = new Panel())
            {
                UltraTreeNode part = Part(p);
                p.Click(part, "MenuItemNewProcess");
                // A mode-0 save of id -1 stores the unsaved plan. The control then exposes the new
                // OBJ_ID, renames the tab to it, and writes a T_PartProcess link whose roleA_id is
                // part 100.
                Assert.Equal(1, p.Eap.SaveProcess("-1", "A100-机械加工工艺过程卡", 0));
                string id = p.Eap.ProcessObjID.ToString();
                Assert.Equal(id, p.Tabs.SelectedTab.Name);
                Assert.Equal("A100-机械加工工艺过程卡", p.Eap.ProcessName);
                Assert.Equal("100", Convert.ToString(EapDb.Query("select roleA_id from T_PartProcess where OBJ_ID=@p0", p.Eap.ProcessLinkObjID)[0]["roleA_id"]));
                // After a refresh the node caption carries the holder in parentheses, because the
                // saved plan is still held by the current user.
                p.Click(part, "MenuItemRefresh2");
                Assert.Equal("A100-机械加工工艺过程卡(" + CardModal.TdxProcessData.CurrentUser + ")", part.Nodes[4].Text);

                // A mode-1 save clears EditUser. A following mode-0 save of the same plan is
                // expected to return 0 now that it is no longer held.
                Assert.Equal(1, p.Eap.SaveProcess(id, "", 1));
                Assert.Equal("", Plan(id, "EditUser"));
                Assert.Equal(0, p.Eap.SaveProcess(id, "", 0));
            }
        }

        [Fact]
        public void Tabs_AreFoundByIdOrCaption_AndCloseRemovesTheSelected()
        {
            using (Panel p = new Panel())
            {
                UltraTreeNode part = Part(p);
                p.Click(part.Nodes[1], "MenuItemViewProcess");
                p.Click(part.Nodes[3], "MenuItemViewProcess");
                // index is written by each lookup with the position of the tab it finds: plan 1000
                // sits at 0 and plan 1002 at 1. A caption match is expected only with id -1, so id
                // 1001, which is not open, finds nothing even though a tab shows 主轴机加.
                int index = -1;
                Assert.NotNull(p.Eap.GetProcessTabPage("1002", ref index));
                Assert.Equal(1, index);
                Assert.NotNull(p.Eap.GetReportTabPage("1000", ref index));
                Assert.Equal(0, index);
                Assert.NotNull(p.Eap.GetTabPage("-1", "主轴装配", ref index));
                Assert.Equal(1, index);
                Assert.Null(p.Eap.GetTabPage("1001", "主轴机加", ref index));
                // CloseProcess removes the selected tab only, leaving 1002, and viewing 1001
                // afterwards opens and selects a new tab.
                p.Tabs.SelectedIndex = 0;
                Assert.Equal(1, p.Eap.CloseProcess());
                Assert.Equal("1002", p.Tabs.TabPages.Cast<TabPage>().Single().Name);
                p.Click(part.Nodes[2], "MenuItemViewProcess");
                Assert.Equal("1001", p.Tabs.SelectedTab.Name);
            }
        }

        [Fact]
        public void Delete_RemovesThePlanAndItsLink_WithTheTabOpenOrNot()
        {
            using (Panel p = new Panel())
            {
                UltraTreeNode part = Part(p);
                // The first delete removes plan 1000 and also closes its open tab. The node list
                // then shifts, so the second delete at index 1 hits plan 1001, which has no tab.
                p.Click(part.Nodes[1], "MenuItemViewProcess");
                p.Click(part.Nodes[1], "MenuItemDeleteProcess");
                Assert.Equal(0, p.Tabs.TabCount);
                p.Click(part.Nodes[1], "MenuItemDeleteProcess");
                Assert.Equal(new[] { "【A102】【轴承】【2】", "主轴装配" }, Panel.Texts(part.Nodes));
                // Both plan rows are gone, so Plan returns "" for each, and exactly one
                // T_PartProcess row remains in the table.
                Assert.Equal("", Plan("1000", "name") + Plan("1001", "name"));
                Assert.Single(EapDb.Query("select * from T_PartProcess"));
            }
        }

        [Fact]
        public void Release_SetsStateTwoAndClearsTheHolder_WithTheTabOpenOrNot()
        {
            using (Panel p = new Panel())
            {
                UltraTreeNode part = Part(p);
                // Releasing plan 1000 while it is open for editing closes its tab, sets ObjState
                // to 2 and clears the holder. Plan 1001 is then released with no tab open.
                p.Click(part.Nodes[1], "MenuItemEditProcess");
                Assert.Equal(1, p.Eap.ReleaseProcess("1000", "1", "主轴机加", "机械加工工艺过程卡"));
                Assert.Equal(0, p.Tabs.TabCount);
                Assert.Equal("2", Plan("1000", "ObjState"));
                Assert.Equal("", Plan("1000", "EditUser"));
                Assert.Equal(1, p.Eap.ReleaseProcess("1001", "2", "主轴热处理", "机械加工工艺过程卡"));
                Assert.Equal("2", Plan("1001", "ObjState"));
            }
        }

        [Fact]
        public void Change_MakesAnEditablePlanFromAReleasedOne_WithTheTabOpenOrNot()
        {
            using (Panel p = new Panel())
            {
                // A change is run on released plan 1002 twice, first with no tab and then with its
                // tab open. Each run is expected to add a plan row with the same name in state 1,
                // held by the current user, and ProcessObjID refers to the newest one.
                Assert.Equal(1, p.Eap.NewReleaseProcess(100, "Part", "1002", "3", "主轴装配", "装配工艺过程卡"));
                p.Click(Part(p).Nodes[3], "MenuItemViewProcess");
                Assert.Equal(1, p.Eap.NewReleaseProcess(101, "Part", "1002", "3", "主轴装配", "装配工艺过程卡"));
                string id = p.Eap.ProcessObjID.ToString();
                Assert.Equal("主轴装配", Plan(id, "name"));
                Assert.Equal("1", Plan(id, "ObjState"));
                Assert.Equal(CardModal.TdxProcessData.CurrentUser, Plan(id, "EditUser"));
                // The two changes leave two state-1 rows named 主轴装配 and one link for part 101.
                // Plan 1000, which has not been released, returns 0.
                Assert.Equal(2, EapDb.Query("select * from T_Process where name=@p0 and ObjState='1'", "主轴装配").Count);
                Assert.Single(EapDb.Query("select * from T_PartProcess where roleA_id=101"));
                Assert.Equal(0, p.Eap.NewReleaseProcess(100, "Part", "1000", "1", "主轴机加", "机械加工工艺过程卡"));
            }
        }

        [Fact]
        public void Batch_ShowsThePlansThatACategoryProductOrPartReaches()
        {
            using (Panel p = new Panel())
            {
                // rows counts the ListView items on the tab keyed "id,type". The visible caption
                // is type(id) instead.
                Func<string, int> rows = key => p.Sheet(p.Tabs.TabPages[key]).Controls.OfType<ListView>().Single().Items.Count;
                p.Click(p.Tree.Nodes[0], "MenuItemBatchEditProcess");
                Assert.Equal("ProductClassification(1)", p.Tabs.SelectedTab.Text);
                Assert.Equal(3, rows("1,ProductClassification"));
                UltraTreeNode product = p.Open("机床", "【P10】【车床】");
                p.Click(product, "MenuItemBatchViewProcess");
                Assert.Equal(3, rows("10,Product"));
                // Closing the category tab before opening the part batch is what keeps the count
                // at 2. Part 101 reaches no plans, so its list is empty.
                p.Tabs.SelectedIndex = 0;
                p.Eap.CloseProcess();
                p.Click(product.Nodes[1], "MenuItemBatchViewProcess4");
                Assert.Equal("Part(101)", p.Tabs.SelectedTab.Text);
                Assert.Equal(0, rows("101,Part"));
                Assert.Equal(2, p.Tabs.TabCount);
                // An empty id is expected to open nothing and return 0.
                Assert.Equal(0, p.Eap.BatchProcess("", "Part", 3, "", out string name, 0));
            }
        }

        [Fact]
        public void Export_WritesTheCxpAndExcelFiles()
        {
            using (Panel p = new Panel())
            {
                // Both export items write to these fixed paths. Deleting the files first makes the
                // Contains checks prove that this run wrote them. The Excel output is read as
                // text, with the plan id and name separated by a tab.
                string xml = Path.GetFullPath("D:\\A\\TestCapp.xml"), xls = Path.GetFullPath("D:\\A\\TestCapp.xls");
                File.Delete(xml);
                File.Delete(xls);
                UltraTreeNode plan = Part(p).Nodes[1];
                p.Click(plan, "MenuExportCxp");
                p.Click(plan, "MenuExportExcel");
                Assert.Contains("Name=\"主轴机加\"", File.ReadAllText(xml));
                Assert.Contains("1000\t主轴机加", File.ReadAllText(xls));
            }
        }
    }
}
