/*
 * Builds a test fixture. Each Panel points EAP_DB at a new temp file and fills the tables with
 * fixed rows through EapDb.Execute. It then shows a form holding FcxEapTreeCtrl on a database from
 * CxPlmSessionMgr and loads the product tree, so the data must be in place before LoadProductTree
 * runs. Private controls are reached by reflection through Get, so the tests depend on those field
 * names. Open, Click and RightClick drive the tree by selecting and expanding nodes, which raises
 * the same tree events that user actions raise. Test parallelization is turned off for the
 * assembly because the database path lives in a process-wide environment variable.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Interop.EAPLib;
using PMEapControl;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PMEapControl.Tests
{
    /// <summary>
    /// A window hosting FcxEapTreeCtrl on a new database holding categories, products, parts (one a
    /// reference), documents with iterations, and plans editable, held by another user and released.
    /// </summary>
    public class Panel : IDisposable
    {
        public readonly Form Form = new Form();
        public readonly FcxEapTreeCtrl Eap = new FcxEapTreeCtrl();
        public readonly FcxProductTreeCtrl Product;
        public readonly UltraTree Tree;
        public readonly TabControl Tabs;

        public static void Row(string table, params object[] values)
        {
            EapDb.Execute("insert into " + table + " values(" + String.Join(",", values.Select((v, i) => "@p" + i)) + ")", values);
        }

        public Panel()
        {
            // This must come first because every EapDb call opens the file named by EAP_DB. Each
            // Panel therefore starts on an empty file, and the tables are created on the first Row
            // call.
            Environment.SetEnvironmentVariable("EAP_DB", Path.GetTempFileName());
            Row("T_ProductClassification", 1, "ProductClassification", "机床", "C01");
            Row("T_ProductClassification", 2, "ProductClassification", "数控机床", "C02");
            Row("T_ProductClassification", 3, "ProductClassification", "泵", "C03");
            // Category 2 sits under category 1; categories 1 and 3 hang from id 0, which matches
            // no category.
            Row("T_ProductClassHierarchy", 1, 0, 1, "ProductClassification");
            Row("T_ProductClassHierarchy", 2, 1, 2, "ProductClassification");
            Row("T_ProductClassHierarchy", 3, 0, 3, "ProductClassification");
            Row("T_Product", 10, "Product", "车床", "P10", "000000000002000000003289");
            Row("T_Product", 12, "Product", "水泵", "P12", "");
            Row("T_PrdClassPrdBase", 1, 1, 10, "Product");
            // Product 12 is linked from id 0, so it belongs to no category.
            Row("T_PrdClassPrdBase", 2, 0, 12, "Product");
            Row("T_Part", 100, "Part", "主轴", "A100", "");
            Row("T_Part", 101, "Part", "床身", "A101", "000000000003000000003289");
            Row("T_Part", 102, "Part", "轴承", "A102", "");
            Row("T_ProductPartLink", 1, 10, 100, "Part", 1, "0");
            Row("T_ProductPartLink", 2, 10, 101, "Part", 1, "-1");
            // Part 102 is used under both part 100 (quantity 2) and part 101 (quantity 3).
            Row("T_PartPartLink", 1, 100, 102, "Part", 2, "0");
            Row("T_PartPartLink", 2, 101, 102, "Part", 3, "0");
            // Under PmxCappCtrl.OpenProcess, plan 1000 (ObjState 1, no holder) opens for editing.
            // Plan 1001 (held by "other") opens read-only unless the current user has that name.
            // Plan 1002 (ObjState 2) opens read-only and is the one NewReleaseProcess accepts.
            Row("T_Process", 1000, "Process", "主轴机加", "机械加工工艺过程卡", "1", "1", "", "");
            Row("T_Process", 1001, "Process", "主轴热处理", "机械加工工艺过程卡", "1", "1", "other", "");
            Row("T_Process", 1002, "Process", "主轴装配", "装配工艺过程卡", "2", "2", "", "");
            // OrderNo 1 to 3 sets the order in which BatchProcess lists the plans; a plan saved
            // next for part 100 gets OrderNo 3+1 = 4.
            Row("T_PartProcess", 1, 100, "Part", 1000, "Process", 1);
            Row("T_PartProcess", 2, 100, "Part", 1001, "Process", 2);
            Row("T_PartProcess", 3, 100, "Part", 1002, "Process", 3);
            Row("T_document", 500, "Document", "xlsx", "工艺清单", "");
            Row("T_document", 501, "Document", "pdf", "说明书", "");
            Row("T_document", 502, "Document", "cxp", "总图", "");
            // Product 10 links documents 502, 500 and 501, in that order of link id.
            Row("T_ProductDocument", 1, 10, "Product", 502, "Document");
            Row("T_ProductDocument", 2, 10, "Product", 500, "Document");
            Row("T_ProductDocument", 3, 10, "Product", 501, "Document");
            // Document 500 reaches iterations 700 and 701 through revision 600; 700 has
            // CURRENT_ITERATION -1 and ITERATION_NO 2, 701 has 0 and 1.
            Row("TI_DocumentMascmp1001", 1, 500, 600, "-1");
            Row("TI_DocumentRevcmp3212", 1, 600, 700, "-1");
            Row("TI_DocumentRevcmp3212", 2, 600, 701, "0");
            Row("TI_DocumentItr1001", 700, "xlsx", "工艺清单", "2");
            Row("TI_DocumentItr1001", 701, "xlsx", "工艺清单", "1");

            Product = Get<FcxProductTreeCtrl>(Eap, "fcxProductTreeCtrl1");
            Tree = Get<UltraTree>(Product, "ultraTree1");
            Tabs = Get<TabControl>(Eap, "tabControl1");
            Eap.Dock = DockStyle.Fill;
            Form.Size = new System.Drawing.Size(900, 600);
            Form.Controls.Add(Eap);
            Form.Show();
            // create_database opens the file once and returns a cursor whose every query uses a
            // connection of its own.
            Eap.PlmDatabase = new CxPlmSessionMgr().create_database();
            Eap.LoadProductTree();
        }

        public static T Get<T>(object owner, string field)
        {
            // A field name that does not exist makes GetField return null, so this throws
            // NullReferenceException; a field of another type throws InvalidCastException.
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static string[] Texts(TreeNodesCollection nodes)
        {
            return nodes.Cast<UltraTreeNode>().Select(n => n.Text).ToArray();
        }

        /// <summary>
        /// Expands each node on the path of texts, from the roots, and returns the last.
        /// </summary>
        public UltraTreeNode Open(params string[] path)
        {
            TreeNodesCollection nodes = Tree.Nodes;
            UltraTreeNode node = null;
            foreach (string text in path)
            {
                // First throws InvalidOperationException when no node at this level has the text;
                // among duplicate texts it takes the first.
                node = nodes.Cast<UltraTreeNode>().First(n => n.Text == text);
                // Expanding raises the tree's AfterExpand before the next step searches this
                // node's children.
                node.Expanded = true;
                nodes = node.Nodes;
            }
            // An empty path returns null.
            return node;
        }

        /// <summary>
        /// Activates the node as a click does, then clicks the menu item.
        /// </summary>
        public void Click(UltraTreeNode node, string menuItem)
        {
            // Selecting raises AfterActivate through the tree's OnAfterSelect, so the panel sees
            // the node as active before the item runs; menuItem names a private field, not the
            // item's text.
            node.Selected = true;
            Get<ToolStripMenuItem>(Product, menuItem).PerformClick();
        }

        public void RightClick(UltraTreeNode node)
        {
            node.Selected = true;
            // OnMouseUp is protected, so it is reached by reflection; the virtual call raises a
            // right-button release at (5, 5) on the tree.
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Tree, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
        }

        public PMCappControl.PmxCappCtrl Sheet(TabPage page)
        {
            // Single throws unless the page holds exactly one PmxCappCtrl among its direct child
            // controls.
            return page.Controls.OfType<PMCappControl.PmxCappCtrl>().Single();
        }

        public void Dispose()
        {
            // Disposing the form disposes the panel inside it; the database file stays on disk.
            Form.Dispose();
        }
    }
}
