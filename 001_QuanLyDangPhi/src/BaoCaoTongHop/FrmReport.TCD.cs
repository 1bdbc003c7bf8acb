using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using AlleFen.Framework.Entities;
using Lorrelor.QuanLyDangPhi.Data;
using Microsoft.Reporting.WinForms;
using QuanLyDangPhi.Reports;

namespace QuanLyDangPhi.BaoCaoTongHop
{
    public partial class FrmReport : Form
    {
        #region Bao cao BC01-TCD, BC02-TCD

        /// <summary>BC01-TCĐ: income, spending and balance of the unit in use.</summary>
        private void LoadDuLieuBaoCao_B01TCD()
        {
            List<ReportParameter> paramss = TinhBaoCao_TCD();
            if (paramss != null)
                new FrmReportViewer { _ReportType = (int)FrmReportViewer.ReportType.ThuChi_BC01TCD, _lstBCB01TCD = listBaoCao_B01TCD, prReportParameter = paramss }.ShowDialog();
        }

        /// <summary>BC02-TCĐ: the same figures, reported at the level of a chi bộ.</summary>
        private void LoadDuLieuBaoCao_B02TCD()
        {
            List<ReportParameter> paramss = TinhBaoCao_TCD();
            if (paramss != null)
                new FrmReportViewer { _ReportType = (int)FrmReportViewer.ReportType.ThuChi_BC02TCD, _lstBCB01TCD = listBaoCao_B01TCD, prReportParameter = paramss }.ShowDialog();
        }

