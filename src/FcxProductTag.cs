/*
 * Plain data holder of public fields with no behavior: ReadOnly defaults to 0, Reference to "0",
 * Qnty to "1", and every other string field to empty, so no field starts out null.
 */
namespace PMEapControl
{
    public class FcxProductTag
    {
        public int ReadOnly = 0;
        public string Tag = "";
        public string ProdBigID = "";
        public string ProdID = "";
        public string PartID = "";
        public string ProcessGUID = "";
        public string ProcessID = "";
        public string ProcessLinkID = "";
        public string ProcessName = "";
        public string ReguName = "";
        public string ReguType = "";
        public string ObjState = "";

        public string EditUser = "";
        public string DocID = "";
        public string State = "";
        public string ClassName = "";

        public string Reference = "0";
        public string Qnty = "1";
    }
}
