using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorrelor.QuanLyDangPhi.Data;
using Lorrelor.QuanLyDangPhi.Service.Interface;
using QuanLyDangPhi.QuanLyQuy;

namespace QuanLyDangPhi.QuanLyDuLieu
{
    /// <summary>
    /// "Tổng hợp số dư của năm": the closing balances of the working year, saved as each unit's
    /// SoDu row of that year (replacing an earlier one), which next year's reports read as their
    /// opening balance. The unit in use gets its fund balance by the rules of S01; each lower
    /// unit the balance it still owes by the rules of S03.
    /// </summary>
    public class FrmTongHopSoDuCuoiNam : Form
    {
        private System.ComponentModel.IContainer components = null;

        private IDangBoService _DangBoService = Program.ServiceFactory.GetDangBoService();
        private ISoDuService _SoDuService = Program.ServiceFactory.GetSoDuService();
        private ITongHopThuNopService _TongHopThuNopService = Program.ServiceFactory.GetTongHopThuNopService();
        private IChiDangPhiNewService _ChiDangPhiNewService = Program.ServiceFactory.GetChiDangPhiNewService();
        private IThuDangPhiService _ThuDangPhiService = Program.ServiceFactory.GetThuDangPhiService();

        public FrmTongHopSoDuCuoiNam()
        {
            InitializeComponent();
        }

        private static IList DanhSach(params object[] cacPhanTu)
        {
            return new ArrayList(cacPhanTu);
        }

        /// <summary>The first balance row of a unit and year, as the reports read it, or an empty one.</summary>
        private SoDu SoDuNam(int dangBoId, int nam)
        {
            List<SoDu> lstSoDu = _SoDuService.List(1, 1, DanhSach("DangBoId", "Nam"), DanhSach(dangBoId, nam), DanhSach("=", "="), null);
            return lstSoDu.Count > 0 ? lstSoDu[0] : new SoDu();
        }

        /// <summary>
        /// The fund of the unit in use at the end of the year, as S01 reaches it for a whole year:
        /// last year's balance, plus the share of the fees of the direct lower units (rounded
        /// once, half away from zero), their granted funds and other income, less the payments
        /// with a voucher. The payments are taken from the fee column.
        /// </summary>
        internal SoDu SoDuDonVi(DangBo donVi, int nam)
        {
            SoDu truoc = SoDuNam(donVi.DangBoId, nam - 1);
            decimal phanTram = donVi.PhanTram;
            decimal dangPhi = 0, kinhPhi = 0, thuKhac = 0, chi = 0;
            foreach (TongHopThuNop th in _TongHopThuNopService.List(-1, -1, DanhSach("Nam"), DanhSach(nam), DanhSach("="), null))
            {
                if (th.MaDangBo == null || th.MaDangBo.Length <= 3 || th.MaDangBo.Length != donVi.MaDangBo.Length + 3
                    || th.MaDangBo.Substring(0, th.MaDangBo.Length - 3) != donVi.MaDangBo)
                    continue;
                if (donVi.Cap >= 4)
                    dangPhi += th.XPTrichGiuChiBoDangBoCoSo + (th.XpSoTienDaThu - th.XPTrichGiuChiBoBoPhan) * (phanTram / 100)
                        + th.DNTrichGiuChiBoDangBoCoSo + (th.DnSoTienDaThu - th.DNTrichGiuChiBoBoPhan) * (phanTram / 100)
                        + th.KTrichGiuChiBoDangBoCoSo + (th.KsoTienDaThu - th.KTrichGiuChiBoBoPhan) * (phanTram / 100);
                else if (donVi.Cap == 2 || donVi.Cap == 3)
                    dangPhi += th.XpSoTienTrichGiu + (th.XpSoTienDaThu - th.XpSoTienTrichGiu - th.XPTrichGiuChiBoBoPhan - th.XPTrichGiuChiBoDangBoCoSo) * (phanTram / 100)
                        + th.DnSoTienTrichGiu + (th.DnSoTienDaThu - th.DnSoTienTrichGiu - th.DNTrichGiuChiBoBoPhan - th.DNTrichGiuChiBoDangBoCoSo) * (phanTram / 100)
                        + th.KsoTienTrichGiu + (th.KsoTienDaThu - th.KsoTienTrichGiu - th.KTrichGiuChiBoBoPhan - th.KTrichGiuChiBoDangBoCoSo) * (phanTram / 100);
                kinhPhi += th.XPKinhPhiDuocCap + th.DNKinhPhiDuocCap + th.KKinhPhiDuocCap;
                thuKhac += th.XPThuKhac + th.DNThuKhac + th.KThuKhac;
            }
            foreach (ChiDangPhiNew c in _ChiDangPhiNewService.List(-1, -1, DanhSach("DangBoChiId", "Nam", "SoChungTu"),
                DanhSach(donVi.DangBoId, nam, ""), DanhSach("=", "=", "<>"), null))
            {
                // Only the six spending lines count; cash wins over transfer.
                if (c.KhoanChi < 0 || c.KhoanChi > 5)
                    continue;
                if (c.SoTienChi > 0)
                    chi += c.SoTienChi;
                else if (c.SoTienChiChuyenKhoan > 0)
                    chi += c.SoTienChiChuyenKhoan;
            }
            SoDu soDu = new SoDu();
            soDu.SoDuName = truoc.SoDuName + decimal.Round(dangPhi, MidpointRounding.AwayFromZero) - chi;
            soDu.SDKinhPhiDuocCap = truoc.SDKinhPhiDuocCap + kinhPhi;
            soDu.SDThuKhac = truoc.SDThuKhac + thuKhac;
            return soDu;
        }

