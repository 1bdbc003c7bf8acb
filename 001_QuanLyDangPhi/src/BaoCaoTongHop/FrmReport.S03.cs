/*
 * Builds the rows and header values of the S03 tracking report, shows them in FrmReportViewer, and
 * can then show a cover page. The filter values come from ucTieuDeLoc1 and are copied into form
 * fields. A positive DangBoId gives one report for that organisation; otherwise every organisation
 * whose DangBoCapTrenId equals Global.G_DangBo gets its own report, each opened modally in turn.
 * KieuBaoCao picks the period: 0 is a month range, 1 a quarter, any other value a whole year.
 * Payment records come from ThuDangPhiService, opening balances from SoDuService and summary
 * figures from TongHopThuNopService, and rows are collected in the shared DSDataSource list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorrelor.QuanLyDangPhi.Data;
using QuanLyDangPhi.Reports;
using AlleFen.Framework.Entities;
using Microsoft.Reporting.WinForms;

namespace QuanLyDangPhi.BaoCaoTongHop
{
    public partial class FrmReport : Form
    {
        /// <summary>
        /// Runs the whole flow for the current filter: validation, row building for the chosen
        /// organisation or organisations and period, header totals, one viewer dialog per report,
        /// and the cover page when _InToBia is set. It returns early with a message box, showing
        /// nothing, when TuThang is greater than DenThang or when Nam is not positive. As a side
        /// effect it overwrites the form fields DangBoId, TuThang, DenThang, Nam, KieuBaoCao,
        /// MaDangBo, Quy and NamTruoc. Quy and NamTruoc keep changing while the branches run, so
        /// later steps read whatever the last branch left in them.
        /// </summary>
        private void LoadDuLieu_S03()
        {
            // The shared row list is emptied before any check. A run that stops at one of the
            // validation messages therefore leaves no rows from an earlier run behind for a viewer
            // to pick up.
            DSDataSource.Clear();
            // The filter control is read once into form fields, and the rest of the method works
            // on these fields. Nam and Quy are read again from the control in some branches, and
            // _InToBia and _Nam are read again for the cover page.
            DangBoId = ucTieuDeLoc1._DangBoId;
            TuThang = ucTieuDeLoc1._TuThang;
            DenThang = ucTieuDeLoc1._DenThang;

            // The month range is checked before any query runs. Example: TuThang 5 and DenThang 3
            // show the message and return, so neither a report nor the cover page appears. Equal
            // months pass, and the monthly header then shows a single month.
            if (TuThang > DenThang)
            {
                MessageBox.Show("Từ tháng phải nhỏ hơn đến tháng", "Thông báo");
                return;
            }
            // These fields are read only after the month check, so an early return at the check
            // leaves them holding the values of the previous run.
            Nam = ucTieuDeLoc1._Nam;
            KieuBaoCao = ucTieuDeLoc1._KieuBaoCao;
            MaDangBo = ucTieuDeLoc1._MaDangBo;
            // Quy starts as the quarter chosen in the filter. The monthly branches later set it to
            // 1 through intQuyVoucher, and the quarterly and yearly branches set it from the
            // control again.
            Quy = ucTieuDeLoc1._Quy;
            // NamTruoc starts as the year before Nam, and that is the value the SoDuService
            // lookups use for the balance brought forward. The header step of the monthly and
            // quarterly branches later overwrites it depending on Quy, and the yearly branch sets
            // it back to Nam − 1.
            NamTruoc = Nam - 1;
            // Header totals and texts shared by every branch are declared here without values.
            // Each branch assigns every one of them before reading it, because C# definite
            // assignment rejects any read of an unassigned local.
            decimal tongCongSotienPhaiNop;
            decimal tongCongsotienDaNop;
            decimal tongCongSoDuKyTruoc;
            decimal tongCongSoTienConPhaiNop;
            decimal tongCongPhaiNopNamTruoc;
            decimal tongCongDaNopNamTruoc;
            decimal tongCongPhatSinhSoPhaiNop;
            decimal tongCongPhatSinhSoDaNop;
            decimal tongCongLKPhatSinhSoPhaiNopQuy;
            decimal tongCongLKPhatSinhSoDaNopQuy;
            decimal cCsoTienKyTruoc;
            decimal tongSopTienNopQuy;
            string tHang;
            string tenDonVi;
            string dangBoBaoCao;
            string tongCongLuyKeThanhTienSoPhaiNop;
            string tongCongLuyKeThanhTienSoDaNop;
            string tongCongLuyKePhatSinhSoPhaiNop;
            string tongCongLuyKePhatSinhSoDaNop;
            string tongSotienKyTruoc;
            string tongSotienNopKyTruoc;
            string tongCongLKPhatSinhSotienNop;
            string tongCongLKPhatSinhsoDaNop;
            // quyTruoc receives the quarter before Quy in the monthly and quarterly header steps.
            // It starts at 1 in the monthly branches and at 0 in the quarterly ones.
            int quyTruoc;
            
            string thoiGian;
            // One parameter-list variable serves both the report dialogs and the cover page. Each
            // use builds a fresh list, so no parameter carries over from one dialog to the next.
            List<ReportParameter> lstReportParameter;

            // A positive id means a single organisation was picked in the filter. Zero or a
            // negative id falls to the else branch, which reports every organisation under
            // Global.G_DangBo.
            if (DangBoId > 0)
            {
                // The fetched entity supplies DangBoId for the payment and balance queries,
                // MaDangBo for the TongHopThuNop queries, and TenDangBo for the unit-name header.
                DangBo dangBo = DangBoService.GetById(DangBoId);
                // The year is checked after the organisation is fetched but before any row is
                // built. An invalid year therefore ends the method with DSDataSource still empty
                // and shows no cover page.
                if (Nam <= 0)
                {
                    MessageBox.Show("Năm không hợp lệ", "Thông báo");
                    return;
                }
                // intQuyVoucher is the value Quy takes in the monthly branch. It is applied
                // through the KieuBaoCao != 0 test that is repeated before each cumulative query.
                int intQuyVoucher = 1;
                #region Lập theo tháng
                // Monthly report: one row per payment record whose Thang lies in TuThang..DenThang
                // of Nam. When no record matches, a single summary row built from TongHopThuNop
                // figures is produced instead.
                if (KieuBaoCao == 0)
                {
                    // Query conditions are three lists kept in step. The field name, the compared
                    // value and the operator at the same index form one condition, so every
                    // condition must add to all three lists in the same order or the service pairs
                    // the wrong items.
                    IList fieldsWhereClause = new ArrayList();
                    IList fieldsLikeClause = new ArrayList();
                    IList operatorsWhereClause = new ArrayList();
                    fieldsWhereClause.Add("DangBoNopId");
                    fieldsLikeClause.Add(dangBo.DangBoId);
                    operatorsWhereClause.Add("=");

                    // Two conditions on Thang give an inclusive range. Example: TuThang 2 and
                    // DenThang 4 select months 2, 3 and 4 of Nam.
                    fieldsWhereClause.Add("Thang");
                    fieldsLikeClause.Add(TuThang);
                    operatorsWhereClause.Add(">=");

                    fieldsWhereClause.Add("Thang");
                    fieldsLikeClause.Add(DenThang);
                    operatorsWhereClause.Add("<=");

                    fieldsWhereClause.Add("Nam");
                    fieldsLikeClause.Add(Nam);
                    operatorsWhereClause.Add("=");

                    // Records are requested with an Order on Thang. The quarter grouping further
                    // down compares each record's Quy with the next record's Quy, so it relies on
                    // records of one quarter coming next to each other in this order.
                    Order[] orders = new Order[]{
                                new Order("Thang", true),
                            };
                    // dsThuDangPhi holds the organisation's payment records for the month range.
                    // Its Count decides between per-record rows and the single summary row.
                    var dsThuDangPhi = ThuDangPhiService.List(-1, -1, fieldsWhereClause, fieldsLikeClause,
                                                               operatorsWhereClause, orders);

                    // The balance query filters on the field DangBoId rather than DangBoNopId. It
                    // uses NamTruoc, which is still Nam − 1 here, so it looks up the balance
                    // brought in from the previous year.
                    IList whereClausePhatSinh = new ArrayList();
                    IList likeClausePhatSinh = new ArrayList();
                    IList operatorClausePhatSinh = new ArrayList();

                    whereClausePhatSinh.Add("DangBoId");
                    likeClausePhatSinh.Add(dangBo.DangBoId);
                    operatorClausePhatSinh.Add("=");

                    whereClausePhatSinh.Add("Nam");
                    likeClausePhatSinh.Add(NamTruoc);
                    operatorClausePhatSinh.Add("=");

                    // Only element 0 of this result is ever read, through SoDuName, and only when
                    // the list is non-null and non-empty. In every other case the opening balance
                    // used below is 0.
                    var lstSoDuNamTruoc = SoDuService.List(1, 1, whereClausePhatSinh, likeClausePhatSinh,
                                                         operatorClausePhatSinh, null);
                    // These two are reset before the loop, and inside the loop each record
                    // recomputes them from zero before summing.
                    tongCongLKPhatSinhSoPhaiNopQuy = 0;
                    tongCongLKPhatSinhSoDaNopQuy = 0;
                    if (dsThuDangPhi.Count > 0)
                    {
                        // Each record becomes exactly one report row, in query order. The index i
                        // is kept so the row can be compared with the record that follows it.
                        for (int i = 0; i < dsThuDangPhi.Count; i++)
                        {
                            var thuDangPhi = dsThuDangPhi[i];
                            int tempThang = 0;
                            int tempNam = 0;
                            // The cumulative cut-off is the month before the record's own month,
                            // in the same year. Example: Thang 4 gives months up to 3 of Nam. For
                            // Thang 1 both values stay 0, so the cumulative query below asks for
                            // year 0 and month <= 0.
                            if (thuDangPhi.Thang > 1)
                            {
                                tempThang = thuDangPhi.Thang - 1;
                                tempNam = Nam;
                            }
                            // The brought-forward figures restart for every record. Each row's
                            // SoDuKyTruoc is computed on its own from SoDuName plus the earlier
                            // months; it is not chained from the previous row.
                            decimal soDuKyTruoc = 0;
                            decimal sotienThuKyTruoc = 0;
                            if (lstSoDuNamTruoc != null && lstSoDuNamTruoc.Count > 0)
                                soDuKyTruoc = lstSoDuNamTruoc[0].SoDuName;
                            //cong luy ke thang truoc

                            IList whereClauseThang = new ArrayList();
                            // The cumulative query takes the organisation's records with month up
                            // to tempThang in year tempNam, which are the months before the
                            // current record.
                            IList likeClauseThang = new ArrayList();
                            IList operatorClauseThang = new ArrayList();

                            whereClauseThang.Add("DangBoNopId");
                            likeClauseThang.Add(dangBo.DangBoId);
                            operatorClauseThang.Add("=");

                            whereClauseThang.Add("Thang");
                            likeClauseThang.Add(tempThang);
                            operatorClauseThang.Add("<=");

                            whereClauseThang.Add("Nam");
                            likeClauseThang.Add(tempNam);
                            operatorClauseThang.Add("=");



                            // KieuBaoCao is 0 in this branch, so Quy becomes intQuyVoucher, that
                            // is 1. The header step after the loop reads this value.
                            Quy = KieuBaoCao != 0 ? ucTieuDeLoc1._Quy : intQuyVoucher;

                            // The earlier records reuse the same orders array; only their sums are
                            // used, so their order has no effect on the result.
                            var dsThuDangPhiLKThang = ThuDangPhiService.List(-1, -1, whereClauseThang, likeClauseThang,
                                                                              operatorClauseThang, orders);
                            if (dsThuDangPhiLKThang.Count > 0)
                            {
                                // Each earlier record adds its due amount to soDuKyTruoc and its
                                // cash plus transfer payments to sotienThuKyTruoc. The difference
                                // of the two becomes the row's SoDuKyTruoc.
                                foreach (ThuDangPhi thuDangPhiThang in dsThuDangPhiLKThang)
                                {
                                    soDuKyTruoc = soDuKyTruoc + thuDangPhiThang.SoTienPhaiThu;
                                    sotienThuKyTruoc = sotienThuKyTruoc + thuDangPhiThang.SoTienThu +
                                                       thuDangPhiThang.SoTienThuChuyenKhoan;
                                }
                            }

                            // A fresh row object is made for each record. Any field not set below
                            // keeps whatever value the BCS03DP constructor gives it.
                            BCS03DP tempBCS03DP = new BCS03DP();
                            // Cash takes precedence. When both the cash and the transfer amounts
                            // are above zero, only the cash voucher and the cash amount are shown.
                            // When neither is above zero, no voucher and no paid amount are set,
                            // and the row keeps the new object's values.
                            if (thuDangPhi.SoTienThu > 0)
                            {
                                tempBCS03DP.ChungTuTienMat = thuDangPhi.SoChungTu;
                                tempBCS03DP.ChungTuChuyenKhoan = "";
                                tempBCS03DP.SoTienDaNop = thuDangPhi.SoTienThu;
                            }
                            else if (thuDangPhi.SoTienThuChuyenKhoan > 0)
                            {
                                tempBCS03DP.ChungTuChuyenKhoan = thuDangPhi.SoChungTu;
                                tempBCS03DP.ChungTuTienMat = "";
                                tempBCS03DP.SoTienDaNop = thuDangPhi.SoTienThuChuyenKhoan;
                            }

                            tempBCS03DP.NgayNopTien = thuDangPhi.NgayThu;
                            // Monthly rows label the period by month, for example "Tháng 3". The
                            // quarterly and yearly branches label rows with "Quý" and the quarter
                            // instead.
                            tempBCS03DP.StrDangPhiQuy = "Tháng " + thuDangPhi.Thang.ToString();
                            // The payment date is also kept as text with the dd/MM/yyyy pattern
                            // for display, while NgayNopTien holds the DateTime itself.
                            tempBCS03DP.StrNgayNopTien = thuDangPhi.NgayThu.ToString("dd/MM/yyyy");
                            tempBCS03DP.SoTien = thuDangPhi.SoTienPhaiThu;
                            tempBCS03DP.Quy = thuDangPhi.Quy;
                            // The += appends the quarter label to whatever StrCongQuy holds on the
                            // newly created object.
                            tempBCS03DP.StrCongQuy += "Cộng phát sinh quý " + ReportFormat.FormatQuy(thuDangPhi.Quy);
                            // Worked example: SoDuName is 100, and two earlier months were each
                            // due 40 and paid 30 and 50. That gives 180 − 80 = 100 brought
                            // forward. With 40 due and 40 paid this month, SoTienConPhaiNop on the
                            // next line is 40 + 100 − 40 = 100.
                            tempBCS03DP.SoDuKyTruoc = soDuKyTruoc - sotienThuKyTruoc;
                            tempBCS03DP.SoTienConPhaiNop = tempBCS03DP.SoTien + tempBCS03DP.SoDuKyTruoc -
                                                           tempBCS03DP.SoTienDaNop;

                            //Cộng phát sinh theo quý


                            IList whereClauseQuy = new ArrayList();
                            // The quarter subtotal query takes records of the row's own quarter,
                            // still limited to TuThang..DenThang of Nam. Months of that quarter
                            // that fall outside the chosen range do not count toward it.
                            IList likeClauseQuy = new ArrayList();
                            IList operatorClauseQuy = new ArrayList();

                            whereClauseQuy.Add("DangBoNopId");
                            likeClauseQuy.Add(dangBo.DangBoId);
                            operatorClauseQuy.Add("=");

                            whereClauseQuy.Add("Thang");
                            likeClauseQuy.Add(TuThang);
                            operatorClauseQuy.Add(">=");

                            whereClauseQuy.Add("Thang");
                            likeClauseQuy.Add(DenThang);
                            operatorClauseQuy.Add("<=");

                            whereClauseQuy.Add("Quy");
                            likeClauseQuy.Add(thuDangPhi.Quy);
                            operatorClauseQuy.Add("=");

                            whereClauseQuy.Add("Nam");
                            likeClauseQuy.Add(Nam);
                            operatorClauseQuy.Add("=");

                            var dsThuDangPhiQuy = ThuDangPhiService.List(-1, -1, whereClauseQuy, likeClauseQuy,
                                                                              operatorClauseQuy, orders);

                            // Each row of the quarter carries that quarter's own totals once.
                            tongCongLKPhatSinhSoPhaiNopQuy = 0;
                            tongCongLKPhatSinhSoDaNopQuy = 0;
                            // This step adds up the due amounts and the paid amounts (cash plus
                            // transfer) from that query. Every row of one quarter therefore
                            // receives the same subtotal pair.
                            foreach (ThuDangPhi thuDangPhiQuy in dsThuDangPhiQuy)
                            {
                                tongCongLKPhatSinhSoPhaiNopQuy = tongCongLKPhatSinhSoPhaiNopQuy +
                                                                 thuDangPhiQuy.SoTienPhaiThu;
                                tongCongLKPhatSinhSoDaNopQuy = tongCongLKPhatSinhSoDaNopQuy +
                                                               thuDangPhiQuy.SoTienThu +
                                                               thuDangPhiQuy.SoTienThuChuyenKhoan;
                            }

                            // All three paths add the subtotals to the row and append the row. The
                            // last record, or a record whose next record has another Quy, also
                            // zeroes the running totals. Example: records with Quy 1, 1, 2 give
                            // two rows carrying quarter 1's totals and one row carrying quarter
                            // 2's totals.
                            if (i < dsThuDangPhi.Count - 1)
                            {
                                if (thuDangPhi.Quy == dsThuDangPhi[i + 1].Quy)
                                {
                                    // The CongQuy fields are added to, not assigned, so the sum
                                    // starts from whatever the new row object holds.
                                    tempBCS03DP.CongQuyTienPhaiNop = tempBCS03DP.CongQuyTienPhaiNop +
                                                                     tongCongLKPhatSinhSoPhaiNopQuy;
                                    tempBCS03DP.CongQuyTienDaNop = tempBCS03DP.CongQuyTienDaNop +
                                                                   tongCongLKPhatSinhSoDaNopQuy;
                                    DSDataSource.Add(tempBCS03DP);
                                }
                                else
                                {
                                    tempBCS03DP.CongQuyTienPhaiNop = tempBCS03DP.CongQuyTienPhaiNop +
                                                                     tongCongLKPhatSinhSoPhaiNopQuy;
                                    tempBCS03DP.CongQuyTienDaNop = tempBCS03DP.CongQuyTienDaNop +
                                                                   tongCongLKPhatSinhSoDaNopQuy;
                                    DSDataSource.Add(tempBCS03DP);
                                    tongCongLKPhatSinhSoDaNopQuy = 0;
                                    tongCongLKPhatSinhSoPhaiNopQuy = 0;
                                }
                            }
                            else
                            {
                                tempBCS03DP.CongQuyTienPhaiNop = tempBCS03DP.CongQuyTienPhaiNop +
                                                                 tongCongLKPhatSinhSoPhaiNopQuy;
                                tempBCS03DP.CongQuyTienDaNop = tempBCS03DP.CongQuyTienDaNop +
                                                               tongCongLKPhatSinhSoDaNopQuy;
                                DSDataSource.Add(tempBCS03DP);
                                tongCongLKPhatSinhSoDaNopQuy = 0;
                                tongCongLKPhatSinhSoPhaiNopQuy = 0;
                            }
                        }
                    }
                    else
                    {
                        // No records in the range, so a single summary row is built. The cut-off
                        // is the month before TuThang, wrapping to December of the previous year.
                        // Example: TuThang 1 gives month 12 of Nam − 1, and TuThang 7 gives month
                        // 6 of Nam.
                        int tempThang = 0;
                        int tempNam = 0;
                        if (TuThang == 1)
                        {
                            tempThang = 12;
                            tempNam = Nam - 1;
                        }
                        else if (TuThang > 1)
                        {
                            tempThang = TuThang - 1;
                            tempNam = Nam;
                        }
                        decimal soDuKyTruoc = 0;
                        decimal sotienThuKyTruoc = 0;
                        // The opening balance follows the same rule as for per-record rows:
                        // SoDuName of the first previous-year balance record, or 0.
                        if (lstSoDuNamTruoc != null && lstSoDuNamTruoc.Count > 0)
                            soDuKyTruoc = lstSoDuNamTruoc[0].SoDuName;

                        // This cumulative query, up to the cut-off month, has the same shape as
                        // the per-record cumulative query above.
                        IList whereClauseQuyTruoc = new ArrayList();
                        IList likeClauseQuyTruoc = new ArrayList();
                        IList operatorClauseQuyTruoc = new ArrayList();

                        whereClauseQuyTruoc.Add("DangBoNopId");
                        likeClauseQuyTruoc.Add(dangBo.DangBoId);
                        operatorClauseQuyTruoc.Add("=");

                        whereClauseQuyTruoc.Add("Thang");
                        likeClauseQuyTruoc.Add(tempThang);
                        operatorClauseQuyTruoc.Add("<=");

                        whereClauseQuyTruoc.Add("Nam");
                        likeClauseQuyTruoc.Add(tempNam);
                        operatorClauseQuyTruoc.Add("=");



                        // Quy becomes 1 here as well, so the header step sees the same value
                        // whether or not records existed.
                        Quy = KieuBaoCao != 0 ? ucTieuDeLoc1._Quy : intQuyVoucher;

                        orders = new Order[]{
                                    new Order("Thang", true),
                                };
                        var dsQuyTruoc = ThuDangPhiService.List(-1, -1, whereClauseQuyTruoc, likeClauseQuyTruoc,
                                                                          operatorClauseQuyTruoc, orders);
                        // This is the single summary row. It never receives a voucher number, a
                        // date or SoTienDaNop.
                        BCS03DP tempBCS03DP = new BCS03DP();
                        if (dsQuyTruoc.Count > 0)
                        {
                            foreach (ThuDangPhi thuDangPhiThang in dsQuyTruoc)
                            {
                                soDuKyTruoc = soDuKyTruoc + thuDangPhiThang.SoTienPhaiThu;
                                sotienThuKyTruoc = sotienThuKyTruoc + thuDangPhiThang.SoTienThu +
                                                   thuDangPhiThang.SoTienThuChuyenKhoan;
                            }
                        }
                        //lay so tong hop phat sinh
                        IList whereAddDauDoNgoai = new ArrayList();
                        // TongHopThuNop is matched by MaDangBo, not by id, for the month held in
                        // _TuThang and the year Nam.
                        IList likeAddDauDoNgoai = new ArrayList();
                        IList operatorAddDauDoNgoai = new ArrayList();

                        whereAddDauDoNgoai.Add("MaDangBo");
                        likeAddDauDoNgoai.Add(dangBo.MaDangBo);
                        operatorAddDauDoNgoai.Add("=");

                        whereAddDauDoNgoai.Add("Thang");
                        likeAddDauDoNgoai.Add(_TuThang);
                        operatorAddDauDoNgoai.Add("=");

                        whereAddDauDoNgoai.Add("Nam");
                        likeAddDauDoNgoai.Add(Nam);
                        operatorAddDauDoNgoai.Add("=");
                        // This default object is used when the query finds nothing, so the sums
                        // below then read whatever its constructor gives.
                        TongHopThuNop currTongHopThuNop = new TongHopThuNop();

                        var lstTongHopThuNop = TongHopThuNopService.List(-1, -1, whereAddDauDoNgoai, likeAddDauDoNgoai,
                                                                          operatorAddDauDoNgoai, null);
                        if (lstTongHopThuNop.Count > 0)
                            currTongHopThuNop = lstTongHopThuNop[0];

                        // The collected amount adds the three DaThu fields (Xp, Dn, K). The
                        // retained amount adds all nine TrichGiu fields of the same three groups.
                        var soTienDaThu = currTongHopThuNop.XpSoTienDaThu + currTongHopThuNop.DnSoTienDaThu +
                                          currTongHopThuNop.KsoTienDaThu;
                        var soTienTrichGiu = currTongHopThuNop.XpSoTienTrichGiu +
                                             currTongHopThuNop.XPTrichGiuChiBoBoPhan +
                                             currTongHopThuNop.XPTrichGiuChiBoDangBoCoSo +
                                             currTongHopThuNop.DnSoTienTrichGiu + currTongHopThuNop.DNTrichGiuChiBoBoPhan +
                                             currTongHopThuNop.DNTrichGiuChiBoDangBoCoSo + currTongHopThuNop.KsoTienTrichGiu +
                                             currTongHopThuNop.KTrichGiuChiBoBoPhan +
                                             currTongHopThuNop.KTrichGiuChiBoDangBoCoSo;

                        // Example: collected 1,000 + 500 + 200 = 1,700 and retained 300 give 1,400
                        // as the summary row's SoTien.
                        decimal congTien = soTienDaThu - soTienTrichGiu;


                        tempBCS03DP.SoTien = congTien;
                        tempBCS03DP.StrNgayNopTien = "";
                        tempBCS03DP.Quy = Quy;
                        // SoDuKyTruoc follows the same rule as the per-record rows.
                        // SoTienConPhaiNop then subtracts the row's SoTienDaNop, which this branch
                        // never sets.
                        tempBCS03DP.SoDuKyTruoc = soDuKyTruoc - sotienThuKyTruoc;
                        tempBCS03DP.SoTienConPhaiNop = tempBCS03DP.SoTien + tempBCS03DP.SoDuKyTruoc - tempBCS03DP.SoTienDaNop;

                        DSDataSource.Add(tempBCS03DP);
                    }
                    #endregion


                    // Header step. KieuBaoCao is 0 inside this branch, so the switch below always
                    // takes case 0.
                    var nKieuBaoCao = KieuBaoCao;
                    tHang = "";
                    tenDonVi = "Tên đơn vị: ";
                    dangBoBaoCao = "Đảng bộ: ";
                    tongCongLuyKeThanhTienSoPhaiNop = "";
                    tongCongLuyKeThanhTienSoDaNop = "";
                    tongCongLuyKePhatSinhSoPhaiNop = "";
                    tongCongLuyKePhatSinhSoDaNop = "";
                    // The numeric totals are zeroed because the loops below add to them with +=.
                    tongCongSotienPhaiNop = 0;
                    tongCongPhatSinhSoPhaiNop = 0;
                    tongCongPhatSinhSoDaNop = 0;
                    tongCongsotienDaNop = 0;
                    tongCongPhaiNopNamTruoc = 0;
                    tongCongDaNopNamTruoc = 0;
                    switch (nKieuBaoCao)
                    {
                        case 0:
                            // Equal months give "Tháng N". Otherwise the text is "Từ tháng A  đến
                            // tháng B", with the double spaces exactly as written.
                            if (TuThang == DenThang)
                            {
                                tHang = "Tháng " + TuThang;
                            }
                            else
                            {
                                tHang = "Từ tháng " + TuThang + "  đến tháng " + DenThang;
                            }
                            break;
                        case 1:
                            tHang = "Quý " + ReportFormat.FormatQuy(Quy);
                            Quy = Quy;
                            break;

                    }

                    // Example: TuThang 3 and DenThang 5 give "Từ tháng 3  đến tháng 5  năm "
                    // followed by Nam.
                    thoiGian = tHang + "  năm " + Nam.ToString();
                    tenDonVi = tenDonVi + dangBo.TenDangBo;

                    // The reporting organisation's name is appended only when Global.G_DangBo is
                    // set; otherwise the "Đảng bộ: " prefix stands alone.
                    if (Global.G_DangBo != null)
                        dangBoBaoCao += Global.G_DangBo.TenDangBo;

                    // This query takes records of quarter Quy in Nam. Quy is 1 at this point in
                    // the monthly branch, so it covers quarter 1 of Nam whatever month range was
                    // chosen.
                    IList whereClauseSoDuNamTruoc = new ArrayList();
                    IList likeClauseSoDuNamTruoc = new ArrayList();
                    IList operatorClauseSoDuNamTruoc = new ArrayList();

                    whereClauseSoDuNamTruoc.Add("DangBoNopId");
                    likeClauseSoDuNamTruoc.Add(dangBo.DangBoId);
                    operatorClauseSoDuNamTruoc.Add("=");

                    whereClauseSoDuNamTruoc.Add("Quy");
                    likeClauseSoDuNamTruoc.Add(Quy);
                    operatorClauseSoDuNamTruoc.Add("=");

                    whereClauseSoDuNamTruoc.Add("Nam");
                    likeClauseSoDuNamTruoc.Add(Nam);
                    operatorClauseSoDuNamTruoc.Add("=");

                    // quyTruoc and NamTruoc are set to the quarter before Quy. With Quy 1 here,
                    // quyTruoc becomes 4 and NamTruoc becomes Nam − 1. A Quy below 1 would leave
                    // NamTruoc unchanged.
                    quyTruoc = 1;
                    if (Quy > 1)
                    {
                        quyTruoc = Quy - 1;
                        NamTruoc = Nam;
                    }
                    else if (Quy == 1)
                    {
                        quyTruoc = 4;
                        NamTruoc = Nam - 1;
                    }

                    // dsThuDangPhi2 feeds the "phát sinh" sums, which are the due and paid amounts
                    // of the current quarter.
                    var dsThuDangPhi2 = ThuDangPhiService.List(-1, -1, whereClauseSoDuNamTruoc, likeClauseSoDuNamTruoc,
                                                               operatorClauseSoDuNamTruoc, null);

                    // The earlier-quarter query takes records with Quy below the current Quy in
                    // year NamTruoc. With Quy 1 that means quarters below 1 of Nam − 1.
                    IList whereClauseSoDuQuyTruoc = new ArrayList();
                    IList likeClauseSoDuQuyTruoc = new ArrayList();
                    IList operatorClauseSoDuQuyTruoc = new ArrayList();

                    whereClauseSoDuQuyTruoc.Add("DangBoNopId");
                    likeClauseSoDuQuyTruoc.Add(dangBo.DangBoId);
                    operatorClauseSoDuQuyTruoc.Add("=");

                    whereClauseSoDuQuyTruoc.Add("Quy");
                    likeClauseSoDuQuyTruoc.Add(Quy);
                    operatorClauseSoDuQuyTruoc.Add("<");

                    whereClauseSoDuQuyTruoc.Add("Nam");
                    likeClauseSoDuQuyTruoc.Add(NamTruoc);
                    operatorClauseSoDuQuyTruoc.Add("=");

                    var dsThuDangPhiCuNhat = ThuDangPhiService.List(-1, -1, whereClauseSoDuQuyTruoc, likeClauseSoDuQuyTruoc,
                                                               operatorClauseSoDuQuyTruoc, null);

                    // These sums feed cCsoTienKyTruoc, which is the due total minus the paid total
                    // over the earlier records.
                    if (dsThuDangPhiCuNhat.Count > 0)
                    {
                        foreach (ThuDangPhi thuDangPhi in dsThuDangPhiCuNhat)
                        {
                            tongCongPhaiNopNamTruoc += thuDangPhi.SoTienPhaiThu;
                            tongCongDaNopNamTruoc += thuDangPhi.SoTienThu + thuDangPhi.SoTienThuChuyenKhoan;
                        }
                    }

                    // Paid amounts count cash plus transfer, the same way as in the row loop.
                    if (dsThuDangPhi2.Count > 0)
                    {
                        foreach (ThuDangPhi thuDangPhi in dsThuDangPhi2)
                        {
                            tongCongPhatSinhSoDaNop += thuDangPhi.SoTienThu + thuDangPhi.SoTienThuChuyenKhoan;
                            tongCongPhatSinhSoPhaiNop += thuDangPhi.SoTienPhaiThu;
                        }
                    }

                    // These sums run over the rows built above, so they include the summary row
                    // when that branch ran.
                    tongCongSoDuKyTruoc = 0;
                    tongCongSoTienConPhaiNop = 0;
                    foreach (BCS03DP BCS03 in DSDataSource)
                    {
                        tongCongSoDuKyTruoc += BCS03.SoDuKyTruoc;
                        tongCongSoTienConPhaiNop += BCS03.SoTienConPhaiNop;
                        tongCongSotienPhaiNop += BCS03.SoTien;
                        tongCongsotienDaNop += BCS03.SoTienDaNop;
                    }

                    // Example: earlier due 300 and paid 250 give 50. With 120 due and 100 paid in
                    // dsThuDangPhi2, tongSopTienNopQuy is 50 + 120 − 100 = 70.
                    cCsoTienKyTruoc = tongCongPhaiNopNamTruoc - tongCongDaNopNamTruoc;
                    tongSopTienNopQuy = cCsoTienKyTruoc + tongCongPhatSinhSoPhaiNop - tongCongPhatSinhSoDaNop;

                    // Eight values are formatted with ReportFormat.Format_Decimal. Only the row
                    // sums of SoTien and SoTienDaNop, formatted in the last two lines, go to the
                    // report as parameters.
                    tongCongLuyKeThanhTienSoPhaiNop = ReportFormat.Format_Decimal(cCsoTienKyTruoc);
                    tongCongLuyKeThanhTienSoDaNop = ReportFormat.Format_Decimal(tongCongPhatSinhSoPhaiNop);
                    tongCongLuyKePhatSinhSoDaNop = ReportFormat.Format_Decimal(tongSopTienNopQuy);
                    tongCongLuyKePhatSinhSoPhaiNop = ReportFormat.Format_Decimal(tongCongPhatSinhSoDaNop);
                    tongSotienKyTruoc = ReportFormat.Format_Decimal(tongCongSoDuKyTruoc);
                    tongSotienNopKyTruoc = ReportFormat.Format_Decimal(tongCongSoTienConPhaiNop);
                    tongCongLKPhatSinhSotienNop = ReportFormat.Format_Decimal(tongCongSotienPhaiNop);
                    tongCongLKPhatSinhsoDaNop = ReportFormat.Format_Decimal(tongCongsotienDaNop);
                    // Five header parameters: the period text, the unit name, the reporting
                    // organisation, and the two formatted row sums.
                    lstReportParameter = new List<ReportParameter>
                                             {
                                                 new ReportParameter("pThoiGian", thoiGian),
                                                 new ReportParameter("pDangBo", tenDonVi),
                                                 new ReportParameter("pDangBoBaoCao", dangBoBaoCao),
                                                 new ReportParameter("pTongCongSoTienPhaiNop", tongCongLKPhatSinhSotienNop),
                                                 new ReportParameter("pTongCongSoTienDaNop", tongCongLKPhatSinhsoDaNop),
                                             };
                    // The list is passed by ref, so AddDataParameter may add to it or replace it
                    // before the viewer receives it.
                    AddDataParameter(ref lstReportParameter);
                    // The viewer receives the report type, the row list and the parameters before
                    // ShowDialog. ShowDialog blocks until the user closes the dialog, and then the
                    // method continues to the cover-page step.
                    FrmReportViewer viewer = new FrmReportViewer();
                    viewer._ReportType = (int)FrmReportViewer.ReportType.SoTheoDoi_S03;
                    viewer._lstBaoCaoS03 = DSDataSource;
                    viewer.prReportParameter = lstReportParameter;
                    viewer.ShowDialog();
                }
                #region Lập theo quý
                else if (KieuBaoCao == 1)
                {
                    // Quy is read again from the control, so this branch always works on the
                    // quarter shown in the filter.
                    Quy = ucTieuDeLoc1._Quy;
                    // This query takes the organisation's records of the selected quarter and
                    // year, with an Order on Thang.
                    var whereClauseDsS03 = new ArrayList();
                    var likeClauseDsS03 = new ArrayList();
                    var operatorClauseDsS03 = new ArrayList();
                    whereClauseDsS03.Add("DangBoNopId");
                    likeClauseDsS03.Add(dangBo.DangBoId);
                    operatorClauseDsS03.Add("=");
                    whereClauseDsS03.Add("Quy");
                    likeClauseDsS03.Add(Quy);
                    operatorClauseDsS03.Add("=");
                    whereClauseDsS03.Add("Nam");
                    likeClauseDsS03.Add(Nam);
                    operatorClauseDsS03.Add("=");

                    Order[] orders = new Order[]{
                                   new Order("Thang", true),
                 };
                    var dsThuDangPhi = ThuDangPhiService.List(-1, -1, whereClauseDsS03, likeClauseDsS03,
                                                               operatorClauseDsS03, orders);

                    //Lay so du chuyen qua quy nay
                    var whereClauseSoDuQuyTruoc = new ArrayList();
                    var likeClauseSoDuQuyTruoc = new ArrayList();
                    var operatorClauseSoDuQuyTruoc = new ArrayList();

                    // NamTruoc is still Nam − 1 here, as set at the start, so the balance comes
                    // from the previous year's SoDu record.
                    whereClauseSoDuQuyTruoc.Add("DangBoId");
                    likeClauseSoDuQuyTruoc.Add(dangBo.DangBoId);
                    operatorClauseSoDuQuyTruoc.Add("=");

                    whereClauseSoDuQuyTruoc.Add("Nam");
                    likeClauseSoDuQuyTruoc.Add(NamTruoc);
                    operatorClauseSoDuQuyTruoc.Add("=");

                    var lstSoDuNamTruoc = SoDuService.List(1, 1, whereClauseSoDuQuyTruoc, likeClauseSoDuQuyTruoc,
                                                         operatorClauseSoDuQuyTruoc, null);
                    // These quarter totals live outside the row loop; each row refills them from
                    // its own quarter.
                    decimal soDuKyTruoc = 0;
                    decimal sotienPhaiThuKyTruoc = 0;
                    decimal sotienDaNopKyTruoc = 0;
                    if (dsThuDangPhi.Count > 0)
                    {
                        // Each record gives one row, and i is kept so the row can be compared with
                        // the next record.
                        for (var i = 0; i < dsThuDangPhi.Count; i++)
                        {
                            var thuDangPhi = dsThuDangPhi[i];
                            var tempThang = 0;
                            var tempNam = 0;
                            // Here January wraps to December of the previous year. Example: Thang
                            // 1 gives month 12 of Nam − 1, and Thang 5 gives month 4 of Nam.
                            if (thuDangPhi.Thang == 1)
                            {
                                tempThang = 12;
                                tempNam = Nam - 1;
                            }
                            else if (thuDangPhi.Thang > 1)
                            {
                                tempThang = thuDangPhi.Thang - 1;
                                tempNam = Nam;
                            }

                            // The brought-forward balance is reset for each row, so every row's
                            // balance is computed independently from SoDuName plus the earlier
                            // months.
                            soDuKyTruoc = 0;
                            decimal sotienThuKyTruoc = 0;
                            if (lstSoDuNamTruoc != null && lstSoDuNamTruoc.Count > 0)
                                soDuKyTruoc = lstSoDuNamTruoc[0].SoDuName;

                            var whereClauseSoDuKyTruoc = new ArrayList();
                            var likeClauseSoDuKyTruoc = new ArrayList();
                            var operatorClauseSoDuKyTruoc = new ArrayList();

                            whereClauseSoDuKyTruoc.Add("DangBoNopId");
                            likeClauseSoDuKyTruoc.Add(dangBo.DangBoId);
                            operatorClauseSoDuKyTruoc.Add("=");

                            whereClauseSoDuKyTruoc.Add("Thang");
                            likeClauseSoDuKyTruoc.Add(tempThang);
                            operatorClauseSoDuKyTruoc.Add("<=");

                            whereClauseSoDuKyTruoc.Add("Nam");
                            likeClauseSoDuKyTruoc.Add(tempNam);
                            operatorClauseSoDuKyTruoc.Add("=");

                            // KieuBaoCao is 1 here, so Quy is set from the control again before
                            // the subtotal query reads it.
                            Quy = KieuBaoCao != 0 ? ucTieuDeLoc1._Quy : intQuyVoucher;


                            var dsThuDangPhiLKThang = ThuDangPhiService.List(-1, -1, whereClauseSoDuKyTruoc,
                                                                              likeClauseSoDuKyTruoc,
                                                                              operatorClauseSoDuKyTruoc, orders);
                            // A fresh row object; fields not set below keep the constructor's
                            // values.
                            var tempBCS03DP = new BCS03DP();
                            if (dsThuDangPhiLKThang.Count > 0)
                            {
                                foreach (ThuDangPhi thuDangPhiThang in dsThuDangPhiLKThang)
                                {
                                    soDuKyTruoc = soDuKyTruoc + thuDangPhiThang.SoTienPhaiThu;
                                    sotienThuKyTruoc = sotienThuKyTruoc + thuDangPhiThang.SoTienThu +
                                                       thuDangPhiThang.SoTienThuChuyenKhoan;
                                }
                            }
                            // Cash again takes precedence over transfer when choosing the voucher
                            // column and the paid amount.
                            if (thuDangPhi.SoTienThu > 0)
                            {
                                tempBCS03DP.ChungTuTienMat = thuDangPhi.SoChungTu;
                                tempBCS03DP.ChungTuChuyenKhoan = "";
                                tempBCS03DP.SoTienDaNop = thuDangPhi.SoTienThu;
                            }
                            else if (thuDangPhi.SoTienThuChuyenKhoan > 0)
                            {
                                tempBCS03DP.ChungTuChuyenKhoan = thuDangPhi.SoChungTu;
                                tempBCS03DP.ChungTuTienMat = "";
                                tempBCS03DP.SoTienDaNop = thuDangPhi.SoTienThuChuyenKhoan;
                            }

                            tempBCS03DP.NgayNopTien = thuDangPhi.NgayThu;
                            // Rows are labelled by quarter, "Quý " plus FormatQuy of the record's
                            // Quy.
                            tempBCS03DP.StrDangPhiQuy = "Quý " + ReportFormat.FormatQuy(thuDangPhi.Quy);
                            tempBCS03DP.StrNgayNopTien = thuDangPhi.NgayThu.ToString("dd/MM/yyyy");
                            tempBCS03DP.SoTien = thuDangPhi.SoTienPhaiThu;
                            tempBCS03DP.Quy = thuDangPhi.Quy;
                            tempBCS03DP.StrCongQuy += "Cộng phát sinh quý " + ReportFormat.FormatQuy(thuDangPhi.Quy);
                            // The same brought-forward rule as the monthly rows: accumulated due
                            // minus accumulated paid, starting from SoDuName.
                            tempBCS03DP.SoDuKyTruoc = soDuKyTruoc - sotienThuKyTruoc;
                            tempBCS03DP.SoTienConPhaiNop = tempBCS03DP.SoTien + tempBCS03DP.SoDuKyTruoc - tempBCS03DP.SoTienDaNop;

                            // The same variables are reused for the quarter subtotal, filtered on
                            // the selected Quy and Nam. Every record in this branch was selected
                            // with that quarter, so each row gets the same subtotal.
                            whereClauseSoDuKyTruoc = new ArrayList();
                            likeClauseSoDuKyTruoc = new ArrayList();
                            operatorClauseSoDuKyTruoc = new ArrayList();

                            whereClauseSoDuKyTruoc.Add("DangBoNopId");
                            likeClauseSoDuKyTruoc.Add(dangBo.DangBoId);
                            operatorClauseSoDuKyTruoc.Add("=");

                            whereClauseSoDuKyTruoc.Add("Quy");
                            likeClauseSoDuKyTruoc.Add(Quy);
                            operatorClauseSoDuKyTruoc.Add("=");

                            whereClauseSoDuKyTruoc.Add("Nam");
                            likeClauseSoDuKyTruoc.Add(Nam);
                            operatorClauseSoDuKyTruoc.Add("=");

                            orders = new Order[]{
                                   new Order("Thang", true),
                 };
                            var dsThuDangPhiQuy = ThuDangPhiService.List(-1, -1, whereClauseSoDuKyTruoc,
                                                                              likeClauseSoDuKyTruoc,
                                                                              operatorClauseSoDuKyTruoc, orders);

                            // The subtotals are zeroed and summed again for each row, so each row
                            // carries the full quarter total once.
                            sotienPhaiThuKyTruoc = 0;
                            sotienDaNopKyTruoc = 0;
                            foreach (ThuDangPhi thuDangPhiQuy in dsThuDangPhiQuy)
                            {
                                sotienPhaiThuKyTruoc = sotienPhaiThuKyTruoc + thuDangPhiQuy.SoTienPhaiThu;
                                sotienDaNopKyTruoc = sotienDaNopKyTruoc + thuDangPhiQuy.SoTienThu +
                                                     thuDangPhiQuy.SoTienThuChuyenKhoan;
                            }

                            // All records share the selected Quy, so each next record's quarter
                            // matches, and only the last record takes the path that zeroes the
                            // running totals.
                            if (i < dsThuDangPhi.Count - 1)
                            {
                                if (thuDangPhi.Quy == dsThuDangPhi[i + 1].Quy)
                                {
                                    tempBCS03DP.CongQuyTienPhaiNop = tempBCS03DP.CongQuyTienPhaiNop + sotienPhaiThuKyTruoc;
                                    tempBCS03DP.CongQuyTienDaNop = tempBCS03DP.CongQuyTienDaNop + sotienDaNopKyTruoc;
                                    DSDataSource.Add(tempBCS03DP);
                                }
                                else
                                {
                                    tempBCS03DP.CongQuyTienPhaiNop = tempBCS03DP.CongQuyTienPhaiNop + sotienPhaiThuKyTruoc;
                                    tempBCS03DP.CongQuyTienDaNop = tempBCS03DP.CongQuyTienDaNop + sotienDaNopKyTruoc;
                                    DSDataSource.Add(tempBCS03DP);
                                    sotienDaNopKyTruoc = 0;
                                    sotienPhaiThuKyTruoc = 0;
                                }
                            }
                            else
                            {
                                tempBCS03DP.CongQuyTienPhaiNop = tempBCS03DP.CongQuyTienPhaiNop + sotienPhaiThuKyTruoc;
                                tempBCS03DP.CongQuyTienDaNop = tempBCS03DP.CongQuyTienDaNop + sotienDaNopKyTruoc;
                                DSDataSource.Add(tempBCS03DP);
                                sotienDaNopKyTruoc = 0;
                                sotienPhaiThuKyTruoc = 0;
                            }
                        }
                    }
                    else
                    {
                        // No records, so the cut-off is the last month of the previous quarter,
                        // Quy * 3 − 3. Example: Quy 3 gives month 6 of Nam and Quy 2 gives month
                        // 3; Quy 1 wraps to month 12 of Nam − 1.
                        var tempThang = 0;
                        var tempNam = 0;
                        if (Quy == 1)
                        {
                            tempThang = 12;
                            tempNam = Nam - 1;
                        }
                        else if (Quy > 1)
                        {
                            tempThang = Quy * 3 - 3;
                            tempNam = Nam;
                        }
                        // The balance starts from SoDuName, or 0 when no previous-year balance
                        // record exists.
                        soDuKyTruoc = 0;

                        decimal sotienThuKyTruoc = 0;

                        if (lstSoDuNamTruoc != null && lstSoDuNamTruoc.Count > 0)
                            soDuKyTruoc = lstSoDuNamTruoc[0].SoDuName;

                        var whereClauseSoDuKyTruoc = new ArrayList();
                        var likeClauseSoDuKyTruoc = new ArrayList();
                        var operatorClauseSoDuKyTruoc = new ArrayList();

                        whereClauseSoDuKyTruoc.Add("DangBoNopId");
                        likeClauseSoDuKyTruoc.Add(dangBo.DangBoId);
                        operatorClauseSoDuKyTruoc.Add("=");

                        whereClauseSoDuKyTruoc.Add("Thang");
                        likeClauseSoDuKyTruoc.Add(tempThang);
                        operatorClauseSoDuKyTruoc.Add("<=");

                        whereClauseSoDuKyTruoc.Add("Nam");
                        likeClauseSoDuKyTruoc.Add(tempNam);
                        operatorClauseSoDuKyTruoc.Add("=");

                        orders = new Order[]{
                                   new Order("Thang", true),
                 };
                        var dsThuDangPhiLKThang = ThuDangPhiService.List(-1, -1, whereClauseSoDuKyTruoc,
                                                                          likeClauseSoDuKyTruoc,
                                                                          operatorClauseSoDuKyTruoc, orders);
                        var tempBCS03DP = new BCS03DP();
                        if (dsThuDangPhiLKThang.Count > 0)
                        {
                            foreach (ThuDangPhi thuDangPhiThang in dsThuDangPhiLKThang)
                            {
                                soDuKyTruoc = soDuKyTruoc + thuDangPhiThang.SoTienPhaiThu;
                                sotienThuKyTruoc = sotienThuKyTruoc + thuDangPhiThang.SoTienThu +
                                                   thuDangPhiThang.SoTienThuChuyenKhoan;
                            }
                        }
                        // TongHopThuNop is filtered by MaDangBo, the selected quarter and Nam.
                        var whereClauseThuTrichGiu = new ArrayList();
                        var likeClauseThuTrichGiu = new ArrayList();
                        var operatorClauseThuTrichGiu = new ArrayList();

                        whereClauseThuTrichGiu.Add("MaDangBo");
                        likeClauseThuTrichGiu.Add(dangBo.MaDangBo);
                        operatorClauseThuTrichGiu.Add("=");

                        whereClauseThuTrichGiu.Add("Quy");
                        likeClauseThuTrichGiu.Add(Quy);
                        operatorClauseThuTrichGiu.Add("=");

                        whereClauseThuTrichGiu.Add("Nam");
                        likeClauseThuTrichGiu.Add(Nam);
                        operatorClauseThuTrichGiu.Add("=");

                        decimal soTienDaThu = 0;
                        decimal soTienTrichGiu = 0;
                        // Each record overwrites the two amounts instead of adding to them, so
                        // with several records the last one returned decides. With none, both stay
                        // 0 and the row's SoTien is 0.
                        foreach (TongHopThuNop tongHopThuNop in TongHopThuNopService.List(-1, -1, whereClauseThuTrichGiu,
                                                                          likeClauseThuTrichGiu, operatorClauseThuTrichGiu, null))
                        {
                            soTienDaThu = tongHopThuNop.XpSoTienDaThu + tongHopThuNop.DnSoTienDaThu +
                                          tongHopThuNop.KsoTienDaThu;
                            soTienTrichGiu = tongHopThuNop.XpSoTienTrichGiu + tongHopThuNop.XPTrichGiuChiBoBoPhan +
                                             tongHopThuNop.XPTrichGiuChiBoDangBoCoSo + tongHopThuNop.DnSoTienTrichGiu +
                                             tongHopThuNop.DNTrichGiuChiBoBoPhan +
                                             tongHopThuNop.DNTrichGiuChiBoDangBoCoSo +
                                             tongHopThuNop.KsoTienTrichGiu + tongHopThuNop.KTrichGiuChiBoBoPhan +
                                             tongHopThuNop.KTrichGiuChiBoDangBoCoSo;
                        }

                        // The summary row's amount due is collected minus retained, as in the
                        // monthly summary row.
                        decimal congCSoTien = soTienDaThu - soTienTrichGiu;


                        tempBCS03DP.SoTien = congCSoTien;
                        tempBCS03DP.StrNgayNopTien = "";
                        // Quy here is the selected quarter.
                        tempBCS03DP.Quy = Quy;
                        tempBCS03DP.SoDuKyTruoc = soDuKyTruoc - sotienThuKyTruoc;
                        tempBCS03DP.SoTienConPhaiNop = tempBCS03DP.SoTien + tempBCS03DP.SoDuKyTruoc - tempBCS03DP.SoTienDaNop;

                        DSDataSource.Add(tempBCS03DP);
                    }



                    // Header step for the quarterly report; the texts and totals are reset before
                    // use.
                    tenDonVi = "Tên đơn vị: ";
                    dangBoBaoCao = "Đảng bộ: ";
                    tongCongLuyKeThanhTienSoPhaiNop = "";
                    tongCongLuyKeThanhTienSoDaNop = "";
                    tongCongLuyKePhatSinhSoPhaiNop = "";
                    tongCongLuyKePhatSinhSoDaNop = "";
                    tongCongSotienPhaiNop = 0;
                    tongCongPhatSinhSoPhaiNop = 0;
                    tongCongPhatSinhSoDaNop = 0;
                    tongCongsotienDaNop = 0;
                    tongCongPhaiNopNamTruoc = 0;
                    tongCongDaNopNamTruoc = 0;


                    // The period text is "Quý " plus the formatted quarter, followed by "  năm "
                    // and Nam on the next line.
                    tHang = "Quý " + ReportFormat.FormatQuy(Quy);
                    Quy = Quy;
                    thoiGian = tHang + "  năm " + Nam.ToString();

                    tenDonVi = tenDonVi + dangBo.TenDangBo;

                    if (Global.G_DangBo != null)
                        dangBoBaoCao += Global.G_DangBo.TenDangBo;

                    // dsThuDangPhi2 holds all records of the selected quarter in Nam and feeds the
                    // current-quarter sums.
                    var qClauseSoDuNamTruoc = new ArrayList();
                    var qLikeClauseSoDuNamTruoc = new ArrayList();
                    var qOperatorClauseSoDuNamTruoc = new ArrayList();

                    qClauseSoDuNamTruoc.Add("DangBoNopId");
                    qLikeClauseSoDuNamTruoc.Add(dangBo.DangBoId);
                    qOperatorClauseSoDuNamTruoc.Add("=");

                    qClauseSoDuNamTruoc.Add("Quy");
                    qLikeClauseSoDuNamTruoc.Add(Quy);
                    qOperatorClauseSoDuNamTruoc.Add("=");

                    qClauseSoDuNamTruoc.Add("Nam");
                    qLikeClauseSoDuNamTruoc.Add(Nam);
                    qOperatorClauseSoDuNamTruoc.Add("=");

                    // Example: Quy 3 keeps NamTruoc at Nam, so the next query takes quarters 1 and
                    // 2 of the same year. Quy 1 moves NamTruoc to Nam − 1, and the query then
                    // takes quarters below 1 of that year.
                    quyTruoc = 0;
                    if (Quy > 1)
                    {
                        quyTruoc = Quy - 1;
                        NamTruoc = Nam;
                    }
                    else if (Quy == 1)
                    {
                        quyTruoc = 4;
                        NamTruoc = Nam - 1;
                    }

                    var dsThuDangPhi2 = ThuDangPhiService.List(-1, -1, qClauseSoDuNamTruoc, qLikeClauseSoDuNamTruoc,
                                                               qOperatorClauseSoDuNamTruoc, null);

                    var qWhereClauseSoDuQuyTruoc = new ArrayList();
                    var qLikeClauseSoDuQuyTruoc = new ArrayList();
                    var qOperatorClauseSoDuQuyTruoc = new ArrayList();

                    qWhereClauseSoDuQuyTruoc.Add("DangBoNopId");
                    qLikeClauseSoDuQuyTruoc.Add(dangBo.DangBoId);
                    qOperatorClauseSoDuQuyTruoc.Add("=");

                    qWhereClauseSoDuQuyTruoc.Add("Quy");
                    qLikeClauseSoDuQuyTruoc.Add(Quy);
                    qOperatorClauseSoDuQuyTruoc.Add("<");

                    qWhereClauseSoDuQuyTruoc.Add("Nam");
                    qLikeClauseSoDuQuyTruoc.Add(NamTruoc);
                    qOperatorClauseSoDuQuyTruoc.Add("=");

                    // The earlier-quarter records give the due and paid totals used for
                    // cCsoTienKyTruoc.
                    var dsThuDangPhiCuNhat = ThuDangPhiService.List(-1, -1, qWhereClauseSoDuQuyTruoc, qLikeClauseSoDuQuyTruoc,
                                                               qOperatorClauseSoDuQuyTruoc, null);

                    if (dsThuDangPhiCuNhat.Count > 0)
                    {
                        foreach (ThuDangPhi thuDangPhi in dsThuDangPhiCuNhat)
                        {
                            tongCongPhaiNopNamTruoc += thuDangPhi.SoTienPhaiThu;
                            tongCongDaNopNamTruoc += thuDangPhi.SoTienThu + thuDangPhi.SoTienThuChuyenKhoan;
                        }
                    }


                    // The current-quarter sums count cash plus transfer as paid.
                    if (dsThuDangPhi2.Count > 0)
                    {
                        foreach (ThuDangPhi thuDangPhi2 in dsThuDangPhi2)
                        {
                            tongCongPhatSinhSoDaNop += thuDangPhi2.SoTienThu + thuDangPhi2.SoTienThuChuyenKhoan;
                            tongCongPhatSinhSoPhaiNop += thuDangPhi2.SoTienPhaiThu;
                        }
                    }

                    // These are the row sums over DSDataSource. The two formatted from them become
                    // the report's total parameters.
                    tongCongSoDuKyTruoc = 0;
                    tongCongSoTienConPhaiNop = 0;
                    foreach (BCS03DP BCS03 in DSDataSource)
                    {
                        tongCongSoDuKyTruoc += BCS03.SoDuKyTruoc;
                        tongCongSoTienConPhaiNop += BCS03.SoTienConPhaiNop;
                        tongCongSotienPhaiNop += BCS03.SoTien;
                        tongCongsotienDaNop += BCS03.SoTienDaNop;
                    }

                    // This uses the same formula as the monthly branch: earlier balance plus
                    // current due minus current paid.
                    cCsoTienKyTruoc = tongCongPhaiNopNamTruoc - tongCongDaNopNamTruoc;
                    tongSopTienNopQuy = cCsoTienKyTruoc + tongCongPhatSinhSoPhaiNop - tongCongPhatSinhSoDaNop;

                    tongCongLuyKeThanhTienSoPhaiNop = ReportFormat.Format_Decimal(cCsoTienKyTruoc);
                    tongCongLuyKeThanhTienSoDaNop = ReportFormat.Format_Decimal(tongCongPhatSinhSoPhaiNop);
                    tongCongLuyKePhatSinhSoDaNop = ReportFormat.Format_Decimal(tongSopTienNopQuy);
                    tongCongLuyKePhatSinhSoPhaiNop = ReportFormat.Format_Decimal(tongCongPhatSinhSoDaNop);
                    tongSotienKyTruoc = ReportFormat.Format_Decimal(tongCongSoDuKyTruoc);
                    tongSotienNopKyTruoc = ReportFormat.Format_Decimal(tongCongSoTienConPhaiNop);
                    tongCongLKPhatSinhSotienNop = ReportFormat.Format_Decimal(tongCongSotienPhaiNop);
                    tongCongLKPhatSinhsoDaNop = ReportFormat.Format_Decimal(tongCongsotienDaNop);
                    // Same five header parameters as in the monthly report.
                    lstReportParameter = new List<ReportParameter>
                {
                    new ReportParameter("pThoiGian", thoiGian),
                    new ReportParameter("pDangBo", tenDonVi),
                    new ReportParameter("pDangBoBaoCao", dangBoBaoCao),
                    new ReportParameter("pTongCongSoTienPhaiNop", tongCongLKPhatSinhSotienNop),
                    new ReportParameter("pTongCongSoTienDaNop", tongCongLKPhatSinhsoDaNop),
                };
                    // Passed by ref, so the list may be extended or replaced.
                    AddDataParameter(ref lstReportParameter);
                    // The dialog is modal, so the cover-page step waits until it is closed.
                    FrmReportViewer viewer = new FrmReportViewer();
                    viewer._ReportType = (int)FrmReportViewer.ReportType.SoTheoDoi_S03;
                    viewer._lstBaoCaoS03 = DSDataSource;
                    viewer.prReportParameter = lstReportParameter;
                    viewer.ShowDialog();

                }
                #endregion
                #region Lap theo nam
                else
                {
                    // Nam is read again from the same control it was read from at the start.
                    Nam = ucTieuDeLoc1._Nam;
                    // The viewer is created before the data and is filled after the header step.
                    var frm = new FrmReportViewer();

                    // This query takes all records of the organisation for Nam, with an Order on
                    // Thang.
                    var whereClauseDsS03 = new ArrayList();
                    var likeClauseDsS03 = new ArrayList();
                    var operatorClauseDsS03 = new ArrayList();
                    whereClauseDsS03.Add("DangBoNopId");
                    likeClauseDsS03.Add(dangBo.DangBoId);
                    operatorClauseDsS03.Add("=");

                    whereClauseDsS03.Add("Nam");
                    likeClauseDsS03.Add(Nam);
                    operatorClauseDsS03.Add("=");

                    Order[] orders = new Order[]{
                                   new Order("Thang", true),
                 };
                    var dsThuDangPhi = ThuDangPhiService.List(-1, -1, whereClauseDsS03, likeClauseDsS03,
                                                               operatorClauseDsS03, orders);

                    //Lay so du chuyen qua quy nay
                    var whereClauseSoDuQuyTruoc = new ArrayList();
                    var likeClauseSoDuQuyTruoc = new ArrayList();
                    var operatorClauseSoDuQuyTruoc = new ArrayList();

                    // The SoDu lookup uses NamTruoc, still Nam − 1 here, for the balance brought
                    // forward.
                    whereClauseSoDuQuyTruoc.Add("DangBoId");
                    likeClauseSoDuQuyTruoc.Add(dangBo.DangBoId);
                    operatorClauseSoDuQuyTruoc.Add("=");

                    whereClauseSoDuQuyTruoc.Add("Nam");
                    likeClauseSoDuQuyTruoc.Add(NamTruoc);
                    operatorClauseSoDuQuyTruoc.Add("=");

                    var lstSoDuNamTruoc = SoDuService.List(1, 1, whereClauseSoDuQuyTruoc, likeClauseSoDuQuyTruoc,
                                                         operatorClauseSoDuQuyTruoc, null);
                    decimal soDuKyTruoc = 0;
                    decimal sotienPhaiThuKyTruoc = 0;
                    decimal sotienDaNopKyTruoc = 0;
                    // Each record gives one row; an empty year gives the summary row in the else
                    // branch.
                    if (dsThuDangPhi.Count > 0)
                    {
                        for (var i = 0; i < dsThuDangPhi.Count; i++)
                        {
                            var thuDangPhi = dsThuDangPhi[i];
                            var tempThang = 0;
                            var tempNam = 0;
                            // Only months after January get a cut-off. Thang 1 leaves both values
                            // at 0, so the cumulative query asks for year 0 and month <= 0, unlike
                            // the quarterly branch, which wraps to December.
                            if (thuDangPhi.Thang > 1)
                            {
                                tempThang = thuDangPhi.Thang - 1;
                                tempNam = Nam;
                            }

                            soDuKyTruoc = 0;
                            decimal sotienThuKyTruoc = 0;
                            if (lstSoDuNamTruoc != null && lstSoDuNamTruoc.Count > 0)
                                soDuKyTruoc = lstSoDuNamTruoc[0].SoDuName;

                            var whereClauseSoDuKyTruoc = new ArrayList();
                            var likeClauseSoDuKyTruoc = new ArrayList();
                            var operatorClauseSoDuKyTruoc = new ArrayList();

                            whereClauseSoDuKyTruoc.Add("DangBoNopId");
                            likeClauseSoDuKyTruoc.Add(dangBo.DangBoId);
                            operatorClauseSoDuKyTruoc.Add("=");

                            whereClauseSoDuKyTruoc.Add("Thang");
                            likeClauseSoDuKyTruoc.Add(tempThang);
                            operatorClauseSoDuKyTruoc.Add("<=");

                            whereClauseSoDuKyTruoc.Add("Nam");
                            likeClauseSoDuKyTruoc.Add(tempNam);
                            operatorClauseSoDuKyTruoc.Add("=");

                            // KieuBaoCao is neither 0 nor 1 here, so Quy takes the control's
                            // quarter, but the rows themselves use each record's own Quy.
                            Quy = KieuBaoCao != 0 ? ucTieuDeLoc1._Quy : intQuyVoucher;
                            orders = new Order[]{
                                   new Order("Thang", true),
                 };
                            var dsThuDangPhiLKThang = ThuDangPhiService.List(-1, -1, whereClauseSoDuKyTruoc,
                                                                              likeClauseSoDuKyTruoc,
                                                                              operatorClauseSoDuKyTruoc, orders);
                            var tempBCS03DP = new BCS03DP();
                            if (dsThuDangPhiLKThang.Count > 0)
                            {
                                foreach (ThuDangPhi thuDangPhiThang in dsThuDangPhiLKThang)
                                {
                                    soDuKyTruoc = soDuKyTruoc + thuDangPhiThang.SoTienPhaiThu;
                                    sotienThuKyTruoc = sotienThuKyTruoc + thuDangPhiThang.SoTienThu +
                                                       thuDangPhiThang.SoTienThuChuyenKhoan;
                                }
                            }
                            // Cash takes precedence over transfer for the voucher column and the
                            // paid amount.
                            if (thuDangPhi.SoTienThu > 0)
                            {
                                tempBCS03DP.ChungTuTienMat = thuDangPhi.SoChungTu;
                                tempBCS03DP.ChungTuChuyenKhoan = "";
                                tempBCS03DP.SoTienDaNop = thuDangPhi.SoTienThu;
                            }
                            else if (thuDangPhi.SoTienThuChuyenKhoan > 0)
                            {
                                tempBCS03DP.ChungTuChuyenKhoan = thuDangPhi.SoChungTu;
                                tempBCS03DP.ChungTuTienMat = "";
                                tempBCS03DP.SoTienDaNop = thuDangPhi.SoTienThuChuyenKhoan;
                            }

                            tempBCS03DP.NgayNopTien = thuDangPhi.NgayThu;
                            // Yearly rows are labelled by each record's own quarter.
                            tempBCS03DP.StrDangPhiQuy = "Quý " + ReportFormat.FormatQuy(thuDangPhi.Quy);
                            tempBCS03DP.StrNgayNopTien = thuDangPhi.NgayThu.ToString("dd/MM/yyyy");
                            tempBCS03DP.SoTien = thuDangPhi.SoTienPhaiThu;
                            tempBCS03DP.Quy = thuDangPhi.Quy;
                            tempBCS03DP.StrCongQuy += "Cộng phát sinh quý " + ReportFormat.FormatQuy(thuDangPhi.Quy);
                            tempBCS03DP.SoDuKyTruoc = soDuKyTruoc - sotienThuKyTruoc;
                            tempBCS03DP.SoTienConPhaiNop = tempBCS03DP.SoTien + tempBCS03DP.SoDuKyTruoc - tempBCS03DP.SoTienDaNop;

                            // The subtotal uses the record's own Quy, so each row carries the
                            // totals of its own quarter within the year. Example: records with Quy
                            // 1, 1, 2 give two rows with quarter 1 totals and one row with quarter
                            // 2 totals.
                            whereClauseSoDuKyTruoc = new ArrayList();
                            likeClauseSoDuKyTruoc = new ArrayList();
                            operatorClauseSoDuKyTruoc = new ArrayList();

                            whereClauseSoDuKyTruoc.Add("DangBoNopId");
                            likeClauseSoDuKyTruoc.Add(dangBo.DangBoId);
                            operatorClauseSoDuKyTruoc.Add("=");

                            whereClauseSoDuKyTruoc.Add("Quy");
                            likeClauseSoDuKyTruoc.Add(thuDangPhi.Quy);
                            operatorClauseSoDuKyTruoc.Add("=");

                            whereClauseSoDuKyTruoc.Add("Nam");
                            likeClauseSoDuKyTruoc.Add(Nam);
                            operatorClauseSoDuKyTruoc.Add("=");

                            orders = new Order[]{
                                   new Order("Thang", true),
                 };
                            var dsThuDangPhiQuy = ThuDangPhiService.List(-1, -1, whereClauseSoDuKyTruoc,
                                                                              likeClauseSoDuKyTruoc,
                                                                              operatorClauseSoDuKyTruoc, orders);

                            // The subtotals are reset before each sum, so a row never carries
                            // another quarter's amounts.
                            sotienPhaiThuKyTruoc = 0;
                            sotienDaNopKyTruoc = 0;
                            foreach (ThuDangPhi thuDangPhiQuy in dsThuDangPhiQuy)
                            {
                                sotienPhaiThuKyTruoc = sotienPhaiThuKyTruoc + thuDangPhiQuy.SoTienPhaiThu;
                                sotienDaNopKyTruoc = sotienDaNopKyTruoc + thuDangPhiQuy.SoTienThu +
                                                     thuDangPhiQuy.SoTienThuChuyenKhoan;
                            }

                            // When the next record is in another quarter, or this is the last
                            // record, the running totals are zeroed after the row is added.
                            if (i < dsThuDangPhi.Count - 1)
                            {
                                if (thuDangPhi.Quy == dsThuDangPhi[i + 1].Quy)
                                {
                                    tempBCS03DP.CongQuyTienPhaiNop = tempBCS03DP.CongQuyTienPhaiNop + sotienPhaiThuKyTruoc;
                                    tempBCS03DP.CongQuyTienDaNop = tempBCS03DP.CongQuyTienDaNop + sotienDaNopKyTruoc;
                                    DSDataSource.Add(tempBCS03DP);
                                }
                                else
                                {
                                    tempBCS03DP.CongQuyTienPhaiNop = tempBCS03DP.CongQuyTienPhaiNop + sotienPhaiThuKyTruoc;
                                    tempBCS03DP.CongQuyTienDaNop = tempBCS03DP.CongQuyTienDaNop + sotienDaNopKyTruoc;
                                    DSDataSource.Add(tempBCS03DP);
                                    sotienDaNopKyTruoc = 0;
                                    sotienPhaiThuKyTruoc = 0;
                                }
                            }
                            else
                            {
                                tempBCS03DP.CongQuyTienPhaiNop = tempBCS03DP.CongQuyTienPhaiNop + sotienPhaiThuKyTruoc;
                                tempBCS03DP.CongQuyTienDaNop = tempBCS03DP.CongQuyTienDaNop + sotienDaNopKyTruoc;
                                DSDataSource.Add(tempBCS03DP);
                                sotienDaNopKyTruoc = 0;
                                sotienPhaiThuKyTruoc = 0;
                            }
                        }
                    }
                    else
                    {
                        // No records, so a single summary row is built. The cumulative query
                        // covers all of Nam with no month condition.
                        int tempNam = Nam;
                        soDuKyTruoc = 0;
                        decimal sotienThuKyTruoc = 0;
                        if (lstSoDuNamTruoc != null && lstSoDuNamTruoc.Count > 0)
                            soDuKyTruoc = lstSoDuNamTruoc[0].SoDuName;

                        var whereClauseSoDuKyTruoc = new ArrayList();
                        var likeClauseSoDuKyTruoc = new ArrayList();
                        var operatorClauseSoDuKyTruoc = new ArrayList();

                        whereClauseSoDuKyTruoc.Add("DangBoNopId");
                        likeClauseSoDuKyTruoc.Add(dangBo.DangBoId);
                        operatorClauseSoDuKyTruoc.Add("=");

                        whereClauseSoDuKyTruoc.Add("Nam");
                        likeClauseSoDuKyTruoc.Add(tempNam);
                        operatorClauseSoDuKyTruoc.Add("=");

                        // Quy is taken from the control; it is the only quarter value available to
                        // this summary row.
                        Quy = KieuBaoCao != 0 ? ucTieuDeLoc1._Quy : intQuyVoucher;


                        // orders is the array assigned at the top of this branch, because the loop
                        // that reassigns it did not run.
                        var dsThuDangPhiLKThang = ThuDangPhiService.List(-1, -1, whereClauseSoDuKyTruoc,
                                                                          likeClauseSoDuKyTruoc,
                                                                          operatorClauseSoDuKyTruoc, orders);
                        var tempBCS03DP = new BCS03DP();
                        if (dsThuDangPhiLKThang.Count > 0)
                        {
                            foreach (ThuDangPhi thuDangPhiThang in dsThuDangPhiLKThang)
                            {
                                soDuKyTruoc = soDuKyTruoc + thuDangPhiThang.SoTienPhaiThu;
                                sotienThuKyTruoc = sotienThuKyTruoc + thuDangPhiThang.SoTienThu +
                                                   thuDangPhiThang.SoTienThuChuyenKhoan;
                            }
                        }
                        // TongHopThuNop for the whole year is matched on MaDangBo and Nam only.
                        // The first record is used, or a default object when none is found.
                        var whereClauseThuTrichGiu = new ArrayList();
                        var likeClauseThuTrichGiu = new ArrayList();
                        var operatorClauseThuTrichGiu = new ArrayList();

                        whereClauseThuTrichGiu.Add("MaDangBo");
                        likeClauseThuTrichGiu.Add(dangBo.MaDangBo);
                        operatorClauseThuTrichGiu.Add("=");

                        whereClauseThuTrichGiu.Add("Nam");
                        likeClauseThuTrichGiu.Add(Nam);
                        operatorClauseThuTrichGiu.Add("=");
                        var tongHopThuNop = new TongHopThuNop();

                        var lstTongHopThuNop = TongHopThuNopService.List(-1, -1, whereClauseThuTrichGiu, likeClauseThuTrichGiu,
                                                                          operatorClauseThuTrichGiu, null);
                        if (lstTongHopThuNop.Count > 0)
                            tongHopThuNop = lstTongHopThuNop[0];

                        var soTienDaThu = tongHopThuNop.XpSoTienDaThu + tongHopThuNop.DnSoTienDaThu +
                                          tongHopThuNop.KsoTienDaThu;
                        var soTienTrichGiu = tongHopThuNop.XpSoTienTrichGiu + tongHopThuNop.XPTrichGiuChiBoBoPhan +
                                             tongHopThuNop.XPTrichGiuChiBoDangBoCoSo + tongHopThuNop.DnSoTienTrichGiu +
                                             tongHopThuNop.DNTrichGiuChiBoBoPhan +
                                             tongHopThuNop.DNTrichGiuChiBoDangBoCoSo +
                                             tongHopThuNop.KsoTienTrichGiu + tongHopThuNop.KTrichGiuChiBoBoPhan +
                                             tongHopThuNop.KTrichGiuChiBoDangBoCoSo;

                        // The summary amount is the year's collected total minus its retained
                        // total.
                        decimal congCSoTien = soTienDaThu - soTienTrichGiu;


                        tempBCS03DP.SoTien = congCSoTien;
                        tempBCS03DP.StrNgayNopTien = "";
                        tempBCS03DP.Quy = Quy;
                        tempBCS03DP.SoDuKyTruoc = soDuKyTruoc - sotienThuKyTruoc;
                        tempBCS03DP.SoTienConPhaiNop = tempBCS03DP.SoTien + tempBCS03DP.SoDuKyTruoc - tempBCS03DP.SoTienDaNop;

                        DSDataSource.Add(tempBCS03DP);
                    }


                    // Header step for the yearly report; the texts and totals are reset before
                    // use.
                    tenDonVi = "Tên đơn vị: ";
                    dangBoBaoCao = "Đảng bộ: ";
                    tongCongLuyKeThanhTienSoPhaiNop = "";
                    tongCongLuyKeThanhTienSoDaNop = "";
                    tongCongLuyKePhatSinhSoPhaiNop = "";
                    tongCongLuyKePhatSinhSoDaNop = "";
                    tongCongSotienPhaiNop = 0;
                    tongCongPhatSinhSoPhaiNop = 0;
                    tongCongPhatSinhSoDaNop = 0;
                    tongCongsotienDaNop = 0;
                    tongCongPhaiNopNamTruoc = 0;
                    tongCongDaNopNamTruoc = 0;


                    // The yearly header has no month or quarter: it is "Năm " followed by Nam,
                    // with no trailing year text.
                    tHang = "Năm " + Nam;
                    thoiGian = tHang;

                    tenDonVi = tenDonVi + dangBo.TenDangBo;

                    if (Global.G_DangBo != null)
                        dangBoBaoCao += Global.G_DangBo.TenDangBo;

                    // dsThuDangPhiNam holds every record of the organisation in Nam and feeds the
                    // current-period sums.
                    var whereClauseNam = new ArrayList();
                    var likeClauseNam = new ArrayList();
                    var operatorClauseNam = new ArrayList();

                    whereClauseNam.Add("DangBoNopId");
                    likeClauseNam.Add(dangBo.DangBoId);
                    operatorClauseNam.Add("=");

                    whereClauseNam.Add("Nam");
                    likeClauseNam.Add(Nam);
                    operatorClauseNam.Add("=");

                    // NamTruoc is recomputed as Nam − 1, so the previous-year query below covers
                    // the whole prior year.
                    NamTruoc = Nam - 1;


                    var dsThuDangPhiNam = ThuDangPhiService.List(-1, -1, whereClauseNam, likeClauseNam,
                                                               operatorClauseNam, null);

                    var whereClauseSoDuNamTruoc = new ArrayList();
                    var likeClauseSoDuNamTruoc = new ArrayList();
                    var operatorClauseSoDuNamTruoc = new ArrayList();

                    whereClauseSoDuNamTruoc.Add("DangBoNopId");
                    likeClauseSoDuNamTruoc.Add(dangBo.DangBoId);
                    operatorClauseSoDuNamTruoc.Add("=");

                    whereClauseSoDuNamTruoc.Add("Nam");
                    likeClauseSoDuNamTruoc.Add(NamTruoc);
                    operatorClauseSoDuNamTruoc.Add("=");

                    // The whole previous year gives the due and paid totals used for
                    // cCsoTienKyTruoc.
                    var dsThuDangPhiNamTruoc = ThuDangPhiService.List(-1, -1, whereClauseSoDuNamTruoc, likeClauseSoDuNamTruoc,
                                                               operatorClauseSoDuNamTruoc, null);

                    if (dsThuDangPhiNamTruoc.Count > 0)
                    {
                        foreach (ThuDangPhi thuDangPhi in dsThuDangPhiNamTruoc)
                        {
                            tongCongPhaiNopNamTruoc += thuDangPhi.SoTienPhaiThu;
                            tongCongDaNopNamTruoc += thuDangPhi.SoTienThu + thuDangPhi.SoTienThuChuyenKhoan;
                        }
                    }

                    // The current-year sums count cash plus transfer as paid.
                    if (dsThuDangPhiNam.Count > 0)
                    {
                        foreach (ThuDangPhi thuDangPhi2 in dsThuDangPhiNam)
                        {
                            tongCongPhatSinhSoDaNop += thuDangPhi2.SoTienThu + thuDangPhi2.SoTienThuChuyenKhoan;
                            tongCongPhatSinhSoPhaiNop += thuDangPhi2.SoTienPhaiThu;
                        }
                    }

                    // These are the row sums over DSDataSource, which become the two total
                    // parameters.
                    tongCongSoDuKyTruoc = 0;
                    tongCongSoTienConPhaiNop = 0;
                    foreach (BCS03DP BCS03 in DSDataSource)
                    {
                        tongCongSoDuKyTruoc += BCS03.SoDuKyTruoc;
                        tongCongSoTienConPhaiNop += BCS03.SoTienConPhaiNop;
                        tongCongSotienPhaiNop += BCS03.SoTien;
                        tongCongsotienDaNop += BCS03.SoTienDaNop;
                    }

                    // This uses the same formula as the other branches, with whole years in place
                    // of quarters.
                    cCsoTienKyTruoc = tongCongPhaiNopNamTruoc - tongCongDaNopNamTruoc;
                    tongSopTienNopQuy = cCsoTienKyTruoc + tongCongPhatSinhSoPhaiNop - tongCongPhatSinhSoDaNop;
                    tongCongLuyKeThanhTienSoPhaiNop = ReportFormat.Format_Decimal(cCsoTienKyTruoc);
                    tongCongLuyKeThanhTienSoDaNop = ReportFormat.Format_Decimal(tongCongPhatSinhSoPhaiNop);
                    tongCongLuyKePhatSinhSoDaNop = ReportFormat.Format_Decimal(tongSopTienNopQuy);
                    tongCongLuyKePhatSinhSoPhaiNop = ReportFormat.Format_Decimal(tongCongPhatSinhSoDaNop);
                    tongSotienKyTruoc = ReportFormat.Format_Decimal(tongCongSoDuKyTruoc);
                    tongSotienNopKyTruoc = ReportFormat.Format_Decimal(tongCongSoTienConPhaiNop);
                    tongCongLKPhatSinhSotienNop = ReportFormat.Format_Decimal(tongCongSotienPhaiNop);
                    tongCongLKPhatSinhsoDaNop = ReportFormat.Format_Decimal(tongCongsotienDaNop);
                    lstReportParameter = new List<ReportParameter>
                {
                    new ReportParameter("pThoiGian", thoiGian),
                    new ReportParameter("pDangBo", tenDonVi),
                    new ReportParameter("pDangBoBaoCao", dangBoBaoCao),
                    new ReportParameter("pTongCongSoTienPhaiNop", tongCongLKPhatSinhSotienNop),
                    new ReportParameter("pTongCongSoTienDaNop", tongCongLKPhatSinhsoDaNop),
                };
                    // Passed by ref, so AddDataParameter may change the list.
                    AddDataParameter(ref lstReportParameter);
                    frm._ReportType = (int)FrmReportViewer.ReportType.SoTheoDoi_S03;
                    frm._lstBaoCaoS03 = DSDataSource;
                    frm.prReportParameter = lstReportParameter;
                    // Modal dialog; the cover-page step runs only after it closes.
                    frm.ShowDialog();

                }

                #endregion

            }
            else
            {
                // No single organisation was chosen, so a report is produced for every
                // organisation whose DangBoCapTrenId equals the logged-in Global.G_DangBo, with an
                // Order on MaDangBo.
                Order[] orders = new Order[]{new Order("MaDangBo", false)};
                IList whereClause = new ArrayList();
                IList likeClause = new ArrayList();
                IList operatorClause = new ArrayList();
                whereClause.Add("DangBoCapTrenId");
                likeClause.Add(Global.G_DangBo.DangBoId);
                operatorClause.Add("=");
                var lstDangbo = DangBoService.List(-1, -1, whereClause, likeClause,
                                                      operatorClause, orders);
                // An empty list shows no report, and the method goes straight to the cover-page
                // step.
                if (lstDangbo.Count > 0)
                {
                    // Each organisation gets its own report, built and shown in full. The next one
                    // starts only after the user closes the previous dialog, because ShowDialog
                    // blocks.
                    foreach (var dangBo in lstDangbo)
                    {
                        // The list is cleared for each organisation, so a report shows only that
                        // organisation's rows.
                        DSDataSource.Clear();
                        // The year is checked for each organisation, but the return ends the whole
                        // method, so the remaining organisations and the cover page are skipped.
                        if (Nam <= 0)
                        {
                            MessageBox.Show("Năm không hợp lệ", "Thông báo");
                            return;
                        }
                        // As in the single-organisation path, intQuyVoucher is the value Quy takes
                        // in monthly mode.
                        int intQuyVoucher = 1;
                        // Each organisation's opening balance is looked up in the year before.
                        NamTruoc = Nam - 1;
                        #region Lập theo tháng
                        // Monthly branch for one organisation. It runs the same steps as the
                        // single-organisation monthly branch, keyed on the loop's dangBo.
                        if (KieuBaoCao == 0)
                        {
                            IList fieldsWhereClause = new ArrayList();
                            IList fieldsLikeClause = new ArrayList();
                            IList operatorsWhereClause = new ArrayList();

                            fieldsWhereClause.Add("DangBoNopId");
                            fieldsLikeClause.Add(dangBo.DangBoId);
                            operatorsWhereClause.Add("=");

                            fieldsWhereClause.Add("Thang");
                            fieldsLikeClause.Add(TuThang);
                            operatorsWhereClause.Add(">=");

                            fieldsWhereClause.Add("Thang");
                            fieldsLikeClause.Add(DenThang);
                            operatorsWhereClause.Add("<=");

                            fieldsWhereClause.Add("Nam");
                            fieldsLikeClause.Add(Nam);
                            operatorsWhereClause.Add("=");

                            // orders is reassigned here; the array declared with the MaDangBo
                            // order was only needed for the organisation list.
                            orders = new Order[]{
                                       new Order("Thang", true),
                                   };
                            var dsThuDangPhi = ThuDangPhiService.List(-1, -1, fieldsWhereClause, fieldsLikeClause,
                                                                  operatorsWhereClause, orders);
                            // These three lists are created once per organisation and are filled
                            // only in the no-records branch below.
                            IList whereClauseDauDo = new ArrayList();
                            IList likeClauseDauDo = new ArrayList();
                            IList operatorClauseDauDo = new ArrayList();

                            IList whereClausePhatSinh = new ArrayList();
                            IList likeClausePhatSinh = new ArrayList();
                            IList operatorClausePhatSinh = new ArrayList();

                            whereClausePhatSinh.Add("DangBoId");
                            likeClausePhatSinh.Add(dangBo.DangBoId);
                            operatorClausePhatSinh.Add("=");

                            whereClausePhatSinh.Add("Nam");
                            likeClausePhatSinh.Add(NamTruoc);
                            operatorClausePhatSinh.Add("=");

                            // The previous-year balance is looked up with NamTruoc, which was
                            // reset to Nam − 1 for this organisation.
                            var lstSoDuNamTruoc = SoDuService.List(1, 1, whereClausePhatSinh, likeClausePhatSinh,
                                                                 operatorClausePhatSinh, null);
                            tongCongLKPhatSinhSoPhaiNopQuy = 0;
                            tongCongLKPhatSinhSoDaNopQuy = 0;
                            if (dsThuDangPhi.Count > 0)
                            {
                                for (int i = 0; i < dsThuDangPhi.Count; i++)
                                {
                                    var thuDangPhi = dsThuDangPhi[i];
                                    int tempThang = 0;
                                    int tempNam = 0;
                                    // A January record leaves the cut-off at year 0 and month 0,
                                    // as in the single-organisation monthly branch.
                                    if (thuDangPhi.Thang > 1)
                                    {
                                        tempThang = thuDangPhi.Thang - 1;
                                        tempNam = Nam;
                                    }
                                    // The balance restarts for each record, so every row's
                                    // brought-forward amount is computed independently.
                                    decimal soDuKyTruoc = 0;
                                    decimal sotienThuKyTruoc = 0;
                                    if (lstSoDuNamTruoc != null && lstSoDuNamTruoc.Count > 0)
                                        soDuKyTruoc = lstSoDuNamTruoc[0].SoDuName;
                                    //cong luy ke thang truoc

                                    IList whereClauseThang = new ArrayList();
                                    IList likeClauseThang = new ArrayList();
                                    IList operatorClauseThang = new ArrayList();

                                    whereClauseThang.Add("DangBoNopId");
                                    likeClauseThang.Add(dangBo.DangBoId);
                                    operatorClauseThang.Add("=");

                                    whereClauseThang.Add("Thang");
                                    likeClauseThang.Add(tempThang);
                                    operatorClauseThang.Add("<=");

                                    whereClauseThang.Add("Nam");
                                    likeClauseThang.Add(tempNam);
                                    operatorClauseThang.Add("=");



                                    // KieuBaoCao is 0 here, so Quy becomes 1.
                                    Quy = KieuBaoCao != 0 ? ucTieuDeLoc1._Quy : intQuyVoucher;

                                    var dsThuDangPhiLKThang = ThuDangPhiService.List(-1, -1, whereClauseThang, likeClauseThang,
                                                                                      operatorClauseThang, orders);
                                    if (dsThuDangPhiLKThang.Count > 0)
                                    {
                                        foreach (ThuDangPhi thuDangPhiThang in dsThuDangPhiLKThang)
                                        {
                                            soDuKyTruoc = soDuKyTruoc + thuDangPhiThang.SoTienPhaiThu;
                                            sotienThuKyTruoc = sotienThuKyTruoc + thuDangPhiThang.SoTienThu +
                                                               thuDangPhiThang.SoTienThuChuyenKhoan;
                                        }
                                    }

                                    // A fresh row object per record; unset fields keep the
                                    // constructor's values.
                                    BCS03DP tempBCS03DP = new BCS03DP();
                                    // Cash takes precedence when both payment kinds are present;
                                    // with neither, no voucher or paid amount is set.
                                    if (thuDangPhi.SoTienThu > 0)
                                    {
                                        tempBCS03DP.ChungTuTienMat = thuDangPhi.SoChungTu;
                                        tempBCS03DP.ChungTuChuyenKhoan = "";
                                        tempBCS03DP.SoTienDaNop = thuDangPhi.SoTienThu;
                                    }
                                    else if (thuDangPhi.SoTienThuChuyenKhoan > 0)
                                    {
                                        tempBCS03DP.ChungTuChuyenKhoan = thuDangPhi.SoChungTu;
                                        tempBCS03DP.ChungTuTienMat = "";
                                        tempBCS03DP.SoTienDaNop = thuDangPhi.SoTienThuChuyenKhoan;
                                    }

                                    tempBCS03DP.NgayNopTien = thuDangPhi.NgayThu;
                                    // Rows are labelled by month, for example "Tháng 3".
                                    tempBCS03DP.StrDangPhiQuy = "Tháng " + thuDangPhi.Thang.ToString();
                                    tempBCS03DP.StrNgayNopTien = thuDangPhi.NgayThu.ToString("dd/MM/yyyy");
                                    tempBCS03DP.SoTien = thuDangPhi.SoTienPhaiThu;
                                    tempBCS03DP.Quy = thuDangPhi.Quy;
                                    tempBCS03DP.StrCongQuy += "Cộng phát sinh quý " + ReportFormat.FormatQuy(thuDangPhi.Quy);
                                    // Brought-forward amount is accumulated due minus accumulated
                                    // paid, starting from SoDuName.
                                    tempBCS03DP.SoDuKyTruoc = soDuKyTruoc - sotienThuKyTruoc;
                                    tempBCS03DP.SoTienConPhaiNop = tempBCS03DP.SoTien + tempBCS03DP.SoDuKyTruoc -
                                                                   tempBCS03DP.SoTienDaNop;

                                    //Cộng phát sinh theo quý


                                    IList whereClauseQuy = new ArrayList();
                                    IList likeClauseQuy = new ArrayList();
                                    IList operatorClauseQuy = new ArrayList();

                                    // The quarter subtotal is restricted to the row's quarter and
                                    // the chosen month range of Nam.
                                    whereClauseQuy.Add("DangBoNopId");
                                    likeClauseQuy.Add(dangBo.DangBoId);
                                    operatorClauseQuy.Add("=");

                                    whereClauseQuy.Add("Thang");
                                    likeClauseQuy.Add(TuThang);
                                    operatorClauseQuy.Add(">=");

                                    whereClauseQuy.Add("Thang");
                                    likeClauseQuy.Add(DenThang);
                                    operatorClauseQuy.Add("<=");

                                    whereClauseQuy.Add("Quy");
                                    likeClauseQuy.Add(thuDangPhi.Quy);
                                    operatorClauseQuy.Add("=");

                                    whereClauseQuy.Add("Nam");
                                    likeClauseQuy.Add(Nam);
                                    operatorClauseQuy.Add("=");

                                    var dsThuDangPhiQuy = ThuDangPhiService.List(-1, -1, whereClauseQuy, likeClauseQuy,
                                                                                      operatorClauseQuy, orders);

                                    // The subtotals are zeroed and summed again for every record.
                                    tongCongLKPhatSinhSoPhaiNopQuy = 0;
                                    tongCongLKPhatSinhSoDaNopQuy = 0;
                                    foreach (ThuDangPhi thuDangPhiQuy in dsThuDangPhiQuy)
                                    {
                                        tongCongLKPhatSinhSoPhaiNopQuy = tongCongLKPhatSinhSoPhaiNopQuy +
                                                                         thuDangPhiQuy.SoTienPhaiThu;
                                        tongCongLKPhatSinhSoDaNopQuy = tongCongLKPhatSinhSoDaNopQuy +
                                                                       thuDangPhiQuy.SoTienThu +
                                                                       thuDangPhiQuy.SoTienThuChuyenKhoan;
                                    }

                                    // Every path appends the row with its quarter subtotal; the
                                    // last record and quarter changes also zero the running
                                    // totals.
                                    if (i < dsThuDangPhi.Count - 1)
                                    {
                                        if (thuDangPhi.Quy == dsThuDangPhi[i + 1].Quy)
                                        {
                                            tempBCS03DP.CongQuyTienPhaiNop = tempBCS03DP.CongQuyTienPhaiNop +
                                                                         tongCongLKPhatSinhSoPhaiNopQuy;
                                            tempBCS03DP.CongQuyTienDaNop = tempBCS03DP.CongQuyTienDaNop +
                                                                         tongCongLKPhatSinhSoDaNopQuy;
                                            DSDataSource.Add(tempBCS03DP);
                                        }
                                        else
                                        {
                                            tempBCS03DP.CongQuyTienPhaiNop = tempBCS03DP.CongQuyTienPhaiNop +
                                                                         tongCongLKPhatSinhSoPhaiNopQuy;
                                            tempBCS03DP.CongQuyTienDaNop = tempBCS03DP.CongQuyTienDaNop +
                                                                         tongCongLKPhatSinhSoDaNopQuy;
                                            DSDataSource.Add(tempBCS03DP);
                                            tongCongLKPhatSinhSoDaNopQuy = 0;
                                            tongCongLKPhatSinhSoPhaiNopQuy = 0;
                                        }
                                    }
                                    else
                                    {
                                        tempBCS03DP.CongQuyTienPhaiNop = tempBCS03DP.CongQuyTienPhaiNop +
                                                                     tongCongLKPhatSinhSoPhaiNopQuy;
                                        tempBCS03DP.CongQuyTienDaNop = tempBCS03DP.CongQuyTienDaNop +
                                                                     tongCongLKPhatSinhSoDaNopQuy;
                                        DSDataSource.Add(tempBCS03DP);
                                        tongCongLKPhatSinhSoDaNopQuy = 0;
                                        tongCongLKPhatSinhSoPhaiNopQuy = 0;
                                    }
                                }
                            }
                            else
                            {
                                // No records in range: the cut-off is the month before TuThang,
                                // with January wrapping to month 12 of Nam − 1.
                                int tempThang = 0;
                                int tempNam = 0;
                                if (TuThang == 1)
                                {
                                    tempThang = 12;
                                    tempNam = Nam - 1;
                                }
                                else if (TuThang > 1)
                                {
                                    tempThang = TuThang - 1;
                                    tempNam = Nam;
                                }
                                decimal soDuKyTruoc = 0;
                                decimal sotienThuKyTruoc = 0;
                                if (lstSoDuNamTruoc != null && lstSoDuNamTruoc.Count > 0)
                                    soDuKyTruoc = lstSoDuNamTruoc[0].SoDuName;

                                IList whereClauseQuyTruoc = new ArrayList();
                                IList likeClauseQuyTruoc = new ArrayList();
                                IList operatorClauseQuyTruoc = new ArrayList();

                                whereClauseQuyTruoc.Add("DangBoNopId");
                                likeClauseQuyTruoc.Add(dangBo.DangBoId);
                                operatorClauseQuyTruoc.Add("=");

                                whereClauseQuyTruoc.Add("Thang");
                                likeClauseQuyTruoc.Add(tempThang);
                                operatorClauseQuyTruoc.Add("<=");

                                whereClauseQuyTruoc.Add("Nam");
                                likeClauseQuyTruoc.Add(tempNam);
                                operatorClauseQuyTruoc.Add("=");



                                // Quy becomes 1 here as well, so the header step works on the same
                                // value either way.
                                Quy = KieuBaoCao != 0 ? ucTieuDeLoc1._Quy : intQuyVoucher;

                                orders = new Order[]{
                                       new Order("Thang", true),
                                   };
                                var dsQuyTruoc = ThuDangPhiService.List(-1, -1, whereClauseQuyTruoc, likeClauseQuyTruoc,
                                                                                  operatorClauseQuyTruoc, orders);
                                // The single summary row; it never receives a voucher, a date or
                                // SoTienDaNop.
                                BCS03DP tempBCS03DP = new BCS03DP();
                                if (dsQuyTruoc.Count > 0)
                                {
                                    foreach (ThuDangPhi thuDangPhiThang in dsQuyTruoc)
                                    {
                                        soDuKyTruoc = soDuKyTruoc + thuDangPhiThang.SoTienPhaiThu;
                                        sotienThuKyTruoc = sotienThuKyTruoc + thuDangPhiThang.SoTienThu +
                                                           thuDangPhiThang.SoTienThuChuyenKhoan;
                                    }
                                }
                                //lay so tong hop phat sinh

                                whereClauseDauDo = new ArrayList();

                                // Unlike the single-organisation version, TongHopThuNop is matched
                                // here on "DangBoid" with the id, not on MaDangBo.
                                whereClauseDauDo.Add("DangBoid");
                                likeClauseDauDo.Add(dangBo.DangBoId);
                                operatorClauseDauDo.Add("=");

                                whereClauseDauDo.Add("Thang");
                                // The month filter uses _TuThang, as in the single-organisation
                                // summary row.
                                likeClauseDauDo.Add(_TuThang);
                                operatorClauseDauDo.Add("=");

                                whereClauseDauDo.Add("Nam");
                                likeClauseDauDo.Add(Nam);
                                operatorClauseDauDo.Add("=");
                                TongHopThuNop currTongHopThuNop = new TongHopThuNop();

                                var lstTongHopThuNop = TongHopThuNopService.List(-1, -1, whereClauseDauDo, likeClauseDauDo,
                                                                                  operatorClauseDauDo, null);
                                // Only the first matching record is used; with none, the default
                                // object's values go into the sums.
                                if (lstTongHopThuNop.Count > 0)
                                    currTongHopThuNop = lstTongHopThuNop[0];

                                var soTienDaThu = currTongHopThuNop.XpSoTienDaThu + currTongHopThuNop.DnSoTienDaThu +
                                                  currTongHopThuNop.KsoTienDaThu;
                                var soTienTrichGiu = currTongHopThuNop.XpSoTienTrichGiu +
                                                     currTongHopThuNop.XPTrichGiuChiBoBoPhan +
                                                     currTongHopThuNop.XPTrichGiuChiBoDangBoCoSo +
                                                     currTongHopThuNop.DnSoTienTrichGiu + currTongHopThuNop.DNTrichGiuChiBoBoPhan +
                                                     currTongHopThuNop.DNTrichGiuChiBoDangBoCoSo + currTongHopThuNop.KsoTienTrichGiu +
                                                     currTongHopThuNop.KTrichGiuChiBoBoPhan +
                                                     currTongHopThuNop.KTrichGiuChiBoDangBoCoSo;

                                // The summary amount is collected minus retained, from the nine
                                // retention fields above.
                                decimal congTien = soTienDaThu - soTienTrichGiu;


                                tempBCS03DP.SoTien = congTien;
                                tempBCS03DP.StrNgayNopTien = "";
                                tempBCS03DP.Quy = Quy;
                                tempBCS03DP.SoDuKyTruoc = soDuKyTruoc - sotienThuKyTruoc;
                                tempBCS03DP.SoTienConPhaiNop = tempBCS03DP.SoTien + tempBCS03DP.SoDuKyTruoc -
                                                               tempBCS03DP.SoTienDaNop;

                                DSDataSource.Add(tempBCS03DP);
                            }
                            #endregion


                            // Header step for this organisation's monthly report; KieuBaoCao is 0
                            // here, so the switch takes case 0.
                            var nKieuBaoCao = KieuBaoCao;
                            tHang = "";
                            tenDonVi = "Tên đơn vị: ";
                            // The prefix is reset for each organisation, so the reporting name is
                            // not appended once per report.
                            dangBoBaoCao = "Đảng bộ: ";
                            tongCongLuyKeThanhTienSoPhaiNop = "";
                            tongCongLuyKeThanhTienSoDaNop = "";
                            tongCongLuyKePhatSinhSoPhaiNop = "";
                            tongCongLuyKePhatSinhSoDaNop = "";
                            tongCongSotienPhaiNop = 0;
                            tongCongPhatSinhSoPhaiNop = 0;
                            tongCongPhatSinhSoDaNop = 0;
                            tongCongsotienDaNop = 0;
                            tongCongPhaiNopNamTruoc = 0;
                            tongCongDaNopNamTruoc = 0;
                            switch (nKieuBaoCao)
                            {
                                case 0:
                                    if (TuThang == DenThang)
                                    {
                                        tHang = "Tháng " + TuThang;
                                    }
                                    else
                                    {
                                        tHang = "Từ tháng " + TuThang + "  đến tháng " + DenThang;
                                    }
                                    break;
                                case 1:
                                    tHang = "Quý " + ReportFormat.FormatQuy(Quy);
                                    Quy = Quy;
                                    break;

                            }

                            thoiGian = tHang + "  năm " + Nam.ToString();

                            // The unit name is the current loop organisation, while dangBoBaoCao
                            // names Global.G_DangBo.
                            tenDonVi = tenDonVi + dangBo.TenDangBo;
                            if (Global.G_DangBo != null)
                                dangBoBaoCao += Global.G_DangBo.TenDangBo;

                            IList whereClauseSoDuNamTruoc = new ArrayList();
                            IList likeClauseSoDuNamTruoc = new ArrayList();
                            IList operatorClauseSoDuNamTruoc = new ArrayList();

                            whereClauseSoDuNamTruoc.Add("DangBoNopId");
                            likeClauseSoDuNamTruoc.Add(dangBo.DangBoId);
                            operatorClauseSoDuNamTruoc.Add("=");

                            whereClauseSoDuNamTruoc.Add("Quy");
                            likeClauseSoDuNamTruoc.Add(Quy);
                            operatorClauseSoDuNamTruoc.Add("=");

                            whereClauseSoDuNamTruoc.Add("Nam");
                            likeClauseSoDuNamTruoc.Add(Nam);
                            operatorClauseSoDuNamTruoc.Add("=");

                            // NamTruoc is a field, so the value chosen here stays after this
                            // report and is what the next organisation sees until its own reset.
                            quyTruoc = 1;
                            if (Quy > 1)
                            {
                                quyTruoc = Quy - 1;
                                NamTruoc = Nam;
                            }
                            else if (Quy == 1)
                            {
                                quyTruoc = 4;
                                NamTruoc = Nam - 1;
                            }

                            // The current-quarter sums use Quy, which is 1 at this point in
                            // monthly mode.
                            var dsThuDangPhi2 = ThuDangPhiService.List(-1, -1, whereClauseSoDuNamTruoc, likeClauseSoDuNamTruoc,
                                                                       operatorClauseSoDuNamTruoc, null);

                            IList whereClauseSoDuQuyTruoc = new ArrayList();
                            IList likeClauseSoDuQuyTruoc = new ArrayList();
                            IList operatorClauseSoDuQuyTruoc = new ArrayList();

                            whereClauseSoDuQuyTruoc.Add("DangBoNopId");
                            likeClauseSoDuQuyTruoc.Add(dangBo.DangBoId);
                            operatorClauseSoDuQuyTruoc.Add("=");

                            whereClauseSoDuQuyTruoc.Add("Quy");
                            likeClauseSoDuQuyTruoc.Add(Quy);
                            operatorClauseSoDuQuyTruoc.Add("<");

                            whereClauseSoDuQuyTruoc.Add("Nam");
                            likeClauseSoDuQuyTruoc.Add(NamTruoc);
                            operatorClauseSoDuQuyTruoc.Add("=");

                            var dsThuDangPhiCuNhat = ThuDangPhiService.List(-1, -1, whereClauseSoDuQuyTruoc, likeClauseSoDuQuyTruoc,
                                                                       operatorClauseSoDuQuyTruoc, null);

                            // The earlier-quarter records give the due and paid totals used for
                            // cCsoTienKyTruoc.
                            if (dsThuDangPhiCuNhat.Count > 0)
                            {
                                foreach (ThuDangPhi thuDangPhi in dsThuDangPhiCuNhat)
                                {
                                    tongCongPhaiNopNamTruoc += thuDangPhi.SoTienPhaiThu;
                                    tongCongDaNopNamTruoc += thuDangPhi.SoTienThu + thuDangPhi.SoTienThuChuyenKhoan;
                                }
                            }

                            if (dsThuDangPhi2.Count > 0)
                            {
                                foreach (ThuDangPhi thuDangPhi in dsThuDangPhi2)
                                {
                                    tongCongPhatSinhSoDaNop += thuDangPhi.SoTienThu + thuDangPhi.SoTienThuChuyenKhoan;
                                    tongCongPhatSinhSoPhaiNop += thuDangPhi.SoTienPhaiThu;
                                }
                            }

                            // These are the row sums over this organisation's rows, which become
                            // the two total parameters.
                            tongCongSoDuKyTruoc = 0;
                            tongCongSoTienConPhaiNop = 0;
                            foreach (BCS03DP BCS03 in DSDataSource)
                            {
                                tongCongSoDuKyTruoc += BCS03.SoDuKyTruoc;
                                tongCongSoTienConPhaiNop += BCS03.SoTienConPhaiNop;
                                tongCongSotienPhaiNop += BCS03.SoTien;
                                tongCongsotienDaNop += BCS03.SoTienDaNop;
                            }

                            // Earlier balance is due minus paid; the current total adds current
                            // due and subtracts current paid.
                            cCsoTienKyTruoc = tongCongPhaiNopNamTruoc - tongCongDaNopNamTruoc;
                            tongSopTienNopQuy = cCsoTienKyTruoc + tongCongPhatSinhSoPhaiNop - tongCongPhatSinhSoDaNop;

                            tongCongLuyKeThanhTienSoPhaiNop = ReportFormat.Format_Decimal(cCsoTienKyTruoc);
                            tongCongLuyKeThanhTienSoDaNop = ReportFormat.Format_Decimal(tongCongPhatSinhSoPhaiNop);
                            tongCongLuyKePhatSinhSoDaNop = ReportFormat.Format_Decimal(tongSopTienNopQuy);
                            tongCongLuyKePhatSinhSoPhaiNop = ReportFormat.Format_Decimal(tongCongPhatSinhSoDaNop);
                            tongSotienKyTruoc = ReportFormat.Format_Decimal(tongCongSoDuKyTruoc);
                            tongSotienNopKyTruoc = ReportFormat.Format_Decimal(tongCongSoTienConPhaiNop);
                            tongCongLKPhatSinhSotienNop = ReportFormat.Format_Decimal(tongCongSotienPhaiNop);
                            tongCongLKPhatSinhsoDaNop = ReportFormat.Format_Decimal(tongCongsotienDaNop);
                            // Same five header parameters as in the single-organisation report.
                            lstReportParameter = new List<ReportParameter>
                                 {
                                     new ReportParameter("pThoiGian", thoiGian),
                                     new ReportParameter("pDangBo", tenDonVi),
                                     new ReportParameter("pDangBoBaoCao", dangBoBaoCao),
                                     new ReportParameter("pTongCongSoTienPhaiNop", tongCongLKPhatSinhSotienNop),
                                     new ReportParameter("pTongCongSoTienDaNop", tongCongLKPhatSinhsoDaNop),
                                 };
                            // Passed by ref, so AddDataParameter may extend or replace the list.
                            AddDataParameter(ref lstReportParameter);

                            // Each organisation gets a new viewer. ShowDialog blocks, so
                            // DSDataSource is not cleared for the next organisation until this
                            // dialog closes.
                            FrmReportViewer viewer = new FrmReportViewer();
                            viewer._ReportType = (int)FrmReportViewer.ReportType.SoTheoDoi_S03;
                            viewer._lstBaoCaoS03 = DSDataSource;
                            viewer.prReportParameter = lstReportParameter;
                            viewer.ShowDialog();
                        }
                        #region Lập theo quý
                        else if (KieuBaoCao == 1)
                        {
                            // Quy is read again from the control for each organisation.
                            Quy = ucTieuDeLoc1._Quy;
                            IList whereClauseDsS03 = new ArrayList();
                            IList likeClauseDsS03 = new ArrayList();
                            IList operatorClauseDsS03 = new ArrayList();
                            whereClauseDsS03.Add("DangBoNopId");
                            likeClauseDsS03.Add(dangBo.DangBoId);
                            operatorClauseDsS03.Add("=");
                            whereClauseDsS03.Add("Quy");
                            likeClauseDsS03.Add(Quy);
                            operatorClauseDsS03.Add("=");
                            whereClauseDsS03.Add("Nam");
                            likeClauseDsS03.Add(Nam);
                            operatorClauseDsS03.Add("=");

                            orders = new Order[]{
                                           new Order("Thang", true),
                     };
                            var dsThuDangPhi = ThuDangPhiService.List(-1, -1, whereClauseDsS03, likeClauseDsS03,
                                                                       operatorClauseDsS03, orders);

                            //Lay so du chuyen qua quy nay
                            IList whereClauseSoDuQuyTruoc = new ArrayList();
                            IList likeClauseSoDuQuyTruoc = new ArrayList();
                            IList operatorClauseSoDuQuyTruoc = new ArrayList();

                            // NamTruoc is Nam − 1 here because of the per-organisation reset at
                            // the top of the loop.
                            whereClauseSoDuQuyTruoc.Add("DangBoId");
                            likeClauseSoDuQuyTruoc.Add(dangBo.DangBoId);
                            operatorClauseSoDuQuyTruoc.Add("=");

                            whereClauseSoDuQuyTruoc.Add("Nam");
                            likeClauseSoDuQuyTruoc.Add(NamTruoc);
                            operatorClauseSoDuQuyTruoc.Add("=");

                            var lstSoDuNamTruoc = SoDuService.List(1, 1, whereClauseSoDuQuyTruoc, likeClauseSoDuQuyTruoc,
                                                                 operatorClauseSoDuQuyTruoc, null);
                            decimal soDuKyTruoc = 0;
                            decimal sotienPhaiThuKyTruoc = 0;
                            decimal sotienDaNopKyTruoc = 0;
                            if (dsThuDangPhi.Count > 0)
                            {
                                for (int i = 0; i < dsThuDangPhi.Count; i++)
                                {
                                    var thuDangPhi = dsThuDangPhi[i];
                                    int tempThang = 0;
                                    int tempNam = 0;
                                    // Only months after January get a cut-off here. Thang 1 leaves
                                    // year and month at 0, unlike the single-organisation
                                    // quarterly branch, which wraps to December.
                                    if (thuDangPhi.Thang > 1)
                                    {
                                        tempThang = thuDangPhi.Thang - 1;
                                        tempNam = Nam;
                                    }

                                    // The balance restarts for every row, so the brought-forward
                                    // amounts are computed independently.
                                    soDuKyTruoc = 0;
                                    decimal sotienThuKyTruoc = 0;
                                    if (lstSoDuNamTruoc != null && lstSoDuNamTruoc.Count > 0)
                                        soDuKyTruoc = lstSoDuNamTruoc[0].SoDuName;

                                    IList whereClauseSoDuKyTruoc = new ArrayList();
                                    IList likeClauseSoDuKyTruoc = new ArrayList();
                                    IList operatorClauseSoDuKyTruoc = new ArrayList();

                                    whereClauseSoDuKyTruoc.Add("DangBoNopId");
                                    likeClauseSoDuKyTruoc.Add(dangBo.DangBoId);
                                    operatorClauseSoDuKyTruoc.Add("=");

                                    whereClauseSoDuKyTruoc.Add("Thang");
                                    likeClauseSoDuKyTruoc.Add(tempThang);
                                    operatorClauseSoDuKyTruoc.Add("<=");

                                    whereClauseSoDuKyTruoc.Add("Nam");
                                    likeClauseSoDuKyTruoc.Add(tempNam);
                                    operatorClauseSoDuKyTruoc.Add("=");

                                    // KieuBaoCao is 1 here, so Quy takes the control's quarter.
                                    Quy = KieuBaoCao != 0 ? ucTieuDeLoc1._Quy : intQuyVoucher;


                                    var dsThuDangPhiLKThang = ThuDangPhiService.List(-1, -1, whereClauseSoDuKyTruoc,
                                                                                      likeClauseSoDuKyTruoc,
                                                                                      operatorClauseSoDuKyTruoc, orders);
                                    BCS03DP tempBCS03DP = new BCS03DP();
                                    if (dsThuDangPhiLKThang.Count > 0)
                                    {
                                        foreach (ThuDangPhi thuDangPhiThang in dsThuDangPhiLKThang)
                                        {
                                            soDuKyTruoc = soDuKyTruoc + thuDangPhiThang.SoTienPhaiThu;
                                            sotienThuKyTruoc = sotienThuKyTruoc + thuDangPhiThang.SoTienThu +
                                                               thuDangPhiThang.SoTienThuChuyenKhoan;
                                        }
                                    }
                                    // Cash takes precedence over transfer for the voucher and the
                                    // paid amount.
                                    if (thuDangPhi.SoTienThu > 0)
                                    {
                                        tempBCS03DP.ChungTuTienMat = thuDangPhi.SoChungTu;
                                        tempBCS03DP.ChungTuChuyenKhoan = "";
                                        tempBCS03DP.SoTienDaNop = thuDangPhi.SoTienThu;
                                    }
                                    else if (thuDangPhi.SoTienThuChuyenKhoan > 0)
                                    {
                                        tempBCS03DP.ChungTuChuyenKhoan = thuDangPhi.SoChungTu;
                                        tempBCS03DP.ChungTuTienMat = "";
                                        tempBCS03DP.SoTienDaNop = thuDangPhi.SoTienThuChuyenKhoan;
                                    }

                                    tempBCS03DP.NgayNopTien = thuDangPhi.NgayThu;
                                    // Rows are labelled by quarter.
                                    tempBCS03DP.StrDangPhiQuy = "Quý " + ReportFormat.FormatQuy(thuDangPhi.Quy);
                                    tempBCS03DP.StrNgayNopTien = thuDangPhi.NgayThu.ToString("dd/MM/yyyy");
                                    tempBCS03DP.SoTien = thuDangPhi.SoTienPhaiThu;
                                    tempBCS03DP.Quy = thuDangPhi.Quy;
                                    tempBCS03DP.StrCongQuy += "Cộng phát sinh quý " + ReportFormat.FormatQuy(thuDangPhi.Quy);
                                    tempBCS03DP.SoDuKyTruoc = soDuKyTruoc - sotienThuKyTruoc;
                                    tempBCS03DP.SoTienConPhaiNop = tempBCS03DP.SoTien + tempBCS03DP.SoDuKyTruoc -
                                                                   tempBCS03DP.SoTienDaNop;

                                    // The subtotal query reuses the variables and filters on the
                                    // selected Quy, so every row of the report gets the same
                                    // quarter total.
                                    whereClauseSoDuKyTruoc = new ArrayList();
                                    likeClauseSoDuKyTruoc = new ArrayList();
                                    operatorClauseSoDuKyTruoc = new ArrayList();

                                    whereClauseSoDuKyTruoc.Add("DangBoNopId");
                                    likeClauseSoDuKyTruoc.Add(dangBo.DangBoId);
                                    operatorClauseSoDuKyTruoc.Add("=");

                                    whereClauseSoDuKyTruoc.Add("Quy");
                                    likeClauseSoDuKyTruoc.Add(Quy);
                                    operatorClauseSoDuKyTruoc.Add("=");

                                    whereClauseSoDuKyTruoc.Add("Nam");
                                    likeClauseSoDuKyTruoc.Add(Nam);
                                    operatorClauseSoDuKyTruoc.Add("=");

                                    orders = new Order[]{
                                           new Order("Thang", true),
                     };
                                    var dsThuDangPhiQuy = ThuDangPhiService.List(-1, -1, whereClauseSoDuKyTruoc,
                                                                                      likeClauseSoDuKyTruoc,
                                                                                      operatorClauseSoDuKyTruoc, orders);

                                    sotienPhaiThuKyTruoc = 0;
                                    sotienDaNopKyTruoc = 0;
                                    foreach (ThuDangPhi thuDangPhiQuy in dsThuDangPhiQuy)
                                    {
                                        sotienPhaiThuKyTruoc = sotienPhaiThuKyTruoc + thuDangPhiQuy.SoTienPhaiThu;
                                        sotienDaNopKyTruoc = sotienDaNopKyTruoc + thuDangPhiQuy.SoTienThu +
                                                             thuDangPhiQuy.SoTienThuChuyenKhoan;
                                    }

                                    // All records share the selected quarter, so only the last one
                                    // takes the path that zeroes the running totals.
                                    if (i < dsThuDangPhi.Count - 1)
                                    {
                                        if (thuDangPhi.Quy == dsThuDangPhi[i + 1].Quy)
                                        {
                                            tempBCS03DP.CongQuyTienPhaiNop = tempBCS03DP.CongQuyTienPhaiNop + sotienPhaiThuKyTruoc;
                                            tempBCS03DP.CongQuyTienDaNop = tempBCS03DP.CongQuyTienDaNop + sotienDaNopKyTruoc;
                                            DSDataSource.Add(tempBCS03DP);
                                        }
                                        else
                                        {
                                            tempBCS03DP.CongQuyTienPhaiNop = tempBCS03DP.CongQuyTienPhaiNop + sotienPhaiThuKyTruoc;
                                            tempBCS03DP.CongQuyTienDaNop = tempBCS03DP.CongQuyTienDaNop + sotienDaNopKyTruoc;
                                            DSDataSource.Add(tempBCS03DP);
                                            sotienDaNopKyTruoc = 0;
                                            sotienPhaiThuKyTruoc = 0;
                                        }
                                    }
                                    else
                                    {
                                        tempBCS03DP.CongQuyTienPhaiNop = tempBCS03DP.CongQuyTienPhaiNop + sotienPhaiThuKyTruoc;
                                        tempBCS03DP.CongQuyTienDaNop = tempBCS03DP.CongQuyTienDaNop + sotienDaNopKyTruoc;
                                        DSDataSource.Add(tempBCS03DP);
                                        sotienDaNopKyTruoc = 0;
                                        sotienPhaiThuKyTruoc = 0;
                                    }
                                }
                            }
                            else
                            {
                                // No records, so the cut-off is month Quy * 3 − 3 of Nam. Quy 1
                                // wraps to month 12 of Nam − 1; for example, Quy 4 gives month 9.
                                int tempThang = 0;
                                int tempNam = 0;
                                if (Quy == 1)
                                {
                                    tempThang = 12;
                                    tempNam = Nam - 1;
                                }
                                else if (Quy > 1)
                                {
                                    tempThang = Quy * 3 - 3;
                                    tempNam = Nam;
                                }
                                soDuKyTruoc = 0;

                                decimal sotienThuKyTruoc = 0;

                                if (lstSoDuNamTruoc != null && lstSoDuNamTruoc.Count > 0)
                                    soDuKyTruoc = lstSoDuNamTruoc[0].SoDuName;

                                IList whereClauseSoDuKyTruoc = new ArrayList();
                                IList likeClauseSoDuKyTruoc = new ArrayList();
                                IList operatorClauseSoDuKyTruoc = new ArrayList();

                                whereClauseSoDuKyTruoc.Add("DangBoNopId");
                                likeClauseSoDuKyTruoc.Add(dangBo.DangBoId);
                                operatorClauseSoDuKyTruoc.Add("=");

                                whereClauseSoDuKyTruoc.Add("Thang");
                                likeClauseSoDuKyTruoc.Add(tempThang);
                                operatorClauseSoDuKyTruoc.Add("<=");

                                whereClauseSoDuKyTruoc.Add("Nam");
                                likeClauseSoDuKyTruoc.Add(tempNam);
                                operatorClauseSoDuKyTruoc.Add("=");

                                orders = new Order[]{
                                           new Order("Thang", true),
                     };
                                var dsThuDangPhiLKThang = ThuDangPhiService.List(-1, -1, whereClauseSoDuKyTruoc,
                                                                                  likeClauseSoDuKyTruoc,
                                                                                  operatorClauseSoDuKyTruoc, orders);
                                BCS03DP tempBCS03DP = new BCS03DP();
                                if (dsThuDangPhiLKThang.Count > 0)
                                {
                                    foreach (ThuDangPhi thuDangPhiThang in dsThuDangPhiLKThang)
                                    {
                                        soDuKyTruoc = soDuKyTruoc + thuDangPhiThang.SoTienPhaiThu;
                                        sotienThuKyTruoc = sotienThuKyTruoc + thuDangPhiThang.SoTienThu +
                                                           thuDangPhiThang.SoTienThuChuyenKhoan;
                                    }
                                }
                                // TongHopThuNop is filtered by MaDangBo, quarter and year.
                                IList whereClauseThuTrichGiu = new ArrayList();
                                IList likeClauseThuTrichGiu = new ArrayList();
                                IList operatorClauseThuTrichGiu = new ArrayList();

                                whereClauseThuTrichGiu.Add("MaDangBo");
                                likeClauseThuTrichGiu.Add(dangBo.MaDangBo);
                                operatorClauseThuTrichGiu.Add("=");

                                whereClauseThuTrichGiu.Add("Quy");
                                likeClauseThuTrichGiu.Add(Quy);
                                operatorClauseThuTrichGiu.Add("=");

                                whereClauseThuTrichGiu.Add("Nam");
                                likeClauseThuTrichGiu.Add(Nam);
                                operatorClauseThuTrichGiu.Add("=");

                                decimal soTienDaThu = 0;
                                decimal soTienTrichGiu = 0;
                                // Each record overwrites the amounts, so the last one returned
                                // decides; with none, both stay 0.
                                foreach (TongHopThuNop tongHopThuNop in TongHopThuNopService.List(-1, -1, whereClauseThuTrichGiu,
                                                                                  likeClauseThuTrichGiu, operatorClauseThuTrichGiu, null))
                                {
                                    soTienDaThu = tongHopThuNop.XpSoTienDaThu + tongHopThuNop.DnSoTienDaThu +
                                                  tongHopThuNop.KsoTienDaThu;
                                    soTienTrichGiu = tongHopThuNop.XpSoTienTrichGiu + tongHopThuNop.XPTrichGiuChiBoBoPhan +
                                                     tongHopThuNop.XPTrichGiuChiBoDangBoCoSo + tongHopThuNop.DnSoTienTrichGiu +
                                                     tongHopThuNop.DNTrichGiuChiBoBoPhan +
                                                     tongHopThuNop.DNTrichGiuChiBoDangBoCoSo +
                                                     tongHopThuNop.KsoTienTrichGiu + tongHopThuNop.KTrichGiuChiBoBoPhan +
                                                     tongHopThuNop.KTrichGiuChiBoDangBoCoSo;
                                }

                                // The summary amount is collected minus retained.
                                decimal congCSoTien = soTienDaThu - soTienTrichGiu;


                                tempBCS03DP.SoTien = congCSoTien;
                                tempBCS03DP.StrNgayNopTien = "";
                                tempBCS03DP.Quy = Quy;
                                tempBCS03DP.SoDuKyTruoc = soDuKyTruoc - sotienThuKyTruoc;
                                tempBCS03DP.SoTienConPhaiNop = tempBCS03DP.SoTien + tempBCS03DP.SoDuKyTruoc -
                                                               tempBCS03DP.SoTienDaNop;

                                DSDataSource.Add(tempBCS03DP);
                            }



                            // Header step for this organisation's quarterly report, with all texts
                            // and totals reset.
                            tenDonVi = "Tên đơn vị: ";
                            dangBoBaoCao = "Đảng bộ: ";
                            tongCongLuyKeThanhTienSoPhaiNop = "";
                            tongCongLuyKeThanhTienSoDaNop = "";
                            tongCongLuyKePhatSinhSoPhaiNop = "";
                            tongCongLuyKePhatSinhSoDaNop = "";
                            tongCongSotienPhaiNop = 0;
                            tongCongPhatSinhSoPhaiNop = 0;
                            tongCongPhatSinhSoDaNop = 0;
                            tongCongsotienDaNop = 0;
                            tongCongPhaiNopNamTruoc = 0;
                            tongCongDaNopNamTruoc = 0;


                            // The period text is "Quý " plus the formatted quarter and "  năm "
                            // plus Nam.
                            tHang = "Quý " + ReportFormat.FormatQuy(Quy);
                            Quy = Quy;
                            thoiGian = tHang + "  năm " + Nam.ToString();

                            tenDonVi = tenDonVi + dangBo.TenDangBo;
                            if (Global.G_DangBo != null)
                                dangBoBaoCao += Global.G_DangBo.TenDangBo;

                            IList qClauseSoDuNamTruoc = new ArrayList();
                            IList qLikeClauseSoDuNamTruoc = new ArrayList();
                            IList qOperatorClauseSoDuNamTruoc = new ArrayList();

                            qClauseSoDuNamTruoc.Add("DangBoNopId");
                            qLikeClauseSoDuNamTruoc.Add(dangBo.DangBoId);
                            qOperatorClauseSoDuNamTruoc.Add("=");

                            qClauseSoDuNamTruoc.Add("Quy");
                            qLikeClauseSoDuNamTruoc.Add(Quy);
                            qOperatorClauseSoDuNamTruoc.Add("=");

                            qClauseSoDuNamTruoc.Add("Nam");
                            qLikeClauseSoDuNamTruoc.Add(Nam);
                            qOperatorClauseSoDuNamTruoc.Add("=");

                            // quyTruoc starts at 0. NamTruoc becomes Nam for quarters 2 to 4 and
                            // Nam − 1 for quarter 1, so the query below takes the earlier quarters
                            // of the right year.
                            quyTruoc = 0;
                            if (Quy > 1)
                            {
                                quyTruoc = Quy - 1;
                                NamTruoc = Nam;
                            }
                            else if (Quy == 1)
                            {
                                quyTruoc = 4;
                                NamTruoc = Nam - 1;
                            }

                            // dsThuDangPhi2 holds the selected quarter's records for the
                            // current-period sums.
                            var dsThuDangPhi2 = ThuDangPhiService.List(-1, -1, qClauseSoDuNamTruoc, qLikeClauseSoDuNamTruoc,
                                                                       qOperatorClauseSoDuNamTruoc, null);

                            IList qWhereClauseSoDuQuyTruoc = new ArrayList();
                            IList qLikeClauseSoDuQuyTruoc = new ArrayList();
                            IList qOperatorClauseSoDuQuyTruoc = new ArrayList();

                            qWhereClauseSoDuQuyTruoc.Add("DangBoNopId");
                            qLikeClauseSoDuQuyTruoc.Add(dangBo.DangBoId);
                            qOperatorClauseSoDuQuyTruoc.Add("=");

                            qWhereClauseSoDuQuyTruoc.Add("Quy");
                            qLikeClauseSoDuQuyTruoc.Add(Quy);
                            qOperatorClauseSoDuQuyTruoc.Add("<");

                            qWhereClauseSoDuQuyTruoc.Add("Nam");
                            qLikeClauseSoDuQuyTruoc.Add(NamTruoc);
                            qOperatorClauseSoDuQuyTruoc.Add("=");

                            var dsThuDangPhiCuNhat = ThuDangPhiService.List(-1, -1, qWhereClauseSoDuQuyTruoc, qLikeClauseSoDuQuyTruoc,
                                                                       qOperatorClauseSoDuQuyTruoc, null);

                            // The earlier-quarter totals give cCsoTienKyTruoc.
                            if (dsThuDangPhiCuNhat.Count > 0)
                            {
                                foreach (ThuDangPhi thuDangPhi in dsThuDangPhiCuNhat)
                                {
                                    tongCongPhaiNopNamTruoc += thuDangPhi.SoTienPhaiThu;
                                    tongCongDaNopNamTruoc += thuDangPhi.SoTienThu + thuDangPhi.SoTienThuChuyenKhoan;
                                }
                            }


                            if (dsThuDangPhi2.Count > 0)
                            {
                                foreach (ThuDangPhi thuDangPhi2 in dsThuDangPhi2)
                                {
                                    tongCongPhatSinhSoDaNop += thuDangPhi2.SoTienThu + thuDangPhi2.SoTienThuChuyenKhoan;
                                    tongCongPhatSinhSoPhaiNop += thuDangPhi2.SoTienPhaiThu;
                                }
                            }

                            // These are the row sums over this organisation's rows, used for the
                            // two total parameters.
                            tongCongSoDuKyTruoc = 0;
                            tongCongSoTienConPhaiNop = 0;
                            foreach (BCS03DP BCS03 in DSDataSource)
                            {
                                tongCongSoDuKyTruoc += BCS03.SoDuKyTruoc;
                                tongCongSoTienConPhaiNop += BCS03.SoTienConPhaiNop;
                                tongCongSotienPhaiNop += BCS03.SoTien;
                                tongCongsotienDaNop += BCS03.SoTienDaNop;
                            }

                            cCsoTienKyTruoc = tongCongPhaiNopNamTruoc - tongCongDaNopNamTruoc;
                            tongSopTienNopQuy = cCsoTienKyTruoc + tongCongPhatSinhSoPhaiNop - tongCongPhatSinhSoDaNop;

                            tongCongLuyKeThanhTienSoPhaiNop = ReportFormat.Format_Decimal(cCsoTienKyTruoc);
                            tongCongLuyKeThanhTienSoDaNop = ReportFormat.Format_Decimal(tongCongPhatSinhSoPhaiNop);
                            tongCongLuyKePhatSinhSoDaNop = ReportFormat.Format_Decimal(tongSopTienNopQuy);
                            tongCongLuyKePhatSinhSoPhaiNop = ReportFormat.Format_Decimal(tongCongPhatSinhSoDaNop);
                            tongSotienKyTruoc = ReportFormat.Format_Decimal(tongCongSoDuKyTruoc);
                            tongSotienNopKyTruoc = ReportFormat.Format_Decimal(tongCongSoTienConPhaiNop);
                            tongCongLKPhatSinhSotienNop = ReportFormat.Format_Decimal(tongCongSotienPhaiNop);
                            tongCongLKPhatSinhsoDaNop = ReportFormat.Format_Decimal(tongCongsotienDaNop);
                            // Same five header parameters as in the monthly report.
                            lstReportParameter = new List<ReportParameter>
                    {
                        new ReportParameter("pThoiGian", thoiGian),
                        new ReportParameter("pDangBo", tenDonVi),
                        new ReportParameter("pDangBoBaoCao", dangBoBaoCao),
                        new ReportParameter("pTongCongSoTienPhaiNop", tongCongLKPhatSinhSotienNop),
                        new ReportParameter("pTongCongSoTienDaNop", tongCongLKPhatSinhsoDaNop),
                    };
                            AddDataParameter(ref lstReportParameter);

                            // New modal viewer per organisation; the loop waits until it is
                            // closed.
                            FrmReportViewer viewer = new FrmReportViewer();
                            viewer._ReportType = (int)FrmReportViewer.ReportType.SoTheoDoi_S03;
                            viewer._lstBaoCaoS03 = DSDataSource;
                            viewer.prReportParameter = lstReportParameter;
                            viewer.ShowDialog();

                        }
                        #endregion
                        #region Lap theo nam
                        else
                        {
                            // Nam is read again from the control for each organisation.
                            Nam = ucTieuDeLoc1._Nam;
                            // The viewer is created before the rows are built and is filled after
                            // the header step.
                            FrmReportViewer frm = new FrmReportViewer();

                            IList whereClauseDsS03 = new ArrayList();
                            IList likeClauseDsS03 = new ArrayList();
                            IList operatorClauseDsS03 = new ArrayList();
                            whereClauseDsS03.Add("DangBoNopId");
                            likeClauseDsS03.Add(dangBo.DangBoId);
                            operatorClauseDsS03.Add("=");

                            whereClauseDsS03.Add("Nam");
                            likeClauseDsS03.Add(Nam);
                            operatorClauseDsS03.Add("=");

                            orders = new Order[]{
                                           new Order("Thang", true),
                     };
                            var dsThuDangPhi = ThuDangPhiService.List(-1, -1, whereClauseDsS03, likeClauseDsS03,
                                                                       operatorClauseDsS03, orders);

                            //Lay so du chuyen qua quy nay
                            IList whereClauseSoDuQuyTruoc = new ArrayList();
                            IList likeClauseSoDuQuyTruoc = new ArrayList();
                            IList operatorClauseSoDuQuyTruoc = new ArrayList();

                            // The balance brought forward comes from the SoDu record of NamTruoc,
                            // which is Nam − 1 after the per-organisation reset.
                            whereClauseSoDuQuyTruoc.Add("DangBoId");
                            likeClauseSoDuQuyTruoc.Add(dangBo.DangBoId);
                            operatorClauseSoDuQuyTruoc.Add("=");

                            whereClauseSoDuQuyTruoc.Add("Nam");
                            likeClauseSoDuQuyTruoc.Add(NamTruoc);
                            operatorClauseSoDuQuyTruoc.Add("=");

                            var lstSoDuNamTruoc = SoDuService.List(1, 1, whereClauseSoDuQuyTruoc, likeClauseSoDuQuyTruoc,
                                                                 operatorClauseSoDuQuyTruoc, null);
                            decimal soDuKyTruoc = 0;
                            decimal sotienPhaiThuKyTruoc = 0;
                            decimal sotienDaNopKyTruoc = 0;
                            if (dsThuDangPhi.Count > 0)
                            {
                                for (int i = 0; i < dsThuDangPhi.Count; i++)
                                {
                                    var thuDangPhi = dsThuDangPhi[i];
                                    int tempThang = 0;
                                    int tempNam = 0;
                                    // A January record leaves the cut-off at year 0 and month 0,
                                    // so its cumulative query asks for month <= 0 of year 0.
                                    if (thuDangPhi.Thang > 1)
                                    {
                                        tempThang = thuDangPhi.Thang - 1;
                                        tempNam = Nam;
                                    }

                                    soDuKyTruoc = 0;
                                    decimal sotienThuKyTruoc = 0;
                                    if (lstSoDuNamTruoc != null && lstSoDuNamTruoc.Count > 0)
                                        soDuKyTruoc = lstSoDuNamTruoc[0].SoDuName;

                                    IList whereClauseSoDuKyTruoc = new ArrayList();
                                    IList likeClauseSoDuKyTruoc = new ArrayList();
                                    IList operatorClauseSoDuKyTruoc = new ArrayList();

                                    whereClauseSoDuKyTruoc.Add("DangBoNopId");
                                    likeClauseSoDuKyTruoc.Add(dangBo.DangBoId);
                                    operatorClauseSoDuKyTruoc.Add("=");

                                    whereClauseSoDuKyTruoc.Add("Thang");
                                    likeClauseSoDuKyTruoc.Add(tempThang);
                                    operatorClauseSoDuKyTruoc.Add("<=");

                                    whereClauseSoDuKyTruoc.Add("Nam");
                                    likeClauseSoDuKyTruoc.Add(tempNam);
                                    operatorClauseSoDuKyTruoc.Add("=");

                                    // Quy takes the control's quarter, but each row uses its
                                    // record's own Quy.
                                    Quy = KieuBaoCao != 0 ? ucTieuDeLoc1._Quy : intQuyVoucher;
                                    orders = new Order[]{
                                           new Order("Thang", true),
                     };
                                    var dsThuDangPhiLKThang = ThuDangPhiService.List(-1, -1, whereClauseSoDuKyTruoc,
                                                                                      likeClauseSoDuKyTruoc,
                                                                                      operatorClauseSoDuKyTruoc, orders);
                                    BCS03DP tempBCS03DP = new BCS03DP();
                                    if (dsThuDangPhiLKThang.Count > 0)
                                    {
                                        foreach (ThuDangPhi thuDangPhiThang in dsThuDangPhiLKThang)
                                        {
                                            soDuKyTruoc = soDuKyTruoc + thuDangPhiThang.SoTienPhaiThu;
                                            sotienThuKyTruoc = sotienThuKyTruoc + thuDangPhiThang.SoTienThu +
                                                               thuDangPhiThang.SoTienThuChuyenKhoan;
                                        }
                                    }
                                    // Cash takes precedence over transfer for the voucher and the
                                    // paid amount.
                                    if (thuDangPhi.SoTienThu > 0)
                                    {
                                        tempBCS03DP.ChungTuTienMat = thuDangPhi.SoChungTu;
                                        tempBCS03DP.ChungTuChuyenKhoan = "";
                                        tempBCS03DP.SoTienDaNop = thuDangPhi.SoTienThu;
                                    }
                                    else if (thuDangPhi.SoTienThuChuyenKhoan > 0)
                                    {
                                        tempBCS03DP.ChungTuChuyenKhoan = thuDangPhi.SoChungTu;
                                        tempBCS03DP.ChungTuTienMat = "";
                                        tempBCS03DP.SoTienDaNop = thuDangPhi.SoTienThuChuyenKhoan;
                                    }

                                    tempBCS03DP.NgayNopTien = thuDangPhi.NgayThu;
                                    // Rows are labelled by the record's own quarter.
                                    tempBCS03DP.StrDangPhiQuy = "Quý " + ReportFormat.FormatQuy(thuDangPhi.Quy);
                                    tempBCS03DP.StrNgayNopTien = thuDangPhi.NgayThu.ToString("dd/MM/yyyy");
                                    tempBCS03DP.SoTien = thuDangPhi.SoTienPhaiThu;
                                    tempBCS03DP.Quy = thuDangPhi.Quy;
                                    tempBCS03DP.StrCongQuy += "Cộng phát sinh quý " + ReportFormat.FormatQuy(thuDangPhi.Quy);
                                    tempBCS03DP.SoDuKyTruoc = soDuKyTruoc - sotienThuKyTruoc;
                                    tempBCS03DP.SoTienConPhaiNop = tempBCS03DP.SoTien + tempBCS03DP.SoDuKyTruoc -
                                                                   tempBCS03DP.SoTienDaNop;

                                    whereClauseSoDuKyTruoc = new ArrayList();
                                    likeClauseSoDuKyTruoc = new ArrayList();
                                    operatorClauseSoDuKyTruoc = new ArrayList();

                                    whereClauseSoDuKyTruoc.Add("DangBoNopId");
                                    likeClauseSoDuKyTruoc.Add(dangBo.DangBoId);
                                    operatorClauseSoDuKyTruoc.Add("=");

                                    // The subtotal filters on the record's own Quy, so each row
                                    // carries its own quarter's totals for the year.
                                    whereClauseSoDuKyTruoc.Add("Quy");
                                    likeClauseSoDuKyTruoc.Add(thuDangPhi.Quy);
                                    operatorClauseSoDuKyTruoc.Add("=");

                                    whereClauseSoDuKyTruoc.Add("Nam");
                                    likeClauseSoDuKyTruoc.Add(Nam);
                                    operatorClauseSoDuKyTruoc.Add("=");

                                    orders = new Order[]{
                                           new Order("Thang", true),
                     };
                                    var dsThuDangPhiQuy = ThuDangPhiService.List(-1, -1, whereClauseSoDuKyTruoc,
                                                                                      likeClauseSoDuKyTruoc,
                                                                                      operatorClauseSoDuKyTruoc, orders);

                                    sotienPhaiThuKyTruoc = 0;
                                    sotienDaNopKyTruoc = 0;
                                    foreach (ThuDangPhi thuDangPhiQuy in dsThuDangPhiQuy)
                                    {
                                        sotienPhaiThuKyTruoc = sotienPhaiThuKyTruoc + thuDangPhiQuy.SoTienPhaiThu;
                                        sotienDaNopKyTruoc = sotienDaNopKyTruoc + thuDangPhiQuy.SoTienThu +
                                                             thuDangPhiQuy.SoTienThuChuyenKhoan;
                                    }

                                    // A change of quarter between adjacent records, or the last
                                    // record, zeroes the running totals after the row is added.
                                    if (i < dsThuDangPhi.Count - 1)
                                    {
                                        if (thuDangPhi.Quy == dsThuDangPhi[i + 1].Quy)
                                        {
                                            tempBCS03DP.CongQuyTienPhaiNop = tempBCS03DP.CongQuyTienPhaiNop + sotienPhaiThuKyTruoc;
                                            tempBCS03DP.CongQuyTienDaNop = tempBCS03DP.CongQuyTienDaNop + sotienDaNopKyTruoc;
                                            DSDataSource.Add(tempBCS03DP);
                                        }
                                        else
                                        {
                                            tempBCS03DP.CongQuyTienPhaiNop = tempBCS03DP.CongQuyTienPhaiNop + sotienPhaiThuKyTruoc;
                                            tempBCS03DP.CongQuyTienDaNop = tempBCS03DP.CongQuyTienDaNop + sotienDaNopKyTruoc;
                                            DSDataSource.Add(tempBCS03DP);
                                            sotienDaNopKyTruoc = 0;
                                            sotienPhaiThuKyTruoc = 0;
                                        }
                                    }
                                    else
                                    {
                                        tempBCS03DP.CongQuyTienPhaiNop = tempBCS03DP.CongQuyTienPhaiNop + sotienPhaiThuKyTruoc;
                                        tempBCS03DP.CongQuyTienDaNop = tempBCS03DP.CongQuyTienDaNop + sotienDaNopKyTruoc;
                                        DSDataSource.Add(tempBCS03DP);
                                        sotienDaNopKyTruoc = 0;
                                        sotienPhaiThuKyTruoc = 0;
                                    }
                                }
                            }
                            else
                            {
                                // No records in the year: the cumulative query covers all of Nam
                                // with no month condition.
                                int tempNam = Nam;
                                soDuKyTruoc = 0;
                                decimal sotienThuKyTruoc = 0;
                                if (lstSoDuNamTruoc != null && lstSoDuNamTruoc.Count > 0)
                                    soDuKyTruoc = lstSoDuNamTruoc[0].SoDuName;

                                IList whereClauseSoDuKyTruoc = new ArrayList();
                                IList likeClauseSoDuKyTruoc = new ArrayList();
                                IList operatorClauseSoDuKyTruoc = new ArrayList();

                                whereClauseSoDuKyTruoc.Add("DangBoNopId");
                                likeClauseSoDuKyTruoc.Add(dangBo.DangBoId);
                                operatorClauseSoDuKyTruoc.Add("=");

                                whereClauseSoDuKyTruoc.Add("Nam");
                                likeClauseSoDuKyTruoc.Add(tempNam);
                                operatorClauseSoDuKyTruoc.Add("=");

                                Quy = KieuBaoCao != 0 ? ucTieuDeLoc1._Quy : intQuyVoucher;


                                // orders is the array last assigned in this branch, because the
                                // loop that reassigns it did not run.
                                var dsThuDangPhiLKThang = ThuDangPhiService.List(-1, -1, whereClauseSoDuKyTruoc,
                                                                                  likeClauseSoDuKyTruoc,
                                                                                  operatorClauseSoDuKyTruoc, orders);
                                BCS03DP tempBCS03DP = new BCS03DP();
                                if (dsThuDangPhiLKThang.Count > 0)
                                {
                                    foreach (ThuDangPhi thuDangPhiThang in dsThuDangPhiLKThang)
                                    {
                                        soDuKyTruoc = soDuKyTruoc + thuDangPhiThang.SoTienPhaiThu;
                                        sotienThuKyTruoc = sotienThuKyTruoc + thuDangPhiThang.SoTienThu +
                                                           thuDangPhiThang.SoTienThuChuyenKhoan;
                                    }
                                }
                                IList whereClauseThuTrichGiu = new ArrayList();
                                IList likeClauseThuTrichGiu = new ArrayList();
                                IList operatorClauseThuTrichGiu = new ArrayList();

                                // TongHopThuNop for the year is matched on MaDangBo and Nam; the
                                // first record is used, or a default object.
                                whereClauseThuTrichGiu.Add("MaDangBo");
                                likeClauseThuTrichGiu.Add(dangBo.MaDangBo);
                                operatorClauseThuTrichGiu.Add("=");

                                whereClauseThuTrichGiu.Add("Nam");
                                likeClauseThuTrichGiu.Add(Nam);
                                operatorClauseThuTrichGiu.Add("=");
                                TongHopThuNop tongHopThuNop = new TongHopThuNop();

                                var lstTongHopThuNop = TongHopThuNopService.List(-1, -1, whereClauseThuTrichGiu, likeClauseThuTrichGiu,
                                                                                  operatorClauseThuTrichGiu, null);
                                if (lstTongHopThuNop.Count > 0)
                                    tongHopThuNop = lstTongHopThuNop[0];

                                var soTienDaThu = tongHopThuNop.XpSoTienDaThu + tongHopThuNop.DnSoTienDaThu +
                                                  tongHopThuNop.KsoTienDaThu;
                                var soTienTrichGiu = tongHopThuNop.XpSoTienTrichGiu + tongHopThuNop.XPTrichGiuChiBoBoPhan +
                                                     tongHopThuNop.XPTrichGiuChiBoDangBoCoSo + tongHopThuNop.DnSoTienTrichGiu +
                                                     tongHopThuNop.DNTrichGiuChiBoBoPhan +
                                                     tongHopThuNop.DNTrichGiuChiBoDangBoCoSo +
                                                     tongHopThuNop.KsoTienTrichGiu + tongHopThuNop.KTrichGiuChiBoBoPhan +
                                                     tongHopThuNop.KTrichGiuChiBoDangBoCoSo;

                                // The summary amount is the year's collected total minus its
                                // retained total.
                                decimal congCSoTien = soTienDaThu - soTienTrichGiu;


                                tempBCS03DP.SoTien = congCSoTien;
                                tempBCS03DP.StrNgayNopTien = "";
                                tempBCS03DP.Quy = Quy;
                                tempBCS03DP.SoDuKyTruoc = soDuKyTruoc - sotienThuKyTruoc;
                                tempBCS03DP.SoTienConPhaiNop = tempBCS03DP.SoTien + tempBCS03DP.SoDuKyTruoc -
                                                               tempBCS03DP.SoTienDaNop;

                                DSDataSource.Add(tempBCS03DP);
                            }


                            // Header step for this organisation's yearly report; all texts and
                            // totals are reset first.
                            tenDonVi = "Tên đơn vị: ";
                            dangBoBaoCao = "Đảng bộ: ";
                            tongCongLuyKeThanhTienSoPhaiNop = "";
                            tongCongLuyKeThanhTienSoDaNop = "";
                            tongCongLuyKePhatSinhSoPhaiNop = "";
                            tongCongLuyKePhatSinhSoDaNop = "";
                            tongCongSotienPhaiNop = 0;
                            tongCongPhatSinhSoPhaiNop = 0;
                            tongCongPhatSinhSoDaNop = 0;
                            tongCongsotienDaNop = 0;
                            tongCongPhaiNopNamTruoc = 0;
                            tongCongDaNopNamTruoc = 0;


                            // The yearly header is "Năm " followed by Nam, with no month or
                            // quarter.
                            tHang = "Năm " + Nam;
                            thoiGian = tHang;

                            tenDonVi = tenDonVi + dangBo.TenDangBo;
                            if (Global.G_DangBo != null)
                                dangBoBaoCao += Global.G_DangBo.TenDangBo;

                            IList whereClauseNam = new ArrayList();
                            IList likeClauseNam = new ArrayList();
                            IList operatorClauseNam = new ArrayList();

                            whereClauseNam.Add("DangBoNopId");
                            likeClauseNam.Add(dangBo.DangBoId);
                            operatorClauseNam.Add("=");

                            whereClauseNam.Add("Nam");
                            likeClauseNam.Add(Nam);
                            operatorClauseNam.Add("=");

                            // NamTruoc is recomputed as Nam − 1 so the previous-year query covers
                            // the whole prior year.
                            NamTruoc = Nam - 1;
                            var dsThuDangPhiNam = ThuDangPhiService.List(-1, -1, whereClauseNam, likeClauseNam,
                                                                       operatorClauseNam, null);

                            IList whereClauseSoDuNamTruoc = new ArrayList();
                            IList likeClauseSoDuNamTruoc = new ArrayList();
                            IList operatorClauseSoDuNamTruoc = new ArrayList();

                            whereClauseSoDuNamTruoc.Add("DangBoNopId");
                            likeClauseSoDuNamTruoc.Add(dangBo.DangBoId);
                            operatorClauseSoDuNamTruoc.Add("=");

                            whereClauseSoDuNamTruoc.Add("Nam");
                            likeClauseSoDuNamTruoc.Add(NamTruoc);
                            operatorClauseSoDuNamTruoc.Add("=");

                            var dsThuDangPhiNamTruoc = ThuDangPhiService.List(-1, -1, whereClauseSoDuNamTruoc, likeClauseSoDuNamTruoc,
                                                                       operatorClauseSoDuNamTruoc, null);

                            // The whole previous year gives the due and paid totals used for
                            // cCsoTienKyTruoc.
                            if (dsThuDangPhiNamTruoc.Count > 0)
                            {
                                foreach (ThuDangPhi thuDangPhi in dsThuDangPhiNamTruoc)
                                {
                                    tongCongPhaiNopNamTruoc += thuDangPhi.SoTienPhaiThu;
                                    tongCongDaNopNamTruoc += thuDangPhi.SoTienThu + thuDangPhi.SoTienThuChuyenKhoan;
                                }
                            }

                            // The current-year sums count cash plus transfer as paid.
                            if (dsThuDangPhiNam.Count > 0)
                            {
                                foreach (ThuDangPhi thuDangPhi2 in dsThuDangPhiNam)
                                {
                                    tongCongPhatSinhSoDaNop += thuDangPhi2.SoTienThu + thuDangPhi2.SoTienThuChuyenKhoan;
                                    tongCongPhatSinhSoPhaiNop += thuDangPhi2.SoTienPhaiThu;
                                }
                            }

                            // These are the row sums over this organisation's rows, which become
                            // the two total parameters.
                            tongCongSoDuKyTruoc = 0;
                            tongCongSoTienConPhaiNop = 0;
                            foreach (BCS03DP BCS03 in DSDataSource)
                            {
                                tongCongSoDuKyTruoc += BCS03.SoDuKyTruoc;
                                tongCongSoTienConPhaiNop += BCS03.SoTienConPhaiNop;
                                tongCongSotienPhaiNop += BCS03.SoTien;
                                tongCongsotienDaNop += BCS03.SoTienDaNop;
                            }

                            // Earlier balance plus current due minus current paid, with whole
                            // years as the periods.
                            cCsoTienKyTruoc = tongCongPhaiNopNamTruoc - tongCongDaNopNamTruoc;
                            tongSopTienNopQuy = cCsoTienKyTruoc + tongCongPhatSinhSoPhaiNop - tongCongPhatSinhSoDaNop;
                            tongCongLuyKeThanhTienSoPhaiNop = ReportFormat.Format_Decimal(cCsoTienKyTruoc);
                            tongCongLuyKeThanhTienSoDaNop = ReportFormat.Format_Decimal(tongCongPhatSinhSoPhaiNop);
                            tongCongLuyKePhatSinhSoDaNop = ReportFormat.Format_Decimal(tongSopTienNopQuy);
                            tongCongLuyKePhatSinhSoPhaiNop = ReportFormat.Format_Decimal(tongCongPhatSinhSoDaNop);
                            tongSotienKyTruoc = ReportFormat.Format_Decimal(tongCongSoDuKyTruoc);
                            tongSotienNopKyTruoc = ReportFormat.Format_Decimal(tongCongSoTienConPhaiNop);
                            tongCongLKPhatSinhSotienNop = ReportFormat.Format_Decimal(tongCongSotienPhaiNop);
                            tongCongLKPhatSinhsoDaNop = ReportFormat.Format_Decimal(tongCongsotienDaNop);
                            lstReportParameter = new List<ReportParameter>
                    {
                        new ReportParameter("pThoiGian", thoiGian),
                        new ReportParameter("pDangBo", tenDonVi),
                        new ReportParameter("pDangBoBaoCao", dangBoBaoCao),
                        new ReportParameter("pTongCongSoTienPhaiNop", tongCongLKPhatSinhSotienNop),
                        new ReportParameter("pTongCongSoTienDaNop", tongCongLKPhatSinhsoDaNop),
                    };
                            // Passed by ref, so AddDataParameter may extend or replace the list.
                            AddDataParameter(ref lstReportParameter);

                            // The viewer created at the top of this branch receives the type, rows
                            // and parameters, then opens modally.
                            frm._ReportType = (int)FrmReportViewer.ReportType.SoTheoDoi_S03;
                            frm._lstBaoCaoS03 = DSDataSource;
                            frm.prReportParameter = lstReportParameter;
                            frm.ShowDialog();

                        }

                        #endregion

                    }
                }
            }
            #region in bì
            // Cover page: shown after all reports whenever the filter asks for it, whether or not
            // any rows were found. Its period text is rebuilt from the same fields.
            if (ucTieuDeLoc1._InToBia)
            {
                // thoiGian is cleared first because the branches below either overwrite it or
                // append to it.
                thoiGian = "";
                string strDangBo = "Đảng bộ: ";
                // The year is taken straight from the control, not from the Nam field.
                string strNam = ucTieuDeLoc1._Nam.ToString();
                // The place name comes from Global.DiaDanh and the two signer names from
                // ucNguoiKy.
                string strDiaDanh = Global.DiaDanh;
                string tNguoiLapBieu = ucNguoiKy.TenNguoiLapBieu;
                string tNguoiPheDuyet = ucNguoiKy.TenThuTruongDonVi;

                // The earlier month check rules out TuThang greater than DenThang, so the monthly
                // case always takes one of these two texts.
                if (KieuBaoCao == 0)
                {
                    if (TuThang == DenThang)
                    {
                        thoiGian = "Tháng " + TuThang + "  năm " + Nam;
                    }
                    else if (TuThang < DenThang)
                    {
                        thoiGian = "Từ tháng " + TuThang + "  đến tháng " + DenThang + "  năm " + Nam;
                    }
                }
                else if (KieuBaoCao == 1)
                {
                    // In this mode Quy holds the selected quarter read from ucTieuDeLoc1.
                    thoiGian += "Quý " + ReportFormat.FormatQuy(Quy) + " năm " + Nam;
                }
                else
                {
                    // Any other KieuBaoCao gives the year-only text.
                    thoiGian += "Năm " + Nam;
                }
                // The place line is the place name followed by ", ngày".
                string strDonViBaoCao = strDiaDanh + ", ngày";

                // As in the report headers, the organisation name is added only when
                // Global.G_DangBo is set.
                if (Global.G_DangBo != null)
                    strDangBo += Global.G_DangBo.TenDangBo;

                // Six cover parameters: period text, year, reporting organisation, place line and
                // the two signer names.
                lstReportParameter = new List<ReportParameter>
                    {
                        new ReportParameter("pThoiGian", thoiGian),
                        new ReportParameter("pNam", strNam),
                        new ReportParameter("pDangBoBaoCao", strDangBo),
                        new ReportParameter("pDiaDanh", strDonViBaoCao),
                        new ReportParameter("pNguoiLapBieu", tNguoiLapBieu),
                        new ReportParameter("pTenTruongPhong", tNguoiPheDuyet),
                    };
                // Passed by ref, as with the report parameters.
                AddDataParameter(ref lstReportParameter);
                var viewerBia = new FrmReportViewer();
                // The cover uses report type ToBia and receives no row list, only parameters.
                viewerBia._ReportType = (int)FrmReportViewer.ReportType.ToBia;

                viewerBia.prReportParameter = lstReportParameter;
                viewerBia.ShowDialog();
            }
            #endregion
        }
    }
}
