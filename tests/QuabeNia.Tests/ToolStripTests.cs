/*
 * Tests the button strips by mounting each one on a TestArea, which stands in for the host area.
 * TestArea records every click and delete the strip sends, and answers each click with its Accept
 * flag. Buttons renders a strip's visible buttons as a string, left to right, with "-" before each
 * disabled one, so the button state after each step can be compared as text. Click presses a
 * button by its name. Ui.Run signs in as "admin" unless a test passes "clerk", and that user
 * decides which buttons the rights checks leave enabled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dorvitec.Generic;
using Dorvitec.Windows;
using Xunit;

namespace QuabeNia.Tests
{
    /// <summary>A work area as the shell's: records what its strips and panels send; accepts unless told not to.</summary>
    internal class TestArea : AreaWorkBase
    {
        /// <summary>
        /// Returned from every ButtonsClick; with false, the strip is expected to stay as it was
        /// and raise no delete.
        /// </summary>
        public bool Accept = true;
        /// <summary>
        /// Copied into each BillOperateEventArgs the strip sends, which is how a Delete click
        /// learns which bill to name.
        /// </summary>
        public string BillID = "";
        /// <summary>
        /// One entry per click: the button name, followed by "=" and the ObjectDorvitec when the
        /// arguments carry one.
        /// </summary>
        public readonly List<string> Clicks = new List<string>();
        /// <summary>
        /// Entries take the form "field=id"; for example "Bill=VIP0001" when the strip names the
        /// field Bill.
        /// </summary>
        public readonly List<string> Deleted = new List<string>();

        public TestArea()
        {
            // The area is built inside Ui.Run, so this runs after SignIn for the test's user.
            MainConsole.globalDorvitec = GlobalDorvitec.GlobalDorvitecObject;
            Dock = DockStyle.Fill;
            Delete += (s, e) => Deleted.Add(e.BillIDFieldName + "=" + e.BillID);
        }

        /// <summary>
        /// Records the click, hands the area's BillID back through bill arguments, and lets Accept
        /// decide whether the strip goes on to its next state.
        /// </summary>
        public override bool ButtonsClick(ButtonDorvitec button, EventArgs e)
        {
            ObjectEventArgs shown = e as ObjectEventArgs;
            Clicks.Add(button.ButtonName + (shown == null ? "" : "=" + shown.ObjectDorvitec));
            BillOperateEventArgs bill = e as BillOperateEventArgs;
            if (bill != null)
                bill.BillID = BillID;
            return Accept;
        }

        /// <summary>Mounts the part on this area in a window, shows it and runs the script.</summary>
        public void Show(Control part, Action script)
        {
            // The strip docks to the top and the area fills the form. Ui.ShowDialog runs the
            // script once the form shows, then closes it.
            part.Dock = DockStyle.Top;
            Controls.Add(part);
            Form form = new Form();
            form.Width = 800;
            form.Controls.Add(this);
            Ui.ShowDialog(form, script);
        }
    }

    public class ToolStripTests
    {
        /// <summary>The strip's shown buttons left to right; "-" marks a disabled one.</summary>
        private static string Buttons(Control strip)
        {
            // Hidden buttons are left out, and order follows strip.Controls. For example, a strip
            // with Add enabled and Modify disabled renders as "Add -Modify".
            List<string> names = new List<string>();
            foreach (Control c in strip.Controls)
            {
                ButtonDorvitec b = c as ButtonDorvitec;
                if (b != null && b.Visible)
                    names.Add((b.Enabled ? "" : "-") + b.ButtonName);
            }
            return string.Join(" ", names);
        }

        private static void Click(Control strip, string name)
        {
            // Takes the first button with that name, whether or not it is visible. The exception
            // lists the visible buttons to show what the strip offered instead.
            foreach (Control c in strip.Controls)
            {
                ButtonDorvitec b = c as ButtonDorvitec;
                if (b != null && b.ButtonName == name)
                {
                    b.PerformClick();
                    return;
                }
            }
            throw new InvalidOperationException("No button " + name + " in: " + Buttons(strip));
        }

        [Fact]
        public void ShopStripMovesAddSaveModifyAsTheAreaAccepts()
        {
            Ui.Run(() =>
            {
                TestArea area = new TestArea();
                // Tests the shop strip for a named module and records its buttons after each step.
                ShopButtonTools strip = new ShopButtonTools(area, "WarehouseMoveIn");
                List<string> states = new List<string>();
                string caption = null;
                area.Show(strip, () =>
                {
                    states.Add(Buttons(strip));
                    caption = strip.GetButton("Add").Text;
                    foreach (string name in new[] { "Add", "Save", "Modify" })
                    {
                        Click(strip, name);
                        states.Add(Buttons(strip));
                    }
                });
                // Expected sequence: the empty state; after Add, editing with Import disabled;
                // after Save, the normal state with Export disabled; after Modify, editing without
                // Import.
                Assert.Equal(new[] { "Add Other Close", "Save Reset -Import Barcode Other Close",
                    "Add Modify Delete Post Print -Export Other Close", "Save Reset Barcode Other Close" }, states);
                Assert.Equal(new[] { "Add", "Save", "Modify" }, area.Clicks);
                Assert.Equal("新增", caption);
            });
        }

        [Fact]
        public void BvipStripMovesAddSaveToTheNormalState()
        {
            Ui.Run(() =>
            {
                TestArea area = new TestArea();
                // Built without arguments, then given its area and module through properties
                // before it is shown.
                BvipShopButtonTools strip = new BvipShopButtonTools();
                strip.ToolsWork = area;
                strip.ModuleId = "VIP";
                List<string> states = new List<string>();
                area.Show(strip, () =>
                {
                    states.Add(Buttons(strip));
                    Click(strip, "Add");
                    states.Add(Buttons(strip));
                    Click(strip, "Save");
                    states.Add(Buttons(strip));
                });
                Assert.Equal(new[] { "Add Close", "Save Reset Close", "Add Modify Delete Close" }, states);
            });
        }

        [Fact]
        public void CostBeginModifyEnablesSaveAndCancelAndCancelGoesBack()
        {
            Ui.Run(() =>
            {
                TestArea area = new TestArea();
                CompanyCostBeginButtonTools strip = new CompanyCostBeginButtonTools(area, "CompanyCostBegin");
                List<string> states = new List<string>();
                area.Show(strip, () =>
                {
                    states.Add(Buttons(strip));
                    Click(strip, "Modify");
                    states.Add(Buttons(strip));
                    Click(strip, "Cancel");
                    states.Add(Buttons(strip));
                });
                // Modify swaps which buttons are enabled: it disables itself and enables Save and
                // Cancel. Cancel swaps them back.
                Assert.Equal(new[] { "Modify -Save -Cancel Close", "-Modify Save Cancel Close", "Modify -Save -Cancel Close" }, states);
            });
        }

        [Fact]
        public void CostSaveStripKeepsItsButtonsOnAClickAndSwitchesToCostUpdateWhenTheHostSaysSo()
        {
            Ui.Run(() =>
            {
                TestArea area = new TestArea();
                CompanyCostSaveButtonTools strip = new CompanyCostSaveButtonTools(area, "CompanyCostSave");
                List<string> states = new List<string>();
                area.Show(strip, () =>
                {
                    states.Add(Buttons(strip));
                    Click(strip, "Total");
                    states.Add(Buttons(strip));
                    strip.SetButtons("CostUpdate");
                    states.Add(Buttons(strip));
                });
                // A Total click reaches the area but leaves the buttons unchanged. Only the host's
                // SetButtons("CostUpdate") replaces them with Look and Delete.
                Assert.Equal(new[] { "Total -Save Close", "Total -Save Close", "Look Delete Close" }, states);
                Assert.Equal(new[] { "Total" }, area.Clicks);
            });
        }

        [Fact]
        public void RefusedClickLeavesTheStripAsItWas()
        {
            Ui.Run(() =>
            {
                TestArea area = new TestArea();
                // The area refuses every click, so Delete is expected to change nothing.
                area.Accept = false;
                ShopButtonTools strip = new ShopButtonTools(area, "WarehouseMoveIn");
                string after = null;
                area.Show(strip, () =>
                {
                    strip.SetButtons("NormalState");
                    Click(strip, "Delete");
                    after = Buttons(strip);
                });
                Assert.Equal("Add Modify Delete Post Print -Export Other Close", after);
                // The Delete event is expected only for an accepted click.
                Assert.Empty(area.Deleted);
            });
        }

        [Fact]
        public void RestrictedUserGetsModifyDeleteAndPostDisabled()
        {
            Ui.Run(() =>
            {
                TestArea shopArea = new TestArea(), bvipArea = new TestArea(), costArea = new TestArea();
                ShopButtonTools shop = new ShopButtonTools(shopArea, "WarehouseMoveIn");
                BvipShopButtonTools bvip = new BvipShopButtonTools(bvipArea, "VIP");
                CompanyCostBeginButtonTools cost = new CompanyCostBeginButtonTools(costArea, "CompanyCostBegin");
                string shopNormal = null, bvipNormal = null, costEmpty = null;
                shopArea.Show(shop, () => { shop.SetButtons("NormalState"); shopNormal = Buttons(shop); });
                bvipArea.Show(bvip, () => { bvip.SetButtons("NormalState"); bvipNormal = Buttons(bvip); });
                costArea.Show(cost, () => costEmpty = Buttons(cost));
                // Under "clerk", each strip's Modify, Delete and Post (where it has them) render
                // disabled, while Add, Print and Close stay enabled.
                Assert.Equal("Add -Modify -Delete -Post Print -Export Other Close", shopNormal);
                Assert.Equal("Add -Modify -Delete Close", bvipNormal);
                Assert.Equal("-Modify -Save -Cancel Close", costEmpty);
            }, "clerk");
        }

        [Fact]
        public void UnlistedModuleDisablesAllButCloseAndNoModuleGrantsAll()
        {
            Ui.Run(() =>
            {
                TestArea unlistedArea = new TestArea(), noneArea = new TestArea();
                ShopButtonTools unlisted = new ShopButtonTools(unlistedArea, "NoSuchModule");
                // A blank module name, unlike an unknown one, leaves every button as the state
                // sets it.
                ShopButtonTools none = new ShopButtonTools(noneArea, " ");
                string unlistedEmpty = null, noneNormal = null;
                unlistedArea.Show(unlisted, () => unlistedEmpty = Buttons(unlisted));
                noneArea.Show(none, () => { none.SetButtons("NormalState"); noneNormal = Buttons(none); });
                // For an unknown module, every button but Close is disabled, including Add. The
                // empty state here also lists Analyse and AdjustPrice.
                Assert.Equal("-Add -Analyse -AdjustPrice -Other Close", unlistedEmpty);
                Assert.Equal("Add Modify Delete Post Print -Export Other Close", noneNormal);
            }, "clerk");
        }

        [Fact]
        public void UnlistedModuleKeepsModifyDeleteAndPostDisabledWhenTheCallerEnablesThem()
        {
            Ui.Run(() =>
            {
                TestArea shopArea = new TestArea(), costArea = new TestArea();
                ShopButtonTools shop = new ShopButtonTools(shopArea, "NoSuchModule");
                CompanyCostBeginButtonTools cost = new CompanyCostBeginButtonTools(costArea, "NoSuchModule");
                string shopNormal = null, costEmpty = null;
                shopArea.Show(shop, () =>
                {
                    shop.SetButtons("NormalState");
                    foreach (string name in new[] { "Modify", "Delete", "Post" })
                        shop.SetShopButtonEnable(name, true);
                    shopNormal = Buttons(shop);
                });
                costArea.Show(cost, () => costEmpty = Buttons(cost));
                Assert.StartsWith("-Add -Modify -Delete -Post ", shopNormal);
                Assert.Equal("-Modify -Save -Cancel Close", costEmpty);
            });
        }

        [Fact]
        public void CostBeginKeepsModifyDisabledWhileOffline()
        {
            Ui.Run(() =>
            {
                TestArea area = new TestArea();
                CompanyCostBeginButtonTools strip = new CompanyCostBeginButtonTools(area, "CompanyCostBegin");
                string empty = null;
                // A static flag, so the finally block restores it even when the test fails; tests
                // run one at a time and would otherwise inherit offline mode.
                GenericObject.IsOffline = true;
                try
                {
                    area.Show(strip, () => empty = Buttons(strip));
                }
                finally
                {
                    GenericObject.IsOffline = false;
                }
                Assert.Equal("-Modify -Save -Cancel Close", empty);
            });
        }

        [Fact]
        public void DeleteRaisesTheAreasDeleteEventWithTheBillItNamed()
        {
            Ui.Run(() =>
            {
                TestArea shopArea = new TestArea(), bvipArea = new TestArea();
                shopArea.BillID = "ZX20240302001";
                bvipArea.BillID = "VIP0001";
                ShopButtonTools shop = new ShopButtonTools(shopArea, "WarehouseMoveIn");
                BvipShopButtonTools bvip = new BvipShopButtonTools(bvipArea, "VIP");
                // Set before the strip is shown.
                bvip.IsReset = true;
                string shopAfter = null, bvipAfter = null;
                shopArea.Show(shop, () => { shop.SetButtons("NormalState"); Click(shop, "Delete"); shopAfter = Buttons(shop); });
                bvipArea.Show(bvip, () => { bvip.SetButtons("NormalState"); Click(bvip, "Delete"); bvipAfter = Buttons(bvip); });
                // Each area's Delete event carries the BillID that the area returned from
                // ButtonsClick. After the delete, each strip is back in its empty state.
                Assert.Equal(new[] { "Bill=ZX20240302001" }, shopArea.Deleted);
                Assert.Equal(new[] { "Bill=VIP0001" }, bvipArea.Deleted);
                Assert.Equal("Add Other Close", shopAfter);
                Assert.Equal("Add Close", bvipAfter);
            });
        }

        [Fact]
        public void ResetReturnsToTheStateBeforeEditing()
        {
            Ui.Run(() =>
            {
                TestArea area = new TestArea();
                ShopButtonTools strip = new ShopButtonTools(area, "WarehouseMoveIn");
                string fromEmpty = null, fromNormal = null;
                area.Show(strip, () =>
                {
                    Click(strip, "Add");
                    Click(strip, "Reset");
                    fromEmpty = Buttons(strip);
                    strip.SetButtons("NormalState");
                    Click(strip, "Modify");
                    // Called directly rather than by a click, and expected to act like Reset from
                    // the normal state.
                    strip.ResetButtons();
                    fromNormal = Buttons(strip);
                });
                Assert.Equal("Add Other Close", fromEmpty);
                Assert.Equal("Add Modify Delete Post Print -Export Other Close", fromNormal);
            });
        }

        [Fact]
        public void PostedBillOffersCancelAndJiZhangInsteadOfEditing()
        {
            Ui.Run(() =>
            {
                TestArea area = new TestArea();
                ShopButtonTools strip = new ShopButtonTools(area, "WarehouseMoveIn");
                // Cancel and JiZhang only appear when these options are set, and JiZhang also
                // needs its module ID.
                strip.ShowCancelButton = true;
                strip.ShowJinZhangButton = true;
                strip.JinZhangModuleID = "JiZhang";
                string posted = null, cancelledAndBooked = null;
                area.Show(strip, () =>
                {
                    strip.IsPosted = true;
                    strip.SetButtons("NormalState");
                    posted = Buttons(strip);
                    strip.IsCancel = true;
                    strip.IsJiZhang = true;
                    strip.SetButtons("NormalState");
                    cancelledAndBooked = Buttons(strip);
                });
                // For a posted bill, JiZhang and Cancel replace Modify, Delete and Post. Once the
                // bill is cancelled and booked, both drop out as well.
                Assert.Equal("Add JiZhang Print -Export Cancel Other Close", posted);
                Assert.Equal("Add Print -Export Other Close", cancelledAndBooked);
            });
        }
    }
}
