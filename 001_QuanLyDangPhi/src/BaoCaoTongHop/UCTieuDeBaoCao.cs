/*
 * Lists every stored row of the report named by FileName, of any Loai, and lets only the GiaTri
 * column be edited. Lưu saves each row back. The static DanhSach builds the query and is shared
 * with UCThongTinBoSung. There is no adding or deleting here, and FileName must be set before
 * LayThongTin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AlleFen.Framework.Entities;
using Lorrelor.QuanLyDangPhi.Data;
using Lorrelor.QuanLyDangPhi.Service.Interface;

namespace QuanLyDangPhi.BaoCaoTongHop
{
    /// <summary>
    /// The report's title settings: the ThongTinBaoCao rows whose MaBaoCao is the report's file
    /// name, their values edited and saved (rows of Loai 1 reach the report as parameters).
    /// </summary>
    public class UCTieuDeBaoCao : UserControl
    {
        private IThongTinBaoCaoService _ThongTinBaoCaoService = Program.ServiceFactory.GetThongTinBaoCaoService();
        /// <summary>
        /// Stays "" until a caller sets FileName, and in that case only rows with an empty MaBaoCao
        /// are listed.
        /// </summary>
        private string fileName = "";
        internal BindingList<ThongTinBaoCao> dsThongTin = new BindingList<ThongTinBaoCao>();

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public UCTieuDeBaoCao()
        {
            InitializeComponent();
        }

        /// <summary>The stored rows of one report, in their order (ThuTu).</summary>
        internal static List<ThongTinBaoCao> DanhSach(IThongTinBaoCaoService service, string maBaoCao)
        {
            // The three lists run in parallel, so the entries at each position form one condition;
            // here there is one, MaBaoCao equal to maBaoCao.
            IList props = new ArrayList();
            IList values = new ArrayList();
            IList operators = new ArrayList();
            props.Add("MaBaoCao"); values.Add(maBaoCao); operators.Add("=");
            return service.List(-1, -1, props, values, operators, new Order("ThuTu", true));
        }

        public void LayThongTin()
        {
            // Wraps the list that DanhSach returns, so edits in the grid change those same
            // objects, which Lưu then saves.
            dsThongTin = new BindingList<ThongTinBaoCao>(DanhSach(_ThongTinBaoCaoService, FileName));
            grdThongTin.DataSource = dsThongTin;
        }

        internal void btnLuu_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited before saving; without it the last typed value would
            // be lost.
            grdThongTin.EndEdit();
            // Every row is saved, changed or not.
            foreach (ThongTinBaoCao tt in dsThongTin)
                _ThongTinBaoCaoService.SaveOrUpdate(tt);
        }

        private void InitializeComponent()
        {
            this.grdThongTin = new System.Windows.Forms.DataGridView();
            this.colTenGiaTri = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGiaTri = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.grdThongTin.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colTenGiaTri, this.colGiaTri });
            this.grdThongTin.Location = new System.Drawing.Point(12, 12);
            this.grdThongTin.Size = new System.Drawing.Size(416, 220);
            // 
            // colTenGiaTri
            // 
            this.colTenGiaTri.DataPropertyName = "TenGiaTri";
            this.colTenGiaTri.HeaderText = "Tiêu đề";
            this.colTenGiaTri.ReadOnly = true;
            this.colTenGiaTri.Width = 180;
            // 
            // colGiaTri
            // 
            this.colGiaTri.DataPropertyName = "GiaTri";
            this.colGiaTri.HeaderText = "Nội dung";
            this.colGiaTri.Width = 200;
            // 
            // btnLuu
            // 
            this.btnLuu.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnLuu.Location = new System.Drawing.Point(353, 240);
            this.btnLuu.Size = new System.Drawing.Size(75, 23);
            this.btnLuu.Text = "Lưu";
            this.btnLuu.Click += new System.EventHandler(this.btnLuu_Click);
            // 
            // UCTieuDeBaoCao
            // 
            this.Controls.Add(this.grdThongTin);
            this.Controls.Add(this.btnLuu);
            this.Name = "UCTieuDeBaoCao";
            this.Size = new System.Drawing.Size(440, 275);
            ((System.ComponentModel.ISupportInitialize)(this.grdThongTin)).EndInit();
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.DataGridView grdThongTin;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTenGiaTri;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGiaTri;
        internal System.Windows.Forms.Button btnLuu;
    }
}
