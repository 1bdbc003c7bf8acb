/*
 * Lets the user pick a backup file, starting from the configured backup folder, and after
 * confirmation overwrites the database file with it. KhoiPhuc first opens the chosen file on its
 * own connection and refuses it unless it lists an Info table; that connection is closed before
 * the copy. The shared session's connection is then closed so the database file can be
 * overwritten. The result passes back only through the returned message and IsOK.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using AlleFen.Helper;
using NHibernate;

namespace QuanLyDangPhi.QuanLyDuLieu
{
    /// <summary>
    /// Replaces the database file (Global.FileDatabaseAccess) by a backup the user picks. IsOK
    /// tells the main form to copy the settings of the restored Info table into Info.xml and
    /// restart.
    /// </summary>
    public class FrmRestore : Form
    {
        private System.ComponentModel.IContainer components = null;

        private bool _IsOK = false;

        public bool IsOK
        {
            get { return _IsOK; }
            set { _IsOK = value; }
        }

        public FrmRestore()
        {
            InitializeComponent();
            // The box holds a folder until a file is picked. Because File.Exists is false for a
            // folder, pressing restore at once shows the not-chosen message.
            if (!String.IsNullOrEmpty(Global.ThuMucBackup))
                txtTenTep.Text = Global.ThuMucBackup;
        }

        private void btnChonTep_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Dữ liệu sao lưu (*.accdb)|*.accdb|Tất cả (*.*)|*.*";
            // The box is used as the starting folder only while it holds a folder; a file path is
            // ignored here.
            if (Directory.Exists(txtTenTep.Text))
                dlg.InitialDirectory = txtTenTep.Text;
            if (dlg.ShowDialog() == DialogResult.OK)
                txtTenTep.Text = dlg.FileName;
        }

        private void btnKhoiPhuc_Click(object sender, EventArgs e)
        {
            if (!File.Exists(txtTenTep.Text))
            {
                MessageBox.Show("Bạn chưa chọn tệp dữ liệu sao lưu", "Thông báo");
                return;
            }
            if (MessageBox.Show("Dữ liệu hiện tại sẽ bị thay thế bởi dữ liệu sao lưu. Bạn có chắc chắn muốn khôi phục?",
                    "Khôi phục dữ liệu", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            string thongBao = KhoiPhuc(txtTenTep.Text);
            // A non-empty result is shown and the form stays open for another choice.
            if (thongBao != "")
            {
                MessageBox.Show(thongBao, "Thông báo");
                return;
            }
            MessageBox.Show("Khôi phục dữ liệu thành công, chương trình sẽ khởi động lại", "Thông báo");
            this.Close();
        }

        private void btnDong_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Copies the backup over the database; returns "" when done (IsOK), else the message the
        /// form shows. A file that is not a database of the program is refused.
        /// </summary>
        internal string KhoiPhuc(string tepSaoLuu)
        {
            DatabaseUtil util = new DatabaseUtil();
            try
            {
                // A failure to open the file or to list its tables falls to the catch below with
                // the same refusal.
                IDbConnection conn = util.MoCoSoDuLieu(tepSaoLuu);
                try
                {
                    // List.Contains compares case-sensitively, unlike the matching in FrmMigrate,
                    // so a table named "info" is refused.
                    if (!util.DanhSachBang(conn).Contains("Info"))
                        return "Tệp " + tepSaoLuu + " không phải là dữ liệu sao lưu của chương trình";
                }
                finally
                {
                    // Runs before the refusal return as well as on success, so the backup is never
                    // left open.
                    conn.Close();
                }
            }
            catch (Exception)
            {
                return "Tệp " + tepSaoLuu + " không phải là dữ liệu sao lưu của chương trình";
            }

            // The shared session lets go of the file before the copy (GetCurrentSession opens the
            // connection again), and forgets the rows it read from the old data after it.
            ISession session = NHibernateHelper.GetCurrentSession();
            session.Connection.Close();
            File.Copy(tepSaoLuu, Global.FileDatabaseAccess, true);
            session.Clear();
            // Set only once the copy has returned.
            IsOK = true;
            return "";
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
            this.lblTenTep = new System.Windows.Forms.Label();
            this.txtTenTep = new System.Windows.Forms.TextBox();
            this.btnChonTep = new System.Windows.Forms.Button();
            this.btnKhoiPhuc = new System.Windows.Forms.Button();
            this.btnDong = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTenTep
            // 
            this.lblTenTep.AutoSize = true;
            this.lblTenTep.Location = new System.Drawing.Point(12, 15);
            this.lblTenTep.Name = "lblTenTep";
            this.lblTenTep.Text = "Tệp sao lưu";
            // 
            // txtTenTep
            // 
            this.txtTenTep.Location = new System.Drawing.Point(90, 12);
            this.txtTenTep.Name = "txtTenTep";
            this.txtTenTep.Size = new System.Drawing.Size(280, 20);
            this.txtTenTep.TabIndex = 0;
            // 
            // btnChonTep
            // 
            this.btnChonTep.Location = new System.Drawing.Point(376, 11);
            this.btnChonTep.Name = "btnChonTep";
            this.btnChonTep.Size = new System.Drawing.Size(34, 23);
            this.btnChonTep.TabIndex = 1;
            this.btnChonTep.Text = "...";
            this.btnChonTep.UseVisualStyleBackColor = true;
            this.btnChonTep.Click += new System.EventHandler(this.btnChonTep_Click);
            // 
            // btnKhoiPhuc
            // 
            this.btnKhoiPhuc.Location = new System.Drawing.Point(234, 44);
            this.btnKhoiPhuc.Name = "btnKhoiPhuc";
            this.btnKhoiPhuc.Size = new System.Drawing.Size(90, 23);
            this.btnKhoiPhuc.TabIndex = 2;
            this.btnKhoiPhuc.Text = "Khôi phục";
            this.btnKhoiPhuc.UseVisualStyleBackColor = true;
            this.btnKhoiPhuc.Click += new System.EventHandler(this.btnKhoiPhuc_Click);
            // 
            // btnDong
            // 
            this.btnDong.Location = new System.Drawing.Point(330, 44);
            this.btnDong.Name = "btnDong";
            this.btnDong.Size = new System.Drawing.Size(80, 23);
            this.btnDong.TabIndex = 3;
            this.btnDong.Text = "Đóng";
            this.btnDong.UseVisualStyleBackColor = true;
            this.btnDong.Click += new System.EventHandler(this.btnDong_Click);
            // 
            // FrmRestore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 79);
            this.Controls.Add(this.lblTenTep);
            this.Controls.Add(this.txtTenTep);
            this.Controls.Add(this.btnChonTep);
            this.Controls.Add(this.btnKhoiPhuc);
            this.Controls.Add(this.btnDong);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRestore";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Khôi phục dữ liệu";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTenTep;
        private System.Windows.Forms.TextBox txtTenTep;
        private System.Windows.Forms.Button btnChonTep;
        private System.Windows.Forms.Button btnKhoiPhuc;
        private System.Windows.Forms.Button btnDong;
    }
}