        /// <summary>
        /// Fills listBaoCao_B01TCD with one row for the unit in use and returns the report's
        /// parameters, or null when the filter is refused. Periods and "paid" follow S01: month
        /// range (Thang ≤ DenThang, in the period from TuThang), quarter (Quy ≤ Quy, in the period
        /// when equal) or year; income is the retained dues, granted funds and other income of the
        /// direct lower units' summaries (code + 3 characters); spending is the unit's vouchers with
        /// a number, cash else transfer, by KhoanChi 0..5. KyNay covers the period, LuyKe the year up
        /// to its end; funds carried from the previous period are the SoDu of Nam − 1 plus what the
        /// earlier months of the year left.
        /// </summary>
        private List<ReportParameter> TinhBaoCao_TCD()
        {
            listBaoCao_B01TCD = new List<BCB01TCD>();
            TuThang = ucTieuDeLoc1._TuThang;
            DenThang = ucTieuDeLoc1._DenThang;
            if (TuThang > DenThang)
            {
                MessageBox.Show("Từ tháng phải nhỏ hơn đến tháng", "Thông báo");
                return null;
            }
            if (Global.G_DangBo == null)
            {
                MessageBox.Show("Chưa chọn đơn vị báo cáo", "Thông báo");
                return null;
            }
            Nam = ucTieuDeLoc1._Nam;
            KieuBaoCao = ucTieuDeLoc1._KieuBaoCao;
            Quy = ucTieuDeLoc1._Quy;
            NamTruoc = Nam - 1;
            DangBo dangBo = Global.G_DangBo;

            BCB01TCD bc = new BCB01TCD();
            bc.MaDangBo = dangBo.MaDangBo;
            bc.TenDangBo = dangBo.TenDangBo;

            // so du dau nam
            IList props = new ArrayList();
            IList values = new ArrayList();
            IList operators = new ArrayList();
            props.Add("DangBoId"); values.Add(dangBo.DangBoId); operators.Add("=");
            props.Add("Nam"); values.Add(NamTruoc); operators.Add("=");
            decimal soDuDauNam = 0;
            List<SoDu> lstSoDu = SoDuService.List(1, 1, props, values, operators, null);
            if (lstSoDu.Count > 0)
                soDuDauNam = lstSoDu[0].SoDuName + lstSoDu[0].SDKinhPhiDuocCap + lstSoDu[0].SDThuKhac;

            // thu: tong hop thu nop cua cap duoi truc tiep
            props = new ArrayList(); values = new ArrayList(); operators = new ArrayList();
            if (KieuBaoCao == 0) { props.Add("Thang"); values.Add(DenThang); operators.Add("<="); }
            else if (KieuBaoCao == 1) { props.Add("Quy"); values.Add(Quy); operators.Add("<="); }
            props.Add("Nam"); values.Add(Nam); operators.Add("=");
            decimal dpTruoc = 0, kpTruoc = 0, tkTruoc = 0, dpKyNay = 0, kpKyNay = 0, tkKyNay = 0;
            foreach (TongHopThuNop thn in TongHopThuNopService.List(-1, -1, props, values, operators, new Order("Thang", true)))
            {
                string ma = Global.G_DangBo.MaDangBo;
                if (thn.MaDangBo.Length != ma.Length + 3 || !thn.MaDangBo.StartsWith(ma))
                    continue;
                decimal dp = DangPhiTrichLai(thn);
                decimal kp = thn.XPKinhPhiDuocCap + thn.DNKinhPhiDuocCap + thn.KKinhPhiDuocCap;
                decimal tk = thn.XPThuKhac + thn.DNThuKhac + thn.KThuKhac;
                if (TrongKy(thn.Thang, thn.Quy))
                { dpKyNay += dp; kpKyNay += kp; tkKyNay += tk; }
                else
                { dpTruoc += dp; kpTruoc += kp; tkTruoc += tk; }
            }
            dpKyNay = decimal.Round(dpKyNay, MidpointRounding.AwayFromZero);
            dpTruoc = decimal.Round(dpTruoc, MidpointRounding.AwayFromZero);

            // chi: chung tu chi cua don vi
            props = new ArrayList(); values = new ArrayList(); operators = new ArrayList();
            props.Add("DangBoChiId"); values.Add(dangBo.DangBoId); operators.Add("=");
            if (KieuBaoCao == 0) { props.Add("Thang"); values.Add(DenThang); operators.Add("<="); }
            else if (KieuBaoCao == 1) { props.Add("Quy"); values.Add(Quy); operators.Add("<="); }
            props.Add("Nam"); values.Add(Nam); operators.Add("=");
            props.Add("SoChungTu"); values.Add(""); operators.Add("<>");
            decimal[] chiKyNay = new decimal[6];
            decimal[] chiTruoc = new decimal[6];
            foreach (ChiDangPhiNew chi in ChiDangPhiNewService.List(-1, -1, props, values, operators, new Order("Thang", true)))
            {
                if (chi.KhoanChi < 0 || chi.KhoanChi > 5)
                    continue;
                decimal soTien = chi.SoTienChi > 0 ? chi.SoTienChi : (chi.SoTienChiChuyenKhoan > 0 ? chi.SoTienChiChuyenKhoan : 0);
                if (TrongKy(chi.Thang, chi.Quy))
                    chiKyNay[chi.KhoanChi] += soTien;
                else
                    chiTruoc[chi.KhoanChi] += soTien;
            }
            decimal tongChiTruoc = chiTruoc[0] + chiTruoc[1] + chiTruoc[2] + chiTruoc[3] + chiTruoc[4] + chiTruoc[5];

            bc.KinhPhiKyTruoc_KyNay = soDuDauNam + dpTruoc + kpTruoc + tkTruoc - tongChiTruoc;
            bc.ThuDPTrichLai_KyNay = dpKyNay;
            bc.KinhPhiDuocCap_KyNay = kpKyNay;
            bc.ThuKhac_KyNay = tkKyNay;
            bc.KinhPhiPhatSinh_KyNay = dpKyNay + kpKyNay + tkKyNay;
            bc.TongThu_KyNay = bc.KinhPhiKyTruoc_KyNay + bc.KinhPhiPhatSinh_KyNay;
            bc.ChiBaoTapChi_KyNay = chiKyNay[0];
            bc.ChiDaiHoi_KyNay = chiKyNay[1];
            bc.ChiKhenThuong_KyNay = chiKyNay[2];
            bc.ChiHoTro_KyNay = chiKyNay[3];
            bc.ChiPCCapUy_KyNay = chiKyNay[4];
            bc.ChiKhac_KyNay = chiKyNay[5];
            bc.TongChi_KyNay = chiKyNay[0] + chiKyNay[1] + chiKyNay[2] + chiKyNay[3] + chiKyNay[4] + chiKyNay[5];
            bc.KinhPhiConChuyenKySau_KyNay = bc.TongThu_KyNay - bc.TongChi_KyNay;

            bc.KinhPhiKyTruoc_LuyKe = soDuDauNam;
            bc.ThuDPTrichLai_LuyKe = dpTruoc + dpKyNay;
            bc.KinhPhiDuocCap_LuyKe = kpTruoc + kpKyNay;
            bc.ThuKhac_LuyKe = tkTruoc + tkKyNay;
            bc.KinhPhiPhatSinh_LuyKe = bc.ThuDPTrichLai_LuyKe + bc.KinhPhiDuocCap_LuyKe + bc.ThuKhac_LuyKe;
            bc.TongThu_LuyKe = bc.KinhPhiKyTruoc_LuyKe + bc.KinhPhiPhatSinh_LuyKe;
            bc.ChiBaoTapChi_LuyKe = chiTruoc[0] + chiKyNay[0];
            bc.ChiDaiHoi_LuyKe = chiTruoc[1] + chiKyNay[1];
            bc.ChiKhenThuong_LuyKe = chiTruoc[2] + chiKyNay[2];
            bc.ChiHoTro_LuyKe = chiTruoc[3] + chiKyNay[3];
            bc.ChiPCCapUy_LuyKe = chiTruoc[4] + chiKyNay[4];
            bc.ChiKhac_LuyKe = chiTruoc[5] + chiKyNay[5];
            bc.TongChi_LuyKe = tongChiTruoc + bc.TongChi_KyNay;
            bc.KinhPhiConChuyenKySau_LuyKe = bc.TongThu_LuyKe - bc.TongChi_LuyKe;

            // du toan cua don vi trong nam: so dang vien, cap uy vien, can bo, quy luong
            props = new ArrayList(); values = new ArrayList(); operators = new ArrayList();
            props.Add("DangBoid"); values.Add(dangBo.DangBoId); operators.Add("=");
            props.Add("Nam"); values.Add(Nam); operators.Add("=");
            List<DuToanThuChi> lstDuToan = DuToanThuChiService.List(-1, -1, props, values, operators, new Order("Thang", false));
            if (lstDuToan.Count > 0)
            {
                int soCapUyVien = 0;
                int.TryParse(lstDuToan[0].SoCapUyVien, out soCapUyVien);
                bc.TongSoDV = lstDuToan[0].TongSoDangVien;
                bc.SoCapUyVien = soCapUyVien;
                bc.TongSoCBNV = lstDuToan[0].TongSoCbnv;
                bc.TongQuyLuong = lstDuToan[0].TongQuyTienLuong;
            }
            listBaoCao_B01TCD.Add(bc);

            string thoiGian;
            if (KieuBaoCao == 0)
                thoiGian = TuThang == DenThang ? "Tháng " + TuThang.ToString() + "  năm " + Nam.ToString()
                    : "Từ tháng " + TuThang.ToString() + "  đến tháng " + DenThang.ToString() + "  năm " + Nam.ToString();
            else if (KieuBaoCao == 1)
                thoiGian = "Quý " + ReportFormat.FormatQuy(Quy) + "  năm " + Nam.ToString();
            else
                thoiGian = "Năm " + Nam.ToString();

            List<ReportParameter> paramss = new List<ReportParameter>();
            paramss.Add(new ReportParameter("pTenDangBo", dangBo.TenDangBo));
            paramss.Add(new ReportParameter("pTenDangBoCapTren", dangBo.TenDangBoCapTren));
            paramss.Add(new ReportParameter("pThoiGian", thoiGian));
            paramss.Add(new ReportParameter("pDiaDanh", Global.DiaDanh + ", ngày"));
            paramss.Add(new ReportParameter("pTenNguoiLapBieu", ucNguoiKy.TenNguoiLapBieu));
            paramss.Add(new ReportParameter("pTenThuTruongDonVi", ucNguoiKy.TenThuTruongDonVi));
            paramss.Add(new ReportParameter("pChucPhuTrachTaiChinh", ucNguoiKy.ChucDanhPhuTrachTaiChinh));
            paramss.Add(new ReportParameter("pTenNguoiPhuTrachTaiChinh", ucNguoiKy.TenNguoiPhuTrachTaiChinh));
            AddDataParameter(ref paramss);
            return paramss;
        }

