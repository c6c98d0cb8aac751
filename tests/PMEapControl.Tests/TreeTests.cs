/*
 * Exercises the product tree. It checks loading categories and products at the root, loading
 * children when a node is expanded, colours by reference and state, and right-click menus chosen
 * by node type and enabled by plan state and holder. It also covers the BOM table switch, refresh,
 * pane display and document download. Tests open nodes by the captions along their path and
 * compare Panel.Texts of the children with the expected order. Some tests add rows with Panel.Row
 * or EapDb.Execute before expanding or refreshing, so those rows must be read at that point.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using Interop.EAPLib;
using Xunit;

namespace PMEapControl.Tests
{
    public class TreeTests
    {
        [Fact]
        public void LoadProductTree_ShowsCategoriesThenProducts_AndReloadDoesNotDouble()
        {
            using (Panel p = new Panel())
            {
                Assert.Equal(new[] { "机床", "泵", "【P12】【水泵】" }, Panel.Texts(p.Tree.Nodes));
                // The reload must replace the root nodes rather than append to them, so the count
                // stays at three.
                p.Eap.ReLoadProductTree();
                Assert.Equal(3, p.Tree.Nodes.Count);
            }
        }

        [Fact]
        public void SetBomView_PartQueriesUseTheGivenTable()
        {
            using (Panel p = new Panel())
            {
                // The second part table gives OBJ_ID 100 a different name and identity number.
                // After SetBomView the part caption shows B100 and 主轴2, while the trailing
                // bracketed number is unchanged.
                EapDb.Execute("create table T_Part2(OBJ_ID integer primary key, CLASS_ID text, name text, IdentityNo text, state text)");
                Panel.Row("T_Part2", 100, "Part", "主轴2", "B100", "");
                p.Eap.SetBomView("Part", "T_Part2", "2");
                Assert.Equal("【B100】【主轴2】【1】", p.Open("机床", "【P10】【车床】").Nodes[0].Text);
            }
        }

        [Fact]
        public void Expanding_LoadsChildrenInOrder_WithReferenceAndStateColours()
        {
            using (Panel p = new Panel())
            {
                UltraTreeNode category = p.Open("机床");
                // Under a category, subcategories come before products, and product P10 is
                // coloured magenta.
                Assert.Equal(new[] { "数控机床", "【P10】【车床】" }, Panel.Texts(category.Nodes));
                Assert.Equal(Color.Magenta, category.Nodes[1].Override.NodeAppearance.BackColor);

                UltraTreeNode product = p.Open("机床", "【P10】【车床】");
                // Under a product, parts come before documents. Part A101, whose Reference is "1"
                // in the next test, gets a grey background, a document gets blue text, and each
                // part's tag carries its product id 10.
                Assert.Equal(new[] { "【A100】【主轴】【1】", "【A101】【床身】【1】", "工艺清单", "总图" }, Panel.Texts(product.Nodes));
                Assert.Equal(Color.FromArgb(192, 192, 192), product.Nodes[1].Override.NodeAppearance.BackColor);
                Assert.Equal(Color.Blue, product.Nodes[2].Override.NodeAppearance.ForeColor);
                Assert.Equal("10", ((FcxProductTag)product.Nodes[0].Tag).ProdID);

                UltraTreeNode part = p.Open("机床", "【P10】【车床】", "【A100】【主轴】【1】");
                // Plans follow the sub-part. A plan held by another user shows that holder in
                // parentheses while ProcessName keeps the bare name, and ProcessLinkID holds the
                // link row id. A plan node gets no children when opened.
                Assert.Equal(new[] { "【A102】【轴承】【2】", "主轴机加", "主轴热处理(other)", "主轴装配" }, Panel.Texts(part.Nodes));
                FcxProductTag plan = (FcxProductTag)part.Nodes[2].Tag;
                Assert.Equal("主轴热处理", plan.ProcessName);
                Assert.Equal("2", plan.ProcessLinkID);
                Assert.Equal(0, part.Nodes[1].Nodes.Count);
            }
        }

        [Fact]
        public void ReferenceRule_NormalisesTheFlagAndPassesItDown()
        {
            using (Panel p = new Panel())
            {
                UltraTreeNode product = p.Open("机床", "【P10】【车床】");
                // The Reference flag comes out as "0" or "1". A part below the referenced part
                // A101 gets "1" as well.
                Assert.Equal("0", ((FcxProductTag)product.Nodes[0].Tag).Reference);
                Assert.Equal("1", ((FcxProductTag)product.Nodes[1].Tag).Reference);
                UltraTreeNode under = p.Open("机床", "【P10】【车床】", "【A101】【床身】【1】").Nodes[0];
                Assert.Equal("【A102】【轴承】【3】", under.Text);
                Assert.Equal("1", ((FcxProductTag)under.Tag).Reference);
            }
        }

        [Fact]
        public void ExpandingADocument_LoadsItsIterations()
        {
            using (Panel p = new Panel())
            {
                // Each iteration of a document is listed as the document caption followed by its
                // iteration number in parentheses.
                UltraTreeNode doc = p.Open("机床", "【P10】【车床】", "工艺清单");
                Assert.Equal(new[] { "工艺清单(1)", "工艺清单(2)" }, Panel.Texts(doc.Nodes));
            }
        }

        [Fact]
        public void LoadChildTreeNode_RefusesIdsThatAreNotIntegers()
        {
            using (Panel p = new Panel())
            {
                // Any id that does not parse as an integer returns 0 and adds no node. With the
                // row added here, "-1" returns 1 and "99" returns 0.
                Panel.Row("T_ProductClassHierarchy", 4, -1, 3, "ProductClassification");
                TreeNodesCollection nodes = new UltraTreeNode().Nodes;
                foreach (string id in new[] { "", "-", "4a", "0 or 1=1" })
                    Assert.Equal(0, p.Product.LoadChildTreeNode(id, "ProdBig", nodes, null));
                Assert.Equal(0, nodes.Count);
                Assert.Equal(1, p.Product.LoadChildTreeNode("-1", "ProdBig", nodes, null));
                Assert.Equal(0, p.Product.LoadChildTreeNode("99", "ProdBig", nodes, null));
            }
        }

        [Fact]
        public void Refresh_ReloadsTheActiveNodesChildren()
        {
            using (Panel p = new Panel())
            {
                UltraTreeNode part = p.Open("机床", "【P10】【车床】", "【A100】【主轴】【1】");
                // The new plan and its link to part 100 are inserted after the part was expanded.
                // The refresh must query them again so the fifth child appears at the end.
                Panel.Row("T_Process", 1003, "Process", "主轴检验", "机械加工工艺过程卡", "1", "1", "", "");
                Panel.Row("T_PartProcess", 4, 100, "Part", 1003, "Process", 4);
                p.Click(part, "MenuItemRefresh2");
                Assert.Equal(5, part.Nodes.Count);
                Assert.Equal("主轴检验", part.Nodes[4].Text);
            }
        }

        [Fact]
        public void RightClick_ShowsTheMenuOfTheNodeType()
        {
            using (Panel p = new Panel())
            {
                // A root category pops up contextMenuStrip3 and a part pops up contextMenuStrip4.
                // Each menu is closed so the next check starts with none shown.
                ContextMenuStrip batch = Panel.Get<ContextMenuStrip>(p.Product, "contextMenuStrip3");
                ContextMenuStrip part = Panel.Get<ContextMenuStrip>(p.Product, "contextMenuStrip4");
                p.RightClick(p.Tree.Nodes[0]);
                Assert.True(batch.Visible);
                batch.Close();
                p.RightClick(p.Open("机床", "【P10】【车床】").Nodes[0]);
                Assert.True(part.Visible);
                part.Close();
            }
        }

        [Fact]
        public void RightClickOnAPlan_EnablesItemsByStateHolderAndUser()
        {
            using (Panel p = new Panel())
            {
                ContextMenuStrip menu = Panel.Get<ContextMenuStrip>(p.Product, "contextMenuStrip5");
                // The flags follow this order: view, edit, delete, release, change. Unheld plan
                // 1000 enables all but change, and plan 1001, held by another user, enables only
                // view. Released plan 1002 enables view and change.
                string[] names = { "MenuItemViewProcess", "MenuItemEditProcess", "MenuItemDeleteProcess", "MenuItemReleaseProcess", "MenuItemNewReleaseProcess" };
                Func<UltraTreeNode, bool[]> enabled = node =>
                {
                    p.RightClick(node);
                    Assert.True(menu.Visible);
                    menu.Close();
                    return Array.ConvertAll(names, n => menu.Items[n].Enabled);
                };
                UltraTreeNode part = p.Open("机床", "【P10】【车床】", "【A100】【主轴】【1】");
                Assert.Equal(new[] { true, true, true, true, false }, enabled(part.Nodes[1]));
                Assert.Equal(new[] { true, false, false, false, false }, enabled(part.Nodes[2]));
                Assert.Equal(new[] { true, false, false, false, true }, enabled(part.Nodes[3]));
                ((FcxProductTag)part.Nodes[2].Tag).EditUser = CardModal.TdxProcessData.CurrentUser;
                // Making the current user the holder turns edit, delete and release on for 1001.
                // Setting ProcessID to -1, the unsaved marker, turns view and edit off.
                Assert.Equal(new[] { true, true, true, true, false }, enabled(part.Nodes[2]));
                ((FcxProductTag)part.Nodes[2].Tag).ProcessID = "-1";
                Assert.Equal(new[] { false, false, true, true, false }, enabled(part.Nodes[2]));
            }
        }

        [Fact]
        public void SetProductTreeDisplay_ShowsOnlyForOne()
        {
            using (Panel p = new Panel())
            {
                // Only 1 shows the tree pane, while 0 collapses it.
                SplitContainer split = Panel.Get<SplitContainer>(p.Eap, "splitContainer2");
                p.Eap.SetProductTreeDisplay(0);
                Assert.True(split.Panel1Collapsed);
                p.Eap.SetProductTreeDisplay(1);
                Assert.False(split.Panel1Collapsed);
            }
        }

        [Fact]
        public void DownLoadDocumentToLocal_WritesTheFileOrReturnsZero()
        {
            using (Panel p = new Panel())
            {
                // Document mode is expected to write the file of the master's iteration, and
                // DocumentItr mode the iteration's own file. Iterations built without a file, or
                // an empty local path, return 0.
                string stored = Path.GetTempFileName(), local = Path.GetTempFileName() + ".xlsx";
                File.WriteAllText(stored, "sheet");
                CxOtlFile file = new CxOtlFile(stored);
                CxOtlIteration iteration = new CxOtlIteration(new CxOtlIteration(), file);
                Assert.Equal(1, p.Product.DownLoadDocumentToLocal(new CxOtlMaster(iteration), "Document", local));
                Assert.Equal("sheet", File.ReadAllText(local));
                Assert.Equal(1, p.Product.DownLoadDocumentToLocal(new CxOtlIteration(file), "DocumentItr", local));
                Assert.Equal(0, p.Product.DownLoadDocumentToLocal(new CxOtlIteration(), "DocumentItr", local));
                Assert.Equal(0, p.Product.DownLoadDocumentToLocal(new CxOtlIteration(new CxOtlIteration()), "DocumentItr", local));
                Assert.Equal(0, p.Product.DownLoadDocumentToLocal(iteration, "DocumentItr", ""));
            }
        }
    }
}
