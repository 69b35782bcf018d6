// Host jobs of the bill tool strips (ShopButtonTools, BvipShopButtonTools, CompanyCostBegin/Save
// ButtonTools) and the lookup side panels (LookupGridTools, BvipLookupGridTools): each opens a window
// holding the example's work area with the part mounted, as the shell's work areas do.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Dorvitec.Generic;
using Dorvitec.Windows;
using LookupGridTools.Tool;
using QuabeNia;

namespace Host
{
    /// <summary>
    /// The example's work area: prints each button a strip or panel sends and accepts it. A Display
    /// makes that bill the current one; a Delete names the current bill; Close closes the window.
    /// </summary>
    public class ExampleWorkArea : AreaWorkBase
    {
        /// <summary>The bill on show (the last Display id).</summary>
        public string CurrentBill = "";

        /// <summary>The mounted tool strip, printed after each redraw.</summary>
        public Control Strip;

        /// <summary>What the area does after it accepted a button (as the shell's area would).</summary>
        public Action<string> Accepted;

        public ExampleWorkArea()
        {
            MainConsole.globalDorvitec = Jobs.Global;
            Dock = DockStyle.Fill;
            Delete += (s, e) => Console.WriteLine("Deleted: " + e.BillIDFieldName + "=" + e.BillID);
        }

        public override bool ButtonsClick(ButtonDorvitec button, EventArgs e)
        {
            if (button.ButtonName == "Display")
            {
                CurrentBill = Convert.ToString(((ObjectEventArgs)e).ObjectDorvitec);
                Console.WriteLine("Display: " + CurrentBill);
                return true;
            }
            Console.WriteLine("Button: " + button.ButtonName);
            BillOperateEventArgs bill = e as BillOperateEventArgs;
            if (button.ButtonName == "Delete" && bill != null)
                bill.BillID = CurrentBill;
            if (Accepted != null)
                Accepted(button.ButtonName);
            if (button.ButtonName == "Close")
                BeginInvoke((Action)(() => FindForm().Close()));
            // The strip redraws once this returns.
            if (Strip != null)
                BeginInvoke((Action)PrintStrip);
            return true;
        }

        /// <summary>Prints the strip's buttons left to right; "-" marks a disabled one.</summary>
        public void PrintStrip()
        {
            string line = "";
            foreach (Control c in Strip.Controls)
            {
                ButtonDorvitec b = c as ButtonDorvitec;
                if (b != null && b.Visible)
                    line += " " + (b.Enabled ? "" : "-") + b.ButtonName + "(" + b.Text + ")";
            }
            Console.WriteLine("Strip:" + line);
        }
    }

    public static partial class Jobs
    {
        /// <summary>Shows the work area with the strip on top and the other controls below it.</summary>
        private static void ShowArea(string title, ExampleWorkArea area, Control strip, params Control[] others)
        {
            using (Form form = new Form())
            {
                form.Text = title + " - " + Global.UserName;
                form.ClientSize = new Size(720, 420);
                form.StartPosition = FormStartPosition.CenterScreen;
                foreach (Control other in others)
                    area.Controls.Add(other);
                if (strip != null)
                {
                    strip.Dock = DockStyle.Top;
                    area.Controls.Add(strip);
                    area.Strip = strip;
                    form.Shown += (s, e) => area.PrintStrip();
                }
                form.Controls.Add(area);
                form.ShowDialog();
            }
        }

        public static void ShopButtons()
        {
            ExampleWorkArea area = new ExampleWorkArea();
            area.CurrentBill = "ZX20240302001";
            ShopButtonTools strip = new ShopButtonTools(area, "WarehouseMoveIn");
            strip.ShowBillMessageButton = true;
            BarButtonItem note = new BarButtonItem();
            note.Caption = "备注";
            note.ItemClick += (s, e) => Console.WriteLine("Menu: " + e.Item.Caption);
            strip.OtherLisetAddItem(note);
            ShowArea("ShopButtons", area, strip);
        }

        public static void BvipButtons()
        {
            GlobalDorvitec.VipMode = true;
            ExampleWorkArea area = new ExampleWorkArea();
            BvipShopButtonTools strip = new BvipShopButtonTools();
            strip.ToolsWork = area;
            strip.ModuleId = "VIP";
            area.CurrentBill = "VIP0001";
            strip.ShowPostButton = true;
            strip.IsReset = true;
            ShowArea("BvipButtons", area, strip);
        }

        public static void CostBegin()
        {
            ExampleWorkArea area = new ExampleWorkArea();
            ShowArea("CostBegin", area, new CompanyCostBeginButtonTools(area, "CompanyCostBegin"));
        }

        public static void CostSave()
        {
            ExampleWorkArea area = new ExampleWorkArea();
            CompanyCostSaveButtonTools strip = new CompanyCostSaveButtonTools(area, "CompanyCostSave");
            // Once the totals are made they may be saved.
            area.Accepted = name => { if (name == "Total") strip.SetShopButtonEnable("Save", true); };
            CheckBox update = new CheckBox();
            update.Text = "CostUpdate";
            update.Location = new Point(10, 80);
            update.CheckedChanged += (s, e) => { strip.SetButtons(update.Checked ? "CostUpdate" : "CostSave"); area.PrintStrip(); };
            ShowArea("CostSave", area, strip, update);
        }

        /// <summary>A Delete button of the work area: deletes the bill on show.</summary>
        private static Button DeleteButton(ExampleWorkArea area, string fieldName)
        {
            Button delete = new Button();
            delete.Text = "Delete";
            delete.Location = new Point(450, 20);
            delete.Click += (s, e) => area.OnDelete(area.CurrentBill, fieldName);
            return delete;
        }

        public static void BillLookup()
        {
            ExampleWorkArea area = new ExampleWorkArea();
            LookupGridTools.Tool.LookupGridTools panel = new LookupGridTools.Tool.LookupGridTools(area, "Carton");
            panel.WorkType = ShopWorkType.GetCarton;
            panel.Dock = DockStyle.Left;
            panel.Width = 420;
            ShowArea("BillLookup", area, null, panel, DeleteButton(area, "Bill"));
        }

        public static void UserLookup()
        {
            BvipLookup("UserLookup", "Right", "UserNo");
        }

        public static void GroupLookup()
        {
            BvipLookup("GroupLookup", "GroupRight", "GroupID");
        }

        public static void ChannelGroupLookup()
        {
            BvipLookup("ChannelGroupLookup", "ChannelGroup", "GroupID");
        }

        /// <summary>The Bvip lookup panel of one kind; the Delete button names that kind's key field.</summary>
        private static void BvipLookup(string title, string workType, string keyField)
        {
            ExampleWorkArea area = new ExampleWorkArea();
            BvipLookupGridTools panel = new BvipLookupGridTools(area, "SRight");
            panel.WorkType = workType;
            panel.Dock = DockStyle.Left;
            panel.Width = 420;
            ShowArea(title, area, null, panel, DeleteButton(area, keyField));
        }
    }
}
