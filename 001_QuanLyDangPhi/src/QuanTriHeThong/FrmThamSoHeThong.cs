/*
 * Edits system settings kept through Util. InitializeComponent builds one label and text box per
 * row of ThamSo and registers each box in txtGiaTri under its key. The constructor then fills
 * every box with ReadInfo, and Luu writes each one back with WriteInfoAndTable. The backup
 * checkbox is stored apart as "1" or "0". ThayDoiThongTin tells the caller that a save happened.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QuanLyDangPhi.QuanTriHeThong
{
    /// <summary>
    /// The system settings the main form loads (titles and names for signatures, place name, voucher
    /// prefixes and suffixes, number display, backup), written to Info.xml and the Info table.
    /// ThayDoiThongTin is true once saved.
    /// </summary>
    public class FrmThamSoHeThong : Form
    {
        /// <summary>
        /// The keys edited in text boxes, with their labels, in the order shown.
        /// </summary>
        private static readonly string[,] ThamSo = new string[,]
        {
            { "ChucDanhThuTruongDonVi", "Chức danh thủ trưởng đơn vị" },
            { "TenThuTruongDonVi", "Tên thủ trưởng đơn vị" },
            { "ChucDanhKeToanTruong", "Chức danh kế toán trưởng" },
            { "TenKeToanTruong", "Tên kế toán trưởng" },
            { "ChucDanhNguoiLapBieu", "Chức danh người lập biểu" },
            { "TenNguoiLapBieu", "Tên người lập biểu" },
            { "ThuQuy", "Chức danh thủ quỹ" },
            { "TenThuKho", "Tên thủ quỹ" },
            { "DiaDanh", "Địa danh" },
            { "DauPhanCach", "Dấu phân cách" },
            { "TienToChungTuThuTien", "Tiền tố chứng từ thu" },
            { "HauToChungTu", "Hậu tố chứng từ thu" },
            { "TienToChungTuChiTien", "Tiền tố chứng từ chi" },
            { "HauToChungTuChi", "Hậu tố chứng từ chi" },
            { "CachHienThiTien", "Cách hiển thị tiền" },
            { "HienThiSoAm", "Hiển thị số âm" },
            { "ThuMucBackup", "Thư mục sao lưu" },
        };

        /// <summary>
        /// Set only by Luu, so closing with Đóng leaves it false.
        /// </summary>
        public bool ThayDoiThongTin { get; set; }

        public FrmThamSoHeThong()
        {
            InitializeComponent();
            Util util = new Util();
            // The keys come from the first column of ThamSo, so adding a row to that table is
            // enough to load, show and save a new setting.
            foreach (KeyValuePair<string, TextBox> giaTri in txtGiaTri)
                giaTri.Value.Text = util.ReadInfo(giaTri.Key);
            // Any stored value other than exactly "1", including an empty one, leaves the box
            // unchecked.
            chkKieuBackup.Checked = util.ReadInfo("KieuBackup") == "1";
        }

        /// <summary>
        /// Writes every setting to Info.xml and the Info table; an empty number code as 0, since the
        /// main form parses HienThiSoAm.
        /// </summary>
        internal void Luu()
        {
            Util util = new Util();
            foreach (KeyValuePair<string, TextBox> giaTri in txtGiaTri)
                util.WriteInfoAndTable(giaTri.Key, giaTri.Value is NumberTextBox && giaTri.Value.Text == "" ? "0" : giaTri.Value.Text);
            util.WriteInfoAndTable("KieuBackup", chkKieuBackup.Checked ? "1" : "0");
            ThayDoiThongTin = true;
        }

        private void btnLuu_Click(object sender, EventArgs e)
        {
            Luu();
            this.Close();
        }

        private void btnDong_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnChonThuMuc_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            // The lookup relies on "ThuMucBackup" being a key in ThamSo; renaming that row would
            // make the indexer throw KeyNotFoundException.
            dlg.SelectedPath = txtGiaTri["ThuMucBackup"].Text;
            // Cancelling the dialog leaves the current path unchanged.
            if (dlg.ShowDialog() == DialogResult.OK)
                txtGiaTri["ThuMucBackup"].Text = dlg.SelectedPath;
        }

        #region Designer Code
        internal Dictionary<string, TextBox> txtGiaTri;
        internal CheckBox chkKieuBackup;
        /// <summary>
        /// Its position follows the grid formula x = 12 + (i % 2) * 330, y = 15 + (i / 2) * 27.
        /// ThuMucBackup is row 16, so x = 12 and y = 231; its narrower box (140) ends at 12 + 150 +
        /// 140 = 302, and the button sits just right of it at 306, 231.
        /// </summary>
        private Button btnChonThuMuc;
        internal Button btnLuu;
        private Button btnDong;

        private void InitializeComponent()
        {
            this.txtGiaTri = new Dictionary<string, TextBox>();
            this.chkKieuBackup = new System.Windows.Forms.CheckBox();
            this.btnChonThuMuc = new System.Windows.Forms.Button();
            this.btnLuu = new System.Windows.Forms.Button();
            this.btnDong = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // one label and one text box per key, in two columns; the two number codes take numbers only
            // 
            for (int i = 0; i < ThamSo.GetLength(0); i++)
            {
                int x = 12 + (i % 2) * 330;
                int y = 15 + (i / 2) * 27;
                Label lbl = new System.Windows.Forms.Label();
                lbl.AutoSize = true;
                lbl.Location = new System.Drawing.Point(x, y + 3);
                lbl.Name = "lbl" + ThamSo[i, 0];
                lbl.Text = ThamSo[i, 1];
                TextBox txt;
                if (ThamSo[i, 0] == "CachHienThiTien" || ThamSo[i, 0] == "HienThiSoAm")
                {
                    NumberTextBox so = new QuanLyDangPhi.NumberTextBox();
                    so.AllowEmpty = true;
                    so.MaxDecimalFraction = 0;
                    so.ShowSeparator = false;
                    txt = so;
                }
                else
                    txt = new System.Windows.Forms.TextBox();
                txt.Location = new System.Drawing.Point(x + 150, y);
                txt.MaxLength = 250;
                txt.Name = "txt" + ThamSo[i, 0];
                txt.Size = new System.Drawing.Size(ThamSo[i, 0] == "ThuMucBackup" ? 140 : 165, 20);
                txt.TabIndex = i;
                this.Controls.Add(lbl);
                this.Controls.Add(txt);
                this.txtGiaTri.Add(ThamSo[i, 0], txt);
            }
            // 
            // btnChonThuMuc
            // 
            this.btnChonThuMuc.Location = new System.Drawing.Point(306, 231);
            this.btnChonThuMuc.Name = "btnChonThuMuc";
            this.btnChonThuMuc.Size = new System.Drawing.Size(25, 20);
            this.btnChonThuMuc.Text = "...";
            this.btnChonThuMuc.UseVisualStyleBackColor = true;
            this.btnChonThuMuc.Click += new System.EventHandler(this.btnChonThuMuc_Click);
            // 
            // chkKieuBackup
            // 
            this.chkKieuBackup.AutoSize = true;
            this.chkKieuBackup.Location = new System.Drawing.Point(12, 260);
            this.chkKieuBackup.Name = "chkKieuBackup";
            this.chkKieuBackup.TabIndex = 20;
            this.chkKieuBackup.Text = "Tự động sao lưu dữ liệu khi thoát chương trình";
            // 
            // btnLuu
            // 
            this.btnLuu.Location = new System.Drawing.Point(482, 290);
            this.btnLuu.Name = "btnLuu";
            this.btnLuu.Size = new System.Drawing.Size(80, 23);
            this.btnLuu.TabIndex = 21;
            this.btnLuu.Text = "Lưu";
            this.btnLuu.UseVisualStyleBackColor = true;
            this.btnLuu.Click += new System.EventHandler(this.btnLuu_Click);
            // 
            // btnDong
            // 
            this.btnDong.Location = new System.Drawing.Point(568, 290);
            this.btnDong.Name = "btnDong";
            this.btnDong.Size = new System.Drawing.Size(80, 23);
            this.btnDong.TabIndex = 22;
            this.btnDong.Text = "Đóng";
            this.btnDong.UseVisualStyleBackColor = true;
            this.btnDong.Click += new System.EventHandler(this.btnDong_Click);
            // 
            // FrmThamSoHeThong
            // 
            this.CancelButton = this.btnDong;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(660, 325);
            this.Controls.Add(this.btnChonThuMuc);
            this.Controls.Add(this.chkKieuBackup);
            this.Controls.Add(this.btnLuu);
            this.Controls.Add(this.btnDong);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmThamSoHeThong";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Khai báo biến hệ thống";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
