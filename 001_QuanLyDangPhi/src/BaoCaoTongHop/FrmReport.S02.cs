/*
 * Builds the S02 summary report over the direct child units of Global.G_DangBo and shows it in a
 * modal FrmReportViewer, optionally followed by a cover page. LoadDuLieuBaoCao_S02 copies the
 * filter values from ucTieuDeLoc1 into form members, and LoadGrid then reads those members to fill
 * the shared lstBaocao_S02 field. AddListBaoCao creates one empty BCS02DP row per qualifying child
 * code. AddTongHopThuNopToList then folds each matching TongHopThuNop record into those rows,
 * splitting the amounts into period columns and cumulative (LuyKe) columns. The entry method
 * totals the rows, derives the per-level retention figures from Global.G_DangBo.Cap and PhanTram,
 * and passes everything as formatted ReportParameter strings. AddListBaoCao must run before any
 * AddTongHopThuNopToList call, because records only update rows that already exist.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using AlleFen.Framework;
using AlleFen.Framework.Entities;
using System.Collections;
using Lorrelor.QuanLyDangPhi.Data;
using Lorrelor.QuanLyDangPhi.Service.Interface;
using QuanLyDangPhi.Reports;

namespace QuanLyDangPhi.BaoCaoTongHop
{
    public partial class FrmReport : Form
    {
        #region Bao cao S02
        /// <summary>
        /// Entry point for the S02 report. The filter members are set here before LoadGrid runs,
        /// because LoadGrid and AddTongHopThuNopToList read them as form state rather than taking
        /// parameters.
        /// </summary>
        private void LoadDuLieuBaoCao_S02()
        {
            this.Nam = this.ucTieuDeLoc1._Nam;
            this.TuThang = this.ucTieuDeLoc1._TuThang;
            this.DenThang = this.ucTieuDeLoc1._DenThang;
            // This check runs before anything is loaded and for every KieuBaoCao, so a reversed
            // month range also blocks quarter and year reports. Equal months pass and give a
            // single-month report.
            if (this.TuThang > this.DenThang)
            {
                MessageBox.Show("Từ tháng phải nhỏ hơn đến tháng", "Thông báo");
                return;
            }

            // KieuBaoCao picks the period: 0 means months TuThang to DenThang, 1 means quarter
            // Quy, and any other value means the whole year Nam. The same three-way split is
            // repeated in LoadGrid, in AddTongHopThuNopToList and in both title builders.
            this.KieuBaoCao = this.ucTieuDeLoc1._KieuBaoCao;
            this.Quy = this.ucTieuDeLoc1._Quy;
            // LoadGrid replaces lstBaocao_S02 with freshly built rows, so the totals below reflect
            // only this run and not an earlier one.
            this.LoadGrid();

            // Grand totals summed over all rows. Each starts at zero, so with no child rows every
            // printed total is the formatted zero.
            decimal _TongDangPhiTrichGiuLai = 0;
            decimal _TongDV = 0;
            decimal _TongDaThu = 0;
            decimal _TongDaThu_LuyKe = 0;
            decimal _TongTrichGiuLai = 0;
            decimal _TongTrichGiu_Cap2 = 0;
            decimal _TongTrichGiu_Cap2_LuyKe = 0;
            decimal _TongTrichGiu_Cap3 = 0;
            decimal _TongTrichGiu_Cap3_LuyKe = 0;
            decimal _TongTrichGiu_Cap4 = 0;
            decimal _TongTrichGiu_Cap4_LuyKe = 0;
            decimal _TongTrichGiu_LuyKe = 0;
            decimal _TongDangPhiCapDuoiPhaiNop = 0;
            decimal _TongDangPhiCapDuoiTrichGiuLai = 0;
            decimal _TongSoTienPhaiNop_LuyKe = 0;
            decimal _TongTrichGiuLai_DonViTongHop = 0;

            decimal _TongDangPhiCapDuoiConLai = 0;

            // PhanTram is used as a percentage: it is divided by 100 below, so a value of 10 means
            // 10%.
            decimal phantram = Global.G_DangBo.PhanTram;

            foreach (BCS02DP dt in lstBaocao_S02)
            {
                // _TongDangPhiTrichGiuLai and _TongDangPhiCapDuoiTrichGiuLai both add
                // DangPhiDuocTrichGiuLai. The second one is rounded after the loop, while the
                // first stays unrounded for the level columns.
                _TongDangPhiTrichGiuLai += dt.DangPhiDuocTrichGiuLai;
                _TongDV += dt.TongSoDV;
                _TongDaThu += dt.SoTienDaThu_KyBaoCao;
                _TongDaThu_LuyKe += dt.SoTienDaThu_LuyKe;
                _TongTrichGiuLai += dt.SoTienTG_TongSo;
                _TongTrichGiu_Cap2 += dt.SoTienTG_Cap2;
                _TongTrichGiu_Cap2_LuyKe += dt.SoTienTG_Cap2_LuyKe;
                _TongTrichGiu_Cap3 += dt.SoTienTG_Cap3;
                _TongTrichGiu_Cap3_LuyKe += dt.SoTienTG_Cap3_LuyKe;
                _TongTrichGiu_Cap4 += dt.SoTienTG_Cap4;
                _TongTrichGiu_Cap4_LuyKe += dt.SoTienTG_Cap4_LuyKe;
                _TongTrichGiu_LuyKe += dt.SoTienTG_TongSo_LuyKe;
                _TongDangPhiCapDuoiPhaiNop += dt.DangPhiCapDuoiPhaiNop;
                _TongDangPhiCapDuoiTrichGiuLai += dt.DangPhiDuocTrichGiuLai;
                _TongSoTienPhaiNop_LuyKe += dt.SoTienNopCapTren_LuyKe;
                // Per-row share kept by the summarising unit: cumulative collected minus
                // cumulative retained, times PhanTram percent. For example, 1,000,000 collected,
                // 300,000 retained and PhanTram 10 give (1,000,000 - 300,000) × 0.10 = 70,000.
                // Rounding is applied only to the sum, not to each row.
                _TongTrichGiuLai_DonViTongHop += (dt.SoTienDaThu_LuyKe - dt.SoTienTG_TongSo_LuyKe) * (phantram / 100);
                
            }

            // decimal.Round with only a MidpointRounding argument rounds to zero decimal places,
            // so 70,000.5 becomes 70,001 and -2.5 becomes -3.
            _TongTrichGiuLai_DonViTongHop = decimal.Round(_TongTrichGiuLai_DonViTongHop, MidpointRounding.AwayFromZero);
            _TongDangPhiCapDuoiTrichGiuLai = decimal.Round(_TongDangPhiCapDuoiTrichGiuLai, MidpointRounding.AwayFromZero);
            // Remaining amount owed is what the lower levels must pay minus the rounded retained
            // total. For example, 500,000 - 120,000 = 380,000, which is printed as
            // pTongCongSoTienPhaiNop.
            _TongDangPhiCapDuoiConLai = _TongDangPhiCapDuoiPhaiNop - _TongDangPhiCapDuoiTrichGiuLai;

            // Strings that the Cap branch below does not set are passed to the report as their
            // initial value. _TongDangPhiTrichGiulaiCap4 is never assigned in this method. The
            // names ending in "GiuLai" hold the unit's own retained amount, while those ending in
            // "Giulai" hold the combined level totals.
            string ThoiGian = "";
            string _TongDangPhiTrichGiuLaiCap2 = "";
            string _TongDangPhiTrichGiuLaiCap3 = "";
            string _TongDangPhiTrichGiulaiCap4 = "";
            string _TongDangPhiTrichGiuLaiCap2_LuyKe = "";
            string _TongDangPhiTrichGiuLaiCap3_LuyKe = "";
            string _TongDangPhiTrichGiulaiCap3 = "";
            string _TongDangPhiTrichGiulaiCap2 = "";
            string _TongDangPhiTrichGiulaiCap3_LuyKe = "";
            string _TongDangPhiTrichGiulaiCap2_LuyKe = "";
            decimal _TongTrich2 = 0;
            decimal _TongTrich3 = 0;
            decimal _TongTrich2_LuyKe = 0;
            decimal _TongTrich3_LuyKe = 0;

            string _TongCongSoDangVien = "";
            string _TongCongDangPhiThuTuChiBo = "";
            string _TongCongDangPhiThuTuChiBo_LuyKe = "";
            string _TongCongTrichGiuCap4 = "";
            string _TongCongTrichGiuCap4_LuyKe = "";
            string _TongCongTrichGiuCap3 = "";
            string _TongCongTrichGiuCap3_LuyKe = "";
            string _TongCongTrichGiuCap2 = "";
            string _TongCongTrichGiuCap2_LuyKe = "";
            string _TongCongTrichGiuLai = "";
            string _TongCongTrichGiu_LuyKe = "";
            string _TongCongDangPhiCapDuoiPhaiNop = "";
            string _TongCongTrichGiuLaiDVTongHop = "";
            string _TongCongSoTienPhaiNop = "";
            string _TongCongSoTienPhaiNop_LuyKe = "";

            _TongCongSoDangVien = ReportFormat.Format_Decimal(_TongDV);
            _TongCongDangPhiThuTuChiBo = ReportFormat.Format_Decimal(_TongDaThu);
            _TongCongDangPhiThuTuChiBo_LuyKe = ReportFormat.Format_Decimal(_TongDaThu_LuyKe);
            _TongCongTrichGiuCap4 = ReportFormat.Format_Decimal(_TongTrichGiu_Cap4);
            _TongCongTrichGiuCap4_LuyKe = ReportFormat.Format_Decimal(_TongTrichGiu_Cap4_LuyKe);
            _TongCongTrichGiuCap3 = ReportFormat.Format_Decimal(_TongTrichGiu_Cap3);
            _TongCongTrichGiuCap3_LuyKe = ReportFormat.Format_Decimal(_TongTrichGiu_Cap3_LuyKe);
            _TongCongTrichGiuCap2 = ReportFormat.Format_Decimal(_TongTrichGiu_Cap2);
            _TongCongTrichGiuCap2_LuyKe = ReportFormat.Format_Decimal(_TongTrichGiu_Cap2_LuyKe);
            _TongCongTrichGiuLai = ReportFormat.Format_Decimal(_TongTrichGiuLai);
            _TongCongTrichGiu_LuyKe = ReportFormat.Format_Decimal(_TongTrichGiu_LuyKe);
            _TongCongDangPhiCapDuoiPhaiNop = ReportFormat.Format_Decimal(_TongDangPhiCapDuoiPhaiNop);
            _TongCongTrichGiuLaiDVTongHop = ReportFormat.Format_Decimal(_TongDangPhiCapDuoiTrichGiuLai);
            _TongCongSoTienPhaiNop = ReportFormat.Format_Decimal(_TongDangPhiCapDuoiConLai);
            // Formatted here from the row sums, but this string is replaced further down when
            // Global.G_DangBo is set.
            _TongCongSoTienPhaiNop_LuyKe = ReportFormat.Format_Decimal(_TongSoTienPhaiNop_LuyKe);

            // In month mode a reversed range has already returned above, so one of the two
            // branches always fills ThoiGian. Equal months give the single-month form, and
            // otherwise the "from/to" form is used.
            if (this.KieuBaoCao == 0)
            {
                if (this.TuThang == this.DenThang)
                {

                    ThoiGian = "Tháng " + TuThang.ToString() + "  năm " + Nam.ToString();
                }
                else if (this.TuThang < this.DenThang)
                {
                    ThoiGian = "Từ tháng " + TuThang.ToString() + "  đến tháng " + DenThang.ToString() + "  năm " + Nam.ToString();
                }
            }
            else
            {
                // Any KieuBaoCao other than 0 or 1 produces the year-only title.
                if (KieuBaoCao == 1)
                {
                    ThoiGian = "Quý " + ReportFormat.FormatQuy(Quy) + "  năm " + Nam.ToString();
                }
                else
                {
                    ThoiGian = "Năm " + Nam.ToString();
                }
            }

            // The main report is built and shown only when Global.G_DangBo is set. Otherwise
            // execution goes straight to the cover-page check.
            if (Global.G_DangBo != null)
            {
                string DangBoBaoCao = Global.G_DangBo.TenDangBo;
                // Cap decides which columns receive the unit's own retention. Cap 2 or 3 adds it
                // into the level-2 figures, and Cap 4 adds it into the level-3 figures. Any other
                // Cap leaves these strings at their initial value and _TongTrich2/_TongTrich3 at
                // zero.
                if (Global.G_DangBo.Cap == 2 || Global.G_DangBo.Cap == 3)
                {
                    _TongDangPhiTrichGiuLaiCap2 = ReportFormat.Format_Decimal(_TongDangPhiTrichGiuLai);
                    _TongDangPhiTrichGiuLaiCap2_LuyKe = ReportFormat.Format_Decimal(_TongTrichGiuLai_DonViTongHop);
                    // Example: own retained 100, rows' level-2 200 and level-3 300 give
                    // _TongTrich2 = 300 and _TongTrich3 = 300. Period figures use the unrounded
                    // _TongDangPhiTrichGiuLai, while cumulative figures use the rounded
                    // _TongTrichGiuLai_DonViTongHop.
                    _TongTrich2 = _TongDangPhiTrichGiuLai + _TongTrichGiu_Cap2;
                    _TongTrich3 = _TongTrichGiu_Cap3;
                    _TongTrich2_LuyKe = _TongTrichGiuLai_DonViTongHop + _TongTrichGiu_Cap2_LuyKe;
                    _TongTrich3_LuyKe = _TongTrichGiu_Cap3_LuyKe;
                    _TongDangPhiTrichGiulaiCap2 = ReportFormat.Format_Decimal(_TongTrich2);
                    _TongDangPhiTrichGiulaiCap2_LuyKe = ReportFormat.Format_Decimal(_TongTrich2_LuyKe);
                    _TongDangPhiTrichGiulaiCap3 = ReportFormat.Format_Decimal(_TongTrich3);
                    _TongDangPhiTrichGiulaiCap3_LuyKe = ReportFormat.Format_Decimal(_TongTrich3_LuyKe);
                }
                else if (Global.G_DangBo.Cap == 4)
                {
                    // For Cap 4, _TongTrich2 and _TongTrich2_LuyKe stay zero, so the rows' level-2
                    // sums are left out of the combined totals below. For example, own 100,
                    // level-3 300 and level-4 400 give a combined period total of 100 + 300 + 400
                    // = 800, even when level-2 is 200.
                    _TongDangPhiTrichGiuLaiCap3 = ReportFormat.Format_Decimal(_TongDangPhiTrichGiuLai);
                    _TongDangPhiTrichGiuLaiCap3_LuyKe = ReportFormat.Format_Decimal(_TongTrichGiuLai_DonViTongHop);
                    _TongTrich3 = _TongTrichGiu_Cap3 + _TongDangPhiTrichGiuLai;
                    _TongTrich3_LuyKe = _TongTrichGiuLai_DonViTongHop + _TongTrichGiu_Cap3_LuyKe;
                    _TongDangPhiTrichGiulaiCap3 = ReportFormat.Format_Decimal(_TongTrich3);
                    _TongDangPhiTrichGiulaiCap3_LuyKe = ReportFormat.Format_Decimal(_TongTrich3_LuyKe);
                }

                string TenChucDanh = this.ucNguoiKy.TenThuTruongDonVi;
                string NguoiLapBieu = this.ucNguoiKy.TenNguoiLapBieu;
                // Total retained across all levels in the period, rounded for printing.
                decimal _TongTrichKyBaoCao = decimal.Round(_TongTrich3 + _TongTrich2 + _TongTrichGiu_Cap4, MidpointRounding.AwayFromZero);

                // Unlike the period total above, this cumulative combined total is not rounded.
                // Example for Cap 2: 300 + 350 + 400 = 1,050, which is used as is in the
                // subtraction below.
                decimal _TongTrich4_LuyKe = _TongTrich3_LuyKe + _TongTrich2_LuyKe + _TongTrichGiu_Cap4_LuyKe;
                // This replaces the cumulative amount owed that was summed from the rows. It
                // becomes cumulative collected minus the cumulative retention of all levels. For
                // example, 2,000,000 - 600,000 = 1,400,000.
                _TongSoTienPhaiNop_LuyKe = _TongDaThu_LuyKe - _TongTrich4_LuyKe;
                // This must follow the recalculation just above. It overwrites the string built
                // from the row sums, so pTongCongSoTienPhaiNop_LuyKe shows the derived figure.
                _TongCongSoTienPhaiNop_LuyKe = ReportFormat.Format_Decimal(_TongSoTienPhaiNop_LuyKe);

                // Whatever Cap is, these two hold the unit's own period retention (unrounded) and
                // its cumulative retention (rounded). They feed
                // pTongCongDonTrichGiuCacCap_KyBaoCao and pTongCongDonTrichGiuCacCap_LuyKe.
                string _TongcongTrichGiusokyCap2 = ReportFormat.Format_Decimal(_TongDangPhiTrichGiuLai);
                string _TongcongTrichGiusokyCap3 = ReportFormat.Format_Decimal(_TongTrichGiuLai_DonViTongHop);

                string _TongTrichGiu_TongHopCongCap = ReportFormat.Format_Decimal(_TongTrichKyBaoCao);
                string _TongTrichGiu_TongHopCongCap_LuyKe = ReportFormat.Format_Decimal(_TongTrich4_LuyKe);
                // Every value is passed as a preformatted string, so the report receives text
                // rather than numbers.
                List<ReportParameter> rptParams = new List<ReportParameter>();
                rptParams.Add(new ReportParameter("pThoiGianBaoCao", ThoiGian));  //thời gian báo cáo 
                rptParams.Add(new ReportParameter("pTenDangBo", DangBoBaoCao)); //tên đảng bộ báo cáo
                rptParams.Add(new ReportParameter("pDangPhiDuocTrichGiuLaiCap2", _TongDangPhiTrichGiuLaiCap2));  //đảng phí được trích giữ lại cấp 2
                rptParams.Add(new ReportParameter("pDangPhiDuocTrichGiuLaiCap3", _TongDangPhiTrichGiuLaiCap3));  //đảng phí được trích giữ lại cấp 3
                rptParams.Add(new ReportParameter("pDangPhiDuocTrichGiulaiCap4", _TongDangPhiTrichGiulaiCap4)); //đảng phí trích giữ lại cấp 4
                rptParams.Add(new ReportParameter("pDangPhiDuocTrichGiuLaiCap2_LuyKe", _TongDangPhiTrichGiuLaiCap2_LuyKe));  //đảng phí được trích giữ lại cấp 2 lũy kế
                rptParams.Add(new ReportParameter("pDangPhiDuocTrichGiuLaiCap3_LuyKe", _TongDangPhiTrichGiuLaiCap3_LuyKe));  //đảng phí được trích giữ lại cấp 3 lũy kế
                rptParams.Add(new ReportParameter("pChucDanhNguoiLapBieu", TenChucDanh));//chức danh người lập biểu
                rptParams.Add(new ReportParameter("pTenNguoiLapBieu", NguoiLapBieu));//tên tên người lập biểu
                rptParams.Add(new ReportParameter("pTongCongDonTrichGiuTongCong_KyBaoCao", _TongTrichGiu_TongHopCongCap));//tổng cộng đơn trích giữ tổng cộng trong kỳ báo cáo
                rptParams.Add(new ReportParameter("pTongCongDonTrichGiuTongCong_LuyKe", _TongTrichGiu_TongHopCongCap_LuyKe));//tổng cộng đơn trích giữ tổng cộng lũy kế
                rptParams.Add(new ReportParameter("pTongCongDonTrichGiuCap3", _TongDangPhiTrichGiulaiCap3));//tổng đơn trích giữ cấp 3
                rptParams.Add(new ReportParameter("pTongCongDonTrichGiuCap3_LuyKe", _TongDangPhiTrichGiulaiCap3_LuyKe));//tổng đơn trích giữ cấp 3 lũy kế
                rptParams.Add(new ReportParameter("pTongCongDonTrichGiuCap2", _TongDangPhiTrichGiulaiCap2));//tổng đơn trích giữ cấp 2
                rptParams.Add(new ReportParameter("pTongCongDonTrichGiuCap2_LuyKe", _TongDangPhiTrichGiulaiCap2_LuyKe));//tổng đơn trích giữ cấp 2 lũy kế
                rptParams.Add(new ReportParameter("pTongCongDonTrichGiuCacCap_KyBaoCao", _TongcongTrichGiusokyCap2));  //đảng phí được trích giữ lại tổng kì báo cáo
                rptParams.Add(new ReportParameter("pTongCongDonTrichGiuCacCap_LuyKe", _TongcongTrichGiusokyCap3));  //đảng phí được trích giữ lại tổng lũy kế

                rptParams.Add(new ReportParameter("pTongCongSoDangVien", _TongCongSoDangVien));//tổng cộng số đảng viên
                rptParams.Add(new ReportParameter("pTongCongDangPhiThuTuChiBo", _TongCongDangPhiThuTuChiBo));//tổng cộng đảng phí thu từ chi bộ
                rptParams.Add(new ReportParameter("pTongCongDangPhiThuTuChiBo_LuyKe", _TongCongDangPhiThuTuChiBo_LuyKe));//tổng cộng đảng phí thu từ chi bộ lũy kế
                rptParams.Add(new ReportParameter("pTongCongTrichGiuCap4", _TongCongTrichGiuCap4));//tổng cộng trích giữ cấp 4
                rptParams.Add(new ReportParameter("pTongCongTrichGiuCap4_LuyKe", _TongCongTrichGiuCap4_LuyKe));//tổng cộng trích giữ cấp 4 lũy kế
                rptParams.Add(new ReportParameter("pTongCongTrichGiuCap3", _TongCongTrichGiuCap3));//tổng cộng trích giữ cấp 3
                rptParams.Add(new ReportParameter("pTongCongTrichGiuCap3_LuyKe", _TongCongTrichGiuCap3_LuyKe));//tổng cộng trích giữ cấp 3 lũy kế
                rptParams.Add(new ReportParameter("pTongCongTrichGiuCap2", _TongCongTrichGiuCap2));//tổng cộng trích giữ cấp 2
                rptParams.Add(new ReportParameter("pTongCongTrichGiuCap2_LuyKe", _TongCongTrichGiuCap2_LuyKe));//tổng cộng trích giữ cấp 2 lũy kế
                rptParams.Add(new ReportParameter("pTongCongTrichGiuLai", _TongCongTrichGiuLai));//tổng cộng trích giữ
                rptParams.Add(new ReportParameter("pTongCongTrich_LuyKe", _TongCongTrichGiu_LuyKe));//tổng cộng trích giữ lũy kế

                rptParams.Add(new ReportParameter("pTongCongDangPhiCapDuoiPhaiNop", _TongCongDangPhiCapDuoiPhaiNop));//tổng cộng đảng phí cấp dưới phải nộp
                rptParams.Add(new ReportParameter("pTongCongTrichGiuLaiDVTongHop", _TongCongTrichGiuLaiDVTongHop));//tổng cộng trích giữ đơn vị tổng hợp
                rptParams.Add(new ReportParameter("pTongCongSoTienPhaiNop", _TongCongSoTienPhaiNop));//tổng cộng số tiền phải nộp
                rptParams.Add(new ReportParameter("pTongCongSoTienPhaiNop_LuyKe", _TongCongSoTienPhaiNop_LuyKe));//tổng cộng số tiền phải nộp lũy kế
                // The list is passed by ref after all S02 parameters are in it, so
                // AddDataParameter can extend or replace it before the viewer receives it.
                this.AddDataParameter(ref rptParams);
                // The main viewer receives both the row list and the parameters. The cover-page
                // viewer below gets parameters only.
                FrmReportViewer report = new FrmReportViewer()
                {
                    _ReportType = (int)FrmReportViewer.ReportType.SoTongHop_S02,
                    _lstBCS02DP = lstBaocao_S02,
                    prReportParameter = rptParams
                };
                // ShowDialog blocks until the user closes the viewer, so the cover page, when
                // requested, opens only afterwards.
                report.ShowDialog();
            }
            //Set cac thong tin in bia
            if (this.ucTieuDeLoc1._InToBia == true)
            {
                // The cover page is handled independently of whether the main report was shown,
                // and it rebuilds its own period title instead of reusing ThoiGian.
                string _TitleThang = "";
                // Without Global.G_DangBo, this heading keeps only its prefix.
                string _DangBoNhanBaoCao = "Đảng bộ: ";

                string _PlaceandDate = Global.DiaDanh;
                string _pNguoiLapBieu = this.ucNguoiKy.TenNguoiLapBieu;
                string _pTenTruongPhong = this.ucNguoiKy.TenThuTruongDonVi;
                int _nam = this.Nam;
                // This local Nam shadows the Nam member inside this block, so the later uses of
                // Nam here refer to the year string.
                string Nam = _nam.ToString();
                if (this.KieuBaoCao == 0)
                {
                    if (this.TuThang == this.DenThang)
                    {
                        _TitleThang = "Tháng " + this.TuThang.ToString() + "  năm " + _nam.ToString();
                    }
                    else if (this.TuThang < this.DenThang)
                    {
                        _TitleThang = "Từ tháng " + this.TuThang.ToString() + "  đến tháng " + this.DenThang.ToString() + "  năm " + _nam.ToString();
                    }
                }
                else
                {
                    if (this.KieuBaoCao == 1)
                    {
                        // The quarter title here has one space before "năm", while the main
                        // report's title has two.
                        _TitleThang = "Quý " + ReportFormat.FormatQuy(Quy) + " năm " + _nam.ToString();
                    }
                    else
                    {
                        _TitleThang = "Năm " + _nam.ToString();
                    }
                }


                // Only the text ", ngày" is appended to Global.DiaDanh; no date value is added
                // here.
                string PlaceandDate = _PlaceandDate + ", ngày";
                if (Global.G_DangBo != null)
                    _DangBoNhanBaoCao = _DangBoNhanBaoCao + Global.G_DangBo.TenDangBo;
                List<ReportParameter> rptParams = new List<ReportParameter>();
                rptParams.Add(new ReportParameter("pThoiGian", _TitleThang));
                rptParams.Add(new ReportParameter("pNam", Nam));
                rptParams.Add(new ReportParameter("pDangBoBaoCao", _DangBoNhanBaoCao));
                rptParams.Add(new ReportParameter("pDiaDanh", PlaceandDate));
                rptParams.Add(new ReportParameter("pNguoiLapBieu", _pNguoiLapBieu));
                rptParams.Add(new ReportParameter("pTenTruongPhong", _pTenTruongPhong));
                // The same AddDataParameter step as the main report, applied to the cover-page
                // list.
                this.AddDataParameter(ref rptParams);
                FrmReportViewer report = new FrmReportViewer()
                {
                    _ReportType = (int)FrmReportViewer.ReportType.ToBia_S02,
                    prReportParameter = rptParams
                };
                report.ShowDialog();
            }
        }
        /// <summary>
        /// Builds lstBaocao_S02 for the current filters. It reads Nam, DenThang, Quy and KieuBaoCao
        /// from the form and uses Global.G_DangBo.DangBoId directly.
        /// </summary>
        private void LoadGrid()
        {
            _TongHopThuNopService.GetMaDangBo();
            // The three lists are parallel: entry i of each gives the field, the value and the
            // operator. This yields the conditions DangBoCapTrenId = current unit id and KyHieu <>
            // "", so entries must be added in matching order.
            IList _fieldsName5 = new ArrayList();
            IList _fieldsValues5 = new ArrayList();
            IList _conditionals5 = new ArrayList();
            _fieldsName5.Add("DangBoCapTrenId");
            _fieldsValues5.Add(Global.G_DangBo.DangBoId);
            _conditionals5.Add("=");
            _fieldsName5.Add("KyHieu");
            _fieldsValues5.Add("");
            _conditionals5.Add("<>");
            // The MaDangBo codes collected from this result are not filtered here; AddListBaoCao
            // filters them by code shape.
            List<DangBo> listDangBoCapDuoi = DangBoService.List(-1, -1, _fieldsName5, _fieldsValues5, _conditionals5, null);
            List<string> _lstMaDangBo = new List<string>();
            foreach (DangBo dt in listDangBoCapDuoi)
            {
                _lstMaDangBo.Add(dt.MaDangBo);
            }
            // This must run before records are folded in, because AddTongHopThuNopToList only
            // updates rows that already exist. A record whose MaDangBo has no row is dropped.
            AddListBaoCao(_lstMaDangBo);
            // All TongHopThuNop records are loaded with no filter, ordered by Thang, and filtered
            // in memory below. The order matters because TongSoDV is overwritten per record.
            List<TongHopThuNop> _ListTongHopThuNop = _TongHopThuNopService.List(-1, -1, null, null, new Order("Thang", true));

            if (this.KieuBaoCao == 0)
            {
                foreach (TongHopThuNop _tempTongHop in _ListTongHopThuNop)
                {
                    // Months up to DenThang pass, including those before TuThang, so they still
                    // count toward the cumulative columns. For example, with TuThang 4 and
                    // DenThang 6, months 1 to 6 pass and months 7 to 12 are dropped.
                    if (_tempTongHop.Nam == this.Nam && _tempTongHop.Thang <= this.DenThang)
                    {
                        AddTongHopThuNopToList(_tempTongHop);
                    }
                }
            }
            else if (this.KieuBaoCao == 1)
            {
                foreach (TongHopThuNop _tempTongHop in _ListTongHopThuNop)
                {
                    // Quarters up to the selected one pass, so Quy 3 accepts quarters 1, 2 and 3
                    // of Nam.
                    if (_tempTongHop.Nam == this.Nam && _tempTongHop.Quy <= this.Quy)
                    {
                        AddTongHopThuNopToList(_tempTongHop);
                    }
                }
            }
            else
            {
                foreach (TongHopThuNop _tempTongHop in _ListTongHopThuNop)
                {
                    // Year mode: every record of Nam passes.
                    if (_tempTongHop.Nam == this.Nam)
                    {
                        AddTongHopThuNopToList(_tempTongHop);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds lstBaocao_S02 from the candidate codes, discarding any earlier rows. Only
        /// direct children, identified by their code, are kept.
        /// </summary>
        private void AddListBaoCao(List<string> lstTemp)
        {

            lstBaocao_S02 = new List<BCS02DP>();
            if (Global.G_DangBo != null)
            {
                foreach (string tempString in lstTemp)
                {
                    // A code is accepted only when it is the own code followed by exactly three
                    // more characters. With own code "01", "01002" is kept, "0100" is rejected by
                    // length, "02003" by prefix, and "01" itself is rejected. Duplicate codes
                    // create duplicate rows.
                    if (tempString != "" && tempString != Global.G_DangBo.MaDangBo && tempString.Length == Global.G_DangBo.MaDangBo.Length + 3 && tempString.Substring(0, tempString.Length - 3) == Global.G_DangBo.MaDangBo)
                    {
                        BCS02DP _BCS02DP = new BCS02DP();
                        _BCS02DP.MaDangBo = tempString;
                        // The name comes from DangBoService. If the lookup returns null, TenDangBo
                        // keeps the default from BCS02DP.
                        if (DangBoService.GetDangBoByMa(tempString) != null)
                        {
                            DangBo dangbotam = this.DangBoService.GetDangBoByMa(tempString);
                            _BCS02DP.TenDangBo = dangbotam.TenDangBo;
                        }
                        // A row whose name equals the empty string is left out, so it never
                        // receives records and never appears in the report.
                        if (_BCS02DP.TenDangBo != "")
                        {
                            lstBaocao_S02.Add(_BCS02DP);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Folds one TongHopThuNop record into every row with the same MaDangBo, summing the Xp, Dn
        /// and K amounts into one figure per column. Period columns grow only when the record falls
        /// inside the selected period. LuyKe columns grow for every record LoadGrid passes in.
        /// </summary>
        private void AddTongHopThuNopToList(TongHopThuNop _temp)
        {
            // Every row is scanned for each record, and each match triggers service lookups. This
            // costs rows × records comparisons per report.
            foreach (BCS02DP _tempbc in lstBaocao_S02)
            {
                #region Bao cao theo nam


                // Year mode is any KieuBaoCao other than 0 and 1. LoadGrid has already limited
                // records to Nam, so the period and cumulative columns receive the same amounts.
                if (this.KieuBaoCao != 0 && this.KieuBaoCao != 1)
                {
                    if (_temp.MaDangBo == _tempbc.MaDangBo)
                    {
                        IList _fieldsName1 = new ArrayList();
                        IList _fieldsValues1 = new ArrayList();
                        IList _conditionals1 = new ArrayList();
                        // The first ThuDangPhi result sets DangPhiCapDuoiDaNop: SoTienThu if it is
                        // positive, otherwise SoTienThuChuyenKhoan if that is positive. If there
                        // is no result or neither amount is positive, the previous value stays.
                        // The value is assigned rather than added.
                        DangBo _DangBo = DangBoService.GetDangBoByMa(_tempbc.MaDangBo);
                        if (_DangBo != null)
                        {
                            _fieldsName1.Add("DangBoNopId");
                            _fieldsValues1.Add(_DangBo.DangBoId);
                            _conditionals1.Add("=");
                            _fieldsName1.Add("Nam");
                            _fieldsValues1.Add(this.Nam);
                            _conditionals1.Add("=");
                            List<ThuDangPhi> _tempTongHop1 = ThuDangPhiService.List(-1, -1, _fieldsName1, _fieldsValues1, _conditionals1, null);
                            if (_tempTongHop1.Count > 0)
                            {
                                if (_tempTongHop1[0].SoTienThu > 0)
                                    _tempbc.DangPhiCapDuoiDaNop = _tempTongHop1[0].SoTienThu;
                                else if (_tempTongHop1[0].SoTienThuChuyenKhoan > 0)
                                    _tempbc.DangPhiCapDuoiDaNop = _tempTongHop1[0].SoTienThuChuyenKhoan;
                            }
                        }
                        // The same summed amounts go into both the period column and the
                        // cumulative column, because the whole year is the period.
                        _tempbc.SoTienDaThu_KyBaoCao += (_temp.XpSoTienDaThu + _temp.DnSoTienDaThu + _temp.KsoTienDaThu);
                        _tempbc.SoTienTG_Cap2 += (_temp.XpSoTienTrichGiu + _temp.DnSoTienTrichGiu + _temp.KsoTienTrichGiu);
                        _tempbc.SoTienTG_Cap3 += (_temp.XPTrichGiuChiBoDangBoCoSo + _temp.DNTrichGiuChiBoDangBoCoSo + _temp.KTrichGiuChiBoDangBoCoSo);
                        _tempbc.SoTienTG_Cap4 += (_temp.XPTrichGiuChiBoBoPhan + _temp.DNTrichGiuChiBoBoPhan + _temp.KTrichGiuChiBoBoPhan);
                        _tempbc.SoTienDaThu_LuyKe += (_temp.XpSoTienDaThu + _temp.DnSoTienDaThu + _temp.KsoTienDaThu);
                        _tempbc.TenDangBo = _temp.TenDangBo;
                        // TongSoDV is assigned, not added, so the last record processed for the
                        // unit wins. With records ordered by Thang, that is the latest month's
                        // count.
                        _tempbc.TongSoDV = (_temp.XpTongSoDangVien + _temp.DnTongSoDangVien + _temp.KtongSoDangVien);
                        _tempbc.SoTienTG_Cap2_LuyKe += (_temp.XpSoTienTrichGiu + _temp.DnSoTienTrichGiu + _temp.KsoTienTrichGiu);
                        _tempbc.SoTienTG_Cap3_LuyKe += (_temp.XPTrichGiuChiBoDangBoCoSo + _temp.DNTrichGiuChiBoDangBoCoSo + _temp.KTrichGiuChiBoDangBoCoSo);
                        _tempbc.SoTienTG_Cap4_LuyKe += (_temp.XPTrichGiuChiBoBoPhan + _temp.DNTrichGiuChiBoBoPhan + _temp.KTrichGiuChiBoBoPhan);
                    }

                }
                #endregion

                #region Bao cao theo thang
                else if (this.KieuBaoCao == 0)
                {
                    Boolean _flag = false;
                    // _flag is true only for months from TuThang through DenThang. For example,
                    // with TuThang 4 and DenThang 6, month 5 adds to both column groups while
                    // month 2 reaches only the LuyKe columns.
                    if (this.KieuBaoCao == 0 && this.DenThang >= _temp.Thang && _temp.Thang >= this.TuThang)
                        _flag = true;

                    if (_temp.MaDangBo == _tempbc.MaDangBo)
                    {
                        if (_flag)
                        {
                            IList _fieldsName = new ArrayList();
                            IList _fieldsValues = new ArrayList();
                            IList _conditionals = new ArrayList();

                            DangBo _DangBo = DangBoService.GetDangBoByMa(_tempbc.MaDangBo);
                            if (_DangBo != null)
                            {
                                _fieldsName.Add("DangBoNopId");
                                _fieldsValues.Add(_DangBo.DangBoId);
                                _conditionals.Add("=");
                                _fieldsName.Add("Thang");
                                // The lookup filters on the _DenThang member together with Nam, so
                                // a single month's ThuDangPhi record sets DangPhiCapDuoiDaNop
                                // rather than the whole range.
                                _fieldsValues.Add(this._DenThang);
                                _conditionals.Add("=");
                                _fieldsName.Add("Nam");
                                _fieldsValues.Add(this.Nam);
                                _conditionals.Add("=");
                                List<ThuDangPhi> _tempTongHop = ThuDangPhiService.List(-1, -1, _fieldsName, _fieldsValues, _conditionals, null);
                                if (_tempTongHop.Count > 0)
                                {
                                    if (_tempTongHop[0].SoTienThu > 0)
                                        _tempbc.DangPhiCapDuoiDaNop = _tempTongHop[0].SoTienThu;
                                    else if (_tempTongHop[0].SoTienThuChuyenKhoan > 0)
                                        _tempbc.DangPhiCapDuoiDaNop = _tempTongHop[0].SoTienThuChuyenKhoan;
                                }
                            }
                            // Period columns: only records with _flag set reach here.
                            _tempbc.SoTienDaThu_KyBaoCao += (_temp.XpSoTienDaThu + _temp.DnSoTienDaThu + _temp.KsoTienDaThu);
                            _tempbc.SoTienTG_Cap2 += (_temp.XpSoTienTrichGiu + _temp.DnSoTienTrichGiu + _temp.KsoTienTrichGiu);
                            _tempbc.SoTienTG_Cap3 += (_temp.XPTrichGiuChiBoDangBoCoSo + _temp.DNTrichGiuChiBoDangBoCoSo + _temp.KTrichGiuChiBoDangBoCoSo);
                            _tempbc.SoTienTG_Cap4 += (_temp.XPTrichGiuChiBoBoPhan + _temp.DNTrichGiuChiBoBoPhan + _temp.KTrichGiuChiBoBoPhan);
                        }
                        // Cumulative columns grow for every matching record LoadGrid passed,
                        // whether or not _flag is set.
                        _tempbc.SoTienDaThu_LuyKe += (_temp.XpSoTienDaThu + _temp.DnSoTienDaThu + _temp.KsoTienDaThu);
                        _tempbc.TenDangBo = _temp.TenDangBo;
                        _tempbc.TongSoDV = (_temp.XpTongSoDangVien + _temp.DnTongSoDangVien + _temp.KtongSoDangVien);
                        _tempbc.SoTienTG_Cap2_LuyKe += (_temp.XpSoTienTrichGiu + _temp.DnSoTienTrichGiu + _temp.KsoTienTrichGiu);
                        _tempbc.SoTienTG_Cap3_LuyKe += (_temp.XPTrichGiuChiBoDangBoCoSo + _temp.DNTrichGiuChiBoDangBoCoSo + _temp.KTrichGiuChiBoDangBoCoSo);
                        _tempbc.SoTienTG_Cap4_LuyKe += (_temp.XPTrichGiuChiBoBoPhan + _temp.DNTrichGiuChiBoBoPhan + _temp.KTrichGiuChiBoBoPhan);
                    }
                }
                #endregion

                #region Bao cao theo quy
                else if (this.KieuBaoCao == 1)
                {
                    // bFlag is true only for the exactly selected quarter. With Quy 3, a quarter-3
                    // record adds to both column groups, while a quarter-1 record adds only to the
                    // cumulative ones.
                    Boolean bFlag = false;
                    if (this.Quy == _temp.Quy)
                        bFlag = true;

                    if (_temp.MaDangBo == _tempbc.MaDangBo)
                    {
                        if (bFlag)
                        {
                            IList _fieldsName = new ArrayList();
                            IList _fieldsValues = new ArrayList();
                            IList _conditionals = new ArrayList();

                            DangBo _DangBo = DangBoService.GetDangBoByMa(_tempbc.MaDangBo);
                            if (_DangBo != null)
                            {
                                _fieldsName.Add("DangBoNopId");
                                _fieldsValues.Add(_DangBo.DangBoId);
                                _conditionals.Add("=");
                                _fieldsName.Add("Quy");
                                // In quarter mode, ThuDangPhi is filtered by Quy and Nam instead
                                // of by month.
                                _fieldsValues.Add(this.Quy);
                                _conditionals.Add("=");
                                _fieldsName.Add("Nam");
                                _fieldsValues.Add(this.Nam);
                                _conditionals.Add("=");
                                List<ThuDangPhi> _tempTongHop = ThuDangPhiService.List(-1, -1, _fieldsName, _fieldsValues, _conditionals, null);
                                if (_tempTongHop.Count > 0)
                                {
                                    if (_tempTongHop[0].SoTienThu > 0)
                                        _tempbc.DangPhiCapDuoiDaNop = _tempTongHop[0].SoTienThu;
                                    else if (_tempTongHop[0].SoTienThuChuyenKhoan > 0)
                                        _tempbc.DangPhiCapDuoiDaNop = _tempTongHop[0].SoTienThuChuyenKhoan;
                                }
                            }
                            _tempbc.SoTienDaThu_KyBaoCao += (_temp.XpSoTienDaThu + _temp.DnSoTienDaThu + _temp.KsoTienDaThu);
                            _tempbc.SoTienTG_Cap2 += (_temp.XpSoTienTrichGiu + _temp.DnSoTienTrichGiu + _temp.KsoTienTrichGiu);
                            _tempbc.SoTienTG_Cap3 += (_temp.XPTrichGiuChiBoDangBoCoSo + _temp.DNTrichGiuChiBoDangBoCoSo + _temp.KTrichGiuChiBoDangBoCoSo);
                            _tempbc.SoTienTG_Cap4 += (_temp.XPTrichGiuChiBoBoPhan + _temp.DNTrichGiuChiBoBoPhan + _temp.KTrichGiuChiBoBoPhan);
                        }
                        // Cumulative columns grow for every matching record up to the selected
                        // quarter, independent of bFlag.
                        _tempbc.SoTienDaThu_LuyKe += (_temp.XpSoTienDaThu + _temp.DnSoTienDaThu + _temp.KsoTienDaThu);
                        _tempbc.TenDangBo = _temp.TenDangBo;
                        _tempbc.TongSoDV = (_temp.XpTongSoDangVien + _temp.DnTongSoDangVien + _temp.KtongSoDangVien);
                        _tempbc.SoTienTG_Cap2_LuyKe += (_temp.XpSoTienTrichGiu + _temp.DnSoTienTrichGiu + _temp.KsoTienTrichGiu);
                        _tempbc.SoTienTG_Cap3_LuyKe += (_temp.XPTrichGiuChiBoDangBoCoSo + _temp.DNTrichGiuChiBoDangBoCoSo + _temp.KTrichGiuChiBoDangBoCoSo);
                        _tempbc.SoTienTG_Cap4_LuyKe += (_temp.XPTrichGiuChiBoBoPhan + _temp.DNTrichGiuChiBoBoPhan + _temp.KTrichGiuChiBoBoPhan);
                    }
                }
            }
            #endregion
        }

        #endregion
    }
}
