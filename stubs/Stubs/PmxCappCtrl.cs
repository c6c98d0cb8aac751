// Stand-in for the process-sheet control (PMCappControl, CardModal), which can't be had here: a
// sheet that shows the plans it holds and keeps them in the PLM stand-in's database (T_Process,
// linked to parts through T_PartProcess), with the members PMEapControl calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Interop.EAPLib;

namespace CardModal
{
    public class TdxProcessData
    {
        public static string CurrentUser = "";
        public static string MessageTitle = "工艺";
    }
}

namespace PMCappControl
{
    public class PmxCappCtrl : UserControl
    {
        public string ConfigFullFileName = "";
        public string BomClassName = "Part";
        public string BomTableName = "T_Part";
        public int ProcessObjID = 0;
        public int ProcessLinkObjID = 0;
        public string ProcessName = "";

        private string _ReguName = "";
        private string _ReguType = "";
        private string _ObjState = "";
        private string _EditUser = "";
        private bool _ReadOnly = true;
        private bool _New = false;
        private int _PartID = 0;
        private string _PartClassName = "";
        private Label _Mode = new Label();
        private ListView _Plans = new ListView();

        public PmxCappCtrl()
        {
            _Plans.Dock = DockStyle.Fill;
            _Plans.View = View.Details;
            _Plans.FullRowSelect = true;
            _Plans.Columns.Add("ID", 60);
            _Plans.Columns.Add("名称", 200);
            _Plans.Columns.Add("规程", 160);
            _Plans.Columns.Add("状态", 60);
            _Plans.Columns.Add("编辑人", 100);
            _Mode.Dock = DockStyle.Top;
            Controls.Add(_Plans);
            Controls.Add(_Mode);
        }

        private void ShowPlans(List<Dictionary<string, object>> plans, bool readOnly)
        {
            _Mode.Text = readOnly ? "只读" : "编辑";
            _Plans.Items.Clear();
            foreach (Dictionary<string, object> plan in plans)
            {
                _Plans.Items.Add(new ListViewItem(new string[] {
                    Convert.ToString(plan["OBJ_ID"]), Convert.ToString(plan["name"]), Convert.ToString(plan["REGU"]),
                    Convert.ToString(plan["ObjState"]), Convert.ToString(plan["EditUser"]) }));
            }
        }

        private void ShowPlan()
        {
            Dictionary<string, object> plan = new Dictionary<string, object>();
            plan["OBJ_ID"] = _New ? "" : ProcessObjID.ToString();
            plan["name"] = ProcessName;
            plan["REGU"] = _ReguName;
            plan["ObjState"] = _ObjState;
            plan["EditUser"] = _EditUser;
            ShowPlans(new List<Dictionary<string, object>> { plan }, _ReadOnly);
        }

        /// <summary>
        /// A new unsaved plan for the part, on the first regulation of ConfigFullFileName.
        /// </summary>
        public int NewProcess(int parentObjID, string parentClassName, string code, ref string procName, ref string reguName)
        {
            if (!File.Exists(ConfigFullFileName))
                return 0;
            XmlDocument config = new XmlDocument();
            config.Load(ConfigFullFileName);
            XmlElement regu = config.SelectSingleNode("//Regu") as XmlElement;
            if (regu == null)
                return 0;
            _ReguName = regu.GetAttribute("Name");
            _ReguType = regu.GetAttribute("Type");
            _PartID = parentObjID;
            _PartClassName = parentClassName;
            _New = true;
            _ReadOnly = false;
            _ObjState = "1";
            _EditUser = CardModal.TdxProcessData.CurrentUser;
            ProcessObjID = 0;
            ProcessLinkObjID = 0;
            ProcessName = code + "-" + _ReguName;
            procName = ProcessName;
            reguName = _ReguName;
            ShowPlan();
            return 1;
        }

        /// <summary>
        /// endEdit 0 keeps the current user as holder, 1 clears the holder and leaves the sheet read-only.
        /// </summary>
        public int SaveProcess(int endEdit)
        {
            if (_ReadOnly || _ObjState != "1")
                return 0;
            _EditUser = endEdit == 0 ? CardModal.TdxProcessData.CurrentUser : "";
            if (_New)
            {
                ProcessObjID = EapDb.Execute("insert into T_Process(CLASS_ID,name,REGU,ReguType,ObjState,EditUser) values('Process',@p0,@p1,@p2,@p3,@p4)",
                    ProcessName, _ReguName, _ReguType, _ObjState, _EditUser);
                ProcessLinkObjID = EapDb.Execute("insert into T_PartProcess(roleA_id,ROLEA_CLASS_ID,roleB_id,ROLEB_CLASS_ID,OrderNo) "
                    + "values(@p0,@p1,@p2,'Process',(select count(*)+1 from T_PartProcess where roleA_id=@p0))",
                    _PartID, _PartClassName, ProcessObjID);
                _New = false;
            }
            else
                EapDb.Execute("update T_Process set EditUser=@p0 where OBJ_ID=@p1", _EditUser, ProcessObjID);
            _ReadOnly = endEdit != 0;
            ShowPlan();
            return 1;
        }

        public int OpenProcessP(int parentObjID, string parentClassName, string processID, string processLinkID, string processName, string reguName, int readOnly)
        {
            _PartID = parentObjID;
            _PartClassName = parentClassName;
            return OpenProcess(processID, processLinkID, processName, reguName, readOnly);
        }

