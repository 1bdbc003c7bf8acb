/*
 * Turns a received exchange file into local summary rows in three passes. First the whole file is
 * parsed into a list inside one try block, so a wrong root, a bad header or a bad row gives the
 * same message and nothing is saved. Next each distinct MaDangBo is looked up among the DangBo
 * rows whose upper unit is the unit in use, and each match is cached. Only then are rows written;
 * each one first deletes the rows it replaces and is then shown in the list view that
 * btnNhan_Click counts for its message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Lorrelor.QuanLyDangPhi.Data;
using QuanLyDangPhi.IOXML;

namespace QuanLyDangPhi.QuanLyDuLieu
{
    /// <summary>
    /// Reads an exchange file written by FrmExportData at a lower unit and saves its rows as that
    /// unit's TongHopThuNop, which the rollup (Tổng hợp tính toán) then sums. A row replaces the
    /// rows of the same unit, month and year, since the rollup reads only the first one.
    /// </summary>
    public class FrmImportData : Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Both services come from Program.ServiceFactory when the form is created and can be
        /// swapped through the public setters before NhanDuLieu runs.
        /// </summary>
        private Lorrelor.QuanLyDangPhi.Service.Interface.IDangBoService _DangBoService = Program.ServiceFactory.GetDangBoService();

        public Lorrelor.QuanLyDangPhi.Service.Interface.IDangBoService DangBoService
        {
            get { return _DangBoService; }
            set { _DangBoService = value; }
        }

        private Lorrelor.QuanLyDangPhi.Service.Interface.ITongHopThuNopService _TongHopThuNopService = Program.ServiceFactory.GetTongHopThuNopService();

        public Lorrelor.QuanLyDangPhi.Service.Interface.ITongHopThuNopService TongHopThuNopService
        {
            get { return _TongHopThuNopService; }
            set { _TongHopThuNopService = value; }
        }

        public FrmImportData()
        {
            InitializeComponent();
        }

        private void btnChonTep_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Tệp dữ liệu (*.xml)|*.xml|Tất cả (*.*)|*.*";
            if (dlg.ShowDialog() == DialogResult.OK)
                txtTenTep.Text = dlg.FileName;
        }

        private void btnNhan_Click(object sender, EventArgs e)
        {
            string thongBao = NhanDuLieu(txtTenTep.Text);
            // The count comes from the list view, which NhanDuLieu clears and refills with one
            // item per saved row only once every check has passed.
            MessageBox.Show(thongBao == "" ? "Nhận dữ liệu thành công " + lvDuLieu.Items.Count.ToString() + " bản ghi" : thongBao, "Thông báo");
        }

        private void btnDong_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reads the file and saves its rows; returns "" when done, else the message the form shows. Nothing is saved
        /// unless the whole file reads and every row belongs to a lower unit of the unit in use.
        /// </summary>
        internal string NhanDuLieu(string tenTep)
        {
            if (Global.G_DangBo == null)
                return "Bạn chưa chọn đơn vị đảng bộ đang sử dụng";
            if (tenTep == "")
                return "Bạn chưa chọn tệp dữ liệu";

            List<TongHopThuNop> listNhan = new List<TongHopThuNop>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(tenTep);
                // The root name must match FrmExportData.ROOT and a ThongTinTongHop element must
                // sit directly under it. A file that is not XML at all fails in Load and ends in
                // the catch below.
                if (doc.DocumentElement.Name != FrmExportData.ROOT || doc.DocumentElement["ThongTinTongHop"] == null)
                    return "Tệp " + tenTep + " không phải là tệp dữ liệu tổng hợp thu nộp đảng phí";
                // the header must read as well
                new XMLThongTinTongHop(doc.DocumentElement["ThongTinTongHop"]);
                // GetElementsByTagName finds TongHopThuNop elements at any depth under the root,
                // in document order. A single row that fails to read sends the whole file to the
                // catch, so a half-filled listNhan is never used.
                foreach (XmlNode node in doc.DocumentElement.GetElementsByTagName("TongHopThuNop"))
                    listNhan.Add(new XMLTongHopThuNop(node).TongHopThuNop);
            }
            catch (Exception)
            {
                return "Tệp " + tenTep + " không phải là tệp dữ liệu tổng hợp thu nộp đảng phí";
            }
            if (listNhan.Count == 0)
                return "Tệp không có số liệu tổng hợp";

            // every row must come from a lower unit of the unit in use
            Dictionary<string, DangBo> dangBoCapDuoi = new Dictionary<string, DangBo>();
            foreach (TongHopThuNop tongHop in listNhan)
            {
                // Each MaDangBo is queried only once; later rows of the same unit reuse the cached
                // DangBo, so a file with 12 monthly rows for one unit makes a single query.
                if (dangBoCapDuoi.ContainsKey(tongHop.MaDangBo))
                    continue;
                IList fields = new ArrayList();
                IList values = new ArrayList();
                IList ops = new ArrayList();
                fields.Add("MaDangBo");
                values.Add(tongHop.MaDangBo);
                ops.Add("=");
                fields.Add("DangBoCapTrenId");
                values.Add(Global.G_DangBo.DangBoId);
                ops.Add("=");
                // Matches on both the code and DangBoCapTrenId equal to the id of the unit in use,
                // so a unit under some other parent is refused even if its code exists locally.
                List<DangBo> listDangBo = DangBoService.List(-1, -1, fields, values, ops);
                // The first unmatched unit ends the call, and rows of earlier units are not saved
                // either, because saving only starts after this loop.
                if (listDangBo.Count == 0)
                    return "Đơn vị " + tongHop.MaDangBo + " - " + tongHop.TenDangBo + " không phải là đảng bộ cấp dưới của đơn vị " + Global.G_DangBo.TenDangBo;
                dangBoCapDuoi.Add(tongHop.MaDangBo, listDangBo[0]);
            }

            lvDuLieu.Items.Clear();
            foreach (TongHopThuNop tongHop in listNhan)
            {
                IList fields = new ArrayList();
                IList values = new ArrayList();
                IList ops = new ArrayList();
                fields.Add("MaDangBo");
                values.Add(tongHop.MaDangBo);
                ops.Add("=");
                fields.Add("Thang");
                values.Add(tongHop.Thang);
                ops.Add("=");
                fields.Add("Nam");
                values.Add(tongHop.Nam);
                ops.Add("=");
                // Rows with the same MaDangBo, Thang and Nam are deleted before the new one is
                // saved, so receiving a file again replaces rows instead of adding them. If the
                // file itself holds two rows with the same key, the later row deletes the earlier
                // one and is the one kept.
                foreach (TongHopThuNop cu in TongHopThuNopService.List(-1, -1, fields, values, ops))
                    TongHopThuNopService.Delete(cu);

                // The id read with the row is cleared and DangBoid is set to the local DangBo
                // found above, so the saved row points at this database's record of the unit.
                tongHop.TongHopThuNopid = 0;
                tongHop.DangBoid = dangBoCapDuoi[tongHop.MaDangBo].DangBoId;
                TongHopThuNopService.SaveOrUpdate(tongHop);

                ListViewItem item = new ListViewItem(tongHop.MaDangBo);
                item.SubItems.Add(tongHop.TenDangBo);
                item.SubItems.Add(tongHop.Thang.ToString());
                item.SubItems.Add(tongHop.Nam.ToString());
                // Shows the three collected amounts summed with no decimals and grouped by
                // thousands; for example 1500000 + 250000 + 0 shows as 1,750,000 with a comma
                // group separator.
                item.SubItems.Add((tongHop.XpSoTienDaThu + tongHop.DnSoTienDaThu + tongHop.KsoTienDaThu).ToString("#,##0"));
                lvDuLieu.Items.Add(item);
            }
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
            this.lvDuLieu = new System.Windows.Forms.ListView();
            this.colMaDangBo = new System.Windows.Forms.ColumnHeader();
            this.colTenDangBo = new System.Windows.Forms.ColumnHeader();
            this.colThang = new System.Windows.Forms.ColumnHeader();
            this.colNam = new System.Windows.Forms.ColumnHeader();
            this.colSoTienDaThu = new System.Windows.Forms.ColumnHeader();
            this.btnNhan = new System.Windows.Forms.Button();
            this.btnDong = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTenTep
            // 
            this.lblTenTep.AutoSize = true;
            this.lblTenTep.Location = new System.Drawing.Point(12, 15);
            this.lblTenTep.Name = "lblTenTep";
            this.lblTenTep.Text = "Tệp dữ liệu";
            // 
            // txtTenTep
            // 
            this.txtTenTep.Location = new System.Drawing.Point(90, 12);
            this.txtTenTep.Name = "txtTenTep";
            this.txtTenTep.Size = new System.Drawing.Size(340, 20);
            this.txtTenTep.TabIndex = 0;
            // 
            // btnChonTep
            // 
            this.btnChonTep.Location = new System.Drawing.Point(436, 11);
            this.btnChonTep.Name = "btnChonTep";
            this.btnChonTep.Size = new System.Drawing.Size(34, 23);
            this.btnChonTep.TabIndex = 1;
            this.btnChonTep.Text = "...";
            this.btnChonTep.UseVisualStyleBackColor = true;
            this.btnChonTep.Click += new System.EventHandler(this.btnChonTep_Click);
            // 
            // lvDuLieu
            // 
            this.lvDuLieu.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMaDangBo, this.colTenDangBo, this.colThang, this.colNam, this.colSoTienDaThu});
            this.lvDuLieu.FullRowSelect = true;
            this.lvDuLieu.GridLines = true;
            this.lvDuLieu.Location = new System.Drawing.Point(12, 42);
            this.lvDuLieu.Name = "lvDuLieu";
            this.lvDuLieu.Size = new System.Drawing.Size(458, 180);
            this.lvDuLieu.TabIndex = 2;
            this.lvDuLieu.View = System.Windows.Forms.View.Details;
            this.colMaDangBo.Text = "Mã đảng bộ";
            this.colMaDangBo.Width = 80;
            this.colTenDangBo.Text = "Tên đảng bộ";
            this.colTenDangBo.Width = 170;
            this.colThang.Text = "Tháng";
            this.colThang.Width = 50;
            this.colNam.Text = "Năm";
            this.colNam.Width = 50;
            this.colSoTienDaThu.Text = "Số tiền đã thu";
            this.colSoTienDaThu.Width = 100;
            // 
            // btnNhan
            // 
            this.btnNhan.Location = new System.Drawing.Point(294, 230);
            this.btnNhan.Name = "btnNhan";
            this.btnNhan.Size = new System.Drawing.Size(90, 23);
            this.btnNhan.TabIndex = 3;
            this.btnNhan.Text = "Nhận dữ liệu";
            this.btnNhan.UseVisualStyleBackColor = true;
            this.btnNhan.Click += new System.EventHandler(this.btnNhan_Click);
            // 
            // btnDong
            // 
            this.btnDong.Location = new System.Drawing.Point(390, 230);
            this.btnDong.Name = "btnDong";
            this.btnDong.Size = new System.Drawing.Size(80, 23);
            this.btnDong.TabIndex = 4;
            this.btnDong.Text = "Đóng";
            this.btnDong.UseVisualStyleBackColor = true;
            this.btnDong.Click += new System.EventHandler(this.btnDong_Click);
            // 
            // FrmImportData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 265);
            this.Controls.Add(this.lblTenTep);
            this.Controls.Add(this.txtTenTep);
            this.Controls.Add(this.btnChonTep);
            this.Controls.Add(this.lvDuLieu);
            this.Controls.Add(this.btnNhan);
            this.Controls.Add(this.btnDong);
            this.Name = "FrmImportData";
            this.Text = "Nhận báo cáo từ cấp dưới";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTenTep;
        private System.Windows.Forms.TextBox txtTenTep;
        private System.Windows.Forms.Button btnChonTep;
        private System.Windows.Forms.ListView lvDuLieu;
        private System.Windows.Forms.ColumnHeader colMaDangBo;
        private System.Windows.Forms.ColumnHeader colTenDangBo;
        private System.Windows.Forms.ColumnHeader colThang;
        private System.Windows.Forms.ColumnHeader colNam;
        private System.Windows.Forms.ColumnHeader colSoTienDaThu;
        private System.Windows.Forms.Button btnNhan;
        private System.Windows.Forms.Button btnDong;
    }
}
