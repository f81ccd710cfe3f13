using Lanterex.Vdp.Common;
namespace Lanterex.Vdp.Common.Element
{
    partial class Page_BkImg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
	        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Page_BkImg));
	        this.m_lab_fname = new System.Windows.Forms.Label();
	        this.m_txtbox_fname = new System.Windows.Forms.TextBox();
	        this.m_btn_browse = new System.Windows.Forms.Button();
	        this.m_radio_center = new System.Windows.Forms.RadioButton();
	        this.m_radio_tiled = new System.Windows.Forms.RadioButton();
	        this.m_radio_stretch = new System.Windows.Forms.RadioButton();
	        this.m_btn_ok = new System.Windows.Forms.Button();
	        this.m_btn_clear = new System.Windows.Forms.Button();
	        this.groupBox1 = new System.Windows.Forms.GroupBox();
	        this.m_btn_cancel = new System.Windows.Forms.Button();
	        this.gp_CropOption = new System.Windows.Forms.GroupBox();
	        this.rb_BottomRight = new System.Windows.Forms.RadioButton();
	        this.rb_MiddleRight = new System.Windows.Forms.RadioButton();
	        this.rb_TopRight = new System.Windows.Forms.RadioButton();
	        this.rb_BottomCenter = new System.Windows.Forms.RadioButton();
	        this.rb_MiddleCenter = new System.Windows.Forms.RadioButton();
	        this.rb_TopCenter = new System.Windows.Forms.RadioButton();
	        this.rb_BottomLeft = new System.Windows.Forms.RadioButton();
	        this.rb_MiddleLeft = new System.Windows.Forms.RadioButton();
	        this.rb_TopLeft = new System.Windows.Forms.RadioButton();
	        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
	        this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
	        this.tableLayoutPanel32 = new System.Windows.Forms.TableLayoutPanel();
	        this.lbl_stretch = new System.Windows.Forms.Label();
	        this.cb_Stretch = new System.Windows.Forms.ComboBox();
	        this.groupBox1.SuspendLayout();
	        this.gp_CropOption.SuspendLayout();
	        this.tableLayoutPanel1.SuspendLayout();
	        this.tableLayoutPanel2.SuspendLayout();
	        this.tableLayoutPanel32.SuspendLayout();
	        this.SuspendLayout();
	        // 
	        // m_lab_fname
	        // 
	        resources.ApplyResources(this.m_lab_fname, "m_lab_fname");
	        this.m_lab_fname.MinimumSize = new System.Drawing.Size(60, 0);
	        this.m_lab_fname.Name = "m_lab_fname";
	        // 
	        // m_txtbox_fname
	        // 
	        resources.ApplyResources(this.m_txtbox_fname, "m_txtbox_fname");
	        this.m_txtbox_fname.Name = "m_txtbox_fname";
	        this.m_txtbox_fname.ReadOnly = true;
	        this.m_txtbox_fname.TextChanged += new System.EventHandler(this.m_txtbox_fname_TextChanged);
	        // 
	        // m_btn_browse
	        // 
	        resources.ApplyResources(this.m_btn_browse, "m_btn_browse");
	        this.m_btn_browse.Name = "m_btn_browse";
	        this.m_btn_browse.Click += new System.EventHandler(this.m_btn_browse_Click);
	        // 
	        // m_radio_center
	        // 
	        resources.ApplyResources(this.m_radio_center, "m_radio_center");
	        this.m_radio_center.Name = "m_radio_center";
	        this.m_radio_center.CheckedChanged += new System.EventHandler(this.m_radio_center_CheckedChanged);
	        // 
	        // m_radio_tiled
	        // 
	        resources.ApplyResources(this.m_radio_tiled, "m_radio_tiled");
	        this.m_radio_tiled.Name = "m_radio_tiled";
	        this.m_radio_tiled.CheckedChanged += new System.EventHandler(this.m_radio_center_CheckedChanged);
	        // 
	        // m_radio_stretch
	        // 
	        this.m_radio_stretch.Checked = true;
	        resources.ApplyResources(this.m_radio_stretch, "m_radio_stretch");
	        this.m_radio_stretch.Name = "m_radio_stretch";
	        this.m_radio_stretch.TabStop = true;
	        this.m_radio_stretch.CheckedChanged += new System.EventHandler(this.m_radio_center_CheckedChanged);
	        // 
	        // m_btn_ok
	        // 
	        resources.ApplyResources(this.m_btn_ok, "m_btn_ok");
	        this.m_btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
	        this.m_btn_ok.Name = "m_btn_ok";
	        this.m_btn_ok.Click += new System.EventHandler(this.m_btn_ok_Click);
	        // 
	        // m_btn_clear
	        // 
	        resources.ApplyResources(this.m_btn_clear, "m_btn_clear");
	        this.m_btn_clear.Name = "m_btn_clear";
	        this.m_btn_clear.Click += new System.EventHandler(this.m_btn_clear_Click);
	        // 
	        // groupBox1
	        // 
	        this.groupBox1.Controls.Add(this.m_radio_center);
	        this.groupBox1.Controls.Add(this.m_radio_stretch);
	        this.groupBox1.Controls.Add(this.m_radio_tiled);
	        resources.ApplyResources(this.groupBox1, "groupBox1");
	        this.groupBox1.Name = "groupBox1";
	        this.groupBox1.TabStop = false;
	        // 
	        // m_btn_cancel
	        // 
	        resources.ApplyResources(this.m_btn_cancel, "m_btn_cancel");
	        this.m_btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
	        this.m_btn_cancel.Name = "m_btn_cancel";
	        this.m_btn_cancel.Click += new System.EventHandler(this.m_btn_ok_Click);
	        // 
	        // gp_CropOption
	        // 
	        this.gp_CropOption.Controls.Add(this.rb_BottomRight);
	        this.gp_CropOption.Controls.Add(this.rb_MiddleRight);
	        this.gp_CropOption.Controls.Add(this.rb_TopRight);
	        this.gp_CropOption.Controls.Add(this.rb_BottomCenter);
	        this.gp_CropOption.Controls.Add(this.rb_MiddleCenter);
	        this.gp_CropOption.Controls.Add(this.rb_TopCenter);
	        this.gp_CropOption.Controls.Add(this.rb_BottomLeft);
	        this.gp_CropOption.Controls.Add(this.rb_MiddleLeft);
	        this.gp_CropOption.Controls.Add(this.rb_TopLeft);
	        resources.ApplyResources(this.gp_CropOption, "gp_CropOption");
	        this.gp_CropOption.Name = "gp_CropOption";
	        this.gp_CropOption.TabStop = false;
	        // 
	        // rb_BottomRight
	        // 
	        resources.ApplyResources(this.rb_BottomRight, "rb_BottomRight");
	        this.rb_BottomRight.Name = "rb_BottomRight";
	        this.rb_BottomRight.TabStop = true;
	        this.rb_BottomRight.UseVisualStyleBackColor = true;
	        this.rb_BottomRight.CheckedChanged += new System.EventHandler(this.rb_TopLeft_CheckedChanged);
	        // 
	        // rb_MiddleRight
	        // 
	        resources.ApplyResources(this.rb_MiddleRight, "rb_MiddleRight");
	        this.rb_MiddleRight.Name = "rb_MiddleRight";
	        this.rb_MiddleRight.TabStop = true;
	        this.rb_MiddleRight.UseVisualStyleBackColor = true;
	        this.rb_MiddleRight.CheckedChanged += new System.EventHandler(this.rb_TopLeft_CheckedChanged);
	        // 
	        // rb_TopRight
	        // 
	        resources.ApplyResources(this.rb_TopRight, "rb_TopRight");
	        this.rb_TopRight.Name = "rb_TopRight";
	        this.rb_TopRight.TabStop = true;
	        this.rb_TopRight.UseVisualStyleBackColor = true;
	        this.rb_TopRight.CheckedChanged += new System.EventHandler(this.rb_TopLeft_CheckedChanged);
	        // 
	        // rb_BottomCenter
	        // 
	        resources.ApplyResources(this.rb_BottomCenter, "rb_BottomCenter");
	        this.rb_BottomCenter.Name = "rb_BottomCenter";
	        this.rb_BottomCenter.TabStop = true;
	        this.rb_BottomCenter.UseVisualStyleBackColor = true;
	        this.rb_BottomCenter.CheckedChanged += new System.EventHandler(this.rb_TopLeft_CheckedChanged);
	        // 
	        // rb_MiddleCenter
	        // 
	        resources.ApplyResources(this.rb_MiddleCenter, "rb_MiddleCenter");
	        this.rb_MiddleCenter.Name = "rb_MiddleCenter";
	        this.rb_MiddleCenter.TabStop = true;
	        this.rb_MiddleCenter.UseVisualStyleBackColor = true;
	        this.rb_MiddleCenter.CheckedChanged += new System.EventHandler(this.rb_TopLeft_CheckedChanged);
	        // 
	        // rb_TopCenter
	        // 
	        resources.ApplyResources(this.rb_TopCenter, "rb_TopCenter");
	        this.rb_TopCenter.Name = "rb_TopCenter";
	        this.rb_TopCenter.TabStop = true;
	        this.rb_TopCenter.UseVisualStyleBackColor = true;
	        this.rb_TopCenter.CheckedChanged += new System.EventHandler(this.rb_TopLeft_CheckedChanged);
	        // 
	        // rb_BottomLeft
	        // 
	        resources.ApplyResources(this.rb_BottomLeft, "rb_BottomLeft");
	        this.rb_BottomLeft.Name = "rb_BottomLeft";
	        this.rb_BottomLeft.TabStop = true;
	        this.rb_BottomLeft.UseVisualStyleBackColor = true;
	        this.rb_BottomLeft.CheckedChanged += new System.EventHandler(this.rb_TopLeft_CheckedChanged);
	        // 
	        // rb_MiddleLeft
	        // 
	        resources.ApplyResources(this.rb_MiddleLeft, "rb_MiddleLeft");
	        this.rb_MiddleLeft.Name = "rb_MiddleLeft";
	        this.rb_MiddleLeft.TabStop = true;
	        this.rb_MiddleLeft.UseVisualStyleBackColor = true;
	        this.rb_MiddleLeft.CheckedChanged += new System.EventHandler(this.rb_TopLeft_CheckedChanged);
	        // 
	        // rb_TopLeft
	        // 
	        resources.ApplyResources(this.rb_TopLeft, "rb_TopLeft");
	        this.rb_TopLeft.Name = "rb_TopLeft";
	        this.rb_TopLeft.TabStop = true;
	        this.rb_TopLeft.UseVisualStyleBackColor = true;
	        this.rb_TopLeft.CheckedChanged += new System.EventHandler(this.rb_TopLeft_CheckedChanged);
	        // 
	        // tableLayoutPanel1
	        // 
	        resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
	        this.tableLayoutPanel1.Controls.Add(this.m_lab_fname, 0, 0);
	        this.tableLayoutPanel1.Controls.Add(this.m_txtbox_fname, 1, 0);
	        this.tableLayoutPanel1.Controls.Add(this.m_btn_browse, 2, 0);
	        this.tableLayoutPanel1.Controls.Add(this.m_btn_clear, 3, 0);
	        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
	        // 
	        // tableLayoutPanel2
	        // 
	        resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
	        this.tableLayoutPanel2.Controls.Add(this.m_btn_ok, 1, 0);
	        this.tableLayoutPanel2.Controls.Add(this.m_btn_cancel, 2, 0);
	        this.tableLayoutPanel2.Name = "tableLayoutPanel2";
	        // 
	        // tableLayoutPanel32
	        // 
	        resources.ApplyResources(this.tableLayoutPanel32, "tableLayoutPanel32");
	        this.tableLayoutPanel32.Controls.Add(this.lbl_stretch, 0, 0);
	        this.tableLayoutPanel32.Controls.Add(this.cb_Stretch, 1, 0);
	        this.tableLayoutPanel32.Name = "tableLayoutPanel32";
	        // 
	        // lbl_stretch
	        // 
	        resources.ApplyResources(this.lbl_stretch, "lbl_stretch");
	        this.lbl_stretch.MinimumSize = new System.Drawing.Size(60, 0);
	        this.lbl_stretch.Name = "lbl_stretch";
	        // 
	        // cb_Stretch
	        // 
	        resources.ApplyResources(this.cb_Stretch, "cb_Stretch");
	        this.cb_Stretch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
	        this.cb_Stretch.DropDownWidth = 100;
	        this.cb_Stretch.FormattingEnabled = true;
	        this.cb_Stretch.Name = "cb_Stretch";
	        this.cb_Stretch.SelectedIndexChanged += new System.EventHandler(this.cb_Stretch_SelectedIndexChanged);
	        // 
	        // Page_BkImg
	        // 
	        this.AcceptButton = this.m_btn_ok;
	        resources.ApplyResources(this, "$this");
	        this.CancelButton = this.m_btn_cancel;
	        this.Controls.Add(this.tableLayoutPanel32);
	        this.Controls.Add(this.tableLayoutPanel2);
	        this.Controls.Add(this.tableLayoutPanel1);
	        this.Controls.Add(this.gp_CropOption);
	        this.Controls.Add(this.groupBox1);
	        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
	        this.MaximizeBox = false;
	        this.MinimizeBox = false;
	        this.Name = "Page_BkImg";
	        this.ShowInTaskbar = false;
	        this.Load += new System.EventHandler(this.Page_BkImg_Load);
	        this.groupBox1.ResumeLayout(false);
	        this.gp_CropOption.ResumeLayout(false);
	        this.gp_CropOption.PerformLayout();
	        this.tableLayoutPanel1.ResumeLayout(false);
	        this.tableLayoutPanel1.PerformLayout();
	        this.tableLayoutPanel2.ResumeLayout(false);
	        this.tableLayoutPanel32.ResumeLayout(false);
	        this.tableLayoutPanel32.PerformLayout();
	        this.ResumeLayout(false);
        }

		#endregion

        private System.Windows.Forms.Button m_btn_ok;
        private System.Windows.Forms.Button m_btn_clear;
        private System.Windows.Forms.Label m_lab_fname;
        private System.Windows.Forms.TextBox m_txtbox_fname;
        private System.Windows.Forms.Button m_btn_browse;
        private System.Windows.Forms.RadioButton m_radio_center;
        private System.Windows.Forms.RadioButton m_radio_tiled;
        private System.Windows.Forms.RadioButton m_radio_stretch;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button m_btn_cancel;
        private System.Windows.Forms.GroupBox gp_CropOption;
        private System.Windows.Forms.RadioButton rb_BottomRight;
        private System.Windows.Forms.RadioButton rb_MiddleRight;
        private System.Windows.Forms.RadioButton rb_TopRight;
        private System.Windows.Forms.RadioButton rb_BottomCenter;
        private System.Windows.Forms.RadioButton rb_MiddleCenter;
        private System.Windows.Forms.RadioButton rb_TopCenter;
        private System.Windows.Forms.RadioButton rb_BottomLeft;
        private System.Windows.Forms.RadioButton rb_MiddleLeft;
        private System.Windows.Forms.RadioButton rb_TopLeft;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel32;
        private System.Windows.Forms.Label lbl_stretch;
        private System.Windows.Forms.ComboBox cb_Stretch;
    }
}
