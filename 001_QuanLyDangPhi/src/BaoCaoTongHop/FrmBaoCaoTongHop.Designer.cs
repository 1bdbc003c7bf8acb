namespace QuanLyDangPhi.BaoCaoTongHop
{
    partial class FrmBaoCaoTongHop
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.ucTieuDeLoc1 = new QuanLyDangPhi.BaoCaoTongHop.UCTieuDeLoc();
            this.btnXem = new System.Windows.Forms.Button();
            this.btnDong = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ucTieuDeLoc1
            // 
            this.ucTieuDeLoc1.Location = new System.Drawing.Point(0, 0);
            this.ucTieuDeLoc1.Name = "ucTieuDeLoc1";
            this.ucTieuDeLoc1.Size = new System.Drawing.Size(440, 200);
            this.ucTieuDeLoc1.TabIndex = 0;
            // 
            // btnXem
            // 
            this.btnXem.Location = new System.Drawing.Point(272, 205);
            this.btnXem.Name = "btnXem";
            this.btnXem.Size = new System.Drawing.Size(75, 23);
            this.btnXem.TabIndex = 1;
            this.btnXem.Text = "Xem";
            this.btnXem.UseVisualStyleBackColor = true;
            this.btnXem.Click += new System.EventHandler(this.btnXem_Click);
            // 
            // btnDong
            // 
            this.btnDong.Location = new System.Drawing.Point(353, 205);
            this.btnDong.Name = "btnDong";
            this.btnDong.Size = new System.Drawing.Size(75, 23);
            this.btnDong.TabIndex = 2;
            this.btnDong.Text = "Đóng";
            this.btnDong.UseVisualStyleBackColor = true;
            this.btnDong.Click += new System.EventHandler(this.btnDong_Click);
            // 
            // FrmBaoCaoTongHop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 240);
            this.Controls.Add(this.ucTieuDeLoc1);
            this.Controls.Add(this.btnXem);
            this.Controls.Add(this.btnDong);
            this.Name = "FrmBaoCaoTongHop";
            this.Text = "Báo cáo tổng hợp";
            this.Load += new System.EventHandler(this.FrmBaoCaoTongHop_Load);
            this.ResumeLayout(false);

        }

        #endregion

        internal QuanLyDangPhi.BaoCaoTongHop.UCTieuDeLoc ucTieuDeLoc1;
        private System.Windows.Forms.Button btnXem;
        private System.Windows.Forms.Button btnDong;
    }
}
