/*
 * Implements a read-only lookup dialog for one goods item, chosen by goods number. On load it sets
 * captions, copies any preset GoodID into the entry box and hides price fields the user has no
 * right to see. The Find button, Enter in the entry box and the box's picker button each store the
 * trimmed number in _GoodID, ask the web service whether this user may see it, then call
 * DisplayGoodDetail. DisplayGoodDetail fills the fields, lists, barcode grid and picture. After
 * each service call it reads the shared wsDorvitecGeneric.ReturnID to decide between showing data
 * and showing a message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using Dorvitec.Generic;
using Dorvitec.Generic.WsDorvitecGeneric;
using Torvoza.Eip.Controls;
using Dorvitec.LocalBusiness;
using Torvoza.Fgs.Agent;

namespace QuabeNia
{
    /// <summary>
    /// 货品明细
    /// </summary>
    public class FormGoodsDetail : Dorvitec.Windows.FormDialogDorvitec
    {
        /// <summary>
        /// Supplies the rights list and ShopID used when masking fields and querying prices; set
        /// only by the constructor.
        /// </summary>
        private Dorvitec.Generic.GlobalDorvitec _GlobalDorvitec;    //公共

        private Dorvitec.Windows.TabControlDorvitec tabControlDorvitec1;
        private DevExpress.XtraTab.XtraTabPage tab1;
        private Dorvitec.Windows.GroupBoxDorvitec groupInput;
        private Dorvitec.Windows.ButtonDorvitec btnFindGood;
        private Dorvitec.Windows.GroupBoxDorvitec groupBoxDorvitec2;
        private Dorvitec.Windows.LabelDorvitec lblGoodsName;
        private Dorvitec.Windows.TextBoxDorvitec txtGoodName;
        private Dorvitec.Windows.LabelDorvitec lblGoodsID;
        private Dorvitec.Windows.TextBoxDorvitec txtHelpRemember;
        private Dorvitec.Windows.LabelDorvitec lblHelpRemember;
        private Dorvitec.Windows.DateEditDorvitec dateInput;
        private Dorvitec.Windows.LabelDorvitec lblInputDate;
        private Dorvitec.Windows.ButtonDorvitec btnClose;
        private Dorvitec.Windows.MemoEditDorvitec memoGoodsRemark;
        private Dorvitec.Windows.LabelDorvitec lblPattern;
        private Dorvitec.Windows.LabelDorvitec lblBrand;
        private Dorvitec.Windows.LabelDorvitec lblUnit;
        private Dorvitec.Windows.LabelDorvitec lblNewOld;
        private Dorvitec.Windows.LabelDorvitec lblSex;
        private Dorvitec.Windows.LabelDorvitec lblAuthorization;
        private Dorvitec.Windows.LabelDorvitec lblRange;
        private Dorvitec.Windows.LabelDorvitec lblYear;
        private Dorvitec.Windows.LabelDorvitec lblItem;
        private Dorvitec.Windows.LabelDorvitec lblCategory;
        private Dorvitec.Windows.LabelDorvitec lblSeason;
        private Dorvitec.Windows.LabelDorvitec lblFillMaterial;
        private Dorvitec.Windows.LabelDorvitec lblInsideMaterial;
        private Dorvitec.Windows.LabelDorvitec lblMaterial;
        private Dorvitec.Windows.LabelDorvitec lblMaterial3;
        private Dorvitec.Windows.LabelDorvitec lblMaterial2;
        private Dorvitec.Windows.LabelDorvitec lblMaterial1;
        private Dorvitec.Windows.LabelDorvitec lblArea;
        private Dorvitec.Windows.LabelDorvitec lblSupply;
        private Dorvitec.Windows.LabelDorvitec lblStandard;        
        private Dorvitec.Windows.LabelDorvitec lblManufacturer;
        private Dorvitec.Windows.ComboBoxEditDorvitec comboBoxEditDorvitec22;
        private Dorvitec.Windows.TextBoxDorvitec txtSex;
        private Dorvitec.Windows.TextBoxDorvitec txtUnit;
        private Dorvitec.Windows.TextBoxDorvitec txtSeason;
        private Dorvitec.Windows.TextBoxDorvitec txtYear;
        private Dorvitec.Windows.TextBoxDorvitec txtPattern;
        private Dorvitec.Windows.TextBoxDorvitec txtRange;
        private Dorvitec.Windows.TextBoxDorvitec txtCategory;
        private Dorvitec.Windows.TextBoxDorvitec txtBrand;
        private Dorvitec.Windows.TextBoxDorvitec txtItem;
        private Dorvitec.Windows.TextBoxDorvitec txtNewOld;
        private Dorvitec.Windows.TextBoxDorvitec txtSupply_no;
        private Dorvitec.Windows.TextBoxDorvitec txtProducingArea;
        private Dorvitec.Windows.TextBoxDorvitec txtExecuteStanard;
        private Dorvitec.Windows.TextBoxDorvitec txtManufacturer;
        private Dorvitec.Windows.TextBoxDorvitec txtAuthorisation;
        private Dorvitec.Windows.TextBoxDorvitec txtFillMaterial;
        private Dorvitec.Windows.TextBoxDorvitec txtInsideMaterial;
        private Dorvitec.Windows.TextBoxDorvitec txtMaterial3;
        private Dorvitec.Windows.TextBoxDorvitec txtMaterial2;
        private Dorvitec.Windows.TextBoxDorvitec txtMaterial1;
        private Dorvitec.Windows.TextBoxDorvitec txtMaterial;
        private Dorvitec.Windows.TextBoxDorvitec txtGoodID;
        private Dorvitec.Windows.LabelDorvitec lblLong;
        private Dorvitec.Windows.LabelDorvitec lblColor;
        /// <summary>
        /// Each of listLong and listColor draws its rows with an icon from imageList1, while
        /// listSize has no image list.
        /// </summary>
        private Dorvitec.Windows.ImageListBoxDorvitec listLong;
        private Dorvitec.Windows.ImageListBoxDorvitec listColor;
        private System.Windows.Forms.ImageList imageList1;
        private Dorvitec.Windows.LabelDorvitec lblSize;
        private Dorvitec.Windows.ImageListBoxDorvitec listSize;
        private Dorvitec.Windows.TextBoxDorvitec txtRetailPrice;
        private Dorvitec.Windows.LabelDorvitec lblRetailPrice;
        private Dorvitec.Windows.TextBoxDorvitec txtUnitPrice;
        private Dorvitec.Windows.LabelDorvitec lblUnitPrice;
        private DevExpress.XtraTab.XtraTabPage tab3;
        private DevExpress.XtraTab.XtraTabPage tab2;
        private System.Windows.Forms.LinkLabel lnkKeyboard;
        private DevExpress.XtraTab.XtraTabPage tabBarcode;
        private DevExpress.XtraGrid.GridControl gcBarcode;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBarcode;
        /// <summary>
        /// The designer gives this editor upper-case character casing, so typed goods numbers reach
        /// _GoodID in capitals.
        /// </summary>
        private DevExpress.XtraEditors.ButtonEdit beGoodsNo;
        /// <summary>
        /// Shows the goods picture chosen by ShowPicture, and is cleared on load and before each
        /// new picture.
        /// </summary>
        private Torvoza.Eip.Controls.GoodsPicture pictGood;
        /// <summary>
        /// Callers can set this before the dialog loads to prefill the entry box; every search
        /// overwrites it with the searched number.
        /// </summary>
        public string GoodID
        {
            get { return _GoodID; }
            set { _GoodID = value; }
        }

        /// <summary>
        /// Evaluated once when the form is constructed. When true, DisplayGoodDetail shows
        /// manufacturer and supplier without any right check.
        /// </summary>
        private bool bIsVersion30 = Torvoza.Fgs.Agent.Generic.IsVersion30();               //是否是标准版3.0 
        /// <summary>
        /// Shown instead of brand, year, season, manufacturer or supplier when the matching module
        /// right is missing.
        /// </summary>
        private readonly string _HideStr = "****";                       //无权限时的替代字符串
        /// <summary>
        /// One service object is used for every call on this form; its ReturnID and ReturnMessage
        /// describe whichever call ran last.
        /// </summary>
        private WebServiceDorvitecGeneric wsDorvitecGeneric = new WebServiceDorvitecGeneric();
        /// <summary>
        /// Passed to IsExistGoods so the existence check also applies this operator's goods rights.
        /// </summary>
        private string _UserID = "";              //操作员
        private string _GoodID = "";              //货品编号
        /// <summary>
        /// Null until the keyboard link is first clicked; it is recreated whenever the previous
        /// window has been disposed.
        /// </summary>
        private ScreenKeyboard.ScreenKeyboard frmScreenKeyboard = null;
        /// <summary>
        /// Last control that was active while the pointer moved over the keyboard link; it is
        /// handed to the keyboard as its target.
        /// </summary>
        private Control _PrevControl = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// userID is used only for the existence checks; gr supplies the rights list and the shop
        /// used for the DpPrice/UnitPrice query.
        /// </summary>
        public FormGoodsDetail(string userID, GlobalDorvitec gr)
        {
            InitializeComponent();

            _UserID = userID;
            _GlobalDorvitec = gr;
        }

        /// <summary>
        /// Only prepares the form, and no lookup happens here even when GoodID was preset; the user
        /// still has to press Find or Enter.
        /// </summary>
        private void FormGoodsDetail_Load(object sender, EventArgs e)
        {
            // The caption set for this form is loaded before SetFormCaptions reads entries through
            // GetCaption.
            LoadCaptionsProperty("GoodsDetail");
            SetFormCaptions();

            this.beGoodsNo.Text = _GoodID.Trim();
            this.beGoodsNo.Select();

            // BrowseDpPrice governs txtUnitPrice, which DisplayGoodDetail fills from the DpPrice
            // column; BrowseUnitPrice governs txtRetailPrice, which it fills from UnitPrice.
            bool isHaveDpPriceRight = _GlobalDorvitec.RightListObject.IsHaveModuleRight("BrowseDpPrice");
            this.txtUnitPrice.Visible = isHaveDpPriceRight;
            this.lblUnitPrice.Visible = isHaveDpPriceRight;
            bool isHaveUnitPriceRight = _GlobalDorvitec.RightListObject.IsHaveModuleRight("BrowseUnitPrice");
            this.txtRetailPrice.Visible = isHaveUnitPriceRight;
            this.lblRetailPrice.Visible = isHaveUnitPriceRight;
            pictGood.ClearPicture();
        }

        /// <summary>
        /// Replaces designer texts with captions from the loaded set. The manufacturer label is the
        /// one label here given a fixed literal instead of a caption key.
        /// </summary>
        private void SetFormCaptions()
        {
            //form
            this.Text = GetCaption("Title");
            this.groupInput.Text = GetCaption("InputTag");
            this.btnFindGood.Text = GetCaption("Find");
            this.lblGoodsID.Text = GetCaption("GoodsID");
            this.lblGoodsName.Text = GetCaption("GoodsName");
            this.lblHelpRemember.Text = GetCaption("HelpRemember");
            this.lblUnitPrice.Text = GetCaption("UnitPrice");
            this.lblRetailPrice.Text = GetCaption("RetailPrice");
            this.lblInputDate.Text = GetCaption("InputDate");

            //TAB：CAPTION
            this.tab1.Text = GetCaption("Tab1");
            this.tab2.Text = GetCaption("Tab2");
            this.tab3.Text = GetCaption("Tab3");

            this.lblColor.Text = GetCaption("Color");

            this.lblLong.Text = GetCaption("Long");

            this.lblSize.Text = GetCaption("Size");

            this.lblBrand.Text = GetCaption("Brand");
            this.lblCategory.Text = GetCaption("Category");
            this.lblRange.Text = GetCaption("Range");
            this.lblPattern.Text = GetCaption("Pattern");
            this.lblYear.Text = GetCaption("Year");
            this.lblSeason.Text = GetCaption("Season");
            this.lblUnit.Text = GetCaption("Unit");
            this.lblSex.Text = GetCaption("Sex");

            this.lblMaterial.Text = GetCaption("Material");
            this.lblMaterial1.Text = GetCaption("Material1");
            this.lblMaterial2.Text = GetCaption("Material2");
            this.lblMaterial3.Text = GetCaption("Material3");

            this.lblInsideMaterial.Text = GetCaption("MaterialInside");
            this.lblFillMaterial.Text = GetCaption("MaterialFill");
            this.lblAuthorization.Text = GetCaption("Authorization");
            this.lblItem.Text = GetCaption("Item");

            this.lblManufacturer.Text = "厂家编号";

            this.lblSupply.Text = GetCaption("Supply");
            this.lblArea.Text = GetCaption("Area");
            this.lblStandard.Text = GetCaption("Standard");
            this.lblNewOld.Text = GetCaption("NewOld");
            this.btnClose.Text = GetCaption("Close");
        }

        /// <summary>
        /// Searches with the typed number as it stands; unlike the Enter key, an empty box does not
        /// open the picker.
        /// </summary>
        private void btnFindGood_Click(object sender, EventArgs e)
        {
            _GoodID = this.beGoodsNo.Text.Trim();
            // A false result covers both an unknown number and a number this user may not see, so
            // one message serves both cases.
            if (!wsDorvitecGeneric.IsExistGoods(_UserID, _GoodID))
            {
                XtraMessageBox.Show("该货号不存在或者没有该货号的权限", GetCaption("NoticeMessage"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DisplayGoodDetail();
        }

        /// <summary>
        /// Pulls every part of the item from the service and fills the UI, and must run after
        /// _GoodID holds the number to show. ReturnID is read again after the goods, color, long
        /// and size calls, and each check reflects only the call just before it. A failed list call
        /// shows a message but leaves that list's previous items in place and goes on with the
        /// rest.
        /// </summary>
        private void DisplayGoodDetail()
        {
            // A positive ReturnID after this call means success. A negative one shows the
            // service's ReturnMessage, and zero shows the NoDetail caption.
            WsDorvitecGeneric.Goods returnGoods = wsDorvitecGeneric.GetGoods(_GoodID);

            if (wsDorvitecGeneric.ReturnID > 0)
            {
                // Most string fields are trimmed, but the remark, range and execute-standard
                // values below are assigned as returned.
                this.txtGoodID.Text = returnGoods.GoodsId.Trim();
                this.txtGoodName.Text = returnGoods.GoodsName.Trim();
                this.txtHelpRemember.Text = returnGoods.HelpRemember.Trim();
                this.dateInput.DateTime = returnGoods.InputDate;
                // Brand, year and season each follow the same pattern: show the value only with
                // the matching Agoods_ right, otherwise show _HideStr.
                if (_GlobalDorvitec.RightListObject.IsHaveModuleRight("Agoods_Brand"))
                {
                    this.txtBrand.Text = returnGoods.Brand.Trim();
                }
                else
                {
                    this.txtBrand.Text = _HideStr;
                }
                this.txtCategory.Text = returnGoods.Category.Trim();
                this.txtPattern.Text = returnGoods.Pattern.Trim();
                if (_GlobalDorvitec.RightListObject.IsHaveModuleRight("Agoods_Year"))
                {
                    this.txtYear.Text = returnGoods.Year.Trim();
                }
                else
                {
                    this.txtYear.Text = _HideStr;
                }

                if (_GlobalDorvitec.RightListObject.IsHaveModuleRight("Agoods_Season"))
                    this.txtSeason.Text = returnGoods.Season.Trim();
                else
                    this.txtSeason.Text = _HideStr;
                this.txtUnit.Text = returnGoods.Unit.Trim();
                this.txtSex.Text = returnGoods.Sex.Trim();
                this.txtMaterial.Text = returnGoods.Material.Trim();
                this.txtMaterial1.Text = returnGoods.Material1.Trim();
                this.txtMaterial2.Text = returnGoods.Material2.Trim();
                this.txtMaterial3.Text = returnGoods.Material3.Trim();
                this.txtInsideMaterial.Text = returnGoods.InsideMaterial.Trim();
                this.txtFillMaterial.Text = returnGoods.FillMaterial.Trim();
                this.txtAuthorisation.Text = returnGoods.Authorisation.Trim();
                this.txtItem.Text = returnGoods.Item.Trim();
                // Outside version 3.0, manufacturer and supplier number are masked per right like
                // brand. In version 3.0 both are always shown.
                if (!bIsVersion30)
                {
                    if (_GlobalDorvitec.RightListObject.IsHaveModuleRight("Agoods_ManuFacturer"))
                    {
                        this.txtManufacturer.Text = returnGoods.ManuFacturer.Trim();
                    }
                    else
                    {
                        this.txtManufacturer.Text = _HideStr;
                    }

                    if (_GlobalDorvitec.RightListObject.IsHaveModuleRight("Agoods_Supply_No"))
                    {
                        this.txtSupply_no.Text = returnGoods.Supply_no.Trim();
                    }
                    else
                    {
                        this.txtSupply_no.Text = _HideStr;
                    }
                }
                else
                {
                    this.txtManufacturer.Text = returnGoods.ManuFacturer.Trim();
                    this.txtSupply_no.Text = returnGoods.Supply_no.Trim();
                }

                this.txtProducingArea.Text = returnGoods.ProducingArea.Trim();
                this.txtNewOld.Text = returnGoods.NewOld.Trim();
                this.memoGoodsRemark.Text = returnGoods.GoodsRemark;
                this.txtRange.Text = returnGoods.Range;
                this.txtExecuteStanard.Text = returnGoods.ExecuteStandard;
                // Reads the shop's UnitPrice and DpPrice for the trimmed id returned by the
                // service, and only the first row is used.
                DataSet ds = wsDorvitecGeneric.GetPriceByRetail(_GlobalDorvitec.ShopID, returnGoods.GoodsId.Trim());
                // Both boxes are emptied first so a previous item's prices do not remain when no
                // price row comes back.
                this.txtRetailPrice.Text = "";
                this.txtUnitPrice.Text = "";
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // Math.Round on a decimal rounds half to even, so 12.345 becomes 12.34 and
                    // 12.355 becomes 12.36.
                    this.txtRetailPrice.Text = Math.Round(GenericObject.ConvertToDecimal(ds.Tables[0].Rows[0]["UnitPrice"]),2).ToString();
                    this.txtUnitPrice.Text = Math.Round(GenericObject.ConvertToDecimal(ds.Tables[0].Rows[0]["DpPrice"]),2).ToString();
                }
                // Looks up a retail price for the shop date and shop held in GlobalDorvitecObject.
                // A returned row replaces the retail price, and this value is not rounded.
                System.Data.DataTable promoPriceTable = SPromoEx7.GetGoodsRetailPrice(Convert.ToDateTime(GlobalDorvitec.GlobalDorvitecObject.ShopDate), GlobalDorvitec.GlobalDorvitecObject.ShopID, _GoodID, "");
                if (promoPriceTable != null && promoPriceTable.Rows.Count > 0)
                {
                    this.txtRetailPrice.Text = GenericObject.ConvertToDecimal(promoPriceTable.Rows[0]["RetailPrice"]).ToString();
                }
                // Each row is shown as ColorId, a space, then ColorName, for example "01" and
                // "Black" giving "01 Black".
                WsDorvitecGeneric.GoodsColor[] returnGoodsColor = wsDorvitecGeneric.GetGoodsColorList(_GoodID);
                if (wsDorvitecGeneric.ReturnID > 0)
                {
                    this.listColor.Items.Clear();
                    // The image index grows with each row, so the first row gets imageList1 image
                    // 0, the second image 1, and so on.
                    int imageIndex = 0;
                    foreach (WsDorvitecGeneric.GoodsColor gc in returnGoodsColor)
                    {
                        string strTemp = gc.ColorId + " " + gc.ColorName;
                        this.listColor.Items.Add(strTemp, imageIndex);
                        imageIndex++;
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(GetCaption("NotISColor"), GetCaption("NoticeMessage"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }

                // Long values are added as plain strings, with icons indexed by position as for
                // colors.
                string[] returnGoodsLong;
                returnGoodsLong = wsDorvitecGeneric.GetGoodsLongList(_GoodID);
                if (wsDorvitecGeneric.ReturnID > 0)
                {
                    this.listLong.Items.Clear();
                    int imageIndex = 0;
                    foreach (String gl in returnGoodsLong)
                    {
                        this.listLong.Items.Add(gl, imageIndex);
                        imageIndex++;
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(GetCaption("NotISSize_Class"), GetCaption("NoticeMessage"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }

                // Size rows get no image index because listSize has no image list.
                string[] returnGoodsSize;
                returnGoodsSize = wsDorvitecGeneric.GetGoodsSizeList(_GoodID);
                if (wsDorvitecGeneric.ReturnID > 0)
                {
                    this.listSize.Items.Clear();
                    foreach (String gs in returnGoodsSize)
                    {
                        this.listSize.Items.Add(gs);
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(GetCaption("NotISSize_Class"), GetCaption("NoticeMessage"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }

                // Uses the id text just shown, which is the service's trimmed GoodsId rather than
                // _GoodID.
                ShowPicture(this.txtGoodID.Text);

                // Selects Goods_No, ColorID, Long, Size and Barcode from the Barcode table,
                // filtered by Goods_No equal to _GoodID, and binds them directly.
                this.gcBarcode.DataSource = Torvoza.Fgs.Agent.Generic.SelectTableDataByID("Barcode", "Goods_No,ColorID,Long,Size,Barcode", "Goods_No", _GoodID);
                // The two arrays pair by position, so each field name gets the caption at the same
                // index; adding a column means adding to both.
                Torvoza.Common.GenericCommon.GridViewSetCaption(gvBarcode, "", new string[] { "Goods_No", "ColorID", "Long", "Size", "Barcode" }, new
                    string[] { "货号", "颜色编号", "内长", "尺码", "条形码" });

                // ColumnAutoWidth is off in the designer, so column widths come from this best-fit
                // pass after the data is bound.
                gvBarcode.BestFitColumns();
            }
            else if (wsDorvitecGeneric.ReturnID < 0)
            {
                System.Windows.Forms.MessageBox.Show(wsDorvitecGeneric.ReturnMessage, GetCaption("NoticeMessage"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(GetCaption("NoDetail"), GetCaption("NoticeMessage"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// The picture is cleared first; if the byte download returns null, the box stays empty
        /// rather than keeping the previous item's image.
        /// </summary>
        public void ShowPicture(string GoodsNo)
        {
            pictGood.ClearPicture();
            // Only the option value "1" switches to downloading bytes; any other value lets the
            // picture control load the image by goods number itself.
            if (wsDorvitecGeneric.GetOptions("GetGoodsPictureFromNet") != "1")
            {
                pictGood.ShowGoodsPicture(GoodsNo);
            }
            else
            {
                byte[] bGoodsImg = Torvoza.Fgs.Agent.Goods.GetGoodsPicture(GoodsNo);
                if (bGoodsImg != null)
                {
                    pictGood.ShowPicture(Torvoza.Common.GenericCommon.BytesToImage(bGoodsImg));
                }
            }

        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reuses an open keyboard window rather than opening a second one.
        /// </summary>
        private void lnkKeyboard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (frmScreenKeyboard == null || frmScreenKeyboard.IsDisposed)
                frmScreenKeyboard = new ScreenKeyboard.ScreenKeyboard(this, _PrevControl);
            // TopMost keeps the keyboard above this dialog while the user types into the target
            // control.
            frmScreenKeyboard.TopMost = true;
            frmScreenKeyboard.Show();
        }

        /// <summary>
        /// Closes a still-open keyboard together with the dialog and drops the reference, so no
        /// keyboard outlives the form.
        /// </summary>
        private void FormGoodsDetail_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (frmScreenKeyboard != null && !frmScreenKeyboard.IsDisposed)
                frmScreenKeyboard.Close();
            frmScreenKeyboard = null;
        }

        /// <summary>
        /// Captures the active control while the pointer is over the link, before a click can move
        /// focus onto the link itself.
        /// </summary>
        private void lnkKeyboard_MouseMove(object sender, MouseEventArgs e)
        {
            _PrevControl = ActiveControl;
        }

        /// <summary>
        /// Copies only when the grid has rows and the focused column is Barcode; double-clicks in
        /// other columns do nothing.
        /// </summary>
        private void gvBarcode_DoubleClick(object sender, EventArgs e)
        {
            if (gvBarcode.RowCount > 0)
            {
                if (gvBarcode.FocusedColumn.FieldName == "Barcode")
                {
                    // The cell value is converted to text and trimmed before it is placed on the
                    // clipboard.
                    Clipboard.SetText(gvBarcode.GetFocusedRowCellValue("Barcode").ToString().Trim());
                    XtraMessageBox.Show("条码已复制到剪切板", "提示");
                }
            }
        }

        /// <summary>
        /// Opens the goods picker; on OK the chosen row's GoodsID fills the box and is searched at
        /// once. On cancel nothing changes.
        /// </summary>
        private void beGoodsNo_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The picker is set up the same way as in beGoodsNo_KeyDown: form id AcceptGoods, a
            // title, and a filter hint for number or mnemonic code.
            QuabeNia.FormFilterTableGoods frmFilterTableGoods = new FormFilterTableGoods(GlobalDorvitec.GlobalDorvitecObject);
            frmFilterTableGoods.FormID = "AcceptGoods";
            frmFilterTableGoods.Text = "货品选择";
            frmFilterTableGoods.FilterTagID = "货号或助记码";

            if (frmFilterTableGoods.ShowDialog() == DialogResult.OK)
            {
                this.beGoodsNo.Text = frmFilterTableGoods.DataRowReturn["GoodsID"].ToString().Trim();
                _GoodID = this.beGoodsNo.Text.Trim();
                // The picked number still goes through the rights-aware existence check before
                // anything is displayed.
                if (!wsDorvitecGeneric.IsExistGoods(_UserID, _GoodID))
                {
                    XtraMessageBox.Show("该货号不存在或者没有该货号的权限", GetCaption("NoticeMessage"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                DisplayGoodDetail();
            }
        }

        /// <summary>
        /// Enter searches the typed number. An empty box first opens the picker.
        /// </summary>
        private void beGoodsNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // If the picker is cancelled the box stays empty, and the search continues with an
                // empty number, leaving the outcome to IsExistGoods.
                if (this.beGoodsNo.Text.Trim() == "")
                {
                    QuabeNia.FormFilterTableGoods frmFilterTableGoods = new FormFilterTableGoods(GlobalDorvitec.GlobalDorvitecObject);
                    frmFilterTableGoods.FormID = "AcceptGoods";
                    frmFilterTableGoods.Text = "货品选择";
                    frmFilterTableGoods.FilterTagID = "货号或助记码";

                    if (frmFilterTableGoods.ShowDialog() == DialogResult.OK)
                    {
                        this.beGoodsNo.Text = frmFilterTableGoods.DataRowReturn["GoodsID"].ToString().Trim();
                    }
                }
                _GoodID = this.beGoodsNo.Text.Trim();
                if (!wsDorvitecGeneric.IsExistGoods(_UserID, _GoodID))
                {
                    XtraMessageBox.Show("该货号不存在或者没有该货号的权限", GetCaption("NoticeMessage"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                DisplayGoodDetail();
            }
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns imageList1, which was constructed with this container, so disposing
            // it releases the image list too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        /// <summary>
        /// Builds the layout. Tab order is colors/long/size, classification, barcodes, remarks.
        /// Price and most classification boxes are disabled, and the others read-only. btnClose is
        /// the CancelButton with DialogResult OK, so Escape closes the dialog. This method also
        /// wires every event handler in the form, so a handler not attached here never runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGoodsDetail));
            this.tabControlDorvitec1 = new Dorvitec.Windows.TabControlDorvitec();
            this.tab1 = new DevExpress.XtraTab.XtraTabPage();
            this.lblSize = new Dorvitec.Windows.LabelDorvitec();
            this.listSize = new Dorvitec.Windows.ImageListBoxDorvitec();
            this.lblLong = new Dorvitec.Windows.LabelDorvitec();
            this.lblColor = new Dorvitec.Windows.LabelDorvitec();
            this.listLong = new Dorvitec.Windows.ImageListBoxDorvitec();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.listColor = new Dorvitec.Windows.ImageListBoxDorvitec();
            this.tab2 = new DevExpress.XtraTab.XtraTabPage();
            this.txtItem = new Dorvitec.Windows.TextBoxDorvitec();
            this.txtNewOld = new Dorvitec.Windows.TextBoxDorvitec();
            this.txtSupply_no = new Dorvitec.Windows.TextBoxDorvitec();
            this.txtProducingArea = new Dorvitec.Windows.TextBoxDorvitec();
            this.txtExecuteStanard = new Dorvitec.Windows.TextBoxDorvitec();
            this.txtManufacturer = new Dorvitec.Windows.TextBoxDorvitec();
            this.txtAuthorisation = new Dorvitec.Windows.TextBoxDorvitec();
            this.txtFillMaterial = new Dorvitec.Windows.TextBoxDorvitec();
            this.txtInsideMaterial = new Dorvitec.Windows.TextBoxDorvitec();
            this.txtMaterial3 = new Dorvitec.Windows.TextBoxDorvitec();
            this.txtMaterial2 = new Dorvitec.Windows.TextBoxDorvitec();
            this.txtMaterial1 = new Dorvitec.Windows.TextBoxDorvitec();
            this.txtMaterial = new Dorvitec.Windows.TextBoxDorvitec();
            this.txtSex = new Dorvitec.Windows.TextBoxDorvitec();
            this.txtUnit = new Dorvitec.Windows.TextBoxDorvitec();
            this.txtSeason = new Dorvitec.Windows.TextBoxDorvitec();
            this.txtYear = new Dorvitec.Windows.TextBoxDorvitec();
            this.txtPattern = new Dorvitec.Windows.TextBoxDorvitec();
            this.txtRange = new Dorvitec.Windows.TextBoxDorvitec();
            this.txtCategory = new Dorvitec.Windows.TextBoxDorvitec();
            this.txtBrand = new Dorvitec.Windows.TextBoxDorvitec();
            this.comboBoxEditDorvitec22 = new Dorvitec.Windows.ComboBoxEditDorvitec();
            this.lblArea = new Dorvitec.Windows.LabelDorvitec();
            this.lblSupply = new Dorvitec.Windows.LabelDorvitec();
            this.lblStandard = new Dorvitec.Windows.LabelDorvitec();
            this.lblManufacturer = new Dorvitec.Windows.LabelDorvitec();
            this.lblMaterial3 = new Dorvitec.Windows.LabelDorvitec();
            this.lblMaterial2 = new Dorvitec.Windows.LabelDorvitec();
            this.lblMaterial1 = new Dorvitec.Windows.LabelDorvitec();
            this.lblFillMaterial = new Dorvitec.Windows.LabelDorvitec();
            this.lblInsideMaterial = new Dorvitec.Windows.LabelDorvitec();
            this.lblMaterial = new Dorvitec.Windows.LabelDorvitec();
            this.lblUnit = new Dorvitec.Windows.LabelDorvitec();
            this.lblNewOld = new Dorvitec.Windows.LabelDorvitec();
            this.lblSex = new Dorvitec.Windows.LabelDorvitec();
            this.lblAuthorization = new Dorvitec.Windows.LabelDorvitec();
            this.lblRange = new Dorvitec.Windows.LabelDorvitec();
            this.lblYear = new Dorvitec.Windows.LabelDorvitec();
            this.lblItem = new Dorvitec.Windows.LabelDorvitec();
            this.lblCategory = new Dorvitec.Windows.LabelDorvitec();
            this.lblSeason = new Dorvitec.Windows.LabelDorvitec();
            this.lblPattern = new Dorvitec.Windows.LabelDorvitec();
            this.lblBrand = new Dorvitec.Windows.LabelDorvitec();
            this.tabBarcode = new DevExpress.XtraTab.XtraTabPage();
            this.gcBarcode = new DevExpress.XtraGrid.GridControl();
            this.gvBarcode = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tab3 = new DevExpress.XtraTab.XtraTabPage();
            this.memoGoodsRemark = new Dorvitec.Windows.MemoEditDorvitec();
            this.groupInput = new Dorvitec.Windows.GroupBoxDorvitec();
            this.beGoodsNo = new DevExpress.XtraEditors.ButtonEdit();
            this.lnkKeyboard = new System.Windows.Forms.LinkLabel();
            this.btnFindGood = new Dorvitec.Windows.ButtonDorvitec();
            this.groupBoxDorvitec2 = new Dorvitec.Windows.GroupBoxDorvitec();
            this.txtRetailPrice = new Dorvitec.Windows.TextBoxDorvitec();
            this.lblRetailPrice = new Dorvitec.Windows.LabelDorvitec();
            this.txtGoodID = new Dorvitec.Windows.TextBoxDorvitec();
            this.dateInput = new Dorvitec.Windows.DateEditDorvitec();
            this.txtUnitPrice = new Dorvitec.Windows.TextBoxDorvitec();
            this.lblUnitPrice = new Dorvitec.Windows.LabelDorvitec();
            this.lblInputDate = new Dorvitec.Windows.LabelDorvitec();
            this.txtHelpRemember = new Dorvitec.Windows.TextBoxDorvitec();
            this.lblHelpRemember = new Dorvitec.Windows.LabelDorvitec();
            this.lblGoodsName = new Dorvitec.Windows.LabelDorvitec();
            this.txtGoodName = new Dorvitec.Windows.TextBoxDorvitec();
            this.lblGoodsID = new Dorvitec.Windows.LabelDorvitec();
            this.btnClose = new Dorvitec.Windows.ButtonDorvitec();
            this.pictGood = new Torvoza.Eip.Controls.GoodsPicture();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlDorvitec1)).BeginInit();
            this.tabControlDorvitec1.SuspendLayout();
            this.tab1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listLong)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listColor)).BeginInit();
            this.tab2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewOld.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSupply_no.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProducingArea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExecuteStanard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtManufacturer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAuthorisation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFillMaterial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInsideMaterial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaterial3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaterial2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaterial1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaterial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSeason.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPattern.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBrand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDorvitec22.Properties)).BeginInit();
            this.tabBarcode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcBarcode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBarcode)).BeginInit();
            this.tab3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoGoodsRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupInput)).BeginInit();
            this.groupInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beGoodsNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxDorvitec2)).BeginInit();
            this.groupBoxDorvitec2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRetailPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGoodID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateInput.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateInput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUnitPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHelpRemember.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGoodName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlDorvitec1
            // 
            this.tabControlDorvitec1.Location = new System.Drawing.Point(10, 225);
            this.tabControlDorvitec1.Margin = new System.Windows.Forms.Padding(1);
            this.tabControlDorvitec1.Name = "tabControlDorvitec1";
            this.tabControlDorvitec1.SelectedTabPage = this.tab1;
            this.tabControlDorvitec1.Size = new System.Drawing.Size(795, 248);
            this.tabControlDorvitec1.TabIndex = 0;
            this.tabControlDorvitec1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tab1,
            this.tab2,
            this.tabBarcode,
            this.tab3});
            // 
            // tab1
            // 
            this.tab1.Controls.Add(this.lblSize);
            this.tab1.Controls.Add(this.listSize);
            this.tab1.Controls.Add(this.lblLong);
            this.tab1.Controls.Add(this.lblColor);
            this.tab1.Controls.Add(this.listLong);
            this.tab1.Controls.Add(this.listColor);
            this.tab1.Name = "tab1";
            this.tab1.Size = new System.Drawing.Size(789, 219);
            this.tab1.Text = "颜色、内长、尺码";
            // 
            // lblSize
            // 
            this.lblSize.AutoSize = true;
            this.lblSize.BackColor = System.Drawing.Color.Transparent;
            this.lblSize.Location = new System.Drawing.Point(454, 17);
            this.lblSize.Name = "lblSize";
            this.lblSize.Size = new System.Drawing.Size(55, 14);
            this.lblSize.TabIndex = 9;
            this.lblSize.Text = "尺码类别";
            // 
            // listSize
            // 
            this.listSize.Location = new System.Drawing.Point(457, 37);
            this.listSize.Name = "listSize";
            this.listSize.Size = new System.Drawing.Size(130, 157);
            this.listSize.TabIndex = 8;
            // 
            // lblLong
            // 
            this.lblLong.AutoSize = true;
            this.lblLong.BackColor = System.Drawing.Color.Transparent;
            this.lblLong.Location = new System.Drawing.Point(256, 17);
            this.lblLong.Name = "lblLong";
            this.lblLong.Size = new System.Drawing.Size(31, 14);
            this.lblLong.TabIndex = 7;
            this.lblLong.Text = "内长";
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.BackColor = System.Drawing.Color.Transparent;
            this.lblColor.Location = new System.Drawing.Point(20, 18);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(31, 14);
            this.lblColor.TabIndex = 6;
            this.lblColor.Text = "颜色";
            // 
            // listLong
            // 
            this.listLong.ImageList = this.imageList1;
            this.listLong.Location = new System.Drawing.Point(259, 34);
            this.listLong.Name = "listLong";
            this.listLong.Size = new System.Drawing.Size(130, 157);
            this.listLong.TabIndex = 5;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "011.gif");
            this.imageList1.Images.SetKeyName(1, "021.gif");
            this.imageList1.Images.SetKeyName(2, "031.gif");
            this.imageList1.Images.SetKeyName(3, "041.gif");
            this.imageList1.Images.SetKeyName(4, "051.gif");
            this.imageList1.Images.SetKeyName(5, "061.gif");
            this.imageList1.Images.SetKeyName(6, "071.gif");
            this.imageList1.Images.SetKeyName(7, "08.gif");
            this.imageList1.Images.SetKeyName(8, "111.gif");
            this.imageList1.Images.SetKeyName(9, "121.gif");
            this.imageList1.Images.SetKeyName(10, "131.gif");
            this.imageList1.Images.SetKeyName(11, "141.gif");
            this.imageList1.Images.SetKeyName(12, "151.gif");
            this.imageList1.Images.SetKeyName(13, "161.gif");
            this.imageList1.Images.SetKeyName(14, "171.gif");
            this.imageList1.Images.SetKeyName(15, "181.gif");
            this.imageList1.Images.SetKeyName(16, "191.gif");
            this.imageList1.Images.SetKeyName(17, "201.gif");
            this.imageList1.Images.SetKeyName(18, "211.gif");
            this.imageList1.Images.SetKeyName(19, "221.gif");
            this.imageList1.Images.SetKeyName(20, "231.gif");
            this.imageList1.Images.SetKeyName(21, "241.gif");
            this.imageList1.Images.SetKeyName(22, "251.gif");
            this.imageList1.Images.SetKeyName(23, "261.gif");
            this.imageList1.Images.SetKeyName(24, "271.gif");
            this.imageList1.Images.SetKeyName(25, "301.gif");
            this.imageList1.Images.SetKeyName(26, "print1.gif");
            this.imageList1.Images.SetKeyName(27, "qr1.gif");
            this.imageList1.Images.SetKeyName(28, "qx.gif");
            this.imageList1.Images.SetKeyName(29, "qx1.gif");
            // 
            // listColor
            // 
            this.listColor.ImageList = this.imageList1;
            this.listColor.Location = new System.Drawing.Point(14, 35);
            this.listColor.Name = "listColor";
            this.listColor.Size = new System.Drawing.Size(170, 157);
            this.listColor.TabIndex = 4;
            // 
            // tab2
            // 
            this.tab2.Controls.Add(this.txtItem);
            this.tab2.Controls.Add(this.txtNewOld);
            this.tab2.Controls.Add(this.txtSupply_no);
            this.tab2.Controls.Add(this.txtProducingArea);
            this.tab2.Controls.Add(this.txtExecuteStanard);
            this.tab2.Controls.Add(this.txtManufacturer);
            this.tab2.Controls.Add(this.txtAuthorisation);
            this.tab2.Controls.Add(this.txtFillMaterial);
            this.tab2.Controls.Add(this.txtInsideMaterial);
            this.tab2.Controls.Add(this.txtMaterial3);
            this.tab2.Controls.Add(this.txtMaterial2);
            this.tab2.Controls.Add(this.txtMaterial1);
            this.tab2.Controls.Add(this.txtMaterial);
            this.tab2.Controls.Add(this.txtSex);
            this.tab2.Controls.Add(this.txtUnit);
            this.tab2.Controls.Add(this.txtSeason);
            this.tab2.Controls.Add(this.txtYear);
            this.tab2.Controls.Add(this.txtPattern);
            this.tab2.Controls.Add(this.txtRange);
            this.tab2.Controls.Add(this.txtCategory);
            this.tab2.Controls.Add(this.txtBrand);
            this.tab2.Controls.Add(this.comboBoxEditDorvitec22);
            this.tab2.Controls.Add(this.lblArea);
            this.tab2.Controls.Add(this.lblSupply);
            this.tab2.Controls.Add(this.lblStandard);
            this.tab2.Controls.Add(this.lblManufacturer);
            this.tab2.Controls.Add(this.lblMaterial3);
            this.tab2.Controls.Add(this.lblMaterial2);
            this.tab2.Controls.Add(this.lblMaterial1);
            this.tab2.Controls.Add(this.lblFillMaterial);
            this.tab2.Controls.Add(this.lblInsideMaterial);
            this.tab2.Controls.Add(this.lblMaterial);
            this.tab2.Controls.Add(this.lblUnit);
            this.tab2.Controls.Add(this.lblNewOld);
            this.tab2.Controls.Add(this.lblSex);
            this.tab2.Controls.Add(this.lblAuthorization);
            this.tab2.Controls.Add(this.lblRange);
            this.tab2.Controls.Add(this.lblYear);
            this.tab2.Controls.Add(this.lblItem);
            this.tab2.Controls.Add(this.lblCategory);
            this.tab2.Controls.Add(this.lblSeason);
            this.tab2.Controls.Add(this.lblPattern);
            this.tab2.Controls.Add(this.lblBrand);
            this.tab2.Name = "tab2";
            this.tab2.Size = new System.Drawing.Size(789, 219);
            this.tab2.Text = "分类信息";
            // 
            // txtItem
            // 
            this.txtItem.Enabled = false;
            this.txtItem.Location = new System.Drawing.Point(259, 189);
            this.txtItem.Name = "txtItem";
            this.txtItem.Size = new System.Drawing.Size(132, 20);
            this.txtItem.TabIndex = 76;
            // 
            // txtNewOld
            // 
            this.txtNewOld.Enabled = false;
            this.txtNewOld.Location = new System.Drawing.Point(484, 189);
            this.txtNewOld.Name = "txtNewOld";
            this.txtNewOld.Size = new System.Drawing.Size(132, 20);
            this.txtNewOld.TabIndex = 75;
            // 
            // txtSupply_no
            // 
            this.txtSupply_no.Enabled = false;
            this.txtSupply_no.Location = new System.Drawing.Point(484, 37);
            this.txtSupply_no.Name = "txtSupply_no";
            this.txtSupply_no.Size = new System.Drawing.Size(132, 20);
            this.txtSupply_no.TabIndex = 72;
            // 
            // txtProducingArea
            // 
            this.txtProducingArea.Enabled = false;
            this.txtProducingArea.Location = new System.Drawing.Point(484, 63);
            this.txtProducingArea.Name = "txtProducingArea";
            this.txtProducingArea.Size = new System.Drawing.Size(132, 20);
            this.txtProducingArea.TabIndex = 71;
            // 
            // txtExecuteStanard
            // 
            this.txtExecuteStanard.Enabled = false;
            this.txtExecuteStanard.Location = new System.Drawing.Point(484, 89);
            this.txtExecuteStanard.Name = "txtExecuteStanard";
            this.txtExecuteStanard.Size = new System.Drawing.Size(132, 20);
            this.txtExecuteStanard.TabIndex = 69;
            // 
            // txtManufacturer
            // 
            this.txtManufacturer.Enabled = false;
            this.txtManufacturer.Location = new System.Drawing.Point(484, 12);
            this.txtManufacturer.Name = "txtManufacturer";
            this.txtManufacturer.Size = new System.Drawing.Size(132, 20);
            this.txtManufacturer.TabIndex = 68;
            // 
            // txtAuthorisation
            // 
            this.txtAuthorisation.Enabled = false;
            this.txtAuthorisation.Location = new System.Drawing.Point(259, 164);
            this.txtAuthorisation.Name = "txtAuthorisation";
            this.txtAuthorisation.Size = new System.Drawing.Size(132, 20);
            this.txtAuthorisation.TabIndex = 67;
            // 
            // txtFillMaterial
            // 
            this.txtFillMaterial.Enabled = false;
            this.txtFillMaterial.Location = new System.Drawing.Point(259, 139);
            this.txtFillMaterial.Name = "txtFillMaterial";
            this.txtFillMaterial.Size = new System.Drawing.Size(132, 20);
            this.txtFillMaterial.TabIndex = 66;
            // 
            // txtInsideMaterial
            // 
            this.txtInsideMaterial.Enabled = false;
            this.txtInsideMaterial.Location = new System.Drawing.Point(259, 114);
            this.txtInsideMaterial.Name = "txtInsideMaterial";
            this.txtInsideMaterial.Size = new System.Drawing.Size(132, 20);
            this.txtInsideMaterial.TabIndex = 65;
            // 
            // txtMaterial3
            // 
            this.txtMaterial3.Enabled = false;
            this.txtMaterial3.Location = new System.Drawing.Point(259, 89);
            this.txtMaterial3.Name = "txtMaterial3";
            this.txtMaterial3.Size = new System.Drawing.Size(132, 20);
            this.txtMaterial3.TabIndex = 64;
            // 
            // txtMaterial2
            // 
            this.txtMaterial2.Enabled = false;
            this.txtMaterial2.Location = new System.Drawing.Point(259, 63);
            this.txtMaterial2.Name = "txtMaterial2";
            this.txtMaterial2.Size = new System.Drawing.Size(132, 20);
            this.txtMaterial2.TabIndex = 63;
            // 
            // txtMaterial1
            // 
            this.txtMaterial1.Enabled = false;
            this.txtMaterial1.Location = new System.Drawing.Point(259, 37);
            this.txtMaterial1.Name = "txtMaterial1";
            this.txtMaterial1.Size = new System.Drawing.Size(132, 20);
            this.txtMaterial1.TabIndex = 62;
            // 
            // txtMaterial
            // 
            this.txtMaterial.Enabled = false;
            this.txtMaterial.Location = new System.Drawing.Point(259, 12);
            this.txtMaterial.Name = "txtMaterial";
            this.txtMaterial.Size = new System.Drawing.Size(132, 20);
            this.txtMaterial.TabIndex = 61;
            // 
            // txtSex
            // 
            this.txtSex.Location = new System.Drawing.Point(54, 189);
            this.txtSex.Name = "txtSex";
            this.txtSex.Properties.ReadOnly = true;
            this.txtSex.Size = new System.Drawing.Size(132, 20);
            this.txtSex.TabIndex = 60;
            // 
            // txtUnit
            // 
            this.txtUnit.Location = new System.Drawing.Point(54, 164);
            this.txtUnit.Name = "txtUnit";
            this.txtUnit.Properties.ReadOnly = true;
            this.txtUnit.Size = new System.Drawing.Size(132, 20);
            this.txtUnit.TabIndex = 59;
            // 
            // txtSeason
            // 
            this.txtSeason.Location = new System.Drawing.Point(54, 139);
            this.txtSeason.Name = "txtSeason";
            this.txtSeason.Properties.ReadOnly = true;
            this.txtSeason.Size = new System.Drawing.Size(132, 20);
            this.txtSeason.TabIndex = 58;
            // 
            // txtYear
            // 
            this.txtYear.Location = new System.Drawing.Point(54, 114);
            this.txtYear.Name = "txtYear";
            this.txtYear.Properties.ReadOnly = true;
            this.txtYear.Size = new System.Drawing.Size(132, 20);
            this.txtYear.TabIndex = 57;
            // 
            // txtPattern
            // 
            this.txtPattern.Location = new System.Drawing.Point(54, 89);
            this.txtPattern.Name = "txtPattern";
            this.txtPattern.Properties.ReadOnly = true;
            this.txtPattern.Size = new System.Drawing.Size(132, 20);
            this.txtPattern.TabIndex = 56;
            // 
            // txtRange
            // 
            this.txtRange.Location = new System.Drawing.Point(54, 63);
            this.txtRange.Name = "txtRange";
            this.txtRange.Properties.ReadOnly = true;
            this.txtRange.Size = new System.Drawing.Size(132, 20);
            this.txtRange.TabIndex = 55;
            // 
            // txtCategory
            // 
            this.txtCategory.Location = new System.Drawing.Point(54, 37);
            this.txtCategory.Name = "txtCategory";
            this.txtCategory.Properties.ReadOnly = true;
            this.txtCategory.Size = new System.Drawing.Size(132, 20);
            this.txtCategory.TabIndex = 54;
            // 
            // txtBrand
            // 
            this.txtBrand.Location = new System.Drawing.Point(54, 12);
            this.txtBrand.Name = "txtBrand";
            this.txtBrand.Properties.ReadOnly = true;
            this.txtBrand.Size = new System.Drawing.Size(132, 20);
            this.txtBrand.TabIndex = 53;
            // 
            // comboBoxEditDorvitec22
            // 
            this.comboBoxEditDorvitec22.dictExists = false;
            this.comboBoxEditDorvitec22.dictSel = true;
            this.comboBoxEditDorvitec22.dictType = Dorvitec.Generic.WsDorvitecGeneric.DictType.XsClass;
            this.comboBoxEditDorvitec22.IsInited = false;
            this.comboBoxEditDorvitec22.Location = new System.Drawing.Point(661, 91);
            this.comboBoxEditDorvitec22.Name = "comboBoxEditDorvitec22";
            this.comboBoxEditDorvitec22.OnlyInitOneTime = true;
            this.comboBoxEditDorvitec22.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDorvitec22.Size = new System.Drawing.Size(100, 20);
            this.comboBoxEditDorvitec22.TabIndex = 51;
            // 
            // lblArea
            // 
            this.lblArea.BackColor = System.Drawing.Color.Transparent;
            this.lblArea.Location = new System.Drawing.Point(397, 64);
            this.lblArea.Name = "lblArea";
            this.lblArea.Size = new System.Drawing.Size(85, 14);
            this.lblArea.TabIndex = 43;
            this.lblArea.Text = "产地";
            this.lblArea.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSupply
            // 
            this.lblSupply.BackColor = System.Drawing.Color.Transparent;
            this.lblSupply.Location = new System.Drawing.Point(397, 40);
            this.lblSupply.Name = "lblSupply";
            this.lblSupply.Size = new System.Drawing.Size(85, 14);
            this.lblSupply.TabIndex = 42;
            this.lblSupply.Text = "供应商";
            this.lblSupply.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStandard
            // 
            this.lblStandard.BackColor = System.Drawing.Color.Transparent;
            this.lblStandard.Location = new System.Drawing.Point(397, 92);
            this.lblStandard.Name = "lblStandard";
            this.lblStandard.Size = new System.Drawing.Size(85, 14);
            this.lblStandard.TabIndex = 36;
            this.lblStandard.Text = "执行标准";
            this.lblStandard.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblManufacturer
            // 
            this.lblManufacturer.BackColor = System.Drawing.Color.Transparent;
            this.lblManufacturer.Location = new System.Drawing.Point(397, 15);
            this.lblManufacturer.Name = "lblManufacturer";
            this.lblManufacturer.Size = new System.Drawing.Size(85, 14);
            this.lblManufacturer.TabIndex = 35;
            this.lblManufacturer.Text = "厂家编号";
            this.lblManufacturer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMaterial3
            // 
            this.lblMaterial3.BackColor = System.Drawing.Color.Transparent;
            this.lblMaterial3.Location = new System.Drawing.Point(192, 92);
            this.lblMaterial3.Name = "lblMaterial3";
            this.lblMaterial3.Size = new System.Drawing.Size(65, 14);
            this.lblMaterial3.TabIndex = 28;
            this.lblMaterial3.Text = "面料3";
            this.lblMaterial3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMaterial2
            // 
            this.lblMaterial2.BackColor = System.Drawing.Color.Transparent;
            this.lblMaterial2.Location = new System.Drawing.Point(192, 66);
            this.lblMaterial2.Name = "lblMaterial2";
            this.lblMaterial2.Size = new System.Drawing.Size(65, 14);
            this.lblMaterial2.TabIndex = 27;
            this.lblMaterial2.Text = "面料2";
            this.lblMaterial2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMaterial1
            // 
            this.lblMaterial1.BackColor = System.Drawing.Color.Transparent;
            this.lblMaterial1.Location = new System.Drawing.Point(192, 40);
            this.lblMaterial1.Name = "lblMaterial1";
            this.lblMaterial1.Size = new System.Drawing.Size(65, 14);
            this.lblMaterial1.TabIndex = 26;
            this.lblMaterial1.Text = "面料1";
            this.lblMaterial1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFillMaterial
            // 
            this.lblFillMaterial.BackColor = System.Drawing.Color.Transparent;
            this.lblFillMaterial.Location = new System.Drawing.Point(192, 142);
            this.lblFillMaterial.Name = "lblFillMaterial";
            this.lblFillMaterial.Size = new System.Drawing.Size(65, 14);
            this.lblFillMaterial.TabIndex = 25;
            this.lblFillMaterial.Text = "填充料";
            this.lblFillMaterial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblInsideMaterial
            // 
            this.lblInsideMaterial.BackColor = System.Drawing.Color.Transparent;
            this.lblInsideMaterial.Location = new System.Drawing.Point(192, 117);
            this.lblInsideMaterial.Name = "lblInsideMaterial";
            this.lblInsideMaterial.Size = new System.Drawing.Size(65, 14);
            this.lblInsideMaterial.TabIndex = 24;
            this.lblInsideMaterial.Text = "里料";
            this.lblInsideMaterial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMaterial
            // 
            this.lblMaterial.BackColor = System.Drawing.Color.Transparent;
            this.lblMaterial.Location = new System.Drawing.Point(192, 15);
            this.lblMaterial.Name = "lblMaterial";
            this.lblMaterial.Size = new System.Drawing.Size(65, 14);
            this.lblMaterial.TabIndex = 23;
            this.lblMaterial.Text = "面料";
            this.lblMaterial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUnit
            // 
            this.lblUnit.BackColor = System.Drawing.Color.Transparent;
            this.lblUnit.Location = new System.Drawing.Point(0, 167);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(52, 14);
            this.lblUnit.TabIndex = 11;
            this.lblUnit.Text = "单位";
            this.lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNewOld
            // 
            this.lblNewOld.BackColor = System.Drawing.Color.Transparent;
            this.lblNewOld.Location = new System.Drawing.Point(397, 190);
            this.lblNewOld.Name = "lblNewOld";
            this.lblNewOld.Size = new System.Drawing.Size(85, 14);
            this.lblNewOld.TabIndex = 10;
            this.lblNewOld.Text = "上市日期";
            this.lblNewOld.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSex
            // 
            this.lblSex.BackColor = System.Drawing.Color.Transparent;
            this.lblSex.Location = new System.Drawing.Point(0, 192);
            this.lblSex.Name = "lblSex";
            this.lblSex.Size = new System.Drawing.Size(52, 14);
            this.lblSex.TabIndex = 9;
            this.lblSex.Text = "性别";
            this.lblSex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAuthorization
            // 
            this.lblAuthorization.BackColor = System.Drawing.Color.Transparent;
            this.lblAuthorization.Location = new System.Drawing.Point(192, 167);
            this.lblAuthorization.Name = "lblAuthorization";
            this.lblAuthorization.Size = new System.Drawing.Size(65, 14);
            this.lblAuthorization.TabIndex = 8;
            this.lblAuthorization.Text = "授权";
            this.lblAuthorization.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRange
            // 
            this.lblRange.BackColor = System.Drawing.Color.Transparent;
            this.lblRange.Location = new System.Drawing.Point(0, 66);
            this.lblRange.Name = "lblRange";
            this.lblRange.Size = new System.Drawing.Size(52, 14);
            this.lblRange.TabIndex = 6;
            this.lblRange.Text = "系列";
            this.lblRange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblYear
            // 
            this.lblYear.BackColor = System.Drawing.Color.Transparent;
            this.lblYear.Location = new System.Drawing.Point(0, 117);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new System.Drawing.Size(52, 14);
            this.lblYear.TabIndex = 5;
            this.lblYear.Text = "年份";
            this.lblYear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblItem
            // 
            this.lblItem.BackColor = System.Drawing.Color.Transparent;
            this.lblItem.Location = new System.Drawing.Point(192, 192);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(65, 14);
            this.lblItem.TabIndex = 4;
            this.lblItem.Text = "项目";
            this.lblItem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCategory
            // 
            this.lblCategory.BackColor = System.Drawing.Color.Transparent;
            this.lblCategory.Location = new System.Drawing.Point(0, 40);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(52, 14);
            this.lblCategory.TabIndex = 3;
            this.lblCategory.Text = "类别";
            this.lblCategory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSeason
            // 
            this.lblSeason.BackColor = System.Drawing.Color.Transparent;
            this.lblSeason.Location = new System.Drawing.Point(0, 142);
            this.lblSeason.Name = "lblSeason";
            this.lblSeason.Size = new System.Drawing.Size(52, 14);
            this.lblSeason.TabIndex = 2;
            this.lblSeason.Text = "季节";
            this.lblSeason.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPattern
            // 
            this.lblPattern.BackColor = System.Drawing.Color.Transparent;
            this.lblPattern.Location = new System.Drawing.Point(0, 92);
            this.lblPattern.Name = "lblPattern";
            this.lblPattern.Size = new System.Drawing.Size(52, 14);
            this.lblPattern.TabIndex = 1;
            this.lblPattern.Text = "款型";
            this.lblPattern.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBrand
            // 
            this.lblBrand.BackColor = System.Drawing.Color.Transparent;
            this.lblBrand.Location = new System.Drawing.Point(0, 15);
            this.lblBrand.Name = "lblBrand";
            this.lblBrand.Size = new System.Drawing.Size(52, 14);
            this.lblBrand.TabIndex = 0;
            this.lblBrand.Text = "品牌";
            this.lblBrand.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabBarcode
            // 
            this.tabBarcode.Controls.Add(this.gcBarcode);
            this.tabBarcode.Name = "tabBarcode";
            this.tabBarcode.Size = new System.Drawing.Size(789, 219);
            this.tabBarcode.Text = "条码信息";
            // 
            // gcBarcode
            // 
            this.gcBarcode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcBarcode.Location = new System.Drawing.Point(0, 0);
            this.gcBarcode.MainView = this.gvBarcode;
            this.gcBarcode.Name = "gcBarcode";
            this.gcBarcode.Size = new System.Drawing.Size(789, 219);
            this.gcBarcode.TabIndex = 0;
            this.gcBarcode.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBarcode});
            // 
            // gvBarcode
            // 
            this.gvBarcode.GridControl = this.gcBarcode;
            this.gvBarcode.Name = "gvBarcode";
            this.gvBarcode.OptionsBehavior.Editable = false;
            this.gvBarcode.OptionsSelection.InvertSelection = true;
            this.gvBarcode.OptionsView.ColumnAutoWidth = false;
            this.gvBarcode.OptionsView.ShowGroupPanel = false;
            this.gvBarcode.DoubleClick += new System.EventHandler(this.gvBarcode_DoubleClick);
            // 
            // tab3
            // 
            this.tab3.Controls.Add(this.memoGoodsRemark);
            this.tab3.Name = "tab3";
            this.tab3.Size = new System.Drawing.Size(789, 219);
            this.tab3.Text = "备注";
            // 
            // memoGoodsRemark
            // 
            this.memoGoodsRemark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoGoodsRemark.Location = new System.Drawing.Point(0, 0);
            this.memoGoodsRemark.Name = "memoGoodsRemark";
            this.memoGoodsRemark.Properties.ReadOnly = true;
            this.memoGoodsRemark.Size = new System.Drawing.Size(789, 219);
            this.memoGoodsRemark.TabIndex = 6;
            // 
            // groupInput
            // 
            this.groupInput.Controls.Add(this.beGoodsNo);
            this.groupInput.Controls.Add(this.lnkKeyboard);
            this.groupInput.Controls.Add(this.btnFindGood);
            this.groupInput.Location = new System.Drawing.Point(13, 12);
            this.groupInput.Name = "groupInput";
            this.groupInput.Size = new System.Drawing.Size(227, 121);
            this.groupInput.TabIndex = 2;
            this.groupInput.Text = "请输入货号：";
            // 
            // beGoodsNo
            // 
            this.beGoodsNo.Location = new System.Drawing.Point(34, 40);
            this.beGoodsNo.Name = "beGoodsNo";
            this.beGoodsNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beGoodsNo.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.beGoodsNo.Size = new System.Drawing.Size(162, 20);
            this.beGoodsNo.TabIndex = 38;
            this.beGoodsNo.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beGoodsNo_ButtonClick);
            this.beGoodsNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.beGoodsNo_KeyDown);
            // 
            // lnkKeyboard
            // 
            this.lnkKeyboard.AutoSize = true;
            this.lnkKeyboard.BackColor = System.Drawing.Color.Transparent;
            this.lnkKeyboard.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lnkKeyboard.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lnkKeyboard.Location = new System.Drawing.Point(38, 93);
            this.lnkKeyboard.Name = "lnkKeyboard";
            this.lnkKeyboard.Size = new System.Drawing.Size(55, 14);
            this.lnkKeyboard.TabIndex = 36;
            this.lnkKeyboard.TabStop = true;
            this.lnkKeyboard.Text = "屏幕键盘";
            this.lnkKeyboard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkKeyboard_LinkClicked);
            this.lnkKeyboard.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lnkKeyboard_MouseMove);
            // 
            // btnFindGood
            // 
            this.btnFindGood.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.btnFindGood.Appearance.Options.UseForeColor = true;
            this.btnFindGood.ButtonName = "";
            this.btnFindGood.Image = ((System.Drawing.Image)(resources.GetObject("btnFindGood.Image")));
            this.btnFindGood.Location = new System.Drawing.Point(122, 77);
            this.btnFindGood.Name = "btnFindGood";
            this.btnFindGood.Size = new System.Drawing.Size(80, 30);
            this.btnFindGood.TabIndex = 1;
            this.btnFindGood.Text = "查找";
            this.btnFindGood.Click += new System.EventHandler(this.btnFindGood_Click);
            // 
            // groupBoxDorvitec2
            // 
            this.groupBoxDorvitec2.Controls.Add(this.txtRetailPrice);
            this.groupBoxDorvitec2.Controls.Add(this.lblRetailPrice);
            this.groupBoxDorvitec2.Controls.Add(this.txtGoodID);
            this.groupBoxDorvitec2.Controls.Add(this.dateInput);
            this.groupBoxDorvitec2.Controls.Add(this.txtUnitPrice);
            this.groupBoxDorvitec2.Controls.Add(this.lblUnitPrice);
            this.groupBoxDorvitec2.Controls.Add(this.lblInputDate);
            this.groupBoxDorvitec2.Controls.Add(this.txtHelpRemember);
            this.groupBoxDorvitec2.Controls.Add(this.lblHelpRemember);
            this.groupBoxDorvitec2.Controls.Add(this.lblGoodsName);
            this.groupBoxDorvitec2.Controls.Add(this.txtGoodName);
            this.groupBoxDorvitec2.Controls.Add(this.lblGoodsID);
            this.groupBoxDorvitec2.Location = new System.Drawing.Point(246, 12);
            this.groupBoxDorvitec2.Name = "groupBoxDorvitec2";
            this.groupBoxDorvitec2.ShowCaption = false;
            this.groupBoxDorvitec2.Size = new System.Drawing.Size(228, 171);
            this.groupBoxDorvitec2.TabIndex = 3;
            this.groupBoxDorvitec2.Text = "groupBoxDorvitec2";
            // 
            // txtRetailPrice
            // 
            this.txtRetailPrice.Enabled = false;
            this.txtRetailPrice.Location = new System.Drawing.Point(80, 115);
            this.txtRetailPrice.Name = "txtRetailPrice";
            this.txtRetailPrice.Size = new System.Drawing.Size(132, 20);
            this.txtRetailPrice.TabIndex = 72;
            // 
            // lblRetailPrice
            // 
            this.lblRetailPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblRetailPrice.Location = new System.Drawing.Point(5, 118);
            this.lblRetailPrice.Name = "lblRetailPrice";
            this.lblRetailPrice.Size = new System.Drawing.Size(73, 14);
            this.lblRetailPrice.TabIndex = 71;
            this.lblRetailPrice.Text = "零售价";
            this.lblRetailPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtGoodID
            // 
            this.txtGoodID.Location = new System.Drawing.Point(80, 15);
            this.txtGoodID.Name = "txtGoodID";
            this.txtGoodID.Properties.ReadOnly = true;
            this.txtGoodID.Size = new System.Drawing.Size(132, 20);
            this.txtGoodID.TabIndex = 10;
            // 
            // dateInput
            // 
            this.dateInput.EditValue = new System.DateTime(2007, 11, 5, 0, 0, 0, 0);
            this.dateInput.Location = new System.Drawing.Point(80, 140);
            this.dateInput.Name = "dateInput";
            this.dateInput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateInput.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateInput.Properties.ReadOnly = true;
            this.dateInput.Size = new System.Drawing.Size(132, 20);
            this.dateInput.TabIndex = 7;
            // 
            // txtUnitPrice
            // 
            this.txtUnitPrice.Enabled = false;
            this.txtUnitPrice.Location = new System.Drawing.Point(80, 90);
            this.txtUnitPrice.Name = "txtUnitPrice";
            this.txtUnitPrice.Size = new System.Drawing.Size(132, 20);
            this.txtUnitPrice.TabIndex = 70;
            // 
            // lblUnitPrice
            // 
            this.lblUnitPrice.BackColor = System.Drawing.Color.Transparent;
            this.lblUnitPrice.Location = new System.Drawing.Point(5, 93);
            this.lblUnitPrice.Name = "lblUnitPrice";
            this.lblUnitPrice.Size = new System.Drawing.Size(73, 14);
            this.lblUnitPrice.TabIndex = 69;
            this.lblUnitPrice.Text = "吊牌价";
            this.lblUnitPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblInputDate
            // 
            this.lblInputDate.BackColor = System.Drawing.Color.Transparent;
            this.lblInputDate.Location = new System.Drawing.Point(5, 143);
            this.lblInputDate.Name = "lblInputDate";
            this.lblInputDate.Size = new System.Drawing.Size(73, 14);
            this.lblInputDate.TabIndex = 6;
            this.lblInputDate.Text = "录入日期";
            this.lblInputDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtHelpRemember
            // 
            this.txtHelpRemember.Location = new System.Drawing.Point(80, 65);
            this.txtHelpRemember.Name = "txtHelpRemember";
            this.txtHelpRemember.Properties.ReadOnly = true;
            this.txtHelpRemember.Size = new System.Drawing.Size(132, 20);
            this.txtHelpRemember.TabIndex = 5;
            // 
            // lblHelpRemember
            // 
            this.lblHelpRemember.BackColor = System.Drawing.Color.Transparent;
            this.lblHelpRemember.Location = new System.Drawing.Point(5, 68);
            this.lblHelpRemember.Name = "lblHelpRemember";
            this.lblHelpRemember.Size = new System.Drawing.Size(73, 14);
            this.lblHelpRemember.TabIndex = 4;
            this.lblHelpRemember.Text = "助记码";
            this.lblHelpRemember.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGoodsName
            // 
            this.lblGoodsName.BackColor = System.Drawing.Color.Transparent;
            this.lblGoodsName.Location = new System.Drawing.Point(5, 43);
            this.lblGoodsName.Name = "lblGoodsName";
            this.lblGoodsName.Size = new System.Drawing.Size(73, 14);
            this.lblGoodsName.TabIndex = 3;
            this.lblGoodsName.Text = "货品名称";
            this.lblGoodsName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtGoodName
            // 
            this.txtGoodName.Location = new System.Drawing.Point(80, 40);
            this.txtGoodName.Name = "txtGoodName";
            this.txtGoodName.Properties.ReadOnly = true;
            this.txtGoodName.Size = new System.Drawing.Size(132, 20);
            this.txtGoodName.TabIndex = 2;
            // 
            // lblGoodsID
            // 
            this.lblGoodsID.BackColor = System.Drawing.Color.Transparent;
            this.lblGoodsID.Location = new System.Drawing.Point(5, 18);
            this.lblGoodsID.Name = "lblGoodsID";
            this.lblGoodsID.Size = new System.Drawing.Size(73, 14);
            this.lblGoodsID.TabIndex = 0;
            this.lblGoodsID.Text = "货号";
            this.lblGoodsID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnClose
            // 
            this.btnClose.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.btnClose.Appearance.Options.UseForeColor = true;
            this.btnClose.ButtonName = "";
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(723, 477);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 30);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pictGood
            // 
            this.pictGood.Location = new System.Drawing.Point(494, 12);
            this.pictGood.Name = "pictGood";
            this.pictGood.Size = new System.Drawing.Size(301, 205);
            this.pictGood.TabIndex = 5;
            // 
            // FormGoodsDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(815, 520);
            this.Controls.Add(this.pictGood);
            this.Controls.Add(this.tabControlDorvitec1);
            this.Controls.Add(this.groupBoxDorvitec2);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupInput);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGoodsDetail";
            this.Text = "货品明细";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormGoodsDetail_FormClosed);
            this.Load += new System.EventHandler(this.FormGoodsDetail_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlDorvitec1)).EndInit();
            this.tabControlDorvitec1.ResumeLayout(false);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listLong)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listColor)).EndInit();
            this.tab2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNewOld.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSupply_no.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProducingArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExecuteStanard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtManufacturer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAuthorisation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFillMaterial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInsideMaterial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaterial3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaterial2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaterial1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaterial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSeason.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPattern.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBrand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDorvitec22.Properties)).EndInit();
            this.tabBarcode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcBarcode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBarcode)).EndInit();
            this.tab3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoGoodsRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupInput)).EndInit();
            this.groupInput.ResumeLayout(false);
            this.groupInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beGoodsNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxDorvitec2)).EndInit();
            this.groupBoxDorvitec2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtRetailPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGoodID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateInput.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateInput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUnitPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHelpRemember.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGoodName.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
