/*
 * Shows the running version, checks for a newer one when the form is built and again on demand,
 * and installs it after the user confirms. KiemTra stores the version the service reports in
 * phienBanMoi, which decides whether the update button is enabled and is later passed to CapNhat
 * with the program folder. The result of CapNhat goes into IsOK, and the form closes on its own
 * only when that result is true. A caller that reads IsOK after the dialog has closed sees false
 * if the user pressed Đóng or the update failed.
 */
using System;
using System.Windows.Forms;

namespace QuanLyDangPhi.QuanLyDuLieu
{
    /// <summary>
    /// Asks the vendor's update service for a version newer than Global.Version and, when there is
    /// one and the user agrees, lets it update the program folder. IsOK tells the main form to
    /// restart.
    /// </summary>
    public class FrmUpdate : Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// A single service instance is created with the form and serves both the version check and
        /// the update.
        /// </summary>
        private CapNhat.Service.CapNhatService _CapNhatService = new CapNhat.Service.CapNhatService();

        /// <summary>
        /// Stays false until CapNhat reports success; the public setter also lets other code change
        /// it.
        /// </summary>
        private bool _IsOK = false;

        public bool IsOK
        {
            get { return _IsOK; }
            set { _IsOK = value; }
        }

        /// <summary>
        /// Holds the version from the last check and is the version that btnCapNhat_Click installs;
        /// null leaves the update button disabled.
        /// </summary>
        private string phienBanMoi = null;

        public FrmUpdate()
        {
            InitializeComponent();
            lblPhienBan.Text = "Phiên bản hiện tại: " + Global.Version;
            // The check runs synchronously inside the constructor, so the form opens already
            // showing a result, and a slow service delays its creation.
            KiemTra();
        }

        private void btnKiemTra_Click(object sender, EventArgs e)
        {
            KiemTra();
        }

        private void btnCapNhat_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Cập nhật lên phiên bản " + phienBanMoi + "? Chương trình sẽ khởi động lại.",
                    "Cập nhật phiên bản", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // Runs on the UI thread, so the dialog does not respond until the service returns.
            IsOK = _CapNhatService.CapNhat(phienBanMoi, Global.ThuMucChayChuongTrinh);
            if (IsOK)
                this.Close();
            else
                MessageBox.Show("Cập nhật phiên bản không thành công", "Thông báo");
        }

        private void btnDong_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Asks the update service and shows its answer; "Cập nhật" is enabled only for a newer
        /// version.
        /// </summary>
        internal void KiemTra()
        {
            if (_CapNhatService.KiemTraPhienBanMoi(Global.Version, out phienBanMoi))
                lblKetQua.Text = "Đã có phiên bản mới: " + phienBanMoi;
            else
                lblKetQua.Text = "Không có phiên bản mới hơn phiên bản đang sử dụng";
            // The button's state comes from the value the service left in phienBanMoi, not from
            // the boolean it returned.
            btnCapNhat.Enabled = phienBanMoi != null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblPhienBan = new System.Windows.Forms.Label();
            this.lblKetQua = new System.Windows.Forms.Label();
            this.btnKiemTra = new System.Windows.Forms.Button();
            this.btnCapNhat = new System.Windows.Forms.Button();
            this.btnDong = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPhienBan
            // 
            this.lblPhienBan.AutoSize = true;
            this.lblPhienBan.Location = new System.Drawing.Point(12, 15);
            this.lblPhienBan.Name = "lblPhienBan";
            // 
            // lblKetQua
            // 
            this.lblKetQua.AutoSize = true;
            this.lblKetQua.Location = new System.Drawing.Point(12, 40);
            this.lblKetQua.Name = "lblKetQua";
            // 
            // btnKiemTra
            // 
            this.btnKiemTra.Location = new System.Drawing.Point(94, 70);
            this.btnKiemTra.Name = "btnKiemTra";
            this.btnKiemTra.Size = new System.Drawing.Size(130, 23);
            this.btnKiemTra.TabIndex = 0;
            this.btnKiemTra.Text = "Kiểm tra phiên bản mới";
            this.btnKiemTra.UseVisualStyleBackColor = true;
            this.btnKiemTra.Click += new System.EventHandler(this.btnKiemTra_Click);
            // 
            // btnCapNhat
            // 
            this.btnCapNhat.Enabled = false;
            this.btnCapNhat.Location = new System.Drawing.Point(230, 70);
            this.btnCapNhat.Name = "btnCapNhat";
            this.btnCapNhat.Size = new System.Drawing.Size(80, 23);
            this.btnCapNhat.TabIndex = 1;
            this.btnCapNhat.Text = "Cập nhật";
            this.btnCapNhat.UseVisualStyleBackColor = true;
            this.btnCapNhat.Click += new System.EventHandler(this.btnCapNhat_Click);
            // 
            // btnDong
            // 
            this.btnDong.Location = new System.Drawing.Point(316, 70);
            this.btnDong.Name = "btnDong";
            this.btnDong.Size = new System.Drawing.Size(80, 23);
            this.btnDong.TabIndex = 2;
            this.btnDong.Text = "Đóng";
            this.btnDong.UseVisualStyleBackColor = true;
            this.btnDong.Click += new System.EventHandler(this.btnDong_Click);
            // 
            // FrmUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(410, 105);
            this.Controls.Add(this.lblPhienBan);
            this.Controls.Add(this.lblKetQua);
            this.Controls.Add(this.btnKiemTra);
            this.Controls.Add(this.btnCapNhat);
            this.Controls.Add(this.btnDong);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cập nhật phiên bản";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblPhienBan;
        internal System.Windows.Forms.Label lblKetQua;
        private System.Windows.Forms.Button btnKiemTra;
        internal System.Windows.Forms.Button btnCapNhat;
        private System.Windows.Forms.Button btnDong;
    }
}
