namespace Lanterex.Vdp.Common.Element
{
    partial class PageProFormEx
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
	        this.m_lab_bkimg = new System.Windows.Forms.Label();
	        this.m_lab_bkimg_name = new System.Windows.Forms.Label();
	        this.m_lab_table = new System.Windows.Forms.Label();
	        this.m_lab_table_name = new System.Windows.Forms.Label();
	        this.m_panel_preview = new System.Windows.Forms.Panel();
	        this.m_btn_bkimg = new System.Windows.Forms.Button();
	        this.m_btn_ok = new System.Windows.Forms.Button();
	        this.m_btn_cancel = new System.Windows.Forms.Button();
	        this.SuspendLayout();
	        // 
	        // m_lab_bkimg
	        // 
	        this.m_lab_bkimg.Location = new System.Drawing.Point(12, 15);
	        this.m_lab_bkimg.Name = "m_lab_bkimg";
	        this.m_lab_bkimg.Size = new System.Drawing.Size(110, 20);
	        this.m_lab_bkimg.Text = "Background image:";
	        // 
	        // m_lab_bkimg_name
	        // 
	        this.m_lab_bkimg_name.AutoEllipsis = true;
	        this.m_lab_bkimg_name.Location = new System.Drawing.Point(128, 15);
	        this.m_lab_bkimg_name.Name = "m_lab_bkimg_name";
	        this.m_lab_bkimg_name.Size = new System.Drawing.Size(280, 20);
	        // 
	        // m_lab_table
	        // 
	        this.m_lab_table.Location = new System.Drawing.Point(12, 40);
	        this.m_lab_table.Name = "m_lab_table";
	        this.m_lab_table.Size = new System.Drawing.Size(110, 20);
	        this.m_lab_table.Text = "Data table:";
	        // 
	        // m_lab_table_name
	        // 
	        this.m_lab_table_name.AutoEllipsis = true;
	        this.m_lab_table_name.Location = new System.Drawing.Point(128, 40);
	        this.m_lab_table_name.Name = "m_lab_table_name";
	        this.m_lab_table_name.Size = new System.Drawing.Size(280, 20);
	        // 
	        // m_panel_preview
	        // 
	        this.m_panel_preview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
	        this.m_panel_preview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
	        this.m_panel_preview.Location = new System.Drawing.Point(12, 68);
	        this.m_panel_preview.Name = "m_panel_preview";
	        this.m_panel_preview.Size = new System.Drawing.Size(290, 180);
	        // 
	        // m_btn_bkimg
	        // 
	        this.m_btn_bkimg.Location = new System.Drawing.Point(312, 68);
	        this.m_btn_bkimg.Name = "m_btn_bkimg";
	        this.m_btn_bkimg.Size = new System.Drawing.Size(96, 25);
	        this.m_btn_bkimg.Text = "Background...";
	        this.m_btn_bkimg.Click += new System.EventHandler(this.m_btn_bkimg_Click);
	        // 
	        // m_btn_ok
	        // 
	        this.m_btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
	        this.m_btn_ok.Location = new System.Drawing.Point(232, 260);
	        this.m_btn_ok.Name = "m_btn_ok";
	        this.m_btn_ok.Size = new System.Drawing.Size(84, 25);
	        this.m_btn_ok.Text = "OK";
	        this.m_btn_ok.Click += new System.EventHandler(this.m_btn_ok_Click);
	        // 
	        // m_btn_cancel
	        // 
	        this.m_btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
	        this.m_btn_cancel.Location = new System.Drawing.Point(324, 260);
	        this.m_btn_cancel.Name = "m_btn_cancel";
	        this.m_btn_cancel.Size = new System.Drawing.Size(84, 25);
	        this.m_btn_cancel.Text = "Cancel";
	        // 
	        // PageProFormEx
	        // 
	        this.AcceptButton = this.m_btn_ok;
	        this.CancelButton = this.m_btn_cancel;
	        this.ClientSize = new System.Drawing.Size(420, 297);
	        this.Controls.Add(this.m_lab_bkimg);
	        this.Controls.Add(this.m_lab_bkimg_name);
	        this.Controls.Add(this.m_lab_table);
	        this.Controls.Add(this.m_lab_table_name);
	        this.Controls.Add(this.m_panel_preview);
	        this.Controls.Add(this.m_btn_bkimg);
	        this.Controls.Add(this.m_btn_ok);
	        this.Controls.Add(this.m_btn_cancel);
	        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
	        this.MaximizeBox = false;
	        this.MinimizeBox = false;
	        this.Name = "PageProFormEx";
	        this.ShowInTaskbar = false;
	        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
	        this.ResumeLayout(false);
        }

		#endregion

        private System.Windows.Forms.Label m_lab_bkimg;
        private System.Windows.Forms.Label m_lab_bkimg_name;
        private System.Windows.Forms.Label m_lab_table;
        private System.Windows.Forms.Label m_lab_table_name;
        private System.Windows.Forms.Panel m_panel_preview;
        private System.Windows.Forms.Button m_btn_bkimg;
        private System.Windows.Forms.Button m_btn_ok;
        private System.Windows.Forms.Button m_btn_cancel;
    }
}
