/*
 * Lets the user run a backup on demand and keep two backup settings. The constructor fills the
 * dialog from Global. The Sao lưu button passes the text box folder straight to SaoLuu, so a
 * folder that was typed but not saved is still used for that copy. The Lưu thiết lập button hands
 * the check box and the folder to LuuThietLap. Neither of these two internal methods reads a
 * control itself; they take and return plain values.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace QuanLyDangPhi.QuanLyDuLieu
{
    /// <summary>
    /// Copies the database file into a folder the user picks, under a dated name (DatabaseUtil),
    /// and sets the backup on close (KieuBackup) and its folder (ThuMucBackup) in Info.xml, the Info
    /// table and Global, since the main form does not reload after this dialog.
    /// </summary>
    public class FrmBackupData : Form
    {
        private System.ComponentModel.IContainer components = null;

        public FrmBackupData()
        {
            InitializeComponent();
            txtThuMuc.Text = Global.ThuMucBackup;
            // Only the value "1" ticks the box; any other KieuBackup value, including an empty
            // one, leaves it clear.
            chkKieuBackup.Checked = Global.KieuBackup == "1";
        }

        private void btnChonThuMuc_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            // Opening the browser at the current text keeps the typed folder as the starting
            // point; on Cancel the text box is left as it was.
            dlg.SelectedPath = txtThuMuc.Text;
            if (dlg.ShowDialog() == DialogResult.OK)
                txtThuMuc.Text = dlg.SelectedPath;
        }

        private void btnSaoLuu_Click(object sender, EventArgs e)
        {
            string thongBao = SaoLuu(txtThuMuc.Text);
            // An empty result means success, so the success text names the folder; any other
            // result is shown as the message itself.
            MessageBox.Show(thongBao == "" ? "Sao lưu dữ liệu thành công vào thư mục " + txtThuMuc.Text : thongBao, "Thông báo");
        }

        private void btnLuu_Click(object sender, EventArgs e)
        {
            LuuThietLap(chkKieuBackup.Checked, txtThuMuc.Text);
            MessageBox.Show("Đã lưu thiết lập sao lưu", "Thông báo");
        }

        private void btnDong_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Copies the database now; returns "" when done, else the message the form shows.
        /// </summary>
        internal string SaoLuu(string thuMuc)
        {
            // An empty or missing folder is refused here, before DatabaseUtil is created, so
            // BackUpAccessData only receives a folder that existed at this check.
            if (thuMuc == "" || !Directory.Exists(thuMuc))
                return "Thư mục sao lưu không tồn tại";
            if (!new DatabaseUtil().BackUpAccessData(thuMuc))
                return "Sao lưu dữ liệu không thành công";
            return "";
        }

        /// <summary>
        /// Writes the setting as "1" or "0" to both persistent stores first and only then to
        /// Global, so later code in this session sees the same values without reading them again.
        /// </summary>
        internal void LuuThietLap(bool tuDongSaoLuu, string thuMuc)
        {
            Util util = new Util();
            util.WriteInfoAndTable("KieuBackup", tuDongSaoLuu ? "1" : "0");
            util.WriteInfoAndTable("ThuMucBackup", thuMuc);
            Global.KieuBackup = tuDongSaoLuu ? "1" : "0";
            Global.ThuMucBackup = thuMuc;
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
            this.lblThuMuc = new System.Windows.Forms.Label();
            this.txtThuMuc = new System.Windows.Forms.TextBox();
            this.btnChonThuMuc = new System.Windows.Forms.Button();
            this.chkKieuBackup = new System.Windows.Forms.CheckBox();
            this.btnSaoLuu = new System.Windows.Forms.Button();
            this.btnLuu = new System.Windows.Forms.Button();
            this.btnDong = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblThuMuc
            // 
            this.lblThuMuc.AutoSize = true;
            this.lblThuMuc.Location = new System.Drawing.Point(12, 15);
            this.lblThuMuc.Name = "lblThuMuc";
            this.lblThuMuc.Text = "Thư mục sao lưu";
            // 
            // txtThuMuc
            // 
            this.txtThuMuc.Location = new System.Drawing.Point(110, 12);
            this.txtThuMuc.Name = "txtThuMuc";
            this.txtThuMuc.Size = new System.Drawing.Size(260, 20);
            this.txtThuMuc.TabIndex = 0;
            // 
            // btnChonThuMuc
            // 
            this.btnChonThuMuc.Location = new System.Drawing.Point(376, 11);
            this.btnChonThuMuc.Name = "btnChonThuMuc";
            this.btnChonThuMuc.Size = new System.Drawing.Size(34, 23);
            this.btnChonThuMuc.TabIndex = 1;
            this.btnChonThuMuc.Text = "...";
            this.btnChonThuMuc.UseVisualStyleBackColor = true;
            this.btnChonThuMuc.Click += new System.EventHandler(this.btnChonThuMuc_Click);
            // 
            // chkKieuBackup
            // 
            this.chkKieuBackup.AutoSize = true;
            this.chkKieuBackup.Location = new System.Drawing.Point(110, 42);
            this.chkKieuBackup.Name = "chkKieuBackup";
            this.chkKieuBackup.TabIndex = 2;
            this.chkKieuBackup.Text = "Tự động sao lưu khi thoát chương trình";
            this.chkKieuBackup.UseVisualStyleBackColor = true;
            // 
            // btnSaoLuu
            // 
            this.btnSaoLuu.Location = new System.Drawing.Point(140, 72);
            this.btnSaoLuu.Name = "btnSaoLuu";
            this.btnSaoLuu.Size = new System.Drawing.Size(80, 23);
            this.btnSaoLuu.TabIndex = 3;
            this.btnSaoLuu.Text = "Sao lưu";
            this.btnSaoLuu.UseVisualStyleBackColor = true;
            this.btnSaoLuu.Click += new System.EventHandler(this.btnSaoLuu_Click);
            // 
            // btnLuu
            // 
            this.btnLuu.Location = new System.Drawing.Point(226, 72);
            this.btnLuu.Name = "btnLuu";
            this.btnLuu.Size = new System.Drawing.Size(98, 23);
            this.btnLuu.TabIndex = 4;
            this.btnLuu.Text = "Lưu thiết lập";
            this.btnLuu.UseVisualStyleBackColor = true;
            this.btnLuu.Click += new System.EventHandler(this.btnLuu_Click);
            // 
            // btnDong
            // 
            this.btnDong.Location = new System.Drawing.Point(330, 72);
            this.btnDong.Name = "btnDong";
            this.btnDong.Size = new System.Drawing.Size(80, 23);
            this.btnDong.TabIndex = 5;
            this.btnDong.Text = "Đóng";
            this.btnDong.UseVisualStyleBackColor = true;
            this.btnDong.Click += new System.EventHandler(this.btnDong_Click);
            // 
            // FrmBackupData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 107);
            this.Controls.Add(this.lblThuMuc);
            this.Controls.Add(this.txtThuMuc);
            this.Controls.Add(this.btnChonThuMuc);
            this.Controls.Add(this.chkKieuBackup);
            this.Controls.Add(this.btnSaoLuu);
            this.Controls.Add(this.btnLuu);
            this.Controls.Add(this.btnDong);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBackupData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sao lưu dữ liệu";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblThuMuc;
        private System.Windows.Forms.TextBox txtThuMuc;
        private System.Windows.Forms.Button btnChonThuMuc;
        private System.Windows.Forms.CheckBox chkKieuBackup;
        private System.Windows.Forms.Button btnSaoLuu;
        private System.Windows.Forms.Button btnLuu;
        private System.Windows.Forms.Button btnDong;
    }
}
