/*
 * Builds an XmlDocument whose root holds one period header followed by the summary rows the
 * service returns for the chosen period, then saves it to the chosen path. The combo box index
 * plus one gives the period kind. XuatDuLieu uses that kind both to pick the query filters and to
 * fill the header. The period box is limited to 12 or 4 and is disabled for a whole year.
 * XuatDuLieu checks its inputs and returns a message before calling the service, so no file is
 * written when a check fails or the query finds no rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using AlleFen.Framework.Entities;
using Lorrelor.QuanLyDangPhi.Data;
using QuanLyDangPhi.IOXML;

namespace QuanLyDangPhi.QuanLyDuLieu
{
    /// <summary>
    /// Writes the TongHopThuNop rows of the unit in use for one month, quarter or year to an
    /// exchange file (XMLThongTinTongHop header, one XMLTongHopThuNop element per row), to be sent
    /// to the upper unit, which reads it with FrmImportData.
    /// </summary>
    public class FrmExportData : Form
    {
        /// <summary>
        /// Root element of an exchange file; FrmImportData refuses a file without it.
        /// </summary>
        public const string ROOT = "DuLieuTongHop";

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Taken from Program.ServiceFactory when the form is created; the public setter lets
        /// another service object be put in place before XuatDuLieu runs.
        /// </summary>
        private Lorrelor.QuanLyDangPhi.Service.Interface.ITongHopThuNopService _TongHopThuNopService = Program.ServiceFactory.GetTongHopThuNopService();

        public Lorrelor.QuanLyDangPhi.Service.Interface.ITongHopThuNopService TongHopThuNopService
        {
            get { return _TongHopThuNopService; }
            set { _TongHopThuNopService = value; }
        }

        public FrmExportData()
        {
            InitializeComponent();
            // Setting the index after InitializeComponent has attached the handler runs
            // cboKieuKy_SelectedIndexChanged, so the period box gets its month limits at start.
            cboKieuKy.SelectedIndex = 0;
            nudNam.Value = Global.NamLamViec > 0 ? Global.NamLamViec : DateTime.Today.Year;
        }

        private void cboKieuKy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 1 = tháng (1-12), 2 = quý (1-4), 3 = năm (no period number)
            nudKy.Maximum = cboKieuKy.SelectedIndex == 0 ? 12 : 4;
            // Only index 2 (Năm) disables the box; its value is still passed on, but XuatDuLieu
            // then adds no month or quarter filter.
            nudKy.Enabled = cboKieuKy.SelectedIndex < 2;
        }

        private void btnChonTep_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Tệp dữ liệu (*.xml)|*.xml";
            // Suggests MaDangBo, an underscore, the year and .xml, e.g. DB01_ then the year; when
            // no unit is in use the name is only the year.
            dlg.FileName = (Global.G_DangBo != null ? Global.G_DangBo.MaDangBo + "_" : "") + nudNam.Value.ToString() + ".xml";
            if (dlg.ShowDialog() == DialogResult.OK)
                txtTenTep.Text = dlg.FileName;
        }

        private void btnXuat_Click(object sender, EventArgs e)
        {
            string thongBao = XuatDuLieu(cboKieuKy.SelectedIndex + 1, (int)nudKy.Value, (int)nudNam.Value, txtTenTep.Text);
            MessageBox.Show(thongBao == "" ? "Xuất dữ liệu thành công ra tệp " + txtTenTep.Text : thongBao, "Thông báo");
        }

        private void btnDong_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Writes the file; returns "" when done, else the message the form shows.
        /// </summary>
        internal string XuatDuLieu(int kieuKy, int ky, int nam, string tenTep)
        {
            if (Global.G_DangBo == null)
                return "Bạn chưa chọn đơn vị đảng bộ đang sử dụng";
            if (tenTep == "")
                return "Bạn chưa chọn tệp để xuất dữ liệu";

            IList fields = new ArrayList();
            IList values = new ArrayList();
            IList ops = new ArrayList();
            fields.Add("MaDangBo");
            values.Add(Global.G_DangBo.MaDangBo);
            ops.Add("=");
            fields.Add("Nam");
            values.Add(nam);
            ops.Add("=");
            // The three lists are parallel, so entry i of fields, values and ops forms one
            // condition. For example, kieuKy 2 and ky 3 give MaDangBo = unit, Nam = year, Quy = 3,
            // while kieuKy 3 stops at the first two conditions, so every row of the year is
            // exported.
            if (kieuKy == 1)
            {
                fields.Add("Thang");
                values.Add(ky);
                ops.Add("=");
            }
            else if (kieuKy == 2)
            {
                fields.Add("Quy");
                values.Add(ky);
                ops.Add("=");
            }
            // Rows come back ordered by Thang ascending, and they are written to the file in that
            // order.
            List<TongHopThuNop> listTongHopThuNop = TongHopThuNopService.List(-1, -1, fields, values, ops, new Order("Thang", true));
            if (listTongHopThuNop.Count == 0)
                return "Không có số liệu tổng hợp của đơn vị trong kỳ đã chọn";

            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = doc.CreateElement(ROOT);
            doc.AppendChild(root);

            XMLThongTinTongHop thongTin = new XMLThongTinTongHop();
            thongTin.KieuDuLieu = kieuKy;
            // The unused period field is written as 0: a quarter export has Thang 0, and a year
            // export has both fields 0.
            thongTin.Thang = kieuKy == 1 ? ky : 0;
            thongTin.Quy = kieuKy == 2 ? ky : 0;
            thongTin.Nam = nam;
            root.AppendChild(thongTin.XMLValue(doc));

            foreach (TongHopThuNop tongHop in listTongHopThuNop)
                root.AppendChild(new XMLTongHopThuNop(tongHop).XMLValue(doc));

            // Save writes the whole document to the path and replaces any file already there.
            doc.Save(tenTep);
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
            this.lblKieuKy = new System.Windows.Forms.Label();
            this.cboKieuKy = new System.Windows.Forms.ComboBox();
            this.lblKy = new System.Windows.Forms.Label();
            this.nudKy = new System.Windows.Forms.NumericUpDown();
            this.lblNam = new System.Windows.Forms.Label();
            this.nudNam = new System.Windows.Forms.NumericUpDown();
            this.lblTenTep = new System.Windows.Forms.Label();
            this.txtTenTep = new System.Windows.Forms.TextBox();
            this.btnChonTep = new System.Windows.Forms.Button();
            this.btnXuat = new System.Windows.Forms.Button();
            this.btnDong = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudKy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNam)).BeginInit();
            this.SuspendLayout();
            // 
            // lblKieuKy
            // 
            this.lblKieuKy.AutoSize = true;
            this.lblKieuKy.Location = new System.Drawing.Point(12, 15);
            this.lblKieuKy.Name = "lblKieuKy";
            this.lblKieuKy.Text = "Kỳ báo cáo";
            // 
            // cboKieuKy
            // 
            this.cboKieuKy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboKieuKy.Items.AddRange(new object[] { "Tháng", "Quý", "Năm" });
            this.cboKieuKy.Location = new System.Drawing.Point(100, 12);
            this.cboKieuKy.Name = "cboKieuKy";
            this.cboKieuKy.Size = new System.Drawing.Size(90, 21);
            this.cboKieuKy.TabIndex = 0;
            this.cboKieuKy.SelectedIndexChanged += new System.EventHandler(this.cboKieuKy_SelectedIndexChanged);
            // 
            // lblKy
            // 
            this.lblKy.AutoSize = true;
            this.lblKy.Location = new System.Drawing.Point(200, 15);
            this.lblKy.Name = "lblKy";
            this.lblKy.Text = "Kỳ";
            // 
            // nudKy
            // 
            this.nudKy.Location = new System.Drawing.Point(230, 12);
            this.nudKy.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudKy.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.nudKy.Name = "nudKy";
            this.nudKy.Size = new System.Drawing.Size(50, 20);
            this.nudKy.TabIndex = 1;
            // 
            // lblNam
            // 
            this.lblNam.AutoSize = true;
            this.lblNam.Location = new System.Drawing.Point(290, 15);
            this.lblNam.Name = "lblNam";
            this.lblNam.Text = "Năm";
            // 
            // nudNam
            // 
            this.nudNam.Location = new System.Drawing.Point(330, 12);
            this.nudNam.Minimum = new decimal(new int[] { 1900, 0, 0, 0 });
            this.nudNam.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.nudNam.Name = "nudNam";
            this.nudNam.Size = new System.Drawing.Size(60, 20);
            this.nudNam.TabIndex = 2;
            // 
            // lblTenTep
            // 
            this.lblTenTep.AutoSize = true;
            this.lblTenTep.Location = new System.Drawing.Point(12, 45);
            this.lblTenTep.Name = "lblTenTep";
            this.lblTenTep.Text = "Tệp dữ liệu";
            // 
            // txtTenTep
            // 
            this.txtTenTep.Location = new System.Drawing.Point(100, 42);
            this.txtTenTep.Name = "txtTenTep";
            this.txtTenTep.Size = new System.Drawing.Size(250, 20);
            this.txtTenTep.TabIndex = 3;
            // 
            // btnChonTep
            // 
            this.btnChonTep.Location = new System.Drawing.Point(356, 41);
            this.btnChonTep.Name = "btnChonTep";
            this.btnChonTep.Size = new System.Drawing.Size(34, 23);
            this.btnChonTep.TabIndex = 4;
            this.btnChonTep.Text = "...";
            this.btnChonTep.UseVisualStyleBackColor = true;
            this.btnChonTep.Click += new System.EventHandler(this.btnChonTep_Click);
            // 
            // btnXuat
            // 
            this.btnXuat.Location = new System.Drawing.Point(214, 78);
            this.btnXuat.Name = "btnXuat";
            this.btnXuat.Size = new System.Drawing.Size(90, 23);
            this.btnXuat.TabIndex = 5;
            this.btnXuat.Text = "Xuất dữ liệu";
            this.btnXuat.UseVisualStyleBackColor = true;
            this.btnXuat.Click += new System.EventHandler(this.btnXuat_Click);
            // 
            // btnDong
            // 
            this.btnDong.Location = new System.Drawing.Point(310, 78);
            this.btnDong.Name = "btnDong";
            this.btnDong.Size = new System.Drawing.Size(80, 23);
            this.btnDong.TabIndex = 6;
            this.btnDong.Text = "Đóng";
            this.btnDong.UseVisualStyleBackColor = true;
            this.btnDong.Click += new System.EventHandler(this.btnDong_Click);
            // 
            // FrmExportData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 113);
            this.Controls.Add(this.lblKieuKy);
            this.Controls.Add(this.cboKieuKy);
            this.Controls.Add(this.lblKy);
            this.Controls.Add(this.nudKy);
            this.Controls.Add(this.lblNam);
            this.Controls.Add(this.nudNam);
            this.Controls.Add(this.lblTenTep);
            this.Controls.Add(this.txtTenTep);
            this.Controls.Add(this.btnChonTep);
            this.Controls.Add(this.btnXuat);
            this.Controls.Add(this.btnDong);
            this.Name = "FrmExportData";
            this.Text = "Xuất báo cáo gửi cấp trên";
            ((System.ComponentModel.ISupportInitialize)(this.nudKy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudNam)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblKieuKy;
        private System.Windows.Forms.ComboBox cboKieuKy;
        private System.Windows.Forms.Label lblKy;
        private System.Windows.Forms.NumericUpDown nudKy;
        private System.Windows.Forms.Label lblNam;
        private System.Windows.Forms.NumericUpDown nudNam;
        private System.Windows.Forms.Label lblTenTep;
        private System.Windows.Forms.TextBox txtTenTep;
        private System.Windows.Forms.Button btnChonTep;
        private System.Windows.Forms.Button btnXuat;
        private System.Windows.Forms.Button btnDong;
    }
}