        /// <summary>Whether a record of month thang, quarter quy falls in the chosen period.</summary>
        private bool TrongKy(int thang, int quy)
        {
            if (KieuBaoCao == 0)
                return thang >= TuThang && thang <= DenThang;
            if (KieuBaoCao == 1)
                return quy == Quy;
            return true;
        }

        /// <summary>
        /// The dues a lower unit's summary leaves to the unit in use, as S01 counts them: for a
        /// grassroots unit (Cap ≥ 4) the grassroots retention plus PhanTram % of what was collected
        /// less the branch retention; for Cap 2 or 3 the upper retention plus PhanTram % of what
        /// was collected less all three retentions; otherwise the upper retention.
        /// </summary>
        private decimal DangPhiTrichLai(TongHopThuNop thn)
        {
            decimal phanTram = Global.G_DangBo.PhanTram / 100;
            if (Global.G_DangBo.Cap >= 4)
                return thn.XPTrichGiuChiBoDangBoCoSo + thn.DNTrichGiuChiBoDangBoCoSo + thn.KTrichGiuChiBoDangBoCoSo
                    + (thn.XpSoTienDaThu - thn.XPTrichGiuChiBoBoPhan + thn.DnSoTienDaThu - thn.DNTrichGiuChiBoBoPhan + thn.KsoTienDaThu - thn.KTrichGiuChiBoBoPhan) * phanTram;
            if (Global.G_DangBo.Cap == 2 || Global.G_DangBo.Cap == 3)
                return thn.XpSoTienTrichGiu + thn.DnSoTienTrichGiu + thn.KsoTienTrichGiu
                    + (thn.XpSoTienDaThu - thn.XpSoTienTrichGiu - thn.XPTrichGiuChiBoBoPhan - thn.XPTrichGiuChiBoDangBoCoSo
                       + thn.DnSoTienDaThu - thn.DnSoTienTrichGiu - thn.DNTrichGiuChiBoBoPhan - thn.DNTrichGiuChiBoDangBoCoSo
                       + thn.KsoTienDaThu - thn.KsoTienTrichGiu - thn.KTrichGiuChiBoBoPhan - thn.KTrichGiuChiBoDangBoCoSo) * phanTram;
            return thn.XpSoTienTrichGiu + thn.DnSoTienTrichGiu + thn.KsoTienTrichGiu;
        }

        #endregion
    }
}
