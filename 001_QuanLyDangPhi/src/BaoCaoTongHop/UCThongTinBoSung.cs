/*
 * Edits a report's extra rows of Loai 1 in a grid bound to dsThongTin. LayThongTin rebuilds that
 * list from the report's stored rows. Thêm appends a new row, Xóa removes the selected row and
 * deletes it from storage if it was stored, and Lưu saves the rows that have a MaGiaTri. The
 * report key comes from the FrmReport that hosts the control, so the control must sit on that form
 * before loading or adding.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lorrelor.QuanLyDangPhi.Data;
using Lorrelor.QuanLyDangPhi.Service.Interface;

namespace QuanLyDangPhi.BaoCaoTongHop
{
    /// <summary>
    /// Extra lines of a report, kept as ThongTinBaoCao rows (MaBaoCao = the report's file name,
    /// Loai 1) so that FrmReport.AddDataParameter hands them to the report as parameters
    /// (MaGiaTri = name, GiaTri = value).
    /// </summary>
    public class UCThongTinBoSung : UserControl
    {
        /// <summary>
        /// Taken from Program.ServiceFactory when the control is constructed; every read, save and
        /// delete in this control goes through it.
        /// </summary>
        private IThongTinBaoCaoService _ThongTinBaoCaoService = Program.ServiceFactory.GetThongTinBaoCaoService();
        /// <summary>
        /// Kept for callers; the rows themselves are selected by MaBaoCao, not by this value.
        /// </summary>
        private int giaTriBaoCao = -1;
        /// <summary>
        /// Replaced on each load, so the grid is rebound every time; rows added but not saved are
        /// lost on reload.
        /// </summary>
        internal BindingList<ThongTinBaoCao> dsThongTin = new BindingList<ThongTinBaoCao>();

        public int GiaTriBaoCao
        {
            get { return giaTriBaoCao; }
            set { giaTriBaoCao = value; }
        }

        public UCThongTinBoSung()
        {
            InitializeComponent();
        }

        private string MaBaoCao
        {
            // FindForm gives null when the control is not on a FrmReport, and then the key is "",
            // so rows are read and created under an empty report name.
            get { FrmReport frm = FindForm() as FrmReport; return frm == null ? "" : frm.FileName; }
        }

        /// <summary>Reads the report's stored lines.</summary>
        public void LayThongTin()
        {
            dsThongTin = new BindingList<ThongTinBaoCao>();
            // DanhSach returns every row of the report, ordered by ThuTu; only Loai 1 is kept
            // here, so the other kinds shown by UCTieuDeBaoCao are left out.
            foreach (ThongTinBaoCao tt in UCTieuDeBaoCao.DanhSach(_ThongTinBaoCaoService, MaBaoCao))
                if (tt.Loai == 1)
                    dsThongTin.Add(tt);
            grdThongTin.DataSource = dsThongTin;
        }

        /// <summary>Shows the lines of the report chosen (GiaTriBaoCao) for editing.</summary>
        public void LayThongTinBoSung()
        {
            LayThongTin();
        }

        internal void btnThem_Click(object sender, EventArgs e)
        {
            ThongTinBaoCao tt = new ThongTinBaoCao();
            tt.MaBaoCao = MaBaoCao;
            tt.Loai = 1;
            // The new row goes after the current rows; with 3 rows listed it gets ThuTu 4.
            tt.ThuTu = dsThongTin.Count + 1;
            dsThongTin.Add(tt);
        }

        internal void btnXoa_Click(object sender, EventArgs e)
        {
            // With no row selected there is nothing to remove.
            if (grdThongTin.CurrentRow == null)
                return;
            ThongTinBaoCao tt = (ThongTinBaoCao)grdThongTin.CurrentRow.DataBoundItem;
            // A row with Id above 0 is deleted through the service at once, before Lưu is pressed;
            // any other row is only taken off the list.
            if (tt.Id > 0)
                _ThongTinBaoCaoService.Delete(tt);
            dsThongTin.Remove(tt);
        }

        internal void btnLuu_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited into its bound object, or that last edit would not be
            // saved.
            grdThongTin.EndEdit();
            // Rows whose MaGiaTri is "" are skipped; they stay in the list but are not stored.
            foreach (ThongTinBaoCao tt in dsThongTin)
                if (tt.MaGiaTri != "")
                    _ThongTinBaoCaoService.SaveOrUpdate(tt);
        }

        private void InitializeComponent()
        {
            this.grdThongTin = new System.Windows.Forms.DataGridView();
            this.colTenGiaTri = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMaGiaTri = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGiaTri = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnThem = new System.Windows.Forms.Button();
            this.btnXoa = new System.Windows.Forms.Button();
            this.btnLuu = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdThongTin)).BeginInit();
            this.SuspendLayout();
            // 
            // grdThongTin
            // 
            this.grdThongTin.AllowUserToAddRows = false;
            this.grdThongTin.AllowUserToDeleteRows = false;
            this.grdThongTin.AutoGenerateColumns = false;
            this.grdThongTin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grdThongTin.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colTenGiaTri, this.colMaGiaTri, this.colGiaTri });
            this.grdThongTin.Location = new System.Drawing.Point(12, 12);
            this.grdThongTin.Size = new System.Drawing.Size(416, 220);
            // 
            // colTenGiaTri
            // 
            this.colTenGiaTri.DataPropertyName = "TenGiaTri";
            this.colTenGiaTri.HeaderText = "Tên";
            this.colTenGiaTri.Width = 130;
            // 
            // colMaGiaTri
            // 
            this.colMaGiaTri.DataPropertyName = "MaGiaTri";
            this.colMaGiaTri.HeaderText = "Mã";
            this.colMaGiaTri.Width = 100;
            // 
            // colGiaTri
            // 
            this.colGiaTri.DataPropertyName = "GiaTri";
            this.colGiaTri.HeaderText = "Giá trị";
            this.colGiaTri.Width = 150;
            // 
            // btnThem
            // 
            this.btnThem.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnThem.Location = new System.Drawing.Point(191, 240);
            this.btnThem.Size = new System.Drawing.Size(75, 23);
            this.btnThem.Text = "Thêm";
            this.btnThem.Click += new System.EventHandler(this.btnThem_Click);
            // 
            // btnXoa
            // 
            this.btnXoa.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnXoa.Location = new System.Drawing.Point(272, 240);
            this.btnXoa.Size = new System.Drawing.Size(75, 23);
            this.btnXoa.Text = "Xóa";
            this.btnXoa.Click += new System.EventHandler(this.btnXoa_Click);
            // 
            // btnLuu
            // 
            this.btnLuu.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnLuu.Location = new System.Drawing.Point(353, 240);
            this.btnLuu.Size = new System.Drawing.Size(75, 23);
            this.btnLuu.Text = "Lưu";
            this.btnLuu.Click += new System.EventHandler(this.btnLuu_Click);
            // 
            // UCThongTinBoSung
            // 
            this.Controls.Add(this.grdThongTin);
            this.Controls.Add(this.btnThem);
            this.Controls.Add(this.btnXoa);
            this.Controls.Add(this.btnLuu);
            this.Name = "UCThongTinBoSung";
            this.Size = new System.Drawing.Size(440, 275);
            ((System.ComponentModel.ISupportInitialize)(this.grdThongTin)).EndInit();
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.DataGridView grdThongTin;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTenGiaTri;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMaGiaTri;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGiaTri;
        internal System.Windows.Forms.Button btnThem;
        internal System.Windows.Forms.Button btnXoa;
        internal System.Windows.Forms.Button btnLuu;
    }
}
