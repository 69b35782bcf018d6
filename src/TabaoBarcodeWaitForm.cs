/*
 * Waiting dialog shown during a barcode payment. Desc reads and writes the label's text. After the
 * dialog closes, IsCancel tells the caller whether the Cancel button closed it (true) or something
 * else did (false).
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace QuabeNia
{
	/// <summary>
	/// 条码支付等待窗体。
	/// </summary>
	public class TabaoBarcodeWaitForm : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.LabelControl lblDesc;

		public string Desc
		{
			get{return lblDesc.Text;}
			set{lblDesc.Text=value;}
		}

		private bool _IsCancel = false;
		/// <summary>
		/// 判断是点击取消按钮关闭还是强制关闭
		/// </summary>
		public bool IsCancel
		{
			get { return _IsCancel; }
		}

		public TabaoBarcodeWaitForm()
		{
			InitializeComponent();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Set before Close, so the flag is already true when the caller checks it after the
			// dialog closes.
			_IsCancel = true;
			Close();
		}

		#region Windows 窗体设计器生成的代码
		private System.ComponentModel.Container components = null;

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 设计器支持所需的方法，不能使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.lblDesc = new DevExpress.XtraEditors.LabelControl();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(244, 53);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "取消(&C)";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblDesc
			// 
			this.lblDesc.Appearance.Options.UseTextOptions = true;
			this.lblDesc.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.lblDesc.AutoEllipsis = true;
			this.lblDesc.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblDesc.Location = new System.Drawing.Point(42, 21);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(251, 14);
			this.lblDesc.TabIndex = 3;
			this.lblDesc.Text = "交易处理中......";
			// 
			// TabaoBarcodeWaitForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(327, 84);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.lblDesc,
																		  this.btnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TabaoBarcodeWaitForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "支付宝条码支付";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
