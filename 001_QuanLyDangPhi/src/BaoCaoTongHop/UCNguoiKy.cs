/*
 * Holds four signer text boxes that the report reads through the read-only name properties. A
 * caller sets GiaTriBaoCao and then calls LoadControl. The first call copies the signers from
 * Global, and the daNap flag keeps later calls from overwriting what the user typed. Each call
 * also shows or hides the two finance rows for the chosen report.
 */
using System.Windows.Forms;

namespace QuanLyDangPhi.BaoCaoTongHop
{
    /// <summary>
    /// The signers printed on a report, taken from the program's settings (Global) and editable
    /// for the report at hand.
    /// </summary>
    public class UCNguoiKy : UserControl
    {
        /// <summary>
        /// Starts at -1, which matches none of 1, 5, 6 or 7, so the finance rows stay hidden until
        /// a caller sets a report value.
        /// </summary>
        private int giaTriBaoCao = -1;
        /// <summary>
        /// Becomes true after the first copy from Global, and stays true for the life of the
        /// control.
        /// </summary>
        private bool daNap = false;

        public int GiaTriBaoCao
        {
            get { return giaTriBaoCao; }
            set { giaTriBaoCao = value; }
        }
        /// <summary>
        /// These getters return the text as it stands whether or not the box is visible, so the
        /// finance values can still be read for reports that hide them.
        /// </summary>
        public string TenNguoiLapBieu
        {
            get { return txtTenNguoiLapBieu.Text; }
        }
        public string TenThuTruongDonVi
        {
            get { return txtTenThuTruongDonVi.Text; }
        }
        public string ChucDanhPhuTrachTaiChinh
        {
            get { return txtChucDanhPhuTrachTaiChinh.Text; }
        }
        public string TenNguoiPhuTrachTaiChinh
        {
            get { return txtTenNguoiPhuTrachTaiChinh.Text; }
        }

        public UCNguoiKy()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the signers of the chosen report; the finance signer only for the reports that
        /// print one (B01, S01, BC01-TCĐ, BC02-TCĐ).
        /// </summary>
        public void LoadControl()
        {
            // The boxes are filled before visibility is set; after the first call this returns at
            // once and leaves any edits in place.
            LayThongTin();
            bool taiChinh = GiaTriBaoCao == 1 || GiaTriBaoCao == 5 || GiaTriBaoCao == 6 || GiaTriBaoCao == 7;
            // The chained assignment gives the label and its box the same visibility, so they
            // always show or hide together.
            lblChucDanhPhuTrachTaiChinh.Visible = txtChucDanhPhuTrachTaiChinh.Visible = taiChinh;
            lblTenNguoiPhuTrachTaiChinh.Visible = txtTenNguoiPhuTrachTaiChinh.Visible = taiChinh;
        }

        /// <summary>
        /// Takes the signers from the settings the first time; later calls keep what was edited.
        /// </summary>
        public void LayThongTin()
        {
            if (daNap)
                return;
            txtTenNguoiLapBieu.Text = Global.TenNguoiLapBieu;
            txtTenThuTruongDonVi.Text = Global.TenThuTruongDonVi;
            txtChucDanhPhuTrachTaiChinh.Text = Global.ChucDanhKeToanTruong;
            txtTenNguoiPhuTrachTaiChinh.Text = Global.TenKeToanTruong;
            // Set only after all four boxes are filled, so every later call skips the copy.
            daNap = true;
        }

