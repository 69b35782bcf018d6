/*
 * Opens the goods-detail dialog and checks what it shows for a goods number: header fields,
 * prices, colour and size lists, barcodes and picture. Goods are looked up in one of two ways: by
 * setting GoodID and clicking btnFindGood, or through Enter, which types into the goods box and
 * invokes its KeyDown handler with Return. Text boxes are read after the dialog closes, while
 * list, grid and picture state is captured inside the ShowDialog action. Some tests run as the
 * clerk user to check which fields and goods that user's rights hide.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Dorvitec.Generic;
using Dorvitec.Windows;
using Stubs;
using Torvoza.Eip.Controls;
using Xunit;

namespace QuabeNia.Tests
{
    public class GoodsDetailTests
    {
        private static FormGoodsDetail Detail(string goods)
        {
            // The form takes the current user's ID from the global object, along with the object
            // itself.
            FormGoodsDetail form = new FormGoodsDetail(GlobalDorvitec.GlobalDorvitecObject.UserID, GlobalDorvitec.GlobalDorvitecObject);
            form.GoodID = goods;
            return form;
        }

        private static string Text(FormGoodsDetail form, string box)
        {
            return Ui.Field<TextBoxDorvitec>(form, box).Text;
        }

        /// <summary>Types the code into the box and presses Enter there.</summary>
        private static void Enter(FormGoodsDetail form, string code)
        {
            ButtonEdit box = Ui.Field<ButtonEdit>(form, "beGoodsNo");
            box.Text = code;
            Ui.Call(form, "beGoodsNo_KeyDown", box, new KeyEventArgs(Keys.Return));
        }

        [Fact]
        public void FindShowsHeaderPricesListsBarcodesAndPicture()
        {
            Ui.Run(() =>
            {
                FormGoodsDetail form = Detail("G1001");
                GridView barcodes = null;
                string[] colors = null, sizes = null;
                DialogResult result = Ui.ShowDialog(form, () =>
                {
                    // Finds the goods set in Detail. The colour and size values are copied out
                    // while the lists are still on screen.
                    Ui.Field<ButtonDorvitec>(form, "btnFindGood").PerformClick();
                    colors = Ui.Field<ImageListBoxDorvitec>(form, "listColor").Items.Cast<ImageListBoxItem>().Select(i => i.Value.ToString()).ToArray();
                    sizes = Ui.Field<ImageListBoxDorvitec>(form, "listSize").Items.Cast<ImageListBoxItem>().Select(i => i.Value.ToString()).ToArray();
                    barcodes = Ui.Field<GridView>(form, "gvBarcode");
                    Assert.NotNull(Ui.Field<GoodsPicture>(form, "pictGood").Image);
                    // Closing through btnClose is what makes ShowDialog return DialogResult.OK.
                    Ui.Field<ButtonDorvitec>(form, "btnClose").PerformClick();
                });
                Assert.Equal(DialogResult.OK, result);
                Assert.Empty(Ui.Messages);
                Assert.Equal("圆领T恤", Text(form, "txtGoodName"));
                Assert.Equal("Dorvi", Text(form, "txtBrand"));
                // The goods' own material, then its first component.
                Assert.Equal("纯棉针织", Text(form, "txtMaterial"));
                Assert.Equal("棉100%", Text(form, "txtMaterial1"));
                // Tag price, and the promotion P001 of the shop S01 in place of its retail price 89.
                Assert.Equal("99.00", Text(form, "txtUnitPrice"));
                Assert.Equal("69.00", Text(form, "txtRetailPrice"));
                Assert.Equal(new[] { "01 红", "02 黑" }, colors);
                Assert.Equal(new[] { "S", "M", "L", "XL" }, sizes);
                // The barcode grid must hold exactly the back-end Barcode rows for G1001, the
                // first of them G100101S.
                DataRow[] expected = BackEndData.Select("Barcode", "Goods_No = 'G1001'");
                Assert.Equal(expected.Length, barcodes.RowCount);
                Assert.Equal("G100101S", barcodes.GetRowCellValue(0, "Barcode"));
            });
        }

        [Fact]
        public void FieldsWithoutTheirRightShowStarsExceptManufacturerAndSupplierOnVersion30()
        {
            Ui.Run(() =>
            {
                FormGoodsDetail form = Detail("G1001");
                bool tagPriceShown = true;
                Ui.ShowDialog(form, () =>
                {
                    Ui.Field<ButtonDorvitec>(form, "btnFindGood").PerformClick();
                    // For the clerk the tag price box is hidden rather than starred.
                    tagPriceShown = Ui.Field<TextBoxDorvitec>(form, "txtUnitPrice").Visible;
                });
                Assert.False(tagPriceShown);
                // These five boxes show four stars, while the category is shown as it is.
                foreach (string box in new[] { "txtBrand", "txtYear", "txtSeason", "txtManufacturer", "txtSupply_no" })
                    Assert.Equal("****", Text(form, box));
                Assert.Equal("T恤", Text(form, "txtCategory"));

                // Version lives in a shared back-end Options row. The old value is restored in
                // finally, so later tests see it unchanged.
                DataRow version = BackEndData.Select("Options", "Key = 'Version'")[0];
                object was = version["Value"];
                version["Value"] = "3.0";
                try
                {
                    // A new form loads the goods while the version is 3.0.
                    form = Detail("G1001");
                    Ui.ShowDialog(form, () => Ui.Field<ButtonDorvitec>(form, "btnFindGood").PerformClick());
                }
                finally
                {
                    version["Value"] = was;
                }
                // On 3.0 the brand stays starred, but the clerk now sees manufacturer M001 and
                // supplier SP01.
                Assert.Equal("****", Text(form, "txtBrand"));
                Assert.Equal("M001", Text(form, "txtManufacturer"));
                Assert.Equal("SP01", Text(form, "txtSupply_no"));
            }, "clerk");
        }

        [Fact]
        public void UnknownOrDeniedGoodsIsRefusedAndThePreviousDetailsStay()
        {
            Ui.Run(() =>
            {
                FormGoodsDetail form = Detail("");
                Ui.ShowDialog(form, () =>
                {
                    // The form starts with no goods and G1002 loads. The unknown G9999 and the
                    // denied G1003 then each give the same refusal, and the boxes keep G1002.
                    Enter(form, "G1002");
                    Enter(form, "G9999");
                    // G1003 is of the brand Torvo, which the clerk may not see.
                    Enter(form, "G1003");
                });
                Assert.Equal(new[] { "该货号不存在或者没有该货号的权限", "该货号不存在或者没有该货号的权限" }, Ui.Messages);
                Assert.Equal("G1002", Text(form, "txtGoodID"));
                Assert.Equal("休闲长裤", Text(form, "txtGoodName"));
            }, "clerk");
        }

        [Fact]
        public void GoodsWithoutColoursOrSizesIsShownWithNoticesAndKeepsTheOldLists()
        {
            Ui.Run(() =>
            {
                FormGoodsDetail form = Detail("G1001");
                int colors = 0;
                Ui.ShowDialog(form, () =>
                {
                    Ui.Field<ButtonDorvitec>(form, "btnFindGood").PerformClick();
                    // G1004 has neither colours nor lengths or sizes. It gives one notice for
                    // colours and the length-or-size notice twice.
                    Enter(form, "G1004");
                    colors = Ui.Field<ImageListBoxDorvitec>(form, "listColor").Items.Count;
                });
                Assert.Equal(new[] { "该货号没有颜色", "该货号没有内长或尺码", "该货号没有内长或尺码" }, Ui.Messages);
                Assert.Equal("样品裙", Text(form, "txtGoodName"));
                // The colour list still holds G1001's two colours, while the picture is cleared.
                Assert.Equal(2, colors);
                Assert.Null(Ui.Field<GoodsPicture>(form, "pictGood").Image);
            });
        }
    }
}