        /// <summary>
        /// readOnly 0 opens the plan for editing when it is editable and nobody else holds it, and
        /// makes the current user its holder; otherwise it opens read-only.
        /// </summary>
        public int OpenProcess(string processID, string processLinkID, string processName, string reguName, int readOnly)
        {
            int id, linkID;
            if (!Int32.TryParse(processID, out id))
                return 0;
            List<Dictionary<string, object>> plans = EapDb.Query("select OBJ_ID,name,REGU,ReguType,ObjState,EditUser from T_Process where OBJ_ID=@p0", id);
            if (plans.Count == 0)
                return 0;
            Int32.TryParse(processLinkID, out linkID);
            ProcessObjID = id;
            ProcessLinkObjID = linkID;
            ProcessName = Convert.ToString(plans[0]["name"]);
            _ReguName = Convert.ToString(plans[0]["REGU"]);
            _ReguType = Convert.ToString(plans[0]["ReguType"]);
            _ObjState = Convert.ToString(plans[0]["ObjState"]);
            _EditUser = Convert.ToString(plans[0]["EditUser"]);
            _New = false;
            _ReadOnly = !(readOnly == 0 && _ObjState == "1"
                && (_EditUser == "" || _EditUser == CardModal.TdxProcessData.CurrentUser));
            if (!_ReadOnly)
            {
                _EditUser = CardModal.TdxProcessData.CurrentUser;
                EapDb.Execute("update T_Process set EditUser=@p0 where OBJ_ID=@p1", _EditUser, id);
            }
            ShowPlan();
            return 1;
        }

        public int DeleteProcess(string processID, string processLinkID)
        {
            EapDb.Execute("delete from T_Process where OBJ_ID=@p0", processID);
            EapDb.Execute("delete from T_PartProcess where OBJ_ID=@p0", processLinkID);
            return 1;
        }

        public int ReleaseProcess(string processID)
        {
            EapDb.Execute("update T_Process set ObjState='2',EditUser='' where OBJ_ID=@p0", processID);
            return 1;
        }

        /// <summary>
        /// From the opened released plan, a new editable plan of the same name and regulation, held
        /// by the current user and linked to the part.
        /// </summary>
        public int NewReleaseProcess(uint parentObjID, string parentClassName)
        {
            if (ProcessObjID == 0 || _ObjState != "2")
                return 0;
            _PartID = (int)parentObjID;
            _PartClassName = parentClassName;
            _New = true;
            _ReadOnly = false;
            _ObjState = "1";
            return SaveProcess(0);
        }

        /// <summary>
        /// Shows the plans of the parts that the listed objects reach: the parts themselves, a
        /// product's parts, or a category's products' parts.
        /// </summary>
        public int BatchProcess(string objIDs, string className, int applicationScene, string dynamicCondition, ref string batchName, int readOnly)
        {
            if (String.IsNullOrEmpty(objIDs))
                return 0;
            List<object> ids = new List<object>(objIDs.Split(','));
            if (className == "ProductClassification")
                ids = Related("select roleB_id from T_PrdClassPrdBase where roleA_id=@p0", ids);
            if (className == "ProductClassification" || className == "Product")
                ids = Related("select roleB_id from T_ProductPartLink where roleA_id=@p0", ids);
            List<Dictionary<string, object>> plans = new List<Dictionary<string, object>>();
            foreach (object id in ids)
                plans.AddRange(EapDb.Query("select b.OBJ_ID,b.name,b.REGU,b.ObjState,b.EditUser from T_PartProcess a,T_Process b "
                    + "where a.roleB_id=b.OBJ_ID and a.roleA_id=@p0 and a.ROLEA_CLASS_ID=@p1 order by a.OrderNo,a.OBJ_ID", id, BomClassName));
            batchName = className + "(" + objIDs + ")";
            ShowPlans(plans, readOnly != 0);
            return 1;
        }

        private static List<object> Related(string sql, List<object> ids)
        {
            List<object> related = new List<object>();
            foreach (object id in ids)
                foreach (Dictionary<string, object> row in EapDb.Query(sql, id))
                    related.Add(row["roleB_id"]);
            return related;
        }

        public int ExportCappDataToCxpXmlFile(string processID, string reguName, string fileName)
        {
            if (OpenProcess(processID, "", "", reguName, 1) == 0)
                return 0;
            using (XmlWriter writer = XmlWriter.Create(fileName))
            {
                writer.WriteStartElement("Process");
                writer.WriteAttributeString("ID", processID);
                writer.WriteAttributeString("Name", ProcessName);
                writer.WriteAttributeString("Regu", _ReguName);
                writer.WriteAttributeString("ReguType", _ReguType);
                writer.WriteAttributeString("ObjState", _ObjState);
                writer.WriteAttributeString("EditUser", _EditUser);
                writer.WriteEndElement();
            }
            return 1;
        }

        /// <summary>
        /// Writes the plan as tab-separated rows; the stand-in has no templates.
        /// </summary>
        public int ExportCappDataToExcelFile(string processID, string reguName, string fileName, string templatePath)
        {
            if (OpenProcess(processID, "", "", reguName, 1) == 0)
                return 0;
            File.WriteAllText(fileName, "ID\t名称\t规程\t状态\t编辑人\r\n" + processID + "\t" + ProcessName + "\t"
                + _ReguName + "\t" + _ObjState + "\t" + _EditUser + "\r\n", System.Text.Encoding.UTF8);
            return 1;
        }
    }
}