        private void InitializeComponent()
        {
            this.lblTenNguoiLapBieu = new System.Windows.Forms.Label();
            this.txtTenNguoiLapBieu = new System.Windows.Forms.TextBox();
            this.lblTenThuTruongDonVi = new System.Windows.Forms.Label();
            this.txtTenThuTruongDonVi = new System.Windows.Forms.TextBox();
            this.lblChucDanhPhuTrachTaiChinh = new System.Windows.Forms.Label();
            this.txtChucDanhPhuTrachTaiChinh = new System.Windows.Forms.TextBox();
            this.lblTenNguoiPhuTrachTaiChinh = new System.Windows.Forms.Label();
            this.txtTenNguoiPhuTrachTaiChinh = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblTenNguoiLapBieu
            // 
            this.lblTenNguoiLapBieu.AutoSize = true;
            this.lblTenNguoiLapBieu.Location = new System.Drawing.Point(12, 15);
            this.lblTenNguoiLapBieu.Text = "Người lập biểu";
            // 
            // txtTenNguoiLapBieu
            // 
            this.txtTenNguoiLapBieu.Location = new System.Drawing.Point(200, 12);
            this.txtTenNguoiLapBieu.Size = new System.Drawing.Size(250, 20);
            // 
            // lblTenThuTruongDonVi
            // 
            this.lblTenThuTruongDonVi.AutoSize = true;
            this.lblTenThuTruongDonVi.Location = new System.Drawing.Point(12, 45);
            this.lblTenThuTruongDonVi.Text = "Thủ trưởng đơn vị";
            // 
            // txtTenThuTruongDonVi
            // 
            this.txtTenThuTruongDonVi.Location = new System.Drawing.Point(200, 42);
            this.txtTenThuTruongDonVi.Size = new System.Drawing.Size(250, 20);
            // 
            // lblChucDanhPhuTrachTaiChinh
            // 
            this.lblChucDanhPhuTrachTaiChinh.AutoSize = true;
            this.lblChucDanhPhuTrachTaiChinh.Location = new System.Drawing.Point(12, 75);
            this.lblChucDanhPhuTrachTaiChinh.Text = "Chức danh phụ trách tài chính";
            // 
            // txtChucDanhPhuTrachTaiChinh
            // 
            this.txtChucDanhPhuTrachTaiChinh.Location = new System.Drawing.Point(200, 72);
            this.txtChucDanhPhuTrachTaiChinh.Size = new System.Drawing.Size(250, 20);
            // 
            // lblTenNguoiPhuTrachTaiChinh
            // 
            this.lblTenNguoiPhuTrachTaiChinh.AutoSize = true;
            this.lblTenNguoiPhuTrachTaiChinh.Location = new System.Drawing.Point(12, 105);
            this.lblTenNguoiPhuTrachTaiChinh.Text = "Người phụ trách tài chính";
            // 
            // txtTenNguoiPhuTrachTaiChinh
            // 
            this.txtTenNguoiPhuTrachTaiChinh.Location = new System.Drawing.Point(200, 102);
            this.txtTenNguoiPhuTrachTaiChinh.Size = new System.Drawing.Size(250, 20);
            // 
            // UCNguoiKy
            // 
            this.Controls.Add(this.lblTenNguoiLapBieu);
            this.Controls.Add(this.txtTenNguoiLapBieu);
            this.Controls.Add(this.lblTenThuTruongDonVi);
            this.Controls.Add(this.txtTenThuTruongDonVi);
            this.Controls.Add(this.lblChucDanhPhuTrachTaiChinh);
            this.Controls.Add(this.txtChucDanhPhuTrachTaiChinh);
            this.Controls.Add(this.lblTenNguoiPhuTrachTaiChinh);
            this.Controls.Add(this.txtTenNguoiPhuTrachTaiChinh);
            this.Name = "UCNguoiKy";
            this.Size = new System.Drawing.Size(440, 140);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Label lblTenNguoiLapBieu;
        internal System.Windows.Forms.TextBox txtTenNguoiLapBieu;
        internal System.Windows.Forms.Label lblTenThuTruongDonVi;
        internal System.Windows.Forms.TextBox txtTenThuTruongDonVi;
        internal System.Windows.Forms.Label lblChucDanhPhuTrachTaiChinh;
        internal System.Windows.Forms.TextBox txtChucDanhPhuTrachTaiChinh;
        internal System.Windows.Forms.Label lblTenNguoiPhuTrachTaiChinh;
        internal System.Windows.Forms.TextBox txtTenNguoiPhuTrachTaiChinh;
    }
}
