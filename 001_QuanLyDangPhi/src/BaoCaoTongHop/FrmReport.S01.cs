/*
 * Builds the S01 income and expense book for the current party unit over a month range, one
 * quarter or one year, and shows it in a modal report viewer. Filter values come from a header
 * control and are stored on the form's fields. The prior-year balance, income summaries and
 * expense records are then fetched from the start of the year through the end of the chosen
 * period. Each record either becomes a detail row, when it falls inside the period, or is folded
 * into opening totals, when it falls earlier in the year. Those totals are combined into formatted
 * parameters for the opening, period and year-to-date lines, which travel with the rows to the
 * viewer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

using Lorrelor.QuanLyDangPhi.Service.Interface;
using AlleFen.Framework.Entities;
using System.Collections;

using Lorrelor.QuanLyDangPhi.Data;
using Lorrelor.QuanLyDangPhi.Service;



namespace QuanLyDangPhi.BaoCaoTongHop
{
    public partial class FrmReport : Form
    {
        #region reportsource

        /// <summary>
        /// Runs top to bottom in one pass: validate the filters, query, split records into period
        /// rows and earlier-in-year totals, compute the summary lines, then open the viewer. Both
        /// early returns leave listBaoCao_S01 as a fresh empty list and show no report. The two
        /// calls at the top have already run by then.
        /// </summary>
        private void LoadDuLieuBaoCao_S01()
        {
            // Called first, before any filter check. The four signer values passed to the report
            // near the end are read back from this same control.
            ucNguoiKy.LayThongTin();

            LoadGrid();
            // A new list is made on every run, so rows from an earlier report cannot carry over
            // into this one.
            listBaoCao_S01 = new List<BCS01DP>();
            listBaoCao_S01.Clear();
            TuThang = ucTieuDeLoc1._TuThang;
            DenThang = ucTieuDeLoc1._DenThang;
            // The month check applies whatever the report type, so a reversed range also stops a
            // quarter or year report. Example: TuThang 5 and DenThang 3 shows the message and
            // returns before the unit lookup or any query runs.
            if (TuThang > DenThang)
            {
                MessageBox.Show("Từ tháng phải nhỏ hơn đến tháng", "Thông báo");
                return;

            }

            Nam = ucTieuDeLoc1._Nam;
            KieuBaoCao = ucTieuDeLoc1._KieuBaoCao;
            MaDangBo = ucTieuDeLoc1._MaDangBo;
            Quy = ucTieuDeLoc1._Quy;
            // NamTruoc selects the balance record carried in from the previous year. With Nam
            // equal to N, the balance query asks for year N − 1.
            NamTruoc = Nam - 1;
            // The unit is looked up by the global unit's id. Its DangBoId filters the balance and
            // expense queries. The income query below is not filtered by unit at all and is
            // narrowed later by code prefix.
            Lorrelor.QuanLyDangPhi.Data.DangBo item = DangBoService.GetById(Global.G_DangBo.DangBoId);
            // A year of zero or below stops here, before any list query runs.
            if (Nam <= 0)
            {
                MessageBox.Show("Năm không hợp lệ", "Thông báo");
                return;
            }

            //  lay du lieu
            int i = 1;
            // Three parallel lists describe one filter. The entry at a given index in each list
            // gives the field name, the value and the comparison operator, so all three must grow
            // together. Here the balance record is matched on unit id and the previous year.
            IList nameFieldsParams = new ArrayList();
            IList valueFieldsParams = new ArrayList();
            IList symbolParams = new ArrayList();
            nameFieldsParams.Add("DangBoId"); valueFieldsParams.Add(item.DangBoId); symbolParams.Add("=");
            nameFieldsParams.Add("Nam"); valueFieldsParams.Add(NamTruoc); symbolParams.Add("=");

            List<Lorrelor.QuanLyDangPhi.Data.SoDu> lstSoDu = new List<Lorrelor.QuanLyDangPhi.Data.SoDu>();

            // Unlike the other queries, which pass -1, -1, this one passes 1, 1. Only element 0 of
            // the result is used further down, and an empty result leaves every opening balance at
            // zero.
            lstSoDu = SoDuService.List(i, 1, nameFieldsParams, valueFieldsParams, symbolParams, null);
            // get sodu
            List<Lorrelor.QuanLyDangPhi.Data.TongHopThuNop> lstTHDP = new List<Lorrelor.QuanLyDangPhi.Data.TongHopThuNop>();
            List<Lorrelor.QuanLyDangPhi.Data.ChiDangPhiNew> lstCDP = new List<Lorrelor.QuanLyDangPhi.Data.ChiDangPhiNew>();
            // KieuBaoCao picks the query window: 0 for months, 1 for a quarter, any other value
            // for the whole year. Each window runs from the start of Nam to the end of the period,
            // not from the period's start. Earlier months therefore come back too and are later
            // folded into the opening totals.
            if (KieuBaoCao == 0)
            {
                IList lstTongHopThuNopFields = new ArrayList();
                IList lstTongHopThuNopValues = new ArrayList();
                IList lstTongHopThuNopOperators = new ArrayList();
                Order[] orderTongHopThuNop = new Order[] {
                                    new Order("Thang",true)
                                 };


                // In month mode, income is fetched for month ≤ DenThang of Nam and sorted on
                // Thang. Example: TuThang 3 and DenThang 5 return months 1 to 5, of which months 1
                // and 2 become opening amounts.
                lstTongHopThuNopFields.Add("Thang"); lstTongHopThuNopValues.Add(DenThang); lstTongHopThuNopOperators.Add("<=");
                lstTongHopThuNopFields.Add("Nam"); lstTongHopThuNopValues.Add(Nam); lstTongHopThuNopOperators.Add("=");
                lstTHDP = TongHopThuNopService.List(-1, -1, lstTongHopThuNopFields, lstTongHopThuNopValues, lstTongHopThuNopOperators, orderTongHopThuNop);

                IList lstChiDangPhiFields = new ArrayList();
                IList lstChiDangPhiValues = new ArrayList();
                IList lstChiDangPhiOperators = new ArrayList();
                Order[] orderChiDangPhi = new Order[] {
                                    new Order("Thang",true)
                                 };


                // Expense records are limited to this unit and to those whose SoChungTu differs
                // from the empty string, so entries without a voucher number never reach the
                // report.
                lstChiDangPhiFields.Add("DangBoChiId"); lstChiDangPhiValues.Add(item.DangBoId); lstChiDangPhiOperators.Add("=");
                lstChiDangPhiFields.Add("Thang"); lstChiDangPhiValues.Add(DenThang); lstChiDangPhiOperators.Add("<=");
                lstChiDangPhiFields.Add("Nam");lstChiDangPhiValues.Add(Nam); lstChiDangPhiOperators.Add("=");
                lstChiDangPhiFields.Add("SoChungTu");lstChiDangPhiValues.Add(""); lstChiDangPhiOperators.Add("<>");

                
                lstCDP = ChiDangPhiNewService.List(-1, -1, lstChiDangPhiFields, lstChiDangPhiValues, lstChiDangPhiOperators, orderChiDangPhi);

                    

            }
            else if (KieuBaoCao == 1)
            {
                IList lstTongHopThuNopFields = new ArrayList();
                IList lstTongHopThuNopValues = new ArrayList();
                IList lstTongHopThuNopOperators = new ArrayList();


                // Quarter mode uses Quy ≤ the selected quarter, so earlier quarters of the same
                // year come back as well. This income query passes no ordering.
                lstTongHopThuNopFields.Add("Quy"); lstTongHopThuNopValues.Add(Quy); lstTongHopThuNopOperators.Add("<=");
                lstTongHopThuNopFields.Add("Nam"); lstTongHopThuNopValues.Add(Nam); lstTongHopThuNopOperators.Add("=");
                lstTHDP = TongHopThuNopService.List(-1, -1, lstTongHopThuNopFields, lstTongHopThuNopValues, lstTongHopThuNopOperators, null);

                IList lstChiDangPhiFields = new ArrayList();
                IList lstChiDangPhiValues = new ArrayList();
                IList lstChiDangPhiOperators = new ArrayList();
                Order[] orderChiDangPhi = new Order[] {
                                    new Order("Thang",true)
                                 };


                lstChiDangPhiFields.Add("DangBoChiId"); lstChiDangPhiValues.Add(item.DangBoId); lstChiDangPhiOperators.Add("=");
                // The expense query uses the same quarter window but is still ordered by month.
                lstChiDangPhiFields.Add("Quy"); lstChiDangPhiValues.Add(Quy); lstChiDangPhiOperators.Add("<=");
                lstChiDangPhiFields.Add("Nam"); lstChiDangPhiValues.Add(Nam); lstChiDangPhiOperators.Add("=");
                lstChiDangPhiFields.Add("SoChungTu"); lstChiDangPhiValues.Add(""); lstChiDangPhiOperators.Add("<>");
                lstCDP = ChiDangPhiNewService.List(-1, -1, lstChiDangPhiFields, lstChiDangPhiValues, lstChiDangPhiOperators, orderChiDangPhi);
            }
            else
            {
                IList lstTongHopThuNopFields = new ArrayList();
                IList lstTongHopThuNopValues = new ArrayList();
                IList lstTongHopThuNopOperators = new ArrayList();


                // Year mode filters on Nam only. With KieuBaoCao equal to 2, the loops below treat
                // every record of the year as in-period, so the opening totals reduce to the
                // prior-year balance.
                lstTongHopThuNopFields.Add("Nam"); lstTongHopThuNopValues.Add(Nam); lstTongHopThuNopOperators.Add("=");
                lstTHDP = TongHopThuNopService.List(-1, -1, lstTongHopThuNopFields, lstTongHopThuNopValues, lstTongHopThuNopOperators, null);

                IList lstChiDangPhiFields = new ArrayList();
                IList lstChiDangPhiValues = new ArrayList();
                IList lstChiDangPhiOperators = new ArrayList();
                Order[] orderChiDangPhi = new Order[] {
                                    new Order("Thang",true)
                                 };


                lstChiDangPhiFields.Add("DangBoChiId"); lstChiDangPhiValues.Add(item.DangBoId); lstChiDangPhiOperators.Add("=");
                lstChiDangPhiFields.Add("Nam"); lstChiDangPhiValues.Add(Nam); lstChiDangPhiOperators.Add("=");
                lstChiDangPhiFields.Add("SoChungTu"); lstChiDangPhiValues.Add(""); lstChiDangPhiOperators.Add("<>");
                lstCDP = ChiDangPhiNewService.List(-1, -1, lstChiDangPhiFields, lstChiDangPhiValues, lstChiDangPhiOperators, orderChiDangPhi);
            }


            // Opening balances carried from the prior-year record. They stay zero when no such
            // record exists.
            decimal SoDuThang1TheoDangPhi = 0;
            decimal SoDuThang1TheoKinhPhiDuocCap = 0;
            decimal SoDuThang1TheoThuKhac = 0;
            decimal SoDuThang1TongThu = 0;

            // After the loops, TongDangPhiKemTrenCap, TongKinhPhiDuocCap and TongThuKhac hold
            // income from months before the period. TongDangPhiDaThu is never added to in this
            // method.
            decimal TongDangPhiKemTrenCap = 0;
            decimal TongDangPhiDaThu = 0;
            decimal TongKinhPhiDuocCap = 0;
            decimal TongThuKhac = 0;

            // These LuyKe values total the income rows that fall inside the period.
            decimal LuyKeDangPhiKemTrenCap = 0;
            decimal LuyKeKinhPhiDuocCap = 0;
            decimal LuyKeThuKhac = 0;
            decimal LuyKeTongThu = 0;

            // PhatSinh values collect expenses dated before the period, per category. The LuyKe
            // values below collect expenses inside the period.
            decimal PhatSinhBaoTapChi = 0;
            decimal PhatSinhDaiHoi = 0;
            decimal PhatSinhKhenThuong = 0;
            decimal PhatSinhChiHoTro = 0;
            decimal PhatSinhPCCapUy = 0;
            decimal PhatSinhChiKhac = 0;

            decimal LuyKeBaoTapChi = 0;
            decimal LuyKeDaiHoi = 0;
            decimal LuyKeKhenThuong = 0;
            decimal LuyKeChiHoTro = 0;
            decimal LuyKeChiPCCapUy = 0;
            decimal LuyKeChiKhac = 0;
            decimal LuyKeTongChi = 0;
            // get so du
            if (lstSoDu.Count > 0)
            {
                // Only the first balance record is read. The dues opening balance comes from its
                // SoDuName field.
                SoDuThang1TheoDangPhi = lstSoDu[0].SoDuName;
                SoDuThang1TheoKinhPhiDuocCap = lstSoDu[0].SDKinhPhiDuocCap;
                SoDuThang1TheoThuKhac = lstSoDu[0].SDThuKhac;
                SoDuThang1TongThu = SoDuThang1TheoDangPhi + SoDuThang1TheoKinhPhiDuocCap + SoDuThang1TheoThuKhac;

            }


            // Each expense record either becomes a detail row, when it falls inside the period, or
            // joins the PhatSinh totals, when it falls earlier in the year. This loop runs before
            // the income loop, so the list holds all expense rows followed by all income rows.
            foreach (Lorrelor.QuanLyDangPhi.Data.ChiDangPhiNew it in lstCDP)

            {
                // The in-period test accepts months TuThang to DenThang in month mode, the exact
                // quarter in quarter mode, and everything when KieuBaoCao is 2. Example: with
                // TuThang 3 and DenThang 5, a record from month 2 goes to the else branch.
                if ((KieuBaoCao == 0 && it.Thang >= TuThang && it.Thang <= DenThang) || (KieuBaoCao == 1 && it.Quy == Quy)  || KieuBaoCao == 2)
                {

                    BCS01DP tempBCS01DP = new BCS01DP();
                    tempBCS01DP.NgayThang = it.NgayChi.Date;
                    tempBCS01DP.StrNgayThang = it.NgayChi.Date.ToString("dd/MM/yyyy");
                    tempBCS01DP.SoChungTu = it.SoChungTu;
                    tempBCS01DP.DienGiai = it.DienGiai;
                    // These income columns are read before the income loop further down has added
                    // anything, and TongDangPhiDaThu is never added to. So on expense rows they
                    // hold zero.
                    tempBCS01DP.PTDangPhi = TongDangPhiDaThu;
                    tempBCS01DP.PTKinhPhiDuocCap = TongKinhPhiDuocCap;
                    tempBCS01DP.PTThuKhac = TongThuKhac;
                    tempBCS01DP.PTTongThu = TongDangPhiDaThu + TongKinhPhiDuocCap + TongThuKhac;


                    decimal s1 = 0;
                    decimal s2 = 0;
                    decimal s3 = 0;
                    decimal s4 = 0;
                    decimal s5 = 0;
                    decimal s6 = 0;
                    decimal s7 = 0;
                    // KhoanChi 0 to 5 picks one of six expense columns. In each case the cash
                    // amount SoTienChi wins when it is positive; SoTienChiChuyenKhoan is used only
                    // otherwise, and when neither is positive the column stays zero. Example:
                    // SoTienChi 0 and SoTienChiChuyenKhoan 500000 with KhoanChi 2 gives s3 =
                    // 500000. A record with both amounts positive counts only the cash amount.
                    switch (it.KhoanChi)
                    {
                        case 0:
                            {
                               
                          
                                    if (it.SoTienChi > 0)
                                    s1 = it.SoTienChi;
                                else
                                    if (it.SoTienChiChuyenKhoan > 0)
                                    s1 = it.SoTienChiChuyenKhoan;
                                break;
                            }
                        case 1:
                            {
                                if (it.SoTienChi > 0)
                                    s2 = it.SoTienChi;
                                else
                                    if (it.SoTienChiChuyenKhoan > 0)
                                    s2 = it.SoTienChiChuyenKhoan;
                            }
                            break;
                        case 2:
                            {
                                if (it.SoTienChi > 0)
                                    s3 = it.SoTienChi;
                                else
                                    if (it.SoTienChiChuyenKhoan > 0)
                                    s3 = it.SoTienChiChuyenKhoan;
                                break;
                            }
                        case 3:
                            {
                                if (it.SoTienChi > 0)
                                    s4 = it.SoTienChi;
                                else
                                    if (it.SoTienChiChuyenKhoan > 0)
                                    s4 = it.SoTienChiChuyenKhoan;
                                break;
                            }
                        case 4:
                            {
                                if (it.SoTienChi > 0)
                                    s5 = it.SoTienChi;
                                else
                                    if (it.SoTienChiChuyenKhoan > 0)
                                    s5 = it.SoTienChiChuyenKhoan;
                                break;
                            }
                        case 5:
                            {
                                if (it.SoTienChi > 0)
                                    s6 = it.SoTienChi;
                                else
                                    if (it.SoTienChiChuyenKhoan > 0)
                                    s6 = it.SoTienChiChuyenKhoan;
                                break;
                            }
                    }
                    // A KhoanChi outside 0 to 5 matches no case, so the row is still added, with
                    // every expense column and the total at zero.
                    tempBCS01DP.PCBaoTapChi = s1;
                    tempBCS01DP.PCDaiHoi = s2;
                    tempBCS01DP.PCKhenThuong = s3;
                    tempBCS01DP.PCChiHoTro = s4;
                    tempBCS01DP.PCPCCapUy = s5;
                    tempBCS01DP.PCChiKhac = s6;
                    tempBCS01DP.PCTongChi = s1 + s2 + s3 + s4 + s5 + s6;
                    
                    // s7 repeats the row total so it can be added to LuyKeTongChi. The two must
                    // stay equal if an expense column is added or removed.
                    s7 = s1 + s2 + s3 + s4 + s5 + s6;

                    // PCTonQuy is fixed at zero on detail rows. Fund balances appear only in the
                    // summary parameters.
                    tempBCS01DP.PCTonQuy = 0;


                    // Per-category expense totals for the period. They feed the Cong parameters
                    // and, together with the PhatSinh totals, the year-to-date expense figures.
                    LuyKeBaoTapChi += s1;
                    LuyKeDaiHoi += s2;
                    LuyKeKhenThuong += s3;
                    LuyKeChiHoTro += s4;
                    LuyKeChiPCCapUy += s5;
                    LuyKeChiKhac += s6;
                    LuyKeTongChi += s7;
                    listBaoCao_S01.Add(tempBCS01DP);

                }

                else
                {
                    // Uses the same amount-selection rule as above, but adds the amount to the
                    // earlier-in-year total for its category instead of making a row. An unknown
                    // KhoanChi is dropped.
                    switch (it.KhoanChi)
                    {
                        case 0:
                            {
                             
                                        if (it.SoTienChi > 0)
                                    PhatSinhBaoTapChi += it.SoTienChi;
                                else
                                    if (it.SoTienChiChuyenKhoan > 0)
                                    PhatSinhBaoTapChi += it.SoTienChiChuyenKhoan;
                                break;
                            }
                        case 1:
                            {
                                if (it.SoTienChi > 0)
                                    PhatSinhDaiHoi += it.SoTienChi;
                                else
                                    if (it.SoTienChiChuyenKhoan > 0)
                                    PhatSinhDaiHoi += it.SoTienChiChuyenKhoan;
                            }
                            break;
                        case 2:
                            {
                                if (it.SoTienChi > 0)
                                    PhatSinhKhenThuong += it.SoTienChi;
                                else
                                    if (it.SoTienChiChuyenKhoan > 0)
                                    PhatSinhKhenThuong += it.SoTienChiChuyenKhoan;
                                break;
                            }
                        case 3:
                            {
                                if (it.SoTienChi > 0)
                                    PhatSinhChiHoTro += it.SoTienChi;
                                else
                                    if (it.SoTienChiChuyenKhoan > 0)
                                    PhatSinhChiHoTro += it.SoTienChiChuyenKhoan;
                                break;
                            }
                        case 4:
                            {
                                if (it.SoTienChi > 0)
                                    PhatSinhPCCapUy += it.SoTienChi;
                                else
                                    if (it.SoTienChiChuyenKhoan > 0)
                                    PhatSinhPCCapUy += it.SoTienChiChuyenKhoan;
                                break;
                            }
                        case 5:
                            {
                                if (it.SoTienChi > 0)
                                    PhatSinhChiKhac += it.SoTienChi;
                                else
                                    if (it.SoTienChiChuyenKhoan > 0)
                                    PhatSinhChiKhac += it.SoTienChiChuyenKhoan;
                                break;
                            }
                    }
                }

            }
            // tinh tong thu
            decimal TongXPTGCapQuanly = 0;
            decimal TongDNTGCapQuanly = 0;
            decimal TongKTGCapQuanly = 0;
            decimal TongXPSOTG = 0;
            decimal TongDNSOTG = 0;
            decimal TongKSOTG = 0;

            decimal XPTGCapQuanlyDauKy = 0;
            decimal DNTGCapQuanlyDauKy = 0;
            decimal KTGCapQuanlyDauKy = 0;
            decimal XPSOTGDauKy = 0;
            decimal DNSOTGDauKy = 0;
            decimal KSOTGDauKy = 0;

            // PhanTram is a percentage and is divided by 100 before each use. For example, 30
            // multiplies the shared base by 0.3.
            decimal PhanTram = Global.G_DangBo.PhanTram;
            foreach (Lorrelor.QuanLyDangPhi.Data.TongHopThuNop item1 in lstTHDP)
            {
                // Only summaries of direct sub-units are used: a code is accepted when it is the
                // current unit's code followed by exactly three more characters. With a unit code
                // ABC, the code ABC001 passes, while ABC001002 and ABC itself fail. Records that
                // fail are skipped entirely, neither as rows nor as opening amounts.
                if (item1.MaDangBo.Length > 3)
                {
                    int length = item1.MaDangBo.Length;
                    string tiso = item1.MaDangBo.Substring(0, length - 3);
                    string str = Global.G_DangBo.MaDangBo;
                    if ((str.Length + 3 == item1.MaDangBo.Length) && (str == tiso))
                    {
                        // The same in-period test as for expenses, applied to the income record's
                        // Thang and Quy.
                        if ((KieuBaoCao == 0 && item1.Thang >= TuThang && item1.Thang <= DenThang) || (KieuBaoCao == 1 && item1.Quy == Quy) || KieuBaoCao == 2)
                        {
                            BCS01DP tempBCS01DP = new BCS01DP();
                            // NgayThang always takes the payment date, even when the displayed
                            // text falls back to month and year below.
                            tempBCS01DP.NgayThang = item1.NgayNop.Date;
                            // When the record's date is unset (MaxValue) or holds that placeholder,
                            // the line shows month and year, with the month padded to two digits.
                            string strNgayNop = item1.NgayNop == DateTime.MaxValue ? "" : item1.NgayNop.Date.ToString("dd/MM/yyyy");
                            if (strNgayNop == "01/01/2001" || strNgayNop == "")
                            {
                                // Example: Thang 7 shows as 07/ followed by Nam, and Thang 11
                                // shows as 11/ followed by Nam.
                                if (item1.Thang < 10)
                                {
                                    tempBCS01DP.StrNgayThang = "0" + item1.Thang.ToString() + "/" + item1.Nam.ToString();
                                }
                                else
                                {
                                    tempBCS01DP.StrNgayThang = item1.Thang.ToString() + "/" + item1.Nam.ToString();
                                }
                            }
                            else
                            {
                                tempBCS01DP.StrNgayThang = item1.NgayNop.Date.ToString("dd/MM/yyyy");
                            }
                            tempBCS01DP.SoChungTu = "";
                            tempBCS01DP.DienGiai = item1.TenDangBo;
                            // The three prefixes XP, DN and K are handled the same way. These
                            // starting values are amounts already retained, and the level branch
                            // below adds a PhanTram share on top of them.
                            decimal XPTGCapQuanly = item1.XPTrichGiuChiBoDangBoCoSo;
                            decimal DNTGCapQuanly = item1.DNTrichGiuChiBoDangBoCoSo;
                            decimal KTGCapQuanly = item1.KTrichGiuChiBoDangBoCoSo;

                            decimal XPSOTG = item1.XpSoTienTrichGiu;
                            decimal DNSOTG = item1.DnSoTienTrichGiu;
                            decimal KSOTG = item1.KsoTienTrichGiu;
                            // When the current unit's Cap is 4 or more, each prefix starts from
                            // the amount retained for the base unit and adds PhanTram percent of
                            // collected dues minus the branch's own retention. Example: retained
                            // 50000, collected 1000000, branch retention 300000 and PhanTram 30
                            // give 50000 + 700000 × 0.3 = 260000. The row shows the three prefixes
                            // summed and rounded to a whole number, halves away from zero, while
                            // the Tong totals keep the unrounded values.
                            if (Global.G_DangBo.Cap >= 4) // co so
                            {
                                XPTGCapQuanly += (item1.XpSoTienDaThu - item1.XPTrichGiuChiBoBoPhan)
                                               * (PhanTram / 100);
                                DNTGCapQuanly += (item1.DnSoTienDaThu - item1.DNTrichGiuChiBoBoPhan)
                                      * (PhanTram / 100);
                                KTGCapQuanly += (item1.KsoTienDaThu - item1.KTrichGiuChiBoBoPhan)
                                      * (PhanTram / 100);
                                TongXPTGCapQuanly += XPTGCapQuanly;
                                TongDNTGCapQuanly += DNTGCapQuanly;
                                TongKTGCapQuanly += KTGCapQuanly;
                                tempBCS01DP.PTDangPhi = decimal.Round(XPTGCapQuanly + DNTGCapQuanly + KTGCapQuanly, MidpointRounding.AwayFromZero);
                            }
                            else if (Global.G_DangBo.Cap == 2 || Global.G_DangBo.Cap == 3)// tru cong doan
                            {
                                // At Cap 2 or 3, each prefix starts from SoTienTrichGiu, and the
                                // share base subtracts that amount plus both retentions from the
                                // collected total. Example: collected 1000000, SoTienTrichGiu
                                // 100000, branch 300000, base unit 50000 and PhanTram 30 give
                                // 100000 + 550000 × 0.3 = 265000.
                                XPSOTG += (item1.XpSoTienDaThu - item1.XpSoTienTrichGiu - item1.XPTrichGiuChiBoBoPhan - item1.XPTrichGiuChiBoDangBoCoSo)
                                      * (PhanTram / 100);
                                DNSOTG += (item1.DnSoTienDaThu - item1.DnSoTienTrichGiu - item1.DNTrichGiuChiBoBoPhan - item1.DNTrichGiuChiBoDangBoCoSo)
                                   * (PhanTram / 100);
                                KSOTG += (item1.KsoTienDaThu - item1.KsoTienTrichGiu - item1.KTrichGiuChiBoBoPhan - item1.KTrichGiuChiBoDangBoCoSo)
                                      * (PhanTram / 100);
                                TongXPSOTG += XPSOTG;
                                TongDNSOTG += DNSOTG;
                                TongKSOTG += KSOTG;
                                tempBCS01DP.PTDangPhi = decimal.Round(XPSOTG + DNSOTG + KSOTG, MidpointRounding.AwayFromZero);

                            }
                            else
                            {
                                // Any other Cap shows the sum of the SoTienTrichGiu values, with
                                // no share and no rounding. This branch adds nothing to the Tong
                                // totals that the step after the loop reads.
                                tempBCS01DP.PTDangPhi = XPSOTG + DNSOTG + KSOTG;
                            }



                            // Granted funds and other income are plain sums of the three prefixes
                            // and are not scaled by PhanTram. PTTongThu is built from the rounded
                            // dues value, so each row's total is whole-number dues plus the two
                            // sums.
                            tempBCS01DP.PTKinhPhiDuocCap = item1.XPKinhPhiDuocCap + item1.DNKinhPhiDuocCap + item1.KKinhPhiDuocCap;
                            tempBCS01DP.PTThuKhac = item1.XPThuKhac + item1.DNThuKhac + item1.KThuKhac;
                            tempBCS01DP.PTTongThu = tempBCS01DP.PTKinhPhiDuocCap + tempBCS01DP.PTThuKhac + tempBCS01DP.PTDangPhi;
                            // These per-row sums feed the period totals. LuyKeDangPhiKemTrenCap
                            // and LuyKeTongThu are overwritten after the loop, while the
                            // granted-funds and other-income totals are kept as they are.
                            LuyKeDangPhiKemTrenCap += tempBCS01DP.PTDangPhi;
                            LuyKeKinhPhiDuocCap += tempBCS01DP.PTKinhPhiDuocCap;
                            LuyKeThuKhac += tempBCS01DP.PTThuKhac;
                            LuyKeTongThu += tempBCS01DP.PTTongThu;
                            listBaoCao_S01.Add(tempBCS01DP);



                        }
                        else
                        {
                            // Earlier-in-year income uses the same formulas as the rows, but both
                            // starting amounts are added for every record. After the loop, Cap 4
                            // and above reads the TG set and every other Cap reads the SOTG set.
                            XPTGCapQuanlyDauKy += item1.XPTrichGiuChiBoDangBoCoSo;
                            DNTGCapQuanlyDauKy += item1.DNTrichGiuChiBoDangBoCoSo;
                            KTGCapQuanlyDauKy += item1.KTrichGiuChiBoDangBoCoSo;
                            XPSOTGDauKy += item1.XpSoTienTrichGiu;
                            DNSOTGDauKy += item1.DnSoTienTrichGiu;
                            KSOTGDauKy += item1.KsoTienTrichGiu;
                            if (Global.G_DangBo.Cap >= 4) // co so
                            {
                                XPTGCapQuanlyDauKy += (item1.XpSoTienDaThu - item1.XPTrichGiuChiBoBoPhan)
                                               * (PhanTram / 100);
                                DNTGCapQuanlyDauKy += (item1.DnSoTienDaThu - item1.DNTrichGiuChiBoBoPhan)
                                      * (PhanTram / 100);
                                KTGCapQuanlyDauKy += (item1.KsoTienDaThu - item1.KTrichGiuChiBoBoPhan)
                                      * (PhanTram / 100);

                            }
                            else if (Global.G_DangBo.Cap == 2 || Global.G_DangBo.Cap == 3)// tru cong doan
                            {
                                XPSOTGDauKy += (item1.XpSoTienDaThu - item1.XpSoTienTrichGiu - item1.XPTrichGiuChiBoBoPhan - item1.XPTrichGiuChiBoDangBoCoSo)
                                      * (PhanTram / 100);
                                DNSOTGDauKy += (item1.DnSoTienDaThu - item1.DnSoTienTrichGiu - item1.DNTrichGiuChiBoBoPhan - item1.DNTrichGiuChiBoDangBoCoSo)
                                   * (PhanTram / 100);
                                KSOTGDauKy += (item1.KsoTienDaThu - item1.KsoTienTrichGiu - item1.KTrichGiuChiBoBoPhan - item1.KTrichGiuChiBoDangBoCoSo)
                                      * (PhanTram / 100);

                            }
                            // Earlier-month granted funds and other income stay unrounded. They
                            // later join the prior-year balance in the opening line.
                            TongKinhPhiDuocCap += item1.XPKinhPhiDuocCap + item1.DNKinhPhiDuocCap + item1.KKinhPhiDuocCap;
                            TongThuKhac += item1.XPThuKhac + item1.DNThuKhac + item1.KThuKhac;
                        }//  lay du lieu cu

                    }
                }
            }


            // This step replaces the dues total built up line by line with one built from the
            // unrounded per-level totals. LuyKeTongThu then holds the rounded dues total plus the
            // period's granted funds and other income.
            if (Global.G_DangBo.Cap >= 4)
            {
                // The opening dues amount is rounded once over all earlier months, not per record.
                TongDangPhiKemTrenCap = decimal.Round(XPTGCapQuanlyDauKy + DNTGCapQuanlyDauKy + KTGCapQuanlyDauKy, MidpointRounding.AwayFromZero);
                // Because this sum is unrounded, it can differ from the sum of the row values.
                // Example: two rows of 100.4 each display as 100 and 100, while this total holds
                // 200.8 and the next line rounds it to 201.
                LuyKeDangPhiKemTrenCap = TongXPTGCapQuanly + TongDNTGCapQuanly + TongKTGCapQuanly;
                LuyKeTongThu = decimal.Round(TongXPTGCapQuanly + TongDNTGCapQuanly + TongKTGCapQuanly, MidpointRounding.AwayFromZero) + LuyKeKinhPhiDuocCap + LuyKeThuKhac;
            }
            else
            {
                // Cap below 4 takes both the period and the opening dues from the SOTG totals,
                // with the same rounding as above.
                LuyKeDangPhiKemTrenCap = TongXPSOTG + TongDNSOTG + TongKSOTG;
                TongDangPhiKemTrenCap = decimal.Round(XPSOTGDauKy + DNSOTGDauKy + KSOTGDauKy, MidpointRounding.AwayFromZero);
                LuyKeTongThu = decimal.Round(TongXPSOTG + TongDNSOTG + TongKSOTG, MidpointRounding.AwayFromZero) + LuyKeKinhPhiDuocCap + LuyKeThuKhac;
            }

            // Chi
            string PhatSinhBaoTapChiTamTinh = "";
            string PhatSinhDaiHoiTamTinh = "";
            string PhatSinhKhenThuongTamTinh = "";
            string PhatSinhChiHoTroTamTinh = "";
            string PhatSinhPCCapUyTamTinh = "";
            string PhatSinhChiKhacTamTinh = "";
            string PhatSinhTongChiTamTinh = "";

            string SoDuThang1TheoDangPhiTamTinh = "";
            string SoDuThang1TheoKinhPhiDuocCapTamTinh = "";
            string SoDuThang1TheoThuKhacTamTinh = "";
            string SoDuThang1TongThuTamTinh = "";
            string SoDuThang1TonQuyTamTinh = "";
            // cong 
            string CongDangPhiTamTinh = "";
            string CongKinhPhiDuocCapTamTinh = "";
            string CongThuKhacTamTinh = "";
            string CongTongThuTamTinh = "";
            string CongBaoTapChiTamTinh = "";
            string CongDaiHoiTamTinh = "";
            string CongKhenThuongTamTinh = "";
            string CongChiHoTroTamTinh = "";
            string CongPCCapUyTamTinh = "";
            string CongChiKhacTamTinh = "";
            string CongTongChiTamTinh = "";
            string CongTonQuyTamTinh = "";

            // luy ke
            string LuyKeDangPhiTamTinh = "";
            string LuyKeKinhPhiDuocCapTamTinh = "";
            string LuyKeThuKhacTamTinh = "";
            string LuyKeTongThuTamTinh = "";
            string LuyKeBaoTapChiTamTinh = "";
            string LuyKeDaiHoiTamTinh = "";
            string LuyKeKhenThuongTamTinh = "";
            string LuyKeChiHoTroTamTinh = "";
            string LuyKeChiPCCapUyTamTinh = "";
            string LuyKeChiKhacTamTinh = "";
            string LuyKeTongChiTamTinh = "";
            string LuyKeTonQuyTamTinh = "";


            // The opening line combines the prior-year balance with income from months before the
            // period. Example: a prior-year dues balance of 10000000 plus 2000000 of earlier dues
            // gives sodau1dp = 12000000.
            decimal sodau1dp = SoDuThang1TheoDangPhi + TongDangPhiKemTrenCap;
            decimal sodau1kp = SoDuThang1TheoKinhPhiDuocCap + TongKinhPhiDuocCap;
            decimal sodau1tk = SoDuThang1TheoThuKhac + TongThuKhac;
            decimal sodau1thu = sodau1dp + sodau1kp + sodau1tk;

            // congchi totals expenses from months before the period, so tonquy is the fund balance
            // at the period's start. Continuing the example with dues income only, 3000000 of
            // earlier expenses gives tonquy = 9000000.
            decimal congchi = PhatSinhBaoTapChi + PhatSinhDaiHoi + PhatSinhPCCapUy + PhatSinhKhenThuong + PhatSinhChiKhac + PhatSinhChiHoTro;
            decimal tonquy = sodau1thu - congchi;
            // tonluyke is the net of the period alone: period income minus period expenses.
            decimal tonluyke = LuyKeTongThu - LuyKeTongChi;
            // Year-to-date expense per category adds the earlier-month and in-period amounts.
            // LuyKeTongChi1 therefore equals congchi plus LuyKeTongChi.
            decimal lydp = LuyKeBaoTapChi + PhatSinhBaoTapChi;
            decimal lydaihoi = PhatSinhDaiHoi + LuyKeDaiHoi;
            decimal lykt = PhatSinhKhenThuong + LuyKeKhenThuong;
            decimal lycq = LuyKeChiHoTro + PhatSinhChiHoTro;
            decimal lycdp = PhatSinhPCCapUy + LuyKeChiPCCapUy;
            decimal lyck = LuyKeChiKhac + PhatSinhChiKhac;
            decimal LuyKeTongChi1 = lydp + lydaihoi + lykt + lycq + lycdp + lyck;

            // Year-to-date income is the opening amount plus the period amount for each column, so
            // congtonquy equals tonquy plus tonluyke. Changing one of these formulas without its
            // counterpart breaks that identity on the printed report.
            decimal congdp = sodau1dp + LuyKeDangPhiKemTrenCap;
            decimal congkp = LuyKeKinhPhiDuocCap + sodau1kp;
            decimal congtk = sodau1tk + LuyKeThuKhac;
            decimal congtongthu = LuyKeTongThu + sodau1thu;
            decimal congtonquy = congtongthu - LuyKeTongChi1;

            // Every report parameter is passed as text, so each amount goes through Format_Decimal
            // first.
            PhatSinhBaoTapChiTamTinh = ReportFormat.Format_Decimal(PhatSinhBaoTapChi);

            PhatSinhDaiHoiTamTinh = ReportFormat.Format_Decimal(PhatSinhDaiHoi);
            PhatSinhKhenThuongTamTinh = ReportFormat.Format_Decimal(PhatSinhKhenThuong);
            PhatSinhChiHoTroTamTinh = ReportFormat.Format_Decimal(PhatSinhChiHoTro);
            PhatSinhPCCapUyTamTinh = ReportFormat.Format_Decimal(PhatSinhPCCapUy);
            PhatSinhChiKhacTamTinh = ReportFormat.Format_Decimal(PhatSinhChiKhac);
            PhatSinhTongChiTamTinh = ReportFormat.Format_Decimal(congchi);

            // The opening-balance strings get the combined opening amounts, not the raw prior-year
            // balance.
            SoDuThang1TheoDangPhiTamTinh = ReportFormat.Format_Decimal(sodau1dp);
            SoDuThang1TheoKinhPhiDuocCapTamTinh = ReportFormat.Format_Decimal(sodau1kp);
            SoDuThang1TheoThuKhacTamTinh = ReportFormat.Format_Decimal(sodau1tk);
            SoDuThang1TongThuTamTinh = ReportFormat.Format_Decimal(sodau1thu);
            SoDuThang1TonQuyTamTinh = ReportFormat.Format_Decimal(tonquy);

            // The Cong strings carry the period-only totals. The LuyKe strings set below carry the
            // year-to-date totals.
            CongBaoTapChiTamTinh = ReportFormat.Format_Decimal(LuyKeBaoTapChi);
            CongDaiHoiTamTinh = ReportFormat.Format_Decimal(LuyKeDaiHoi);
            CongKhenThuongTamTinh = ReportFormat.Format_Decimal(LuyKeKhenThuong);
            CongChiHoTroTamTinh = ReportFormat.Format_Decimal(LuyKeChiHoTro);
            CongPCCapUyTamTinh = ReportFormat.Format_Decimal(LuyKeChiPCCapUy);
            CongChiKhacTamTinh = ReportFormat.Format_Decimal(LuyKeChiKhac);
            CongTongChiTamTinh = ReportFormat.Format_Decimal(LuyKeTongChi);

            // The dues string takes LuyKeDangPhiKemTrenCap, which is unrounded. The total-income
            // string takes LuyKeTongThu, which holds rounded dues.
            CongDangPhiTamTinh = ReportFormat.Format_Decimal(LuyKeDangPhiKemTrenCap);
            CongKinhPhiDuocCapTamTinh = ReportFormat.Format_Decimal(LuyKeKinhPhiDuocCap);
            CongThuKhacTamTinh = ReportFormat.Format_Decimal(LuyKeThuKhac);
            CongTongThuTamTinh = ReportFormat.Format_Decimal(LuyKeTongThu);



            // The period's fund balance is its net alone; the opening balance is not added here.
            CongTonQuyTamTinh = ReportFormat.Format_Decimal(tonluyke);
            // luy ke
            LuyKeDangPhiTamTinh = ReportFormat.Format_Decimal(congdp);
            LuyKeKinhPhiDuocCapTamTinh = ReportFormat.Format_Decimal(congkp);
            LuyKeThuKhacTamTinh = ReportFormat.Format_Decimal(congtk);
            LuyKeTongThuTamTinh = ReportFormat.Format_Decimal(congtongthu);
            LuyKeBaoTapChiTamTinh = ReportFormat.Format_Decimal(lydp);
            LuyKeDaiHoiTamTinh = ReportFormat.Format_Decimal(lydaihoi);
            LuyKeKhenThuongTamTinh = ReportFormat.Format_Decimal(lykt);
            LuyKeChiHoTroTamTinh = ReportFormat.Format_Decimal(lycq);
            LuyKeChiPCCapUyTamTinh = ReportFormat.Format_Decimal(lycdp);
            LuyKeChiKhacTamTinh = ReportFormat.Format_Decimal(lyck);
            LuyKeTongChiTamTinh = ReportFormat.Format_Decimal(LuyKeTongChi1);

            LuyKeTonQuyTamTinh = ReportFormat.Format_Decimal(congtonquy);

            // ky ten
            string pTenNguoiLapBieu = ucNguoiKy.TenNguoiLapBieu;
            string pTenThuTruongDonVi = ucNguoiKy.TenThuTruongDonVi;
            string pChucPhuTrachTaiChinh = ucNguoiKy.ChucDanhPhuTrachTaiChinh;
            string pTenNguoiPhuTrachTaiChinh = ucNguoiKy.TenNguoiPhuTrachTaiChinh;


            // for:thoi gian
            string LabelThoiGian = "";
            // Builds the period caption. Example: TuThang 3 and DenThang 5 in month mode give "Từ
            // tháng 3  đến tháng 5  năm" followed by Nam, keeping the double spaces; equal months
            // give the single-month form. Any KieuBaoCao other than 0 or 1 takes the year form.
            switch (KieuBaoCao)
            {
                case 0:// THANG
                    if (TuThang == DenThang)
                    {
                        LabelThoiGian = "Tháng " + TuThang.ToString() + "  năm " + Nam.ToString();
                    }
                    else
                        LabelThoiGian = "Từ tháng " + TuThang.ToString() + "  đến tháng " + DenThang.ToString() + "  năm " + Nam.ToString();
                    break;
                case 1: //QUY
                    LabelThoiGian = "Quý " + ReportFormat.FormatQuy(Quy) + "  năm " + Nam.ToString();
                    break;
                default://NAM
                    LabelThoiGian = "Năm " + Nam.ToString();
                    break;
            }

            // Each ReportParameter name must match a parameter declared in the report definition.
            // The values are the formatted strings built above.
            List<ReportParameter> paramss = new List<ReportParameter>();
            paramss.Add(new ReportParameter("pTenNguoiLapBieu", pTenNguoiLapBieu));
            paramss.Add(new ReportParameter("pTenThuTruongDonVi", pTenThuTruongDonVi));

            paramss.Add(new ReportParameter("pChucPhuTrachTaiChinh", pChucPhuTrachTaiChinh));
            paramss.Add(new ReportParameter("pTenNguoiPhuTrachTaiChinh", pTenNguoiPhuTrachTaiChinh));

            paramss.Add(new ReportParameter("pSoDu_PTDangPhi", SoDuThang1TheoDangPhiTamTinh));
            paramss.Add(new ReportParameter("pSoDu_PTKinhPhiDuocCap", SoDuThang1TheoKinhPhiDuocCapTamTinh));
            paramss.Add(new ReportParameter("pSoDu_PTThuKhac", SoDuThang1TheoThuKhacTamTinh));
            paramss.Add(new ReportParameter("pSoDu_PTTongThu", SoDuThang1TongThuTamTinh));
            paramss.Add(new ReportParameter("pSoDu_PCTonQuy", SoDuThang1TonQuyTamTinh));

            // The pSoDu expense parameters receive the earlier-in-year expenses, and
            // pSoDu_PCTonQuy receives the fund balance at the period's start.
            paramss.Add(new ReportParameter("pSoDu_BaoTapChi", PhatSinhBaoTapChiTamTinh));
            paramss.Add(new ReportParameter("pSoDu_DaiHoi", PhatSinhDaiHoiTamTinh));
            paramss.Add(new ReportParameter("pSoDu_KhenThuong", PhatSinhKhenThuongTamTinh));
            paramss.Add(new ReportParameter("pSoDu_ChiHoTro", PhatSinhChiHoTroTamTinh));
            paramss.Add(new ReportParameter("pSoDu_PCCapUy", PhatSinhPCCapUyTamTinh));
            paramss.Add(new ReportParameter("pSoDu_ChiKhac", PhatSinhChiKhacTamTinh));
            paramss.Add(new ReportParameter("pSoDu_TongChi", PhatSinhTongChiTamTinh));

            paramss.Add(new ReportParameter("pThoiGian", LabelThoiGian));


            paramss.Add(new ReportParameter("pCong_DangPhi", CongDangPhiTamTinh));
            paramss.Add(new ReportParameter("pCong_KinhPhiDuocCap", CongKinhPhiDuocCapTamTinh));
            paramss.Add(new ReportParameter("pCong_ThuKhac", CongThuKhacTamTinh));
            paramss.Add(new ReportParameter("pCong_TongThu", CongTongThuTamTinh));

            paramss.Add(new ReportParameter("pCong_BaoTapChi", CongBaoTapChiTamTinh));
            paramss.Add(new ReportParameter("pCong_DaiHoi", CongDaiHoiTamTinh));
            paramss.Add(new ReportParameter("pCong_KhenThuong", CongKhenThuongTamTinh));
            paramss.Add(new ReportParameter("pCong_ChiHoTro", CongChiHoTroTamTinh));
            paramss.Add(new ReportParameter("pCong_PCCapUy", CongPCCapUyTamTinh));
            paramss.Add(new ReportParameter("pCong_ChiKhac", CongChiKhacTamTinh));
            paramss.Add(new ReportParameter("pCong_TongChi", CongTongChiTamTinh));

            // pCong_TonQuy is the period's net alone. pLuyKe_TonQuy below is congtonquy, which
            // includes the opening balance.
            paramss.Add(new ReportParameter("pCong_TonQuy", CongTonQuyTamTinh));


            paramss.Add(new ReportParameter("pLuyKe_DangPhi", LuyKeDangPhiTamTinh));
            paramss.Add(new ReportParameter("pLuyKe_KinhPhiDuocCap", LuyKeKinhPhiDuocCapTamTinh));
            paramss.Add(new ReportParameter("pLuyKe_ThuKhac", LuyKeThuKhacTamTinh));
            paramss.Add(new ReportParameter("pLuyKe_TongThu", LuyKeTongThuTamTinh));

            paramss.Add(new ReportParameter("pLuyKe_BaoTapChi", LuyKeBaoTapChiTamTinh));
            paramss.Add(new ReportParameter("pLuyKe_DaiHoi", LuyKeDaiHoiTamTinh));
            paramss.Add(new ReportParameter("pLuyKe_KhenThuong", LuyKeKhenThuongTamTinh));
            paramss.Add(new ReportParameter("pLuyKe_ChiHoTro", LuyKeChiHoTroTamTinh));
            paramss.Add(new ReportParameter("pLuyKe_PCCapUy", LuyKeChiPCCapUyTamTinh));
            paramss.Add(new ReportParameter("pLuyKe_ChiKhac", LuyKeChiKhacTamTinh));
            paramss.Add(new ReportParameter("pLuyKe_TongChi", LuyKeTongChiTamTinh));

            paramss.Add(new ReportParameter("pLuyKe_TonQuy", LuyKeTonQuyTamTinh));

            paramss.Add(new ReportParameter("p_define_TieuDe", "SỔ THU, CHI TÀI CHÍNH CỦA TỔ CHỨC ĐẢNG CƠ SỞ VÀ CẤP TRÊN CƠ SỞ"));


            // Called after every fixed parameter has been added, and the list is passed by ref.
            // Whatever this call does to the list is what the viewer receives.
            AddDataParameter(ref paramss);

            // The viewer gets the report type, the row list and the parameters together. This
            // method does not sort the rows, so they stay in loop order: expense rows, then income
            // rows. ShowDialog blocks until the viewer closes, so the method returns only then.
            QuanLyDangPhi.Reports.FrmReportViewer frmMain = new QuanLyDangPhi.Reports.FrmReportViewer() { _ReportType = (int)QuanLyDangPhi.Reports.FrmReportViewer.ReportType.SoThuChi_S01, _lstBCS01DP = listBaoCao_S01, prReportParameter = paramss };
            frmMain.ShowDialog();
        }
        #endregion
    }
}
