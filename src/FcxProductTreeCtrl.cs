/*
 * Shows a lazily loaded tree of product classes, products, parts, process records and documents
 * from a PLM database, and routes right-click menu actions on it to a companion EapTreeCtrl. On
 * Load the control opens a session and a database handle, which every later query uses.
 * LoadChildTreeNode builds one SQL query per node type and turns each row into a node whose
 * FcxProductTag carries the ids of its ancestors. Expandable nodes get a placeholder child, which
 * AfterExpand or RefreshNode replaces with real children. The menu handlers read the tag of the
 * first selected node, call EapTreeCtrl and then update that tag and the node text to match the
 * result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PMEapControl
{
    public partial class FcxProductTreeCtrl : UserControl
    {
        /// <summary>
        /// Database handle that LoadChildTreeNode queries. It is set by InitEapDataBase during
        /// Load, or directly by the host, and every tree load returns at once while it is null.
        /// </summary>
        public Interop.EAPLib.ICxDalDatabase PlmDatabase; // 数据库接口

        /// <summary>
        /// Last node raised by AfterActivate. MouseUp picks the context menu from it on a single
        /// selection, and RefreshNode reloads its children.
        /// </summary>
        private Infragistics.Win.UltraWinTree.UltraTreeNode _CurrentTreeNode; //当前工艺节点

        /// <summary>
        /// Receives every process operation: new, open, save, delete, release, change and batch.
        /// Handlers that find it null skip the call but still update the tag and tree locally.
        /// </summary>
        public FcxEapTreeCtrl EapTreeCtrl;

        /// <summary>
        /// Text and Tag of the placeholder child that makes a node expandable. AfterExpand detects
        /// it by comparing the first child's Tag string with this value.
        /// </summary>
        private string _VirNodeText = "VirtualNode"; //虚拟节点文本

        /// <summary>
        /// Root class name passed to EapTreeCtrl.BatchProcess when the batch selection ends on a
        /// product-class node.
        /// </summary>
        private string _ProductBigClassName = "ProductClassification"; //产品大类

        /// <summary>
        /// Root class name passed to BatchProcess when the batch selection ends on a product node.
        /// </summary>
        private string _ProductClassName = "Product"; //产品

        /// <summary>
        /// Root class name passed to BatchProcess when the batch selection ends on a part node.
        /// </summary>
        private string _PartClassName = "Part"; //零部件

        private string _ProductBigToProductBigRoleA = "ParentProductClass";

        private string _ProductBigToProductRoleA = "ProductClassForProductBase";

        private string _ProductToPartRoleA = "ProdWithTopAssembly";

        private string _PartToPartRoleA = "ParentAssemblyPart";

        /// <summary>
        /// Class name passed to EapTreeCtrl for new, open and change process calls, and copied onto
        /// EapTreeCtrl before new and batch calls.
        /// </summary>
        public string BomClassName = "Part";

        /// <summary>
        /// Table name spliced into the Part, Process and part-DocMaster queries as the part table.
        /// Changing it changes which table those joins read.
        /// </summary>
        public string BomTableName = "T_Part";

        public string BomView = "1"; //零部件版本

        /// <summary>
        /// Backing field for PlmSessionMgr. InitEapDataBase creates one only when the host has not
        /// assigned one.
        /// </summary>
        private Interop.EAPLib.ICxPlmSessionMgr _PlmSessionMgr;

        /// <summary>
        /// Lets the host supply an existing session manager before Load. InitEapDataBase then
        /// reuses it instead of creating a new one.
        /// </summary>
        public Interop.EAPLib.ICxPlmSessionMgr PlmSessionMgr
        {
            get { return _PlmSessionMgr; }
            set { _PlmSessionMgr = value; }
        }

        //初始化数据库
        private void InitEapDataBase()
        {
            // Each stage has its own catch that returns silently, so a failed connection leaves
            // PlmDatabase null and the tree simply stays empty.
            try
            {
                try
                {
                    // A manager assigned through PlmSessionMgr before Load is kept. A new one is
                    // created only when none exists.
                    if (_PlmSessionMgr == null)
                    {
                        _PlmSessionMgr = new Interop.EAPLib.CxPlmSessionMgr();
                    }
                }
                catch (Exception)
                {
                    return;
                }

                try
                {
                    if (PlmSessionMgr != null)
                    {
                        // The session manager is also cast to the database-manager interface. The
                        // database handle is stored before the session is opened, so if the
                        // session steps fail, PlmDatabase is still set but CurrentUser is not.
                        Interop.EAPLib.ICxDalDatabaseMgr _DbMgr = PlmSessionMgr as Interop.EAPLib.ICxDalDatabaseMgr;
                        PlmDatabase = _DbMgr.create_database();
                        Interop.EAPLib.ICxPlmSession _PlmSession = PlmSessionMgr.create_session();
                        if (_PlmSession != null)
                        {
                            Interop.EAPLib.ICxPlmConnection _PlmConnection = _PlmSession.get_connection();
                            if (_PlmConnection != null)
                            {
                                // Stores the connected user's "name" property in a shared static.
                                // MouseUp and the save and new handlers compare or write EditUser
                                // against this value.
                                CardModal.TdxProcessData.CurrentUser = (_PlmConnection.current_user as Interop.EAPLib.ICxOtlAttribute).get_info().get_property_value_string("name");
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    return;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, CardModal.TdxProcessData.MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// Only builds the designer controls. The database connection waits for the Load event.
        /// </summary>
        public FcxProductTreeCtrl()
        {
            InitializeComponent();
        }

        private void FcxProductTreeCtrl_Load(object sender, EventArgs e)
        {
            // Sizes the tree to the control's own bounds, then connects. LoadProductTree has
            // nothing to query until InitEapDataBase has run.
            ultraTree1.Left = this.Left;
            ultraTree1.Top = this.Top;
            ultraTree1.Width = this.Width;
            ultraTree1.Height = this.Height;
            ultraTree1.Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            InitEapDataBase();
        }

        /// <summary>
        /// Adds the root product classes and then the root products, both queried with parent id
        /// "0". It does not clear first, so a second call appends another copy of the roots.
        /// </summary>
        public void LoadProductTree()
        {
            if (PlmDatabase == null)
                return;
            string RoleA_id = "0";
            LoadChildTreeNode(RoleA_id, "ProdBig", ultraTree1.Nodes, null);
            LoadChildTreeNode(RoleA_id, "Prod", ultraTree1.Nodes, null);
        }

        /// <summary>
        /// Same as LoadProductTree but clears all nodes first, so it can be called repeatedly
        /// without duplicating roots.
        /// </summary>
        public void ReLoadProductTree()
        {
            if (PlmDatabase == null)
                return;
            ultraTree1.Nodes.Clear();
            string RoleA_id = "0";
            LoadChildTreeNode(RoleA_id, "ProdBig", ultraTree1.Nodes, null);
            LoadChildTreeNode(RoleA_id, "Prod", ultraTree1.Nodes, null);
        }

        /// <summary>
        /// Accepts only a non-empty string of decimal digits with an optional leading minus,
        /// because roleA_id is concatenated straight into the SQL text. For example "123" and "-5"
        /// pass, while "", "-", "1-2" and "12a" fail.
        /// </summary>
        private static bool IsValidID(string id)
        {
            if (String.IsNullOrEmpty(id))
                return false;
            for (int i = 0; i < id.Length; i++)
            {
                char ch = id[i];
                if (ch >= '0' && ch <= '9')
                    continue;
                if (i == 0 && ch == '-' && id.Length > 1)
                    continue;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Queries the children of roleA_id for one node type, adds a node for each row to nodes,
        /// and returns 1 if rows were processed. It returns 0 for an invalid id or an empty result.
        /// Part and DocMaster read parentNodeTag.Tag before any row is fetched, so they need a
        /// non-null parent tag. Errors outside the row loop are rethrown to the caller.
        /// </summary>
        public int LoadChildTreeNode(string roleA_id, string nodeType,
    Infragistics.Win.UltraWinTree.TreeNodesCollection nodes,
    FcxProductTag parentNodeTag)
        {
            // Declared outside the row loop, so a DocItr row whose file type matches none of the
            // known types keeps the previous row's icon (index 0 on the first row).
            int imageidx = 0;
            string strSql = "";
            try
            {
                // Returns 0 without querying for ids that IsValidID rejects, such as an empty
                // PartID.
                if (!IsValidID(roleA_id))
                    return 0;

                // Product-class rows come from the class hierarchy link table, in link-object
                // order.
                if (nodeType == "ProdBig")
                {
                    strSql = "select a.roleB_id,b.name,b.ClassificationNo from T_ProductClassHierarchy a,T_ProductClassification b "
                    + " where a.roleB_id=b.OBJ_ID and a.ROLEB_CLASS_ID=b.CLASS_ID ";
                    strSql = strSql + " and a.roleA_id=" + roleA_id;                   
                    strSql = strSql + " order by a.OBJ_ID";
                }
                else if (nodeType == "Prod")
                {
                    strSql = "select a.roleB_id,b.name,b.IdentityNo,b.state from T_PrdClassPrdBase a,T_Product b "
                         + "  where a.roleB_id=b.OBJ_ID and a.ROLEB_CLASS_ID=b.CLASS_ID ";
                    strSql = strSql + " and a.roleA_id=" + roleA_id;                 
                    strSql = strSql + " order by a.OBJ_ID";
                }
                else if (nodeType == "Part")
                {
                    // The part link table depends on the parent: a product parent uses the
                    // product-to-part link, and a part parent uses the part-to-part link.
                    if (parentNodeTag.Tag == "Prod")
                    {
                        strSql = "select a.roleB_id,a.AssemblyQuantity,a.reference,b.name,b.IdentityNo,b.state from T_ProductPartLink a,"
                      + BomTableName + " b where a.roleB_id=b.OBJ_ID and a.ROLEB_CLASS_ID=b.CLASS_ID ";
                    }
                    else
                    {
                        strSql = "select a.roleB_id,a.AssemblyQuantity,a.reference,b.name,b.IdentityNo,b.state from T_PartPartLink a,"
                     + BomTableName + " b where a.roleB_id=b.OBJ_ID and a.ROLEB_CLASS_ID=b.CLASS_ID ";
                    }
                    strSql = strSql + " and a.roleA_id=" + roleA_id;
                    strSql = strSql + " order by a.OBJ_ID";
                }
                else if (nodeType == "Process")
                {
                    // Process rows join the part-process link to the process and part tables. They
                    // are ordered by the link's OrderNo, then by link id, so the tree follows the
                    // stored process sequence.
                    strSql = "select a.OBJ_ID,a.roleB_id,b.name,b.REGU,b.ReguType,b.ObjState,b.EditUser,b.state "
                   + "from T_PartProcess a,T_Process b ," + BomTableName
                    + " c  where a.roleB_id=b.OBJ_ID and a.ROLEB_CLASS_ID=b.CLASS_ID and "
                    + " a.roleA_id=c.OBJ_ID and a.ROLEA_CLASS_ID=c.CLASS_ID ";
                    strSql = strSql + " and a.roleA_id=" + roleA_id;                   
                    strSql = strSql + " order by a.OrderNo,a.OBJ_ID";
                }
                else if (nodeType == "DocMaster")
                {
                    if (parentNodeTag.Tag == "Prod")
                    {
                        strSql = "select a.roleB_id,b.filetype,b.name,b.state from T_Product c, T_ProductDocument a,T_document b"
                    + " where a.roleA_id=c.OBJ_ID and a.ROLEA_CLASS_ID=c.CLASS_ID "
                    + "and a.roleB_id=b.OBJ_ID and a.ROLEB_CLASS_ID=b.CLASS_ID ";
                    }
                    else
                    {
                        strSql = "select a.roleB_id,b.filetype,b.name,b.state from "
                    + BomTableName + " c, T_PartDrawing a,T_document b"
                    + " where a.roleA_id=c.OBJ_ID and a.ROLEA_CLASS_ID=c.CLASS_ID "
                    + "and a.roleB_id=b.OBJ_ID and a.ROLEB_CLASS_ID=b.CLASS_ID ";
                    }
                    // Only spreadsheet, word-processor and cxp documents are listed, with file
                    // type descending so the types group together.
                    strSql = strSql + " and (b.filetype='xlsx' or b.filetype='xls' or b.filetype='docx' or b.filetype='doc' or b.filetype='cxp')";
                    strSql = strSql + " and a.roleA_id=" + roleA_id;                 
                    strSql = strSql + " order by b.filetype desc, a.OBJ_ID";
                }
                else if (nodeType == "DocItr")
                {
                    // Lists every iteration under a document master across its revisions, newest
                    // revision and link first.
                    strSql = "select b.roleB_id,a.CURRENT_REVISION,b.CURRENT_ITERATION,c.filetype,c.name,c.ITERATION_NO,d.state from T_document d,TI_DocumentMascmp1001 a,TI_DocumentRevcmp3212 b,TI_DocumentItr1001 c where d.OBJ_ID=a.roleA_id and a.roleB_id=b.roleA_id and b.roleB_id=c.OBJ_ID";
                    strSql = strSql + " and a.roleA_id=" + roleA_id;                  
                    strSql = strSql + " order by a.OBJ_ID desc,b.OBJ_ID desc";
                }
                PlmDatabase.initialize_sql(strSql);
                PlmDatabase.execute_sql();
                // Both an immediate end-of-file and a zero record count mean no children, and 0 is
                // returned.
                if (PlmDatabase.is_eof())
                    return 0;
                if (PlmDatabase.get_record_count() == 0)
                    return 0;
                while (!PlmDatabase.is_eof())
                {
                    try
                    {
                        string strState = "", nodeText = "", idNo = "";
                        string strObjID = "0";
                        string strReference = "0";
                        string strQnty = "0";
                        // Rows without a roleB_id are skipped. The explicit move_next is needed
                        // because continue bypasses the move_next at the bottom of the loop.
                        object field = PlmDatabase.get_field("roleB_id");
                        if (field == null)
                        {
                            PlmDatabase.move_next();
                            continue;
                        }
                        else
                            strObjID = field.ToString();
                        field = PlmDatabase.get_field("name");
                        if (field != null)
                            nodeText = field.ToString();

                        // Tag holds the node type. The ancestor ids are copied down from
                        // parentNodeTag so handlers can read the owning part, product and class
                        // straight from any node.
                        FcxProductTag productTag = new FcxProductTag();
                        productTag.Tag = nodeType;

                        Infragistics.Win.UltraWinTree.UltraTreeNode node = new Infragistics.Win.UltraWinTree.UltraTreeNode();


                        if (nodeType == "ProdBig")//产品大类节点
                        {
                            productTag.ProdBigID = strObjID;
                            imageidx = 0;
                        }
                        else if (nodeType == "Prod")//产品节点
                        {
                            productTag.ProdID = strObjID;
                            if (parentNodeTag != null)
                                productTag.ProdBigID = parentNodeTag.ProdBigID;
                            field = PlmDatabase.get_field("state");
                            if (field != null)
                                strState = field.ToString();
                            field = PlmDatabase.get_field("IdentityNo");
                            if (field != null)
                                idNo = field.ToString();
                            // Product text is "【IdentityNo】【name】". MenuItemNewProcess later
                            // splits on '】' to recover the identity number.
                            nodeText = "【" + idNo + "】" + "【" + nodeText + "】";
                            imageidx = 1;
                        }
                        else if (nodeType == "Part")
                        {
                            productTag.PartID = strObjID;

                            if (parentNodeTag != null)
                            {
                                productTag.ProdID = parentNodeTag.ProdID;
                                productTag.ProdBigID = parentNodeTag.ProdBigID;
                            }
                            field = PlmDatabase.get_field("state");
                            if (field != null)
                                strState = field.ToString();

                            // Reference is inherited: once a parent part is a reference, every
                            // descendant is forced to "1". Otherwise a stored "-1" or "True" (any
                            // case) becomes "1", and anything else is kept as read. For example, a
                            // row with "True" under a product gets "1" and icon 3
                            // (RefAssPart.png).
                            if (parentNodeTag.Reference == "1")
                                strReference = "1";
                            else
                            {
                                field = PlmDatabase.get_field("reference");
                                if (field != null)
                                    strReference = field.ToString();
                                if (strReference == "-1" || String.Compare(strReference, "True", true) == 0)
                                    strReference = "1";
                            }
                            productTag.Reference = strReference;
                            field = PlmDatabase.get_field("AssemblyQuantity");
                            if (field != null)
                                strQnty = field.ToString();
                            productTag.Qnty = strQnty;
                            field = PlmDatabase.get_field("IdentityNo");
                            if (field != null)
                                idNo = field.ToString();
                            // Part text is "【IdentityNo】【name】【AssemblyQuantity】", for example
                            // "【A-01】【Gear】【2】".
                            nodeText = "【" + idNo + "】" + "【" + nodeText + "】" + "【" + strQnty + "】";

                            // Icons 2 and 3 are assembly parts directly under a product, and icons
                            // 4 and 5 are parts under another part. The higher index of each pair
                            // marks a reference.
                            if (parentNodeTag.Tag == "Prod")
                            {
                                if (strReference == "1")
                                    imageidx = 3;
                                else
                                    imageidx = 2;
                            }
                            else
                            {
                                if (strReference == "1")
                                    imageidx = 5;
                                else
                                    imageidx = 4;
                            }

                        }
                        else if (nodeType == "Process")
                        {
                            productTag.ProcessID = strObjID;

                            if (parentNodeTag != null)
                            {
                                productTag.PartID = parentNodeTag.PartID;
                                productTag.ProdID = parentNodeTag.ProdID;
                                productTag.ProdBigID = parentNodeTag.ProdBigID;
                            }
                            // Process rows also carry the link object's own id (OBJ_ID). Open,
                            // delete and release calls pass it alongside ProcessID.
                            field = PlmDatabase.get_field("OBJ_ID");
                            if (field != null)
                                productTag.ProcessLinkID = field.ToString();
                            field = PlmDatabase.get_field("state");
                            if (field != null)
                                strState = field.ToString();                         
                            field = PlmDatabase.get_field("REGU");
                            if (field != null)
                                productTag.ReguName = field.ToString();
                            field = PlmDatabase.get_field("ReguType");
                            if (field != null)
                                productTag.ReguType = field.ToString();
                            field = PlmDatabase.get_field("ObjState");
                            if (field != null)
                                productTag.ObjState = field.ToString();
                            field = PlmDatabase.get_field("EditUser");
                            if (field != null)
                                productTag.EditUser = field.ToString();
                            productTag.ProcessName = nodeText;
                            // A process held by a user shows that user in parentheses. The save
                            // handlers rebuild this same text format.
                            if (productTag.EditUser != String.Empty)
                                nodeText = nodeText + "(" + productTag.EditUser + ")";
                        }
                        else if (nodeType == "DocMaster")
                        {
                            productTag.DocID = strObjID;
                            if (parentNodeTag != null)
                            {
                                productTag.PartID = parentNodeTag.PartID;
                                productTag.ProdID = parentNodeTag.ProdID;
                                productTag.ProdBigID = parentNodeTag.ProdBigID;
                            }


                            field = PlmDatabase.get_field("state");
                            if (field != null)
                                strState = field.ToString();

                            string strFiletype = "";
                            field = PlmDatabase.get_field("filetype");
                            if (field != null)
                                strFiletype = field.ToString();
                            if (String.Compare(strFiletype, "xlsx", true) == 0
                                || String.Compare(strFiletype, "xls", true) == 0)
                                imageidx = 6;
                            else if (String.Compare(strFiletype, "docx", true) == 0
                                || String.Compare(strFiletype, "doc", true) == 0)
                                imageidx = 7;
                            else if (String.Compare(strFiletype, "cxp", true) == 0)
                                imageidx = 8;

                            // For documents, Reference holds the file type and Qnty holds the bare
                            // name instead of their part meanings.
                            productTag.Reference = strFiletype;
                            productTag.Qnty = nodeText;

                            node.Override.NodeAppearance.ForeColor = System.Drawing.Color.Blue;
                        }
                        else if (nodeType == "DocItr")
                        {
                            productTag.DocID = strObjID;
                            if (parentNodeTag != null)
                            {
                                productTag.PartID = parentNodeTag.PartID;
                                productTag.ProdID = parentNodeTag.ProdID;
                                productTag.ProdBigID = parentNodeTag.ProdBigID;
                            }

                            field = PlmDatabase.get_field("state");
                            if (field != null)
                                strState = field.ToString();
                            string strReviOld = "";
                            field = PlmDatabase.get_field("CURRENT_REVISION");
                            if (field != null)
                                strReviOld = field.ToString();
                            string strItrOld = "";
                            field = PlmDatabase.get_field("CURRENT_ITERATION");
                            if (field != null)
                                strItrOld = field.ToString();
                            string strFiletype = "";
                            field = PlmDatabase.get_field("filetype");
                            if (field != null)
                                strFiletype = field.ToString();
                            // Icon 17 is used only when both the revision and the iteration are
                            // current. Each flag counts as set when it is "-1" or "true" in any
                            // case. Otherwise the icon follows the file type as for DocMaster.
                            if (String.Compare(strReviOld, "true", true) == 0 || strReviOld == "-1")
                                if (String.Compare(strItrOld, "true", true) == 0 || strItrOld == "-1")
                                    imageidx = 17;
                                else
                                {
                                    if (String.Compare(strFiletype, "xlsx", true) == 0
                                        || String.Compare(strFiletype, "xls", true) == 0)
                                        imageidx = 6;
                                    else if (String.Compare(strFiletype, "docx", true) == 0
                                        || String.Compare(strFiletype, "doc", true) == 0)
                                        imageidx = 7;
                                    else if (String.Compare(strFiletype, "cxp", true) == 0)
                                        imageidx = 8;
                                }
                            else
                            {
                                if (String.Compare(strFiletype, "xlsx", true) == 0
                                    || String.Compare(strFiletype, "xls", true) == 0)
                                    imageidx = 6;
                                else if (String.Compare(strFiletype, "docx", true) == 0
                                    || String.Compare(strFiletype, "doc", true) == 0)
                                    imageidx = 7;
                                else if (String.Compare(strFiletype, "cxp", true) == 0)
                                    imageidx = 8;
                            }

                            string strIterationNo = "";
                            field = PlmDatabase.get_field("ITERATION_NO");
                            if (field != null)
                                strIterationNo = field.ToString();
                            productTag.Reference = strFiletype;
                            productTag.Qnty = nodeText;
                            // The node text shows the iteration number after the name, while Qnty
                            // keeps the bare name.
                            nodeText = nodeText + "(" + strIterationNo + ")";

                            node.Override.NodeAppearance.ForeColor = System.Drawing.Color.Blue;
                        }
                        productTag.State = strState;

                        node.Tag = productTag;
                        node.Text = nodeText;
                        node.LeftImages.Add(imageList1.Images[imageidx]);
                        // Two fixed state codes colour the node background: one magenta, the other
                        // light grey (192,192,192). Other states keep the default colour.
                        if (strState == "000000000002000000003289")
                        {
                            node.Override.NodeAppearance.BackColor = System.Drawing.Color.Magenta;
                        }
                        else if (strState == "000000000003000000003289")
                        {
                            node.Override.NodeAppearance.BackColor = System.Drawing.Color.FromArgb(192, 192, 192);
                        }
                        nodes.Add(node);
                        // Every node type except Process and DocItr gets a placeholder child so
                        // the tree draws an expander. Its children are then loaded only when the
                        // user expands it.
                        if (nodeType != "Process" && nodeType != "DocItr")
                        {
                            Infragistics.Win.UltraWinTree.UltraTreeNode virNode = new Infragistics.Win.UltraWinTree.UltraTreeNode();
                            virNode.Text = _VirNodeText;
                            virNode.Tag = _VirNodeText;
                            node.Nodes.Add(virNode);
                        }


                    }
                    catch
                    {
                    }
                    // Kept outside the per-row try, so a row that throws is dropped and the cursor
                    // still advances instead of looping on the same row.
                    PlmDatabase.move_next();
                }
                return 1;
            }
            catch (Exception e)
            {
                throw (e);
            }
        }

        /// <summary>
        /// Loads children on first expansion only. Once the placeholder is gone the handler
        /// returns, so re-expanding does not query again. Any load error is swallowed and leaves
        /// the node without children.
        /// </summary>
        private void ultraTree1_AfterExpand(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode treeNode = e.TreeNode;
            if (treeNode == null)
                return;
            try
            {
                // The placeholder is removed before loading so it never sits among the real
                // children.
                if (treeNode.Nodes.Count > 0 && treeNode.Nodes[0].Tag.ToString() == _VirNodeText)
                    treeNode.Nodes.RemoveAt(0);
                else return;
                string roleAid = "0";
                FcxProductTag tag = (FcxProductTag)treeNode.Tag;
                string nodetype = tag.Tag;
                // Sub-classes are loaded with a null parent tag, so they start their own id chain.
                // Products under the class get the class tag and inherit ProdBigID.
                if (nodetype == "ProdBig")
                {
                    roleAid = tag.ProdBigID;
                    LoadChildTreeNode(roleAid, "ProdBig", treeNode.Nodes, null);
                    LoadChildTreeNode(roleAid, "Prod", treeNode.Nodes, tag);
                }
                else if (nodetype == "Prod")
                {
                    // A product shows its top-level parts first, then its documents.
                    roleAid = tag.ProdID;
                    LoadChildTreeNode(roleAid, "Part", treeNode.Nodes, tag);
                    LoadChildTreeNode(roleAid, "DocMaster", treeNode.Nodes, tag);
                }
                else if (nodetype == "Part")
                {
                    // A part shows its sub-parts first, then its process records.
                    roleAid = tag.PartID;
                    LoadChildTreeNode(roleAid, "Part", treeNode.Nodes, tag);
                    LoadChildTreeNode(roleAid, "Process", treeNode.Nodes, tag);
                }
                else if (nodetype == "DocMaster")
                {
                    roleAid = tag.DocID;
                    LoadChildTreeNode(roleAid, "DocItr", treeNode.Nodes, tag);
                }

            }
            catch
            {
            }

        }

        /// <summary>
        /// Tracks the activated node for MouseUp and RefreshNode, and forces it selected so
        /// SelectedNodes[0] in the menu handlers matches the node the user activated.
        /// </summary>
        private void ultraTree1_AfterActivate(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode treeNode = e.TreeNode;

            if (treeNode != null)
            {
                _CurrentTreeNode = treeNode;
                treeNode.Selected = true;
            }
        }

        /// <summary>
        /// On right-click, picks a menu by node type. With one node selected it reads the last
        /// activated node; with several it reads the first selected node. Class and product nodes
        /// get the batch menu, part nodes the new-process menu, and process nodes the per-process
        /// menu with items enabled by status.
        /// </summary>
        private void ultraTree1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (_CurrentTreeNode == null)
                    return;
                if (ultraTree1.SelectedNodes.Count == 1)
                {
                    FcxProductTag tag = (FcxProductTag)_CurrentTreeNode.Tag;
                    string strTag = tag.Tag;
                    if (strTag == "ProdBig" || strTag == "Prod")
                    {
                        contextMenuStrip3.Show(ultraTree1, new System.Drawing.Point(e.X, e.Y));
                      
                    }
                    else if (strTag == "Part")
                    {
                        contextMenuStrip4.Show(ultraTree1, new System.Drawing.Point(e.X, e.Y));
                      
                    }
                    else if (strTag == "Process")
                    {
                        // ObjState "1" with EditUser empty or equal to the current user gives full
                        // edit rights. ProcessID "-1" marks a node added by MenuItemNewProcess
                        // that has not been saved yet, so view and edit stay off until it has a
                        // stored id.
                        if (tag.ObjState == "1")
                        {
                            if (tag.EditUser == "" || tag.EditUser == CardModal.TdxProcessData.CurrentUser)
                            {
                                if (tag.ProcessID == "-1")
                                {
                                    contextMenuStrip5.Items["MenuItemViewProcess"].Enabled = false;
                                    contextMenuStrip5.Items["MenuItemEditProcess"].Enabled = false;
                                }
                                else
                                {
                                    contextMenuStrip5.Items["MenuItemViewProcess"].Enabled = true;
                                    contextMenuStrip5.Items["MenuItemEditProcess"].Enabled = true;
                                }
                                contextMenuStrip5.Items["MenuItemDeleteProcess"].Enabled = true;
                                contextMenuStrip5.Items["MenuItemReleaseProcess"].Enabled = true;
                                contextMenuStrip5.Items["MenuItemNewReleaseProcess"].Enabled = false;
                            }
                            else
                            {
                                // Another user holds the process, so only view stays enabled.
                                // ObjState is "1" in this branch, so the change item ends
                                // disabled.
                                contextMenuStrip5.Items["MenuItemViewProcess"].Enabled = true;
                                contextMenuStrip5.Items["MenuItemEditProcess"].Enabled = false;
                                contextMenuStrip5.Items["MenuItemDeleteProcess"].Enabled = false;
                                contextMenuStrip5.Items["MenuItemReleaseProcess"].Enabled = false;
                                if (tag.ObjState == "2")
                                    contextMenuStrip5.Items["MenuItemNewReleaseProcess"].Enabled = true;
                                else
                                    contextMenuStrip5.Items["MenuItemNewReleaseProcess"].Enabled = false;
                            }
                        }
                        else
                        {
                            // Any ObjState other than "1" is view-only. For example, ObjState "2"
                            // (set after a release) enables view and change and disables edit,
                            // delete and release.
                            contextMenuStrip5.Items["MenuItemViewProcess"].Enabled = true;
                            contextMenuStrip5.Items["MenuItemEditProcess"].Enabled = false;
                            contextMenuStrip5.Items["MenuItemDeleteProcess"].Enabled = false;
                            contextMenuStrip5.Items["MenuItemReleaseProcess"].Enabled = false;
                            if (tag.ObjState == "2")
                                contextMenuStrip5.Items["MenuItemNewReleaseProcess"].Enabled = true;
                            else
                                contextMenuStrip5.Items["MenuItemNewReleaseProcess"].Enabled = false;


                        }

                        contextMenuStrip5.Show(ultraTree1, new System.Drawing.Point(e.X, e.Y));

                    }
                }
                else if (ultraTree1.SelectedNodes.Count > 1)
                {
                    // With several nodes selected, the batch menu is offered when the first
                    // selected node is a class, product or part.
                    FcxProductTag tag = (FcxProductTag)ultraTree1.SelectedNodes[0].Tag;
                    string strTag = tag.Tag;
                    if (strTag == "ProdBig" || strTag == "Prod" || strTag=="Part")
                    {
                        contextMenuStrip6.Show(ultraTree1, new System.Drawing.Point(e.X, e.Y));
                    }
                }
            }
        }

        private void MenuItemSumReport_Click(object sender, EventArgs e)
        {
        }

        private void MenuItemBrowseReport_Click(object sender, EventArgs e)
        {
            BrowseReport();
        }

        private void MenuItemStartWorkFlow_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes the file attached to a document to localFileName and returns 1, or returns 0 on
        /// any failure. For "Document" the object is taken as the master and its current iteration
        /// is used; otherwise the object is taken as the iteration itself.
        /// </summary>
        public int DownLoadDocumentToLocal(Interop.EAPLib.ICxOtlObject docObj, string docClassName, string localFileName)
        {
            string strRoleName = "DocumentItrForFile";

            try
            {

                Interop.EAPLib.ICxOtlIteration curItr = null;
                if (docClassName == "Document")
                {
                    Interop.EAPLib.ICxOtlMaster master = docObj as Interop.EAPLib.ICxOtlMaster;
                    curItr = master.get_current_iteration();
                }
                else
                {
                    curItr = docObj as Interop.EAPLib.ICxOtlIteration;
                }

                Interop.EAPLib.ICxOtlNode node = curItr as Interop.EAPLib.ICxOtlNode;
                // The file hangs off the iteration through this role. A missing role or an empty
                // related list returns 0.
                Interop.EAPLib.ICxOtlRole role = node.query_role(strRoleName);
                if (role == null)
                    return 0;

                object attrs = null;
                object key = null;
                role.get_related_object(out key, out attrs);
                if (attrs == null)
                    return 0;

                Interop.EAPLib.ICxOtlObject fileObj = null;

                object[] arr = attrs as object[];
                if (arr.Length == 0)
                    return 0;
                // One related object is taken as is. With several, the loop stops at the first one
                // whose class name is "File" (any case). If none matches, fileObj ends as the cast
                // of the last element.
                if (arr.Length == 1)
                {
                    fileObj = arr[0] as Interop.EAPLib.ICxOtlObject;
                }
                else
                {
                    foreach (object obj in arr)
                    {
                        fileObj = obj as Interop.EAPLib.ICxOtlObject;
                        if (fileObj != null
                            && String.Compare(((Interop.EAPLib.ICxOtlIdentifierObject)fileObj).get_class_name(), "File", true) == 0)
                            break;
                    }
                }

                Interop.EAPLib.ICxOtlFile file1 = fileObj as Interop.EAPLib.ICxOtlFile;
                if (file1 == null)
                    return 0;
                // An empty target path returns 0 before any download is attempted.
                if (localFileName == String.Empty)
                    return 0;

                file1.get_file(localFileName);

                return 1;

            }
            catch
            {
            }
            // Reached only through the catch above, so any exception in the lookup or the download
            // also yields 0.
            return 0;
        }

        private void ultraTree1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            BrowseReport();
        }

        private void BrowseReport()
        {
        }

        /// <summary>
        /// Clears and reloads the children of the last activated node by the same type rules as
        /// AfterExpand, but without needing a placeholder. It can therefore be rerun at any time.
        /// Node types with no rule are left with no children.
        /// </summary>
        private void RefreshNode()
        {
            if (_CurrentTreeNode == null)
                return;
            try
            {
                _CurrentTreeNode.Nodes.Clear();
                string roleAid = "0";
                FcxProductTag tag = (FcxProductTag)_CurrentTreeNode.Tag;
                string nodetype = tag.Tag;
                if (nodetype == "ProdBig")
                {
                    roleAid = tag.ProdBigID;
                    // As in AfterExpand, sub-classes get a null parent tag and products get the
                    // class tag.
                    LoadChildTreeNode(roleAid, "ProdBig", _CurrentTreeNode.Nodes, null);
                    LoadChildTreeNode(roleAid, "Prod", _CurrentTreeNode.Nodes, tag);
                }
                else if (nodetype == "Prod")
                {
                    roleAid = tag.ProdID;
                    LoadChildTreeNode(roleAid, "Part", _CurrentTreeNode.Nodes, tag);
                    LoadChildTreeNode(roleAid, "DocMaster", _CurrentTreeNode.Nodes, tag);
                }
                else if (nodetype == "Part")
                {
                    roleAid = tag.PartID;
                    LoadChildTreeNode(roleAid, "Part", _CurrentTreeNode.Nodes, tag);
                    LoadChildTreeNode(roleAid, "Process", _CurrentTreeNode.Nodes, tag);

                }
                else if (nodetype == "DocMaster")
                {
                    roleAid = tag.DocID;
                    LoadChildTreeNode(roleAid, "DocItr", _CurrentTreeNode.Nodes, tag);
                }

            }
            catch
            {
            }
        }

        private void MenuItemRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                RefreshNode();


            }
            catch
            {
            }
        }

        private void MenuItemRefresh1_Click(object sender, EventArgs e)
        {
            try
            {
                RefreshNode();


            }
            catch
            {
            }
        }

        private void MenuItemRefresh2_Click(object sender, EventArgs e)
        {
            try
            {
                RefreshNode();


            }
            catch
            {
            }
        }

        /// <summary>
        /// Asks EapTreeCtrl to create a process for the first selected node and, unless it returns
        /// 0 or 2, appends an unsaved process node under it. Parse errors, such as a non-numeric
        /// id, are swallowed.
        /// </summary>
        private void MenuItemNewProcess_Click(object sender, EventArgs e)
        {
            try
            {
                string strClassName = "";
                string strName = "";
                string strID = "0";
                int ret;
                if (ultraTree1.SelectedNodes.Count <= 0)
                    return;

                Infragistics.Win.UltraWinTree.UltraTreeNode treeNode = ultraTree1.SelectedNodes[0];

                FcxProductTag tag = (FcxProductTag)treeNode.Tag;

                string nType = tag.Tag;
                string strText = treeNode.Text;
                // Class nodes pass their full text as the name. For product and part nodes the
                // text is split on '】' and the leading '【' is dropped, so "【A-01】【Gear】【2】" yields
                // "A-01", the identity number.
                if (nType == "ProdBig")
                {
                    strName = strText;
                    strID = tag.ProdBigID;

                }
                else
                {
                    string[] strValue = strText.Split('】');
                    int len = strValue[0].Length;
                    strName = strValue[0].Substring(1, len - 1).Trim();
                    if (nType == "Prod")
                        strID = tag.ProdID;
                    else if (nType == "Part")
                        strID = tag.PartID;
                }


                strClassName = BomClassName;

                string processName = "", regu = "";

                // Int32.Parse throws on empty or non-numeric ids, and the catch then ends the
                // handler without adding anything.
                int productid = Int32.Parse(strID);
                if (EapTreeCtrl != null)
                {
                    EapTreeCtrl.BomClassName = BomClassName;
                    EapTreeCtrl.BomTableName = BomTableName;

                    ret = EapTreeCtrl.NewProcess(productid, strClassName, strName, out processName, out regu);
                    if (ret == 0 || ret == 2)
                        return;
                }
                FcxProductTag newtag = new FcxProductTag();
                newtag.Tag = "Process";
                // ProcessID "-1" marks the node as not yet stored. ObjState "1" with the current
                // user as EditUser makes MouseUp treat it as held by that user.
                newtag.ProcessID = "-1";
                newtag.ProcessName = processName;
                newtag.ReguName = regu;
                newtag.ObjState = "1";
                newtag.EditUser = CardModal.TdxProcessData.CurrentUser;
                Infragistics.Win.UltraWinTree.UltraTreeNode newtreeNode = new Infragistics.Win.UltraWinTree.UltraTreeNode();
                newtreeNode.Tag = newtag;
                newtreeNode.Text = processName;
                // Icon 8 (Cxp.png), matching what LoadChildTreeNode uses for cxp documents.
                newtreeNode.LeftImages.Add(imageList1.Images[8]);


                // Copying the ancestor ids lets later open and save handlers find the owning part
                // from the new node.
                if (tag != null)
                {
                    newtag.PartID = tag.PartID;
                    newtag.ProdID = tag.ProdID;
                    newtag.ProdBigID = tag.ProdBigID;
                }

                // Expanding before adding means any placeholder is swapped for the stored children
                // first, so the new node is appended after them.
                treeNode.Expanded = true;

                treeNode.Nodes.Add(newtreeNode);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the selected process read-only through EapTreeCtrl and marks the tag ReadOnly = 1.
        /// Nodes that are not processes, and PartIDs that cannot be parsed, end the handler
        /// silently.
        /// </summary>
        private void MenuItemViewProcess_Click(object sender, EventArgs e)
        {
            try
            {
                string iterID = "0";
                if (ultraTree1.SelectedNodes.Count <= 0)
                    return;

                Infragistics.Win.UltraWinTree.UltraTreeNode treeNode = ultraTree1.SelectedNodes[0];

                FcxProductTag tag = (FcxProductTag)treeNode.Tag;

                string strTag = tag.Tag;
                if (strTag == "Process")
                {
                    iterID = tag.ProcessID;
                }
                else
                    return;

                if (EapTreeCtrl != null)
                {
                    // The owning part id is parsed from the tag, so a process node must carry its
                    // part's id for the open to happen.
                    int PartID = Int32.Parse(tag.PartID);//父工艺的零件ID
                    EapTreeCtrl.OpenProcessP(PartID, BomClassName, iterID, tag.ProcessLinkID,
                        tag.ProcessName, tag.ReguName,
                        1);
                    tag.ReadOnly = 1;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same as viewing, but opens with the read-only flag 0 and marks the tag ReadOnly = 0.
        /// </summary>
        private void MenuItemEditProcess_Click(object sender, EventArgs e)
        {
            try
            {
                string iterID = "0";
                if (ultraTree1.SelectedNodes.Count <= 0)
                    return;

                Infragistics.Win.UltraWinTree.UltraTreeNode treeNode = ultraTree1.SelectedNodes[0];

                FcxProductTag tag = (FcxProductTag)treeNode.Tag;

                string strTag = tag.Tag;
                if (strTag == "Process")
                {
                    iterID = tag.ProcessID;
                }
                else
                    return;

                if (EapTreeCtrl != null)
                {
                    int PartID = Int32.Parse(tag.PartID);//父工艺的零件ID
                    EapTreeCtrl.OpenProcessP(PartID, BomClassName, iterID, tag.ProcessLinkID, tag.ProcessName, tag.ReguName,
                        0);
                    tag.ReadOnly = 0;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves the selected process and keeps it open for editing. On success the tag takes the
        /// stored object and link ids from EapTreeCtrl, so an unsaved "-1" node gets its real id.
        /// The current user becomes EditUser and is shown in the node text.
        /// </summary>
        private void MenuItemSaveProcess_Click(object sender, EventArgs e)
        {
            try
            {
                string iterID = "0";
                if (ultraTree1.SelectedNodes.Count <= 0)
                    return;
                Infragistics.Win.UltraWinTree.UltraTreeNode treeNode = ultraTree1.SelectedNodes[0];
                FcxProductTag tag = (FcxProductTag)treeNode.Tag;
                string strTag = tag.Tag;
                if (strTag == "Process")
                {
                    iterID = tag.ProcessID;
                }
                else
                    return;
                if (EapTreeCtrl != null)
                {
                    int ret = EapTreeCtrl.SaveProcess(iterID, tag.ProcessName, 0);
                    if (ret == 0)
                        return;
                    // These ids and the name are read from EapTreeCtrl after SaveProcess, so
                    // SaveProcess must have updated them before returning.
                    tag.ProcessID = EapTreeCtrl.ProcessObjID.ToString();
                    tag.ProcessLinkID = EapTreeCtrl.ProcessLinkObjID.ToString();
                    tag.ProcessName = EapTreeCtrl.ProcessName;
                }
                tag.EditUser = CardModal.TdxProcessData.CurrentUser;
                tag.ReadOnly = 0;
                treeNode.Text = tag.ProcessName + "(" + CardModal.TdxProcessData.CurrentUser + ")";

            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves the selected process with the end-editing flag 1, then resets the tag to an
        /// unheld, read-only state.
        /// </summary>
        private void MenuItemSaveProcess1_Click(object sender, EventArgs e)
        {
            try
            {
                string iterID = "0";
                if (ultraTree1.SelectedNodes.Count <= 0)
                    return;

                Infragistics.Win.UltraWinTree.UltraTreeNode treeNode = ultraTree1.SelectedNodes[0];

                FcxProductTag tag = (FcxProductTag)treeNode.Tag;

                string strTag = tag.Tag;
                if (strTag == "Process")
                {
                    iterID = tag.ProcessID;
                }
                else
                    return;

                if (EapTreeCtrl != null)
                {
                    // On a 0 return the tag and text stay untouched. Clearing EditUser releases
                    // the hold as far as the menu rules see it. The text drops the "(user)" suffix
                    // to match a loaded node that nobody holds.
                    int ret = EapTreeCtrl.SaveProcess(iterID, tag.ProcessName, 1);
                    if (ret == 0)
                        return;
                    tag.ProcessID = EapTreeCtrl.ProcessObjID.ToString();
                    tag.ProcessLinkID = EapTreeCtrl.ProcessLinkObjID.ToString();
                    tag.ProcessName = EapTreeCtrl.ProcessName;
                }
                // ObjState "1" with an empty EditUser makes MouseUp offer the full edit menu to
                // any user on the next right-click.
                tag.ObjState = "1";
                tag.EditUser = "";
                tag.ReadOnly = 1;
                treeNode.Text = tag.ProcessName;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only calls RefreshNode, which rebuilds the children of the last activated node.
        /// </summary>
        private void MenuItemSaveAsProcess_Click(object sender, EventArgs e)
        {
            try
            {
                RefreshNode();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Deletes the selected process through EapTreeCtrl and removes its node only on a nonzero
        /// return. When EapTreeCtrl is null the node is removed from the tree only. A node without
        /// a parent stays in place.
        /// </summary>
        private void MenuItemDeleteProcess_Click(object sender, EventArgs e)
        {
            try
            {
                string iterID = "0";
                if (ultraTree1.SelectedNodes.Count <= 0)
                    return;

                Infragistics.Win.UltraWinTree.UltraTreeNode treeNode = ultraTree1.SelectedNodes[0];

                FcxProductTag tag = (FcxProductTag)treeNode.Tag;

                string strTag = tag.Tag;
                if (strTag == "Process")
                {
                    iterID = tag.ProcessID;
                }
                else
                    return;

                if (EapTreeCtrl != null)
                {
                    int ret = EapTreeCtrl.DeleteProcess(iterID, tag.ProcessLinkID, tag.ProcessName,
                      tag.ReguName,tag.ReguType);
                    if (ret == 0)
                        return;
                }
                Infragistics.Win.UltraWinTree.UltraTreeNode parentNode = treeNode.Parent;
                if (parentNode != null)
                    parentNode.Nodes.Remove(treeNode);
            }
            catch
            {
            }
        }

        private void MenuItemCancelEditProcess_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Batch edit from the class and product menu. The part and multi-select menus have their
        /// own handlers that make the same call.
        /// </summary>
        private void MenuItemBatchEditProcess_Click(object sender, EventArgs e)
        {
            try
            {
                BatchEditProcess(0);
            }
            catch
            {
            }
        }

        private void MenuItemBatchEditProcess4_Click(object sender, EventArgs e)
        {
            try
            {
                BatchEditProcess(0);
            }
            catch
            {
            }
        }

        private void MenuItemBatchEditProcess6_Click(object sender, EventArgs e)
        {
            try
            {
                BatchEditProcess(0);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Joins the ids of all selected class, product and part nodes into one comma-separated
        /// list and hands it to EapTreeCtrl.BatchProcess. readOnly is 0 for edit and 1 for view.
        /// </summary>
        private void BatchEditProcess(int readOnly)
        {
            try
            {
                string strClassName = "";
                string strRootClass = "";
                string strRoletypeName = "";
                string strIDList = "";
                int nType = 0;
                if (ultraTree1.SelectedNodes.Count <= 0)
                    return;
                int i = 0;
                // The counter i advances only for accepted nodes, so the list never starts with a
                // comma. Three selected parts with ids 12, 15 and 20 give "12,15,20".
                foreach (Infragistics.Win.UltraWinTree.UltraTreeNode treeNode in ultraTree1.SelectedNodes)
                {
                    FcxProductTag tag = (FcxProductTag)treeNode.Tag;
                    strClassName = tag.Tag;

                    if (strClassName == "ProdBig")
                    {
                        if (i == 0)
                            strIDList = tag.ProdBigID;
                        else
                            strIDList = strIDList + "," + tag.ProdBigID;
                        i++;
                    }
                    else if (strClassName == "Prod")
                    {
                        if (i == 0)
                            strIDList = tag.ProdID;
                        else
                            strIDList = strIDList + "," + tag.ProdID;
                        i++;
                    }
                    else if (strClassName == "Part")
                    {
                        if (i == 0)
                            strIDList = tag.PartID;
                        else
                            strIDList = strIDList + "," + tag.PartID;
                        i++;
                    }
                }


                // The batch type comes from strClassName, which holds the type of the last
                // selected node. Classes give 1, products 2 and parts 3. If the last node is of
                // another type, nType stays 0 and the root class is empty.
                if (strClassName == "ProdBig")
                {
                    nType = 1;
                    strRootClass = _ProductBigClassName;
                }
                else if (strClassName == "Prod")
                {
                    nType = 2;
                    strRootClass = _ProductClassName;
                }
                else if (strClassName == "Part")
                {
                    nType = 3;
                    strRootClass = _PartClassName;
                }

                if (EapTreeCtrl != null)
                {
                    EapTreeCtrl.BomClassName = BomClassName;
                    EapTreeCtrl.BomTableName = BomTableName;
                    string batchName;
                    EapTreeCtrl.BatchProcess(strIDList, strRootClass, nType, strRoletypeName, out batchName, readOnly);
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Batch view: the same collection as batch edit, passed with readOnly 1.
        /// </summary>
        private void MenuItemBatchViewProcess_Click(object sender, EventArgs e)
        {
            try
            {
                BatchEditProcess(1);
            }
            catch
            {
            }
        }

        private void MenuItemBatchViewProcess4_Click(object sender, EventArgs e)
        {
            try
            {
                BatchEditProcess(1);
            }
            catch
            {
            }
        }

        private void MenuItemBatchViewProcess6_Click(object sender, EventArgs e)
        {
            try
            {
                BatchEditProcess(1);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Releases the selected process through EapTreeCtrl. On a nonzero return the tag's
        /// ObjState becomes "2", so the next right-click offers only view and change. The
        /// completion message is skipped when ret is 0.
        /// </summary>
        private void MenuItemReleaseProcess_Click(object sender, EventArgs e)
        {

            try
            {
                string iterID = "0";
                if (ultraTree1.SelectedNodes.Count <= 0)
                    return;

                Infragistics.Win.UltraWinTree.UltraTreeNode treeNode = ultraTree1.SelectedNodes[0];

                FcxProductTag tag = (FcxProductTag)treeNode.Tag;

                string strTag = tag.Tag;
                if (strTag == "Process")
                {
                    iterID = tag.ProcessID;
                }
                else
                    return;

                if (EapTreeCtrl != null)
                {
                    int ret = EapTreeCtrl.ReleaseProcess(iterID, tag.ProcessLinkID, tag.ProcessName,
                          tag.ReguName);
                    if (ret == 0)
                        return;
                    tag.ObjState = "2";
                }
                MessageBox.Show("发布完毕！", CardModal.TdxProcessData.MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts a change of the selected released process through EapTreeCtrl, passing the owning
        /// part id parsed as unsigned.
        /// </summary>
        private void MenuItemNewReleaseProcess_Click(object sender, EventArgs e)
        {
            try
            {
                string iterID = "0";
                if (ultraTree1.SelectedNodes.Count <= 0)
                    return;

                Infragistics.Win.UltraWinTree.UltraTreeNode treeNode = ultraTree1.SelectedNodes[0];

                FcxProductTag tag = (FcxProductTag)treeNode.Tag;

                string strTag = tag.Tag;
                if (strTag == "Process")
                {
                    iterID = tag.ProcessID;
                }
                else
                    return;

                if (EapTreeCtrl != null)
                {
                    string ClassName = BomClassName;
                    // UInt32.Parse throws for empty, negative or non-numeric ids, and the catch
                    // then ends the handler with no message.
                    uint id = UInt32.Parse(tag.PartID);
                    int ret = EapTreeCtrl.NewReleaseProcess(id,ClassName, iterID, tag.ProcessLinkID, tag.ProcessName,
                          tag.ReguName);
                    if (ret == 0)
                        return;
                }
                MessageBox.Show("变更完毕！", CardModal.TdxProcessData.MessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Exports the selected process to a cxp XML file at a fixed path. The export control reads
        /// its settings from ReguMng.XML in the application's base directory.
        /// </summary>
        private void MenuExportCxp_Click(object sender, EventArgs e)
        {
            try
            {
                string iterID = "0";
                if (ultraTree1.SelectedNodes.Count <= 0)
                    return;

                Infragistics.Win.UltraWinTree.UltraTreeNode treeNode = ultraTree1.SelectedNodes[0];

                FcxProductTag tag = (FcxProductTag)treeNode.Tag;

                string strTag = tag.Tag;
                if (strTag == "Process")
                {
                    iterID = tag.ProcessID;
                }
                else
                    return;
                string strCxpFileName = "D:\\A\\TestCapp.xml";
                PMCappControl.PmxCappCtrl capp = new PMCappControl.PmxCappCtrl();
                capp.ConfigFullFileName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReguMng.XML");
                capp.ExportCappDataToCxpXmlFile(iterID, tag.ReguName,strCxpFileName);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Finds an install directory in the registry and starts the bin\CDRAFT_P.exe found there
        /// with the quoted XML path as its only argument. A failed start shows a message, while
        /// other errors are rethrown to the caller.
        /// </summary>
        public void ExportXmlDataToCxp(string xmlFileName)
        {
            try
            {
                string installpath = "";//记录cappmate的安装路径
                Microsoft.Win32.RegistryKey installKey =
Microsoft.Win32.Registry.LocalMachine;
                object obj = null;

                // The 12.0 key is read first. Its EDU variant is tried only when the main 12.0 key
                // does not exist.
                installKey = installKey.OpenSubKey(@"SOFTWARE\CAXA\CAXA DRAFT PROCESS\12.0");


                if (installKey == null)
                {
                    Microsoft.Win32.RegistryKey eduInstallKey =
Microsoft.Win32.Registry.LocalMachine;
                    eduInstallKey = eduInstallKey.OpenSubKey(@"SOFTWARE\CAXA\CAXA DRAFT PROCESS(EDU)\12.0");
                    if (eduInstallKey != null)
                    {
                        obj = eduInstallKey.GetValue("InstallDir");
                    }
                }
                else
                {

                    obj = installKey.GetValue("InstallDir");
                }
                // A missing or empty 12.0 InstallDir falls back to the 11.0 key, with the same EDU
                // fallback.
                if (obj == null || obj.ToString() == String.Empty)
                {
                    installKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\CAXA\CAXA DRAFT PROCESS\11.0");
               

                    if (installKey == null)
                    {
                        Microsoft.Win32.RegistryKey eduInstallKey =
Microsoft.Win32.Registry.LocalMachine;
                        eduInstallKey = eduInstallKey.OpenSubKey(@"SOFTWARE\CAXA\CAXA DRAFT PROCESS(EDU)\11.0");
                        if (eduInstallKey != null)
                        {
                            obj = eduInstallKey.GetValue("InstallDir");
                        }
                    }
                    else
                    {

                        obj = installKey.GetValue("InstallDir");
                    }
                }

                // No install directory found in any key shows a message and returns without
                // starting anything.
                if (obj == null)
                {
                    MessageBox.Show("路径错误，请重新安装CAXA电子图板2011 - 工艺版");
                    return;
                }
                if (obj.ToString() == null)
                {
                    MessageBox.Show("路径错误，请重新安装CAXA电子图板2011 - 工艺版");
                    return;
                }
                installpath = obj.ToString();

                System.Diagnostics.Process openprocess = new System.Diagnostics.Process();
                try
                {
                    openprocess.StartInfo.FileName = installpath + "\\bin\\CDRAFT_P.exe";
                    // The path is wrapped in quotes so a file name with spaces reaches the program
                    // as one argument.
                    string Command = " \"" + xmlFileName + "\"";
                    openprocess.StartInfo.Arguments = Command;
                    openprocess.Start();
                }
                catch
                {
                    MessageBox.Show("打开CAXA电子图板2011 - 工艺版失败!");
                }
            }
            catch (Exception err)
            {
                throw (err);
            }
        }

        /// <summary>
        /// Exports the selected process to an Excel file at a fixed path, using a fixed template
        /// directory and the same ReguMng.XML configuration as the cxp export.
        /// </summary>
        private void MenuExportExcel_Click(object sender, EventArgs e)
        {
            try
            {
                string iterID = "0";
                if (ultraTree1.SelectedNodes.Count <= 0)
                    return;

                Infragistics.Win.UltraWinTree.UltraTreeNode treeNode = ultraTree1.SelectedNodes[0];

                FcxProductTag tag = (FcxProductTag)treeNode.Tag;

                string strTag = tag.Tag;
                if (strTag == "Process")
                {
                    iterID = tag.ProcessID;
                }
                else
                    return;
                string strExcelFileName = "D:\\A\\TestCapp.xls";

                string stationPath = "C:\\Program Files (x86)\\CAXA\\CAXA CAPP\\2019\\CaxaSum\\CAXASum\\Template";

                PMCappControl.PmxCappCtrl capp = new PMCappControl.PmxCappCtrl();
                capp.ConfigFullFileName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReguMng.XML");
                capp.ExportCappDataToExcelFile(iterID, tag.ReguName, strExcelFileName, stationPath);
            }
            catch
            {
            }
        }
    }
}
