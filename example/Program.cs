using System;
using System.Windows.Forms;

namespace Example
{
    static class Program
    {
        // Does the host program's part: a window with the panel, on the PLM stand-in's database.
        [STAThread]
        static void Main()
        {
            Interop.EAPLib.CxPlmSessionMgr sessionMgr = new Interop.EAPLib.CxPlmSessionMgr();
            PMEapControl.FcxEapTreeCtrl eapTreeCtrl = new PMEapControl.FcxEapTreeCtrl();
            eapTreeCtrl.Dock = DockStyle.Fill;
            Form form = new Form();
            form.Text = "PMEapControl";
            form.Size = new System.Drawing.Size(900, 600);
            form.Controls.Add(eapTreeCtrl);
            eapTreeCtrl.PlmDatabase = sessionMgr.create_database();
            eapTreeCtrl.LoadProductTree();
            Application.Run(form);
        }
    }
}
