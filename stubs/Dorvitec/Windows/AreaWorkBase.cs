// Stand-in for Dorvitec.Windows.AreaWorkBase and the shell's main console (the ERP framework, not in
// the repo; the shell is the host and is not rebuilt): a work area knows the console of the signed-in
// session, receives the clicks of its tool strips and tells its panels when a bill is deleted.
using System;
using System.Windows.Forms;
using Dorvitec.Generic;

namespace Dorvitec.Windows
{
    /// <summary>The shell's main console, as far as the work areas read it.</summary>
    public partial class MainConsole
    {
        public GlobalDorvitec globalDorvitec;
    }

    public partial class BillOperateEventArgs : EventArgs
    {
        public string BillID = "";
        public string BillIDFieldName = "";
    }

    public partial class AreaWorkBase : UserControl
    {
        public MainConsole MainConsole { get; set; } = new MainConsole();

        /// <summary>Raised when a bill is deleted, so the panels can drop its row.</summary>
        public event EventHandler<BillOperateEventArgs> Delete;

        /// <summary>A tool strip's click; the strip moves to the button's state when this returns true.</summary>
        public virtual bool ButtonsClick(ButtonDorvitec button, EventArgs e)
        {
            return false;
        }

        public void OnDelete(string billID, string billIDFieldName)
        {
            BillOperateEventArgs e = new BillOperateEventArgs();
            e.BillID = billID;
            e.BillIDFieldName = billIDFieldName;
            if (Delete != null)
                Delete(this, e);
        }
    }
}