        /// <summary>
        /// What a lower unit still owes at the end of the year, as S03 carries it: last year's
        /// balance plus the amounts due, less the amounts paid in cash and by transfer.
        /// </summary>
        internal SoDu SoDuCapDuoi(DangBo capDuoi, int nam)
        {
            SoDu soDu = new SoDu();
            soDu.SoDuName = SoDuNam(capDuoi.DangBoId, nam - 1).SoDuName;
            foreach (ThuDangPhi thu in _ThuDangPhiService.List(-1, -1, DanhSach("DangBoNopId", "Nam"), DanhSach(capDuoi.DangBoId, nam), DanhSach("=", "="), null))
                soDu.SoDuName += thu.SoTienPhaiThu - (thu.SoTienThu + thu.SoTienThuChuyenKhoan);
            return soDu;
        }

        /// <summary>Computes and saves the balances of the working year; returns the refusal message, or "" once saved.</summary>
        internal string TongHop()
        {
            if (Global.G_DangBo == null)
                return "Bạn chưa chọn đơn vị đảng bộ đang sử dụng";
            int nam = Global.NamLamViec;
            if (nam <= 0)
                return "Năm không hợp lệ";
            List<DangBo> cacDonVi = _DangBoService.List(-1, -1, DanhSach("DangBoCapTrenId"), DanhSach(Global.G_DangBo.DangBoId), DanhSach("="), null);
            List<SoDu> cacSoDu = new List<SoDu>();
            foreach (DangBo capDuoi in cacDonVi)
                cacSoDu.Add(SoDuCapDuoi(capDuoi, nam));
            cacDonVi.Insert(0, Global.G_DangBo);
            cacSoDu.Insert(0, SoDuDonVi(Global.G_DangBo, nam));

            dgvSoDu.Rows.Clear();
            for (int i = 0; i < cacDonVi.Count; i++)
            {
                SoDu soDu = cacSoDu[i];
                soDu.DangBoId = cacDonVi[i].DangBoId;
                soDu.MaDangBo = cacDonVi[i].MaDangBo;
                soDu.TenDangBo = cacDonVi[i].TenDangBo;
                soDu.Nam = nam;
                FrmNhapSoDu.GhiSoDu(_SoDuService, soDu);
                dgvSoDu.Rows.Add(soDu.TenDangBo, soDu.SoDuName.ToString("#,##0.##"), soDu.SDKinhPhiDuocCap.ToString("#,##0.##"), soDu.SDThuKhac.ToString("#,##0.##"));
            }
            return "";
        }

