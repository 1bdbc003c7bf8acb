/*
 * Reads the filter from ucTieuDeLoc1, builds one report row per lower unit, and opens the report
 * viewer. btnXem_Click calls LayDuLieu, which first rebuilds lstBaoCao. LayDuLieu then lists the
 * units under Global.G_DangBo and, for each unit, reads its TongHopThuNop rows for the year,
 * limited to a month range or a quarter. If LayDuLieu returns a message, the click shows it and
 * stops; otherwise the list is passed to FrmReportViewer with the unit name and a period caption.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using AlleFen.Framework.Entities;
using Lorrelor.QuanLyDangPhi.Data;
using Lorrelor.QuanLyDangPhi.Service.Interface;
using Microsoft.Reporting.WinForms;
using QuanLyDangPhi.Reports;

namespace QuanLyDangPhi.BaoCaoTongHop
{
    /// <summary>
    /// "Báo cáo tổng hợp": one BCTH_CapTrenCS row per lower unit of the unit in use (as S02 picks
    /// them) for the period chosen, from the unit's TongHopThuNop rows of that period: members
    /// listed and paying from the latest row, amounts summed over the XP, DN and K columns.
    /// SoTienTrichGiu4 is the branch retention, SoTienTrichGiu3 the grassroots retention,
    /// SoNopCapTren3 what is left to pass up, SoPhaiNop2 / SoDaNop2 what is owed / remitted to the
    /// level above, SoConPhaiNop2 the difference.
    /// </summary>
    public partial class FrmBaoCaoTongHop : Form
    {
        /// <summary>
        /// Both services are taken from Program.ServiceFactory when the form is constructed, before
        /// InitializeComponent runs.
        /// </summary>
        private IDangBoService _DangBoService = Program.ServiceFactory.GetDangBoService();
        private ITongHopThuNopService _TongHopThuNopService = Program.ServiceFactory.GetTongHopThuNopService();
        internal List<BCTH_CapTrenCS> lstBaoCao = new List<BCTH_CapTrenCS>();

        public FrmBaoCaoTongHop()
        {
            InitializeComponent();
        }

        private void FrmBaoCaoTongHop_Load(object sender, EventArgs e)
        {
            ucTieuDeLoc1._GiaTriBaoCao = 0;
            ucTieuDeLoc1.LoadControls();
        }

        /// <summary>Builds the rows; returns the message that stops it, or "".</summary>
        internal string LayDuLieu()
        {
            // The list is reset before any check, so a refused filter leaves it empty rather than
            // holding the previous run's rows.
            lstBaoCao = new List<BCTH_CapTrenCS>();
            int kieu = ucTieuDeLoc1._KieuBaoCao, tuThang = ucTieuDeLoc1._TuThang, denThang = ucTieuDeLoc1._DenThang;
            // The month bounds are checked whatever the report type, so a reversed month range
            // also blocks quarter and year reports.
            if (tuThang > denThang)
                return "Từ tháng phải nhỏ hơn đến tháng";
            if (Global.G_DangBo == null)
                return "Chưa chọn đơn vị báo cáo";

            IList props = new ArrayList();
            IList values = new ArrayList();
            IList operators = new ArrayList();
            // The lower units are those whose DangBoCapTrenId is the current unit's id and whose
            // KyHieu is not empty, listed by MaDangBo.
            props.Add("DangBoCapTrenId"); values.Add(Global.G_DangBo.DangBoId); operators.Add("=");
            props.Add("KyHieu"); values.Add(""); operators.Add("<>");
            foreach (DangBo dangBo in _DangBoService.List(-1, -1, props, values, operators, new Order("MaDangBo", true)))
            {
                BCTH_CapTrenCS bc = new BCTH_CapTrenCS();
                bc.MaDangBo = dangBo.MaDangBo;
                bc.TenDangBo = dangBo.TenDangBo;

                IList p = new ArrayList();
                IList v = new ArrayList();
                IList o = new ArrayList();
                p.Add("MaDangBo"); v.Add(dangBo.MaDangBo); o.Add("=");
                p.Add("Nam"); v.Add(ucTieuDeLoc1._Nam); o.Add("=");
                // Type 0 adds an inclusive month range; for example, 3 to 5 gives Thang >= 3 and
                // Thang <= 5. Type 1 matches Quy, and any other type adds no period condition, so
                // the whole year Nam is read.
                if (kieu == 0)
                {
                    p.Add("Thang"); v.Add(tuThang); o.Add(">=");
                    p.Add("Thang"); v.Add(denThang); o.Add("<=");
                }
                else if (kieu == 1)
                {
                    p.Add("Quy"); v.Add(ucTieuDeLoc1._Quy); o.Add("=");
                }
                foreach (TongHopThuNop thn in _TongHopThuNopService.List(-1, -1, p, v, o, new Order("Thang", true)))
                {
                    // Member counts are assigned, not added, so each row overwrites them and the
                    // last row in Thang order wins. Money is summed: months 3, 4 and 5 with 10, 11
                    // and 12 members and SoTienDaThu of 100, 120 and 110 give 12 members and 330.
                    bc.SoDangVien_DanhSach = thn.XpTongSoDangVien + thn.DnTongSoDangVien + thn.KtongSoDangVien;
                    bc.SoDangVien_DaDong = thn.XpTongSoDaNop + thn.DnTongSoDaNop + thn.KtongSoDaNop;
                    bc.SoTienDaThu += thn.XpSoTienDaThu + thn.DnSoTienDaThu + thn.KsoTienDaThu;
                    bc.SoTienTrichGiu4 += thn.XPTrichGiuChiBoBoPhan + thn.DNTrichGiuChiBoBoPhan + thn.KTrichGiuChiBoBoPhan;
                    bc.SoTienTrichGiu3 += thn.XPTrichGiuChiBoDangBoCoSo + thn.DNTrichGiuChiBoDangBoCoSo + thn.KTrichGiuChiBoDangBoCoSo;
                    bc.SoPhaiNop2 += thn.XpSoTienPhaiNop + thn.DnSoTienPhaiNop + thn.KsoTienPhaiNop;
                    bc.SoDaNop2 += thn.XpSoTienDaNop + thn.DnSoTienDaNop + thn.KsoTienDaNop;
                }
                // Example: DaThu 330 minus TrichGiu4 30 minus TrichGiu3 50 gives 250. With no
                // rows, every figure stays 0.
                bc.SoNopCapTren3 = bc.SoTienDaThu - bc.SoTienTrichGiu4 - bc.SoTienTrichGiu3;
                // Example: PhaiNop2 200 and DaNop2 150 give 50. The result is negative when more
                // was remitted than owed.
                bc.SoConPhaiNop2 = bc.SoPhaiNop2 - bc.SoDaNop2;
                // Every lower unit gets a row, even one with no TongHopThuNop data for the period.
                lstBaoCao.Add(bc);
            }
            // An empty string means success, and btnXem_Click tests for exactly "".
            return "";
        }

        private void btnXem_Click(object sender, EventArgs e)
        {
            string loi = LayDuLieu();
            if (loi != "")
            {
                MessageBox.Show(loi, "Thông báo");
                return;
            }
            string thoiGian;
            if (ucTieuDeLoc1._KieuBaoCao == 0)
                thoiGian = "Từ tháng " + ucTieuDeLoc1._TuThang.ToString() + "  đến tháng " + ucTieuDeLoc1._DenThang.ToString() + "  năm " + ucTieuDeLoc1._Nam.ToString();
            else if (ucTieuDeLoc1._KieuBaoCao == 1)
                thoiGian = "Quý " + ReportFormat.FormatQuy(ucTieuDeLoc1._Quy) + "  năm " + ucTieuDeLoc1._Nam.ToString();
            else
                thoiGian = "Năm " + ucTieuDeLoc1._Nam.ToString();
            List<ReportParameter> paramss = new List<ReportParameter>();
            // LayDuLieu has already returned a message when G_DangBo is null, so it is set at this
            // point.
            paramss.Add(new ReportParameter("pTenDangBo", Global.G_DangBo.TenDangBo));
            paramss.Add(new ReportParameter("pThoiGian", thoiGian));
            // ShowDialog blocks until the viewer closes, and the viewer receives the same
            // lstBaoCao instance.
            new FrmReportViewer { _ReportType = (int)FrmReportViewer.ReportType.TongHop_CapTrenCS, _lstBCTH_CapTrenCS = lstBaoCao, prReportParameter = paramss }.ShowDialog();
        }

        private void btnDong_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
