/*
 * A modal dialog for choosing a background image for the control passed to its constructor, along
 * with a display mode (tiled, stretched or centered), a nine-way alignment and a stretch type. The
 * constructors seed the fields and the mode buttons, and the Load handler then fills in the
 * alignment grid and the stretch list. Each change handler writes the new choice into a field and
 * then invokes Notify_Background_Change, so the owner can react. Pressing OK applies the image to
 * the control and closes the dialog. Afterwards the owner reads the choices through
 * Last_Abs_Img_Fname, Last_Img_Mode, BKAlignment and StretchType.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Lanterex.Vdp.Common;
using Lanterex.Vdp.Common.EnumResHelper;

namespace Lanterex.Vdp.Common.Element
{
	/// <summary>
	/// Summary description for Page_BkImg.
	/// </summary>
	public partial class Page_BkImg : System.Windows.Forms.Form
	{
		/// <summary>
		/// The second constructor overwrites this value, and Page_BkImg_Load reflects it in the
		/// radio grid.
		/// </summary>
		internal ContentAlignment BKAlignment = ContentAlignment.MiddleCenter;
		internal StretchType StretchType;

		private System.Windows.Forms.Control m_cavans;
		private System.String	last_abs_img_fname	= null;
		/// <summary>
		/// Holds 0 for tiled, 1 for stretched and 2 for centered, matching the constructor's switch
		/// and m_radio_center_CheckedChanged.
		/// </summary>
		private Int32	last_bkimg_mode_tiled0_stretch1_center2 = 0;

		internal delegate void Notify_Background_Change_T();
		/// <summary>
		/// Every handler checks this for null before invoking it.
		/// </summary>
		internal Notify_Background_Change_T Notify_Background_Change = null;
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="curr_bkimg_mode">Tiled0_Stretch1_Center2,default = 2</param>
		internal Page_BkImg(
			Control c, 
			String curr_img_abs_fname, 
			int		curr_bkimg_mode)
		{
			try
			{
				InitializeComponent();

				m_cavans						= c;
				last_abs_img_fname				= curr_img_abs_fname;
				last_bkimg_mode_tiled0_stretch1_center2 = curr_bkimg_mode;

				this.m_txtbox_fname.Text		= curr_img_abs_fname;
				// Called directly so the Clear button's state matches the initial text even if
				// assigning Text raised no TextChanged event.
				this.m_txtbox_fname_TextChanged(null,null);

				// Clearing all three first means a mode outside 0 to 2 leaves none checked.
				// Notify_Background_Change is still null here, so the CheckedChanged events this
				// raises notify no one.
				this.m_radio_tiled.Checked = this.m_radio_center.Checked = this.m_radio_stretch.Checked = false;
				switch(last_bkimg_mode_tiled0_stretch1_center2)
				{
				case 0:	this.m_radio_tiled.Checked = true;	break;
				case 1:	this.m_radio_stretch.Checked = true;break;
				case 2:	this.m_radio_center.Checked = true;	break;
				}
			}
			catch(Exception)
			{
				;
			}

			//初始化帮助文档
			Slimzhao.EasyHelpString.InitHelpProvider(this);
		}
		/// <summary>
		/// This overload takes an alignment instead of a mode, so the mode buttons keep their
		/// designer state and the mode field stays 0.
		/// </summary>
		internal Page_BkImg(
			Control c, 
			String curr_img_abs_fname, 
			ContentAlignment align)
		{
			InitializeComponent();
			BKAlignment = align;
			m_cavans = c;
			last_abs_img_fname = curr_img_abs_fname;
			this.m_txtbox_fname.Text = curr_img_abs_fname;
			this.m_txtbox_fname_TextChanged(null, null);
		}
		
		private void loadStretch()
		{
			// Fills cb_Stretch from the StretchType enum through the string resources and
			// preselects the current StretchType value.
			EnumSelector.InitialCombox<StretchType>(cb_Stretch, StringResource.str_res_manager, false, StretchType);
		}

		private void LoadAlignment()
		{
			// Setting Checked raises rb_TopLeft_CheckedChanged, which calls SaveAlignment and
			// writes the same value back.
			switch (BKAlignment)
			{
				case ContentAlignment.BottomCenter:
					rb_BottomCenter.Checked = true;
					break;
				case ContentAlignment.BottomLeft:
					rb_BottomLeft.Checked = true;
					break;
				case ContentAlignment.BottomRight:
					rb_BottomRight.Checked = true;
					break;
				case ContentAlignment.MiddleCenter:
					rb_MiddleCenter.Checked = true;
					break;
				case ContentAlignment.MiddleLeft:
					rb_MiddleLeft.Checked = true;
					break;
				case ContentAlignment.MiddleRight:
					rb_MiddleRight.Checked = true;
					break;
				case ContentAlignment.TopCenter:
					rb_TopCenter.Checked = true;
					break;
				case ContentAlignment.TopLeft:
					rb_TopLeft.Checked = true;
					break;
				case ContentAlignment.TopRight:
					rb_TopRight.Checked = true;
					break;
				default:
					break;
			} 
		}

		private void m_btn_browse_Click(object sender, System.EventArgs e)
		{
			try
			{
				OpenFileDialog ofc = new OpenFileDialog();
				
				// Design jobs accept image files; all other job types accept only .prt files.
				if (VdpConstants.g_jobtype == JobType.Design)
				{
					ofc.Filter = VdpConstants.dotnet_img_filter_string;
				}
				else
					ofc.Filter = "*.prt|*.prt";
					
				if(ofc.ShowDialog() != DialogResult.OK)
					return;
				ofc.FilterIndex = 0;

				try
				{
					//利用该图片读取函数确定这是一个可接受的图片文件
					using(ImageParser imgParser=ImageParserFactory.CreateInstance(ofc.FileName))
					{
						imgParser.Parser();
						if(imgParser.Result==null)
							throw new Exception("invalid image file");
					}
				}
				catch
				{
					// The message falls back to an empty string if the resource lookup or the
					// formatting fails.
					String err_msg = String.Empty;
					try
					{
						err_msg = String.Format(
							StringResource.GetString(StringID.StrID_Err_Open_Fmt1), 
							ofc.FileName);
					}
					catch
					{
					}
					MessageBox.Show(err_msg, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// This chained assignment stores the path in both places, and the text change
				// re-enables Clear through TextChanged.
				this.last_abs_img_fname = 
					
					m_txtbox_fname.Text = ofc.FileName;
				if(this.Notify_Background_Change!=null)
					this.Notify_Background_Change();
			}
			catch(Exception exc)
			{
				StaticFunc.DumpException(exc);
			}
		}
		internal string Last_Abs_Img_Fname
		{
			get{return this.last_abs_img_fname;}
		}
		internal int Last_Img_Mode
		{
			get{return this.last_bkimg_mode_tiled0_stretch1_center2;}
		}
		/// <summary>
		/// OK and Cancel both run this handler, but only OK applies the image, and an empty path
		/// removes the background. Both buttons also carry a DialogResult, so ShowDialog returns OK
		/// or Cancel.
		/// </summary>
		private void m_btn_ok_Click(object sender, System.EventArgs e)
		{
			//先更新背景图片
			if(sender == m_btn_ok)
				if(m_cavans!=null)
				{
					if(this.m_txtbox_fname.Text.Length>0)
					{
						ImageParser imgParser = ImageParserFactory.CreateInstance(this.m_txtbox_fname.Text);
						imgParser.Parser();
						m_cavans.BackgroundImage = imgParser.Result;
					}
					else
						m_cavans.BackgroundImage = null;
				}
			
			//这一句非常非常重要！！！！
			this.Close();
		}

		private void m_btn_clear_Click(object sender, System.EventArgs e)
		{
			m_txtbox_fname.Text = String.Empty;
			// After this, Last_Abs_Img_Fname returns null; the control itself changes only when OK
			// is pressed.
			this.last_abs_img_fname = null;
			if(this.Notify_Background_Change!=null)
				this.Notify_Background_Change();
		}

		/// <summary>
		/// All three mode buttons share this handler, which fires for the button that was unchecked
		/// and for the one that was checked, so the owner is notified twice per switch.
		/// </summary>
		private void m_radio_center_CheckedChanged(object sender, System.EventArgs e)
		{
			if(m_radio_center.Checked)
				last_bkimg_mode_tiled0_stretch1_center2 = 2;
			else if(m_radio_tiled.Checked)
				last_bkimg_mode_tiled0_stretch1_center2 = 0;
			else if(m_radio_stretch.Checked)
				last_bkimg_mode_tiled0_stretch1_center2 = 1;
			
			if(this.Notify_Background_Change!=null)
				this.Notify_Background_Change();
		}

		private void m_txtbox_fname_TextChanged(object sender, System.EventArgs e)
		{
			m_btn_clear.Enabled = (m_txtbox_fname.Text.Length!=0);
		}

		private void SaveAlignment()
		{
			// The first checked button in this fixed order wins; if none is checked, BKAlignment
			// keeps its value.
			if (rb_BottomCenter.Checked)
			{
				BKAlignment = ContentAlignment.BottomCenter;
			}
			else if (rb_BottomLeft.Checked)
			{
				BKAlignment = ContentAlignment.BottomLeft;
			}
			else if (rb_BottomRight.Checked)
			{
				BKAlignment = ContentAlignment.BottomRight;
			}
			else if (rb_MiddleCenter.Checked)
			{
				BKAlignment = ContentAlignment.MiddleCenter;
			}
			else if (rb_MiddleLeft.Checked)
			{
				BKAlignment = ContentAlignment.MiddleLeft;
			}
			else if (rb_MiddleRight.Checked)
			{
				BKAlignment = ContentAlignment.MiddleRight;
			}
			else if (rb_TopCenter.Checked)
			{
				BKAlignment = ContentAlignment.TopCenter;
			}
			else if (rb_TopLeft.Checked)
			{
				BKAlignment = ContentAlignment.TopLeft;
			}
			else if (rb_TopRight.Checked)
			{
				BKAlignment = ContentAlignment.TopRight;
			} 
		}

		private void rb_TopLeft_CheckedChanged(object sender, EventArgs e)
		{
			// SaveAlignment runs only for the newly checked button, but the notification fires for
			// both buttons involved in a switch.
			if ((sender as RadioButton).Checked)
			{
				SaveAlignment();
			}
			if (this.Notify_Background_Change != null)
			{
				this.Notify_Background_Change();
			}
		}

		private void cb_Stretch_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Maps the displayed localized text back to an enum value through the same resource
			// manager that filled the list.
			StretchType = EnumSelector.GetEnum<StretchType>(cb_Stretch.Text, StringResource.str_res_manager);
			if (this.Notify_Background_Change != null)
			{
				this.Notify_Background_Change();
			}

		}

		private void Page_BkImg_Load(object sender, EventArgs e)
		{
			// Runs on first show, after either constructor, so BKAlignment and StretchType set by
			// the owner beforehand are displayed.
			LoadAlignment();
			loadStretch();
			if (VdpConstants.g_jobtype == JobType.VDP)
			{
				cb_Stretch.Enabled = false;
			}
		}

	}
}
