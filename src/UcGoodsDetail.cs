using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using Dorvitec.Windows;

using Dorvitec.Generic;
using Dorvitec.Generic.WsDorvitecGeneric;

namespace QuabeNia
{
	/// <summary>
	/// 商品明细控件。
	/// </summary>
	public class UcGoodsDetail : Dorvitec.Windows.UserControlDorvitec
	{
		/// <summary>
		/// The panel has no child controls. InitializeComponent sets only its name and size.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public UcGoodsDetail()
		{
			InitializeComponent();
		}


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // UcGoodsDetail
            // 
            this.Name = "UcGoodsDetail";
            this.Size = new System.Drawing.Size(566, 331);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
