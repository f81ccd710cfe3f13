/*
 * Edits a page's background image in a dialog. The constructor copies the page's file name,
 * alignment, stretch and image mode into fields. The background button lets Page_BkImg change
 * those copies, and the OK button writes them back to the page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Lanterex.Vdp.Common;
using Lanterex.Vdp.Common.Element.NS_VdpPage;

namespace Lanterex.Vdp.Common.Element
{
	/// <summary>
	/// ページのプロパティ画面: 背景画像は Page_BkImg で選び、OK でページに反映する
	/// </summary>
	public partial class PageProFormEx : System.Windows.Forms.Form, IPropertyForm
	{
		private VdpPage m_page;
		/// <summary>
		/// Working copy of the page's background file; it goes back to the page only when OK is
		/// clicked.
		/// </summary>
		private String m_img_fname;
		private ContentAlignment m_alignment;
		private StretchType m_stretch;
		private Int32 m_img_mode_tiled0_stretch1_center2;

		public PageProFormEx(VdpPage page)
		{
			InitializeComponent();

			m_page = page;
			m_img_fname = page.background_img_file;
			m_alignment = page.BKAlignment;
			m_stretch = page.Stretch;
			m_img_mode_tiled0_stretch1_center2 = page.bk_img_mode_tiled0_stretch1_center2;

			this.Text = page.GetPropertyFormTitle();
			this.m_lab_table_name.Text = String.IsNullOrEmpty(page.Data_Source_Table_Name)
				? VdpPageStringResource.GetString(VdpPageStringID.Table_None)
				: page.Data_Source_Table_Name;
			this.ShowBackground();

			// The preview is parsed only when a file name is set; with no file the panel keeps its
			// designer background.
			if (!String.IsNullOrEmpty(m_img_fname))
			{
				ImageParser parser = ImageParserFactory.CreateInstance(m_img_fname);
				parser.Parser();
				this.m_panel_preview.BackgroundImage = parser.Result;
			}
		}

		private void ShowBackground()
		{
			this.m_lab_bkimg_name.Text = String.IsNullOrEmpty(m_img_fname)
				? VdpPageStringResource.GetString(VdpPageStringID.Bk_Img_Not_Exist)
				: m_img_fname;
		}

		private void m_btn_bkimg_Click(object sender, System.EventArgs e)
		{
			// The dialog works directly on the preview panel and calls its Refresh through
			// Notify_Background_Change. This lets the preview update while choices are made.
			using (Page_BkImg dlg = new Page_BkImg(this.m_panel_preview, m_img_fname, m_alignment))
			{
				dlg.StretchType = m_stretch;
				dlg.Notify_Background_Change = this.m_panel_preview.Refresh;
				// Any result other than OK leaves the copied fields unchanged.
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					m_img_fname = dlg.Last_Abs_Img_Fname;
					m_alignment = dlg.BKAlignment;
					m_stretch = dlg.StretchType;
					m_img_mode_tiled0_stretch1_center2 = dlg.Last_Img_Mode;
					this.ShowBackground();
				}
			}
		}

		private void m_btn_ok_Click(object sender, System.EventArgs e)
		{
			m_page.background_img_file = m_img_fname;
			m_page.BKAlignment = m_alignment;
			m_page.Stretch = m_stretch;
			m_page.bk_img_mode_tiled0_stretch1_center2 = m_img_mode_tiled0_stretch1_center2;

			//背景が変わったので次の描画で読み直す
			if (m_page.m_imgparser != null)
			{
				m_page.m_imgparser.Dispose();
				m_page.m_imgparser = null;
			}
		}
	}
}
