/*
 * Builds the S04 summary report as one SoTHS04DP row per DangBo whose DangBoCapTrenId is the
 * current Global.G_DangBo.DangBoId and whose KyHieu is not empty, then shows the rows in a modal
 * FrmReportViewer. For each unit it totals SoTienPhaiThu and amounts received from that unit's
 * ThuDangPhi records, both for the chosen period and cumulatively within the year. It also works
 * out a carried-in balance from the previous year's SoDu plus earlier ThuDangPhi records. The
 * period is a month range, a quarter or a whole year, set by KieuBaoCao from the ucTieuDeLoc1
 * filter control. Each service query is built as three lists filled in step, one field name, value
 * and operator per condition. The rest of the partial class switches settings panels from a tree
 * view, seeds those panels on load, and sends the view button to the loader that matches
 * GiaTriBaoCao.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using AlleFen.Framework.Entities;

using Lorrelor.QuanLyDangPhi.Service;
using Lorrelor.QuanLyDangPhi.Service.Interface;
using Lorrelor.QuanLyDangPhi.Data;
using QuanLyDangPhi.Reports;

using Microsoft.Reporting.WinForms;

namespace QuanLyDangPhi.BaoCaoTongHop
{
    public partial class FrmReport : Form
    {
        /// <summary>
        /// Reads the filter, builds the S04 rows for the chosen period type, shows the report, and
        /// then shows the cover page if ucTieuDeLoc1._InToBia is set. Three branches repeat the
        /// same row-building and parameter steps and differ only in how records are assigned to the
        /// period and the carried-in balance. Nothing is shown when the month range is reversed or
        /// no unit is selected.
        /// </summary>
        private void LoadDuLieu_S04()
        {
            // A new list on each call, so rows from an earlier run never carry into this report,
            // and the list handed to the viewer belongs to this run only.
            listBaoCao_S04 = new List<SoTHS04DP>();
            listBaoCao_S04.Clear();

            // The month bounds are checked before anything else, so a reversed range such as 5 to
            // 3 stops with a message before any query runs.
            TuThang = ucTieuDeLoc1._TuThang;
            DenThang = ucTieuDeLoc1._DenThang;

            if (TuThang > DenThang)
            {
                MessageBox.Show("Từ tháng phải nhỏ hơn đến tháng", "Thông báo");
            }
            else
            {
                // The filter values are copied into form members here, so later code and the cover
                // page read the values that were set when the report was requested.
                Nam = ucTieuDeLoc1._Nam;

                int nam = Nam;


                Quy = ucTieuDeLoc1._Quy;
                KieuBaoCao = ucTieuDeLoc1._KieuBaoCao;

                MaDangBo = ucTieuDeLoc1._MaDangBo;
                DangBoId = ucTieuDeLoc1._DangBoId;

                // Year before the report year; the SoDu opening balance is read for this year, so
                // a report for year N starts from the SoDu row stored for N - 1.
                NamTruoc = Nam - 1;
 
                // Every branch below reads Global.G_DangBo.DangBoId, so without a selected unit
                // the method only shows the message in the else branch.
                if (Global.G_DangBo != null)
                {
                    List<ReportParameter> lstReportParameter;

                    // Month-range mode: the reporting period is the months from _TuThang to
                    // _DenThang of year nam.
                    if (KieuBaoCao == 0)
                    {
                        listBaoCao_S04.Clear();

                        // Conditions for the subordinate units: DangBoCapTrenId equal to the
                        // current unit and KyHieu not equal to the empty string.
                        IList lstDangBoCapTrenId = new ArrayList();
                        IList lstDangBoCapTrenIdValues = new ArrayList();
                        IList lstDangBoCapTrenIdOperators = new ArrayList();
                        //Get
                        lstDangBoCapTrenId.Add("DangBoCapTrenId");
                        lstDangBoCapTrenIdValues.Add(Global.G_DangBo.DangBoId);
                        lstDangBoCapTrenIdOperators.Add("=");

                        lstDangBoCapTrenId.Add("KyHieu");
                        lstDangBoCapTrenIdValues.Add("");
                        lstDangBoCapTrenIdOperators.Add("<>");


                        // One report row is produced for each unit returned, in the order the
                        // service returns them, so the report lists units in that order.
                        foreach (DangBo dangBo in DangBoService.List(-1, -1, lstDangBoCapTrenId, lstDangBoCapTrenIdValues, lstDangBoCapTrenIdOperators))
                        {
                            IList lstDangBoId = new ArrayList();
                            IList lstDangBoIdValues = new ArrayList();
                            IList lstDangBoIdOperators = new ArrayList();

                            // All ThuDangPhi records paid by this unit in the report year; the
                            // loop below narrows them down by month.
                            lstDangBoId.Add("DangBoNopId");
                            lstDangBoIdValues.Add(dangBo.DangBoId);
                            lstDangBoIdOperators.Add("=");

                            lstDangBoId.Add("Nam");
                            lstDangBoIdValues.Add(nam);
                            lstDangBoIdOperators.Add("=");

                            List<ThuDangPhi> lstThuDangPhi = ThuDangPhiService.List(-1, -1, lstDangBoId, lstDangBoIdValues, lstDangBoIdOperators);

                            //Get
                            IList lstDangBo_SoDu = new ArrayList();
                            IList lstDangBo_SoDu_Values = new ArrayList();
                            IList lstDangBo_SoDu_Operators = new ArrayList();
                            //Get
                            lstDangBo_SoDu.Add("DangBoId");
                            // Opening balance query: the SoDu row for this unit and the previous
                            // year.
                            lstDangBo_SoDu_Values.Add(dangBo.DangBoId);
                            lstDangBo_SoDu_Operators.Add("=");

                            lstDangBo_SoDu.Add("Nam");
                            lstDangBo_SoDu_Values.Add(NamTruoc);
                            lstDangBo_SoDu_Operators.Add("=");

                            // Only the first SoDu returned is used below, as the starting amount
                            // due.
                            List<SoDu> lstDangBo_SD = SoDuService.List(1, 1, lstDangBo_SoDu, lstDangBo_SoDu_Values, lstDangBo_SoDu_Operators);

                            // TenDonVi is the only field set before the sums; the amount fields
                            // start at their defaults and are built up by the loops that follow.
                            SoTHS04DP _th = new SoTHS04DP();
                            _th.TenDonVi = dangBo.TenDangBo;

                            foreach (ThuDangPhi thuDangPhi in lstThuDangPhi)
                            {
                                // Records up to _DenThang of the report year count toward the
                                // cumulative totals, even when they fall before the period start.
                                if (thuDangPhi.Thang <= _DenThang && thuDangPhi.Nam == nam)
                                {
                                    // Within the period, for example months 4 to 6, a record feeds
                                    // both the period totals and the cumulative totals; a month-2
                                    // record feeds only the cumulative ones.
                                    if ((thuDangPhi.Thang >= _TuThang) && (thuDangPhi.Thang <= _DenThang))
                                    {
                                        _th.SoTienPhaiNop_KyBaoCao += thuDangPhi.SoTienPhaiThu;

                                        // Received amount: SoTienThu when positive, otherwise
                                        // SoTienThuChuyenKhoan when positive, so a record with 50
                                        // in SoTienThu and 30 in SoTienThuChuyenKhoan adds 50.
                                        if (thuDangPhi.SoTienThu > 0)
                                            _th.SoTienDaNop_KyBaoCao += thuDangPhi.SoTienThu;
                                        else if (thuDangPhi.SoTienThuChuyenKhoan > 0)
                                            _th.SoTienDaNop_KyBaoCao += thuDangPhi.SoTienThuChuyenKhoan;
                                    }

                                    // Cumulative due and received sums follow the same
                                    // received-amount rule as the period sums.
                                    _th.SoTienPhaiNop_LuyKe += thuDangPhi.SoTienPhaiThu;

                                    if (thuDangPhi.SoTienThu > 0)
                                        _th.SoTienDaNop_LuyKe += thuDangPhi.SoTienThu;
                                    else if (thuDangPhi.SoTienThuChuyenKhoan > 0)
                                        _th.SoTienDaNop_LuyKe += thuDangPhi.SoTienThuChuyenKhoan;
                                }
                            }

                            // Bounds for the records before the period; they stay 0 unless the
                            // period starts after month 1.
                            int thangTra = 0, namTra = 0;

                            // With _TuThang = 4 the earlier-records query asks for Thang <= 3 in
                            // year nam; with _TuThang = 1 it asks for Thang <= 0 and Nam = 0.
                            if (_TuThang > 1)
                            {
                                thangTra = _TuThang - 1;
                                namTra = nam;
                            }

                            decimal SoDaNop = 0;
                            decimal SoPhaiNop = 0;

                            // The previous year's SoDuName seeds the amount due, so a unit without
                            // a SoDu row starts from zero.
                            if (lstDangBo_SD != null && lstDangBo_SD.Count > 0)
                                SoPhaiNop = lstDangBo_SD[0].SoDuName;

                            IList lstThuDangPhiTruoc = new ArrayList();
                            IList lstThuDangPhiValues = new ArrayList();
                            IList lstThuDangPhiOperators = new ArrayList();
                            //Get
                            lstThuDangPhiTruoc.Add("DangBoNopId");
                            lstThuDangPhiValues.Add(dangBo.DangBoId);
                            lstThuDangPhiOperators.Add("=");

                            // Month ceiling and year for the earlier records, taken from thangTra
                            // and namTra above.
                            lstThuDangPhiTruoc.Add("Thang");
                            lstThuDangPhiValues.Add(thangTra);
                            lstThuDangPhiOperators.Add("<=");

                            lstThuDangPhiTruoc.Add("Nam");
                            lstThuDangPhiValues.Add(namTra);
                            lstThuDangPhiOperators.Add("=");
                            // In this loop SoTienThuChuyenKhoan is checked before SoTienThu, so a
                            // record with both positive adds the transfer amount, while the period
                            // loops above add the cash amount.
                            foreach (ThuDangPhi thuDangPhi in ThuDangPhiService.List(-1, -1, lstThuDangPhiTruoc, lstThuDangPhiValues, lstThuDangPhiOperators))
                            {
                                if (thuDangPhi.SoTienThuChuyenKhoan > 0)
                                    SoDaNop += thuDangPhi.SoTienThuChuyenKhoan;
                                else if (thuDangPhi.SoTienThu > 0)
                                    SoDaNop += thuDangPhi.SoTienThu;
                                SoPhaiNop += thuDangPhi.SoTienPhaiThu;
                            }

                            // Carried-in balance is the total due minus the total received: an
                            // opening 500 plus 300 due in earlier months, with 200 received, gives
                            // 600.
                            _th.SoDuKyTruoc = SoPhaiNop - SoDaNop;

                            // The row is added only after all its sums and its balance are set.
                            listBaoCao_S04.Add(_th);
                        }

                        // Report parameters are assembled fresh for this viewer; the totals below
                        // are summed over the finished rows.
                        FrmReportViewer Frm = new FrmReportViewer();
                        lstReportParameter = new List<ReportParameter>();

                        // The header carries the current unit's name after the fixed prefix; the
                        // null check repeats the outer one.
                        string pTenDangBo = "Đảng bộ: ";
                        string pNam = "";
                        string pNamTruoc = "";
                        decimal Cong_pSoDuKyTruoc = 0;
                        string pTongCongSoDuKyTruoc = "";
                        decimal Cong_pSoTienPhaiNopKyBaoCao = 0;
                        string pTongCongSoPhaiNopKyBaoCao = "";
                        decimal Cong_pSoTienPhaiNopLuyKe = 0;
                        string pTongCongSoPhaiNopLuyKe = "";
                        decimal Cong_pSoTienDaNopKyBaoCao = 0;
                        string pTongCongSoDaNopKyBaoCao = "";
                        decimal Cong_SoTienDaNop_LuyKe = 0;
                        string pTongCongSoDaNopLuyKe = "";
                        decimal Cong_pSoDuName = 0;
                        string pTongCongSoDuName = "";

                        if (Global.G_DangBo != null)
                            pTenDangBo += Global.G_DangBo.TenDangBo;

                        string tgkt;
                        // Time label for the header: "Tháng 4" for a single month, or "Từ tháng 4
                        // đến tháng 6" for a range, followed by the year.
                        if (TuThang == DenThang)
                            tgkt = "Tháng " + TuThang.ToString();
                        else
                            tgkt = "Từ tháng " + TuThang.ToString() + "  đến tháng " + DenThang.ToString();

                        pNam = tgkt + "  năm " + Nam.ToString();

                        // Grand totals are summed over all rows; with no subordinate units they
                        // stay 0 and are still formatted and passed.
                        if (listBaoCao_S04.Count > 0)
                        {
                            foreach (SoTHS04DP thu in listBaoCao_S04)
                            {
                                Cong_pSoDuKyTruoc += thu.SoDuKyTruoc;
                                Cong_pSoTienPhaiNopKyBaoCao += thu.SoTienPhaiNop_KyBaoCao;
                                Cong_pSoTienPhaiNopLuyKe += thu.SoTienPhaiNop_LuyKe;
                                // SoTienConPhaiNop is read from each row's own property, because
                                // no loop here assigns it.
                                Cong_pSoDuName += thu.SoTienConPhaiNop;
                                Cong_pSoTienDaNopKyBaoCao += thu.SoTienDaNop_KyBaoCao;
                                Cong_SoTienDaNop_LuyKe += thu.SoTienDaNop_LuyKe;
                            }
                        }

                        // Totals go to the report as text formatted by
                        // ReportFormat.Format_Decimal, not as numbers.
                        pTongCongSoDuName = ReportFormat.Format_Decimal(Cong_pSoDuName);
                        pTongCongSoDaNopKyBaoCao = ReportFormat.Format_Decimal(Cong_pSoTienDaNopKyBaoCao);
                        pTongCongSoDaNopLuyKe = ReportFormat.Format_Decimal(Cong_SoTienDaNop_LuyKe);
                        pTongCongSoDuKyTruoc = ReportFormat.Format_Decimal(Cong_pSoDuKyTruoc);
                        pTongCongSoPhaiNopKyBaoCao = ReportFormat.Format_Decimal(Cong_pSoTienPhaiNopKyBaoCao);
                        pTongCongSoPhaiNopLuyKe = ReportFormat.Format_Decimal(Cong_pSoTienPhaiNopLuyKe);

                        //PARAMETER 
                        lstReportParameter.Add(new ReportParameter("pThoiGian", pNam));
                        // These parameter names are the ones the S04 viewer receives; all three
                        // branches pass the same set.
                        lstReportParameter.Add(new ReportParameter("pTenDangBo", pTenDangBo));

                        lstReportParameter.Add(new ReportParameter("pTongCongSoConPhaiNop", pTongCongSoDuName));
                        lstReportParameter.Add(new ReportParameter("pTongCongSoDaNopKyBaoCao", pTongCongSoDaNopKyBaoCao));
                        lstReportParameter.Add(new ReportParameter("pTongCongSoDaNopLuyKe", pTongCongSoDaNopLuyKe));
                        lstReportParameter.Add(new ReportParameter("pTongCongSoDu", pTongCongSoDuKyTruoc));
                        lstReportParameter.Add(new ReportParameter("pTongCongSoTienPhaiNopKyBaoCao", pTongCongSoPhaiNopKyBaoCao));
                        lstReportParameter.Add(new ReportParameter("pTongCongSoTienPhaiNopLuyKe", pTongCongSoPhaiNopLuyKe));

                        // Passed by ref, so AddDataParameter can add to or replace the list before
                        // the viewer gets it.
                        AddDataParameter(ref lstReportParameter);

                        // The viewer receives the report type, the row list itself and the
                        // parameters, and ShowDialog blocks until it closes.
                        Frm._ReportType = (int)FrmReportViewer.ReportType.SoTongHop_S04;
                        Frm._lstSoTHS04 = listBaoCao_S04; //list
                        Frm.prReportParameter = lstReportParameter;
                        Frm.ShowDialog();
                    }
                    else if (KieuBaoCao == 1)
                    {
                        // Quarter mode: the same per-unit steps as month mode, with Quy taking the
                        // place of the month bounds.
                        listBaoCao_S04.Clear();

                        IList lstDangBoCapTrenId = new ArrayList();
                        IList lstDangBoCapTrenIdValues = new ArrayList();
                        IList lstDangBoCapTrenIdOperators = new ArrayList();
                        //Get
                        lstDangBoCapTrenId.Add("DangBoCapTrenId");
                        lstDangBoCapTrenIdValues.Add(Global.G_DangBo.DangBoId);
                        lstDangBoCapTrenIdOperators.Add("=");

                        lstDangBoCapTrenId.Add("KyHieu");
                        lstDangBoCapTrenIdValues.Add("");
                        lstDangBoCapTrenIdOperators.Add("<>");

                        // Same subordinate-unit query as in month mode, so both modes list the
                        // same units.
                        foreach (DangBo dangBo in DangBoService.List(-1, -1, lstDangBoCapTrenId, lstDangBoCapTrenIdValues, lstDangBoCapTrenIdOperators))
                        {
                            IList lstDangBoId = new ArrayList();
                            IList lstDangBoIdValues = new ArrayList();
                            IList lstDangBoIdOperators = new ArrayList();

                            lstDangBoId.Add("DangBoNopId");
                            lstDangBoIdValues.Add(dangBo.DangBoId);
                            lstDangBoIdOperators.Add("=");

                            lstDangBoId.Add("Nam");
                            lstDangBoIdValues.Add(nam);
                            lstDangBoIdOperators.Add("=");

                            List<ThuDangPhi> lstThuDangPhi = ThuDangPhiService.List(-1, -1, lstDangBoId, lstDangBoIdValues, lstDangBoIdOperators);

                            //Get
                            IList lstDangBo_SoDu = new ArrayList();
                            IList lstDangBo_SoDu_Values = new ArrayList();
                            IList lstDangBo_SoDu_Operators = new ArrayList();
                            //Get
                            lstDangBo_SoDu.Add("DangBoId");
                            lstDangBo_SoDu_Values.Add(dangBo.DangBoId);
                            lstDangBo_SoDu_Operators.Add("=");

                            lstDangBo_SoDu.Add("Nam");
                            lstDangBo_SoDu_Values.Add(NamTruoc);
                            lstDangBo_SoDu_Operators.Add("=");

                            List<SoDu> lstDangBo_SD = SoDuService.List(1, 1, lstDangBo_SoDu, lstDangBo_SoDu_Values, lstDangBo_SoDu_Operators);

                            SoTHS04DP _th = new SoTHS04DP();
                            _th.TenDonVi = dangBo.TenDangBo;

                            IList lstTongHopThuNop = new ArrayList();
                            IList lstTongHopThuNopValues = new ArrayList();
                            IList lstTongHopThuNopOperators = new ArrayList();
                            //Get
                            lstTongHopThuNop.Add("MaDangBo");
                            lstTongHopThuNopValues.Add(dangBo.MaDangBo);
                            lstTongHopThuNopOperators.Add("=");

                            lstTongHopThuNop.Add("Quy");
                            lstTongHopThuNopValues.Add(Quy);
                            lstTongHopThuNopOperators.Add("=");

                            lstTongHopThuNop.Add("Nam");
                            lstTongHopThuNopValues.Add(nam);
                            lstTongHopThuNopOperators.Add("=");
                            List<TongHopThuNop> lstSoTHThuNop = TongHopThuNopService.List(-1, -1, lstTongHopThuNop, lstTongHopThuNopValues, lstTongHopThuNopOperators);

                            foreach (ThuDangPhi thuDangPhi in lstThuDangPhi)
                            {
                                // Records from quarter 1 up to the chosen quarter of the report
                                // year count toward the cumulative totals, and only the chosen
                                // quarter counts toward the period totals.
                                if (thuDangPhi.Quy <= Quy && thuDangPhi.Nam == nam)
                                {
                                    if (thuDangPhi.Quy == Quy)
                                    {
                                        _th.SoTienPhaiNop_KyBaoCao += thuDangPhi.SoTienPhaiThu;

                                        if (thuDangPhi.SoTienThu > 0)
                                            _th.SoTienDaNop_KyBaoCao += thuDangPhi.SoTienThu;
                                        else if (thuDangPhi.SoTienThuChuyenKhoan > 0)
                                            _th.SoTienDaNop_KyBaoCao += thuDangPhi.SoTienThuChuyenKhoan;
                                    }

                                    _th.SoTienPhaiNop_LuyKe += thuDangPhi.SoTienPhaiThu;

                                    if (thuDangPhi.SoTienThu > 0)
                                        _th.SoTienDaNop_LuyKe += thuDangPhi.SoTienThu;
                                    else if (thuDangPhi.SoTienThuChuyenKhoan > 0)
                                        _th.SoTienDaNop_LuyKe += thuDangPhi.SoTienThuChuyenKhoan;
                                }
                            }

                            int thangTra = 0, namTra = 0;

                            // For Quy = 3 the earlier-records query covers quarters up to 2 of
                            // year nam; for Quy = 1 it asks for Quy <= 0 and Nam = 0.
                            if (Quy > 1)
                            {
                                thangTra = Quy - 1;
                                namTra = nam;
                            }

                            decimal SoDaNop = 0;
                            decimal SoPhaiNop = 0;

                            if (lstDangBo_SD != null && lstDangBo_SD.Count > 0)
                                SoPhaiNop = lstDangBo_SD[0].SoDuName;

                            IList lstThuDangPhiTruoc = new ArrayList();
                            IList lstThuDangPhiValues = new ArrayList();
                            IList lstThuDangPhiOperators = new ArrayList();
                            //Get
                            lstThuDangPhiTruoc.Add("DangBoNopId");
                            lstThuDangPhiValues.Add(dangBo.DangBoId);
                            lstThuDangPhiOperators.Add("=");

                            // This query filters on the Quy field, even though the bound is held
                            // in thangTra.
                            lstThuDangPhiTruoc.Add("Quy");
                            lstThuDangPhiValues.Add(thangTra);
                            lstThuDangPhiOperators.Add("<=");

                            lstThuDangPhiTruoc.Add("Nam");
                            lstThuDangPhiValues.Add(namTra);
                            lstThuDangPhiOperators.Add("=");
                            // Same earlier-records sum as in month mode, with the transfer amount
                            // checked first.
                            foreach (ThuDangPhi thuDangPhi in ThuDangPhiService.List(-1, -1, lstThuDangPhiTruoc, lstThuDangPhiValues, lstThuDangPhiOperators))
                            {
                                if (thuDangPhi.SoTienThuChuyenKhoan > 0)
                                    SoDaNop += thuDangPhi.SoTienThuChuyenKhoan;
                                else if (thuDangPhi.SoTienThu > 0)
                                    SoDaNop += thuDangPhi.SoTienThu;
                                SoPhaiNop += thuDangPhi.SoTienPhaiThu;
                            }

                            // The carried-in balance is the opening SoDuName plus the due amounts
                            // from earlier quarters, minus the amounts received in them.
                            _th.SoDuKyTruoc = SoPhaiNop - SoDaNop;

                            listBaoCao_S04.Add(_th);
                        }

                        FrmReportViewer Frm = new FrmReportViewer();
                        lstReportParameter = new List<ReportParameter>();

                        int kieuBaoCao = ucTieuDeLoc1._KieuBaoCao;

                        string pTenDangBo = "Đảng bộ: ";
                        string pNam = "";
                        string pNamTruoc = "";
                        decimal Cong_pSoDuKyTruoc = 0;
                        string pTongCongSoDuKyTruoc = "";
                        decimal Cong_pSoTienPhaiNopKyBaoCao = 0;
                        string pTongCongSoPhaiNopKyBaoCao = "";
                        decimal Cong_pSoTienPhaiNopLuyKe = 0;
                        string pTongCongSoPhaiNopLuyKe = "";
                        decimal Cong_pSoTienDaNopKyBaoCao = 0;
                        string pTongCongSoDaNopKyBaoCao = "";
                        decimal Cong_SoTienDaNop_LuyKe = 0;
                        string pTongCongSoDaNopLuyKe = "";
                        decimal Cong_pSoDuName = 0;
                        string pTongCongSoDuName = "";

                        if (Global.G_DangBo != null)
                            pTenDangBo += Global.G_DangBo.TenDangBo;

                        string tgkt;
                        // The quarter label comes from ReportFormat.FormatQuy, followed by the
                        // year.
                        tgkt = "Quý " + ReportFormat.FormatQuy(Quy) + "  năm " + Nam.ToString();

                        pNam = tgkt;

                        if (listBaoCao_S04.Count > 0)
                        {
                            foreach (SoTHS04DP thu in listBaoCao_S04)
                            {
                                Cong_pSoDuKyTruoc += thu.SoDuKyTruoc;
                                Cong_pSoTienPhaiNopKyBaoCao += thu.SoTienPhaiNop_KyBaoCao;
                                Cong_pSoTienPhaiNopLuyKe += thu.SoTienPhaiNop_LuyKe;
                                Cong_pSoDuName += thu.SoTienConPhaiNop;
                                Cong_pSoTienDaNopKyBaoCao += thu.SoTienDaNop_KyBaoCao;
                                Cong_SoTienDaNop_LuyKe += thu.SoTienDaNop_LuyKe;
                            }
                        }

                        pTongCongSoDuName = ReportFormat.Format_Decimal(Cong_pSoDuName);
                        pTongCongSoDaNopKyBaoCao = ReportFormat.Format_Decimal(Cong_pSoTienDaNopKyBaoCao);
                        pTongCongSoDaNopLuyKe = ReportFormat.Format_Decimal(Cong_SoTienDaNop_LuyKe);
                        pTongCongSoDuKyTruoc = ReportFormat.Format_Decimal(Cong_pSoDuKyTruoc);
                        pTongCongSoPhaiNopKyBaoCao = ReportFormat.Format_Decimal(Cong_pSoTienPhaiNopKyBaoCao);
                        pTongCongSoPhaiNopLuyKe = ReportFormat.Format_Decimal(Cong_pSoTienPhaiNopLuyKe);

                        //PARAMETER
                        lstReportParameter.Add(new ReportParameter("pThoiGian", pNam));
                        lstReportParameter.Add(new ReportParameter("pTenDangBo", pTenDangBo));

                        lstReportParameter.Add(new ReportParameter("pTongCongSoConPhaiNop", pTongCongSoDuName));
                        lstReportParameter.Add(new ReportParameter("pTongCongSoDaNopKyBaoCao", pTongCongSoDaNopKyBaoCao));
                        lstReportParameter.Add(new ReportParameter("pTongCongSoDaNopLuyKe", pTongCongSoDaNopLuyKe));
                        lstReportParameter.Add(new ReportParameter("pTongCongSoDu", pTongCongSoDuKyTruoc));
                        lstReportParameter.Add(new ReportParameter("pTongCongSoTienPhaiNopKyBaoCao", pTongCongSoPhaiNopKyBaoCao));
                        lstReportParameter.Add(new ReportParameter("pTongCongSoTienPhaiNopLuyKe", pTongCongSoPhaiNopLuyKe));

                        AddDataParameter(ref lstReportParameter);

                        Frm._ReportType = (int)FrmReportViewer.ReportType.SoTongHop_S04;
                        Frm._lstSoTHS04 = listBaoCao_S04; //list
                        Frm.prReportParameter = lstReportParameter;
                        Frm.ShowDialog();
                    }
                    else
                    {
                        // Whole-year mode: every record of the report year belongs to the period,
                        // so the period and cumulative figures are equal.
                        listBaoCao_S04.Clear();

                        IList lstDangBoCapTrenId = new ArrayList();
                        IList lstDangBoCapTrenIdValues = new ArrayList();
                        IList lstDangBoCapTrenIdOperators = new ArrayList();
                        //Get
                        lstDangBoCapTrenId.Add("DangBoCapTrenId");
                        lstDangBoCapTrenIdValues.Add(Global.G_DangBo.DangBoId);
                        lstDangBoCapTrenIdOperators.Add("=");

                        lstDangBoCapTrenId.Add("KyHieu");
                        lstDangBoCapTrenIdValues.Add("");
                        lstDangBoCapTrenIdOperators.Add("<>");


                        foreach (DangBo dangBo in DangBoService.List(-1, -1, lstDangBoCapTrenId, lstDangBoCapTrenIdValues, lstDangBoCapTrenIdOperators))
                        {
                            IList lstDangBoId = new ArrayList();
                            IList lstDangBoIdValues = new ArrayList();
                            IList lstDangBoIdOperators = new ArrayList();

                            lstDangBoId.Add("DangBoNopId");
                            lstDangBoIdValues.Add(dangBo.DangBoId);
                            lstDangBoIdOperators.Add("=");

                            lstDangBoId.Add("Nam");
                            lstDangBoIdValues.Add(nam);
                            lstDangBoIdOperators.Add("=");

                            List<ThuDangPhi> lstThuDangPhi = ThuDangPhiService.List(-1, -1, lstDangBoId, lstDangBoIdValues, lstDangBoIdOperators);

                            //Get
                            IList lstDangBo_SoDu = new ArrayList();
                            IList lstDangBo_SoDu_Values = new ArrayList();
                            IList lstDangBo_SoDu_Operators = new ArrayList();
                            //Get
                            lstDangBo_SoDu.Add("DangBoId");
                            lstDangBo_SoDu_Values.Add(dangBo.DangBoId);
                            lstDangBo_SoDu_Operators.Add("=");

                            lstDangBo_SoDu.Add("Nam");
                            lstDangBo_SoDu_Values.Add(NamTruoc);
                            lstDangBo_SoDu_Operators.Add("=");

                            List<SoDu> lstDangBo_SD = SoDuService.List(1, 1, lstDangBo_SoDu, lstDangBo_SoDu_Values, lstDangBo_SoDu_Operators);

                            SoTHS04DP _th = new SoTHS04DP();
                            _th.TenDonVi = dangBo.TenDangBo;

                            // No month or quarter filter is applied here; the service query
                            // already limits records to year nam, and each record adds the same
                            // amount to both the period and the cumulative sums.
                            foreach (ThuDangPhi thuDangPhi in lstThuDangPhi)
                            {
                                _th.SoTienPhaiNop_KyBaoCao += thuDangPhi.SoTienPhaiThu;

                                // Received amount uses the cash-first rule and is added to both
                                // the period and the cumulative received sums at once.
                                if (thuDangPhi.SoTienThu > 0)
                                {
                                    _th.SoTienDaNop_KyBaoCao += thuDangPhi.SoTienThu;
                                    _th.SoTienDaNop_LuyKe += thuDangPhi.SoTienThu;
                                }
                                else if (thuDangPhi.SoTienThuChuyenKhoan > 0)
                                {
                                    _th.SoTienDaNop_KyBaoCao += thuDangPhi.SoTienThuChuyenKhoan;
                                    _th.SoTienDaNop_LuyKe += thuDangPhi.SoTienThuChuyenKhoan;
                                }

                                _th.SoTienPhaiNop_LuyKe += thuDangPhi.SoTienPhaiThu;
                            }

                            // No earlier records are queried in this mode, because the period
                            // starts at the start of the year.
                            decimal SoPhaiNop = 0;

                            if (lstDangBo_SD != null && lstDangBo_SD.Count > 0)
                                SoPhaiNop = lstDangBo_SD[0].SoDuName;

                            // The carried-in balance is the previous year's SoDuName alone, or
                            // zero when no SoDu row exists.
                            _th.SoDuKyTruoc = SoPhaiNop;

                            listBaoCao_S04.Add(_th);
                        }

                        FrmReportViewer Frm = new FrmReportViewer();
                        lstReportParameter = new List<ReportParameter>();

                        int kieuBaoCao = ucTieuDeLoc1._KieuBaoCao;

                        string pTenDangBo = "Đảng bộ: ";
                        string pNam = "";
                        string pNamTruoc = "";
                        decimal Cong_pSoDuKyTruoc = 0;
                        string pTongCongSoDuKyTruoc = "";
                        decimal Cong_pSoTienPhaiNopKyBaoCao = 0;
                        string pTongCongSoPhaiNopKyBaoCao = "";
                        decimal Cong_pSoTienPhaiNopLuyKe = 0;
                        string pTongCongSoPhaiNopLuyKe = "";
                        decimal Cong_pSoTienDaNopKyBaoCao = 0;
                        string pTongCongSoDaNopKyBaoCao = "";
                        decimal Cong_SoTienDaNop_LuyKe = 0;
                        string pTongCongSoDaNopLuyKe = "";
                        decimal Cong_pSoDuName = 0;
                        string pTongCongSoDuName = "";

                        if (Global.G_DangBo != null)
                            pTenDangBo += Global.G_DangBo.TenDangBo;

                        string tgkt;
                        // The header shows only the year.
                        tgkt = "Năm " + Nam.ToString();

                        pNam = tgkt;

                        if (listBaoCao_S04.Count > 0)
                        {
                            foreach (SoTHS04DP thu in listBaoCao_S04)
                            {
                                Cong_pSoDuKyTruoc += thu.SoDuKyTruoc;
                                Cong_pSoTienPhaiNopKyBaoCao += thu.SoTienPhaiNop_KyBaoCao;
                                Cong_pSoTienPhaiNopLuyKe += thu.SoTienPhaiNop_LuyKe;
                                Cong_pSoDuName += thu.SoTienConPhaiNop;
                                Cong_pSoTienDaNopKyBaoCao += thu.SoTienDaNop_KyBaoCao;
                                Cong_SoTienDaNop_LuyKe += thu.SoTienDaNop_LuyKe;
                            }
                        }

                        pTongCongSoDuName = ReportFormat.Format_Decimal(Cong_pSoDuName);
                        pTongCongSoDaNopKyBaoCao = ReportFormat.Format_Decimal(Cong_pSoTienDaNopKyBaoCao);
                        pTongCongSoDaNopLuyKe = ReportFormat.Format_Decimal(Cong_SoTienDaNop_LuyKe);
                        pTongCongSoDuKyTruoc = ReportFormat.Format_Decimal(Cong_pSoDuKyTruoc);
                        pTongCongSoPhaiNopKyBaoCao = ReportFormat.Format_Decimal(Cong_pSoTienPhaiNopKyBaoCao);
                        pTongCongSoPhaiNopLuyKe = ReportFormat.Format_Decimal(Cong_pSoTienPhaiNopLuyKe);

                        //PARAMETER
                        lstReportParameter.Add(new ReportParameter("pThoiGian", pNam));
                        lstReportParameter.Add(new ReportParameter("pTenDangBo", pTenDangBo));

                        lstReportParameter.Add(new ReportParameter("pTongCongSoConPhaiNop", pTongCongSoDuName));
                        lstReportParameter.Add(new ReportParameter("pTongCongSoDaNopKyBaoCao", pTongCongSoDaNopKyBaoCao));
                        lstReportParameter.Add(new ReportParameter("pTongCongSoDaNopLuyKe", pTongCongSoDaNopLuyKe));
                        lstReportParameter.Add(new ReportParameter("pTongCongSoDu", pTongCongSoDuKyTruoc));
                        lstReportParameter.Add(new ReportParameter("pTongCongSoTienPhaiNopKyBaoCao", pTongCongSoPhaiNopKyBaoCao));
                        lstReportParameter.Add(new ReportParameter("pTongCongSoTienPhaiNopLuyKe", pTongCongSoPhaiNopLuyKe));

                        // Same parameter extension as in the other two modes before the viewer
                        // opens.
                        AddDataParameter(ref lstReportParameter);

                        Frm._ReportType = (int)FrmReportViewer.ReportType.SoTongHop_S04;
                        Frm._lstSoTHS04 = listBaoCao_S04; //list
                        Frm.prReportParameter = lstReportParameter;
                        // Modal, like the other branches, so the cover page below appears only
                        // after this viewer is closed.
                        Frm.ShowDialog();
                    }

                    // The cover page is optional; without _InToBia the method ends once the
                    // summary viewer closes.
                    if (!ucTieuDeLoc1._InToBia)
                        return;

                    // The cover page uses its own parameter set, with the year, the place name
                    // from Global.DiaDanh and the signer names from ucNguoiKy.
                    string pThoiGian = "";
                    string pDangBoBaoCao = "Đảng bộ: ";
                    string pNgayThangNam = Nam.ToString();
                    string pDiaDanh = Global.DiaDanh;
                    string pNguoiLapBieu = ucNguoiKy.TenNguoiLapBieu;
                    string pTenTruongPhong = ucNguoiKy.TenThuTruongDonVi;

                    // The cover time text follows the same three modes; a reversed month range
                    // cannot reach this point because of the check at the top.
                    if (KieuBaoCao == 0)
                    {
                        if (TuThang == DenThang)
                            pThoiGian += "Tháng " + TuThang.ToString() + "  năm " + Nam.ToString();
                        else if (TuThang < DenThang)
                            pThoiGian += "Từ tháng " + TuThang.ToString() + "  đến tháng " + DenThang.ToString() + "  năm " + Nam.ToString();
                    }
                    else if (KieuBaoCao == 1)
                        pThoiGian += "Quý " + ReportFormat.FormatQuy(Quy) + " năm " + Nam.ToString();
                    else
                        pThoiGian += "Năm " + Nam.ToString();

                    // The place parameter gets ", ngày" appended, so the report shows the place
                    // name followed by that text.
                    string pDiaDanhNgay = pDiaDanh + ", ngày";



                    if (Global.G_DangBo != null)
                        pDangBoBaoCao += Global.G_DangBo.TenDangBo;


                    // A new list, so none of the summary parameters above reach the cover page.
                    lstReportParameter = new List<ReportParameter>();
                    lstReportParameter.Add(new ReportParameter("pThoiGian", pThoiGian));
                    lstReportParameter.Add(new ReportParameter("pNam", pNgayThangNam));
                    lstReportParameter.Add(new ReportParameter("pDangBoBaoCao", pDangBoBaoCao));
                    lstReportParameter.Add(new ReportParameter("pDiaDanh", pDiaDanhNgay));
                    lstReportParameter.Add(new ReportParameter("pNguoiLapBieu", pNguoiLapBieu));
                    lstReportParameter.Add(new ReportParameter("pTenTruongPhong", pTenTruongPhong));

                    AddDataParameter(ref lstReportParameter);

                    // The cover viewer gets the ToBia report type and parameters only, with no row
                    // list.
                    new FrmReportViewer { _ReportType = (int)FrmReportViewer.ReportType.ToBia, prReportParameter = lstReportParameter }.ShowDialog();

                }
                else
                {
                    // Shown when Global.G_DangBo is null; no report is built.
                    MessageBox.Show("Chưa chọn đơn vị báo cáo", "Thông báo");
                }
            }
        }

        #region  SỰ KIỆN KHI LOAD FORM
        /// <summary>
        /// Tree-node handler that shows one of four settings panels and hides the other three,
        /// loading the chosen panel's data each time it is selected.
        /// </summary>
        private void tvChiTieu_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The node Tag chooses the panel, so every selectable node needs a Tag; any Tag other
            // than the four below leaves the panels unchanged.
            switch (e.Node.Tag.ToString())
            {
                // The filter panel is handed GiaTriBaoCao before LoadControls, so its controls
                // match the current report.
                case "LocChiTieu":
                    this.ucTieuDeLoc1.Visible = true;
                    this.ucTieuDeLoc1._GiaTriBaoCao = GiaTriBaoCao;
                    this.ucTieuDeLoc1.LoadControls();

                    this.ucTieuDeBaoCao1.Visible = false;
                    this.ucNguoiKy.Visible = false;
                    this.ucThongTinBoSung.Visible = false;
                    break;
                // The header panel reloads its data through LayThongTin each time it is selected.
                case "TieuDe":
                    this.ucTieuDeLoc1.Visible = false;

                    this.ucTieuDeBaoCao1.Visible = true;
                    this.ucTieuDeBaoCao1.LayThongTin();

                    this.ucNguoiKy.Visible = false;
                    this.ucThongTinBoSung.Visible = false;
                    break;
                // The signer panel needs GiaTriBaoCao before LoadControl; the S04 cover page later
                // reads its signer names.
                case "NguoiKy":
                    this.ucTieuDeLoc1.Visible = false;

                    this.ucNguoiKy.Visible = true;
                    this.ucNguoiKy.GiaTriBaoCao = GiaTriBaoCao;
                    this.ucNguoiKy.LoadControl();

                    this.ucTieuDeBaoCao1.Visible = false;
                    this.ucThongTinBoSung.Visible = false;

                    break;
                // The extra-information panel also receives GiaTriBaoCao before LayThongTinBoSung
                // runs.
                case "ThongTinBoSung":
                    this.ucTieuDeLoc1.Visible = false;
                    this.ucNguoiKy.Visible = false;
                    this.ucThongTinBoSung.Visible = true;
                    this.ucThongTinBoSung.GiaTriBaoCao = GiaTriBaoCao;
                    this.ucThongTinBoSung.LayThongTinBoSung();

                    this.ucTieuDeBaoCao1.Visible = false;

                    break;
            }
        }

        /// <summary>
        /// On load, the header panel is given _FileName and the signer and extra-information panels
        /// read their data, before any tree node has been selected.
        /// </summary>
        private void FrmReport_Load(object sender, EventArgs e)
        {
            ucTieuDeBaoCao1.FileName = _FileName;

            this.ucNguoiKy.LayThongTin();
            this.ucThongTinBoSung.LayThongTin();
        }
        #endregion

        /// <summary>
        /// Runs the loader that matches GiaTriBaoCao: 1 B01, 2 S04, 3 S03, 4 S02, 5 S01, 6 B01TCD,
        /// 7 B02TCD.
        /// </summary>
        private void btnXem_Click(object sender, EventArgs e)
        {
            // A value outside 1 to 7 matches no branch, so the click does nothing.
            if (GiaTriBaoCao == 2)
                LoadDuLieu_S04();
            else if (GiaTriBaoCao == 1)
                LoadDuLieu_B01();
            else if (GiaTriBaoCao == 3)
            {
                LoadDuLieu_S03();
            }
            else if (GiaTriBaoCao == 5)
            {
                LoadDuLieuBaoCao_S01();
            }
            else if (GiaTriBaoCao == 4)
            {
                LoadDuLieuBaoCao_S02();
            }
            else if(GiaTriBaoCao == 6)
            {
                LoadDuLieuBaoCao_B01TCD();
            }
            else if (GiaTriBaoCao == 7)
            {
                LoadDuLieuBaoCao_B02TCD();
            }

        }
    }
}