        private void btnTongHop_Click(object sender, EventArgs e)
        {
            string thongBao = TongHop();
            MessageBox.Show(thongBao != "" ? thongBao : "Đã tổng hợp số dư năm " + Global.NamLamViec, "Thông báo");
        }

        private void btnDong_Click(object sender, EventArgs e)
        {
            this.Close();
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
            this.lblNam = new System.Windows.Forms.Label();
            this.dgvSoDu = new System.Windows.Forms.DataGridView();
            this.btnTongHop = new System.Windows.Forms.Button();
            this.btnDong = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSoDu)).BeginInit();
            this.SuspendLayout();
            // 
            // lblNam
            // 
            this.lblNam.AutoSize = true;
            this.lblNam.Location = new System.Drawing.Point(12, 15);
            this.lblNam.Name = "lblNam";
            this.lblNam.Text = "Số dư cuối năm " + Global.NamLamViec + " của đơn vị và các đơn vị cấp dưới";
            // 
            // dgvSoDu
            // 
            this.dgvSoDu.AllowUserToAddRows = false;
            this.dgvSoDu.AllowUserToDeleteRows = false;
            this.dgvSoDu.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSoDu.Columns.Add("colTenDangBo", "Đơn vị");
            this.dgvSoDu.Columns.Add("colSoDuName", "Số dư đảng phí");
            this.dgvSoDu.Columns.Add("colSDKinhPhiDuocCap", "Kinh phí được cấp");
            this.dgvSoDu.Columns.Add("colSDThuKhac", "Thu khác");
            this.dgvSoDu.Location = new System.Drawing.Point(12, 40);
            this.dgvSoDu.Name = "dgvSoDu";
            this.dgvSoDu.ReadOnly = true;
            this.dgvSoDu.RowHeadersVisible = false;
            this.dgvSoDu.Size = new System.Drawing.Size(556, 220);
            this.dgvSoDu.TabIndex = 0;
            // 
            // btnTongHop
            // 
            this.btnTongHop.Location = new System.Drawing.Point(346, 270);
            this.btnTongHop.Name = "btnTongHop";
            this.btnTongHop.Size = new System.Drawing.Size(110, 25);
            this.btnTongHop.TabIndex = 1;
            this.btnTongHop.Text = "Tổng hợp";
            this.btnTongHop.UseVisualStyleBackColor = true;
            this.btnTongHop.Click += new System.EventHandler(this.btnTongHop_Click);
            // 
            // btnDong
            // 
            this.btnDong.Location = new System.Drawing.Point(468, 270);
            this.btnDong.Name = "btnDong";
            this.btnDong.Size = new System.Drawing.Size(100, 25);
            this.btnDong.TabIndex = 2;
            this.btnDong.Text = "Đóng";
            this.btnDong.UseVisualStyleBackColor = true;
            this.btnDong.Click += new System.EventHandler(this.btnDong_Click);
            // 
            // FrmTongHopSoDuCuoiNam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(580, 307);
            this.Controls.Add(this.lblNam);
            this.Controls.Add(this.dgvSoDu);
            this.Controls.Add(this.btnTongHop);
            this.Controls.Add(this.btnDong);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmTongHopSoDuCuoiNam";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tổng hợp số dư của năm";
            ((System.ComponentModel.ISupportInitialize)(this.dgvSoDu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblNam;
        internal System.Windows.Forms.DataGridView dgvSoDu;
        private System.Windows.Forms.Button btnTongHop;
        private System.Windows.Forms.Button btnDong;
    }
}
