/*
 * Builds the single summary row for a party-fee collection report and shows it in a report viewer.
 * LoadDuLieu_B01 copies the filter values from ucTieuDeLoc1 into form fields shared with the rest
 * of the partial class. It then loads TongHopThuNop records, either for the direct subordinates of
 * the logged-in unit (DangBoId zero or below) or for one chosen unit. Those records are folded
 * into one BCTNB01 for a month range, a quarter or a whole year, depending on KieuBaoCao. For the
 * subordinate case it also sums member counts and adds amounts scaled by Global.G_DangBo.PhanTram.
 * Finally it builds the header and signer parameters and hands the row list and the parameters to
 * a modal FrmReportViewer.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using AlleFen.Framework.Entities;
using Microsoft.Reporting.WinForms;
using AlleFen.Framework.Service;
using System;
using QuanLyDangPhi.Reports;
using Lorrelor.QuanLyDangPhi.Service;
using Lorrelor.QuanLyDangPhi.Data;


namespace QuanLyDangPhi.BaoCaoTongHop
{
    public partial class FrmReport : Form
    {
        /// <summary>
        /// Gives no return value: the result is listBaoCao_B01, which holds exactly one BCTNB01
        /// after a full run, and the viewer dialog it opens. The filter fields it sets (DangBoId,
        /// MaDangBo, Nam, KieuBaoCao, TuThang, DenThang and, for quarters, Quy) stay on the form
        /// and are read again when the report parameters are built at the end. If the months are
        /// out of order, the list is left empty and no viewer opens.
        /// </summary>
        private void LoadDuLieu_B01() // báo cáo tổng hợp thu nộp
        {
            // The list is replaced on every call, so running the report twice does not stack rows
            // from an earlier run. It is reset before the month check, which means an invalid
            // range also clears the previous result.
            listBaoCao_B01 = new List<BCTNB01>();
            // prmKey, prmOpor and prmValue are parallel lists. The entries at the same index form
            // one condition (field name, operator, value), so the three Add calls for a condition
            // must stay together and in step.
            IList prmKey = new ArrayList();

            IList prmOpor = new ArrayList();

            IList prmValue = new ArrayList();
            // The filter control is read once here; every later branch works from these fields,
            // not from the control.
            DangBoId = ucTieuDeLoc1._DangBoId;
            MaDangBo = ucTieuDeLoc1._MaDangBo;
            Nam = ucTieuDeLoc1._Nam;
            KieuBaoCao = ucTieuDeLoc1._KieuBaoCao;
            TuThang = ucTieuDeLoc1._TuThang;
            DenThang = ucTieuDeLoc1._DenThang;
            // Equal months are accepted: TuThang 3 and DenThang 3 is a valid one-month report and
            // later gets the single-month heading. The check runs before any service call, so a
            // rejected range costs no database work.
            if (TuThang > DenThang)
            {
                MessageBox.Show("Từ tháng phải nhỏ hơn đến tháng", "Thông báo");
                return;
            }

            // This collects the fee records that the switch below adds up. Which records it holds
            // depends on the DangBoId branch that follows.
            List<TongHopThuNop> lstTongHopThuNop = new List<TongHopThuNop>();
            // These are the direct subordinate units of the logged-in unit. Their member counts
            // are summed further down, when DangBoId is zero or below.
            prmKey.Add("DangBoCapTrenId");
            // The condition uses the logged-in unit's id, not the selected DangBoId. The query
            // therefore runs even when a specific unit is chosen, although lstDangBo is only read
            // in the DangBoId <= 0 paths.
            prmValue.Add(Global.G_DangBo.DangBoId);
            prmOpor.Add("=");
            // The arguments here are passed as key, value, operator, which is a different order
            // from how the lists were filled. The final null means no sort order is requested.
            List<DangBo> lstDangBo = DangBoService.List(-1, -1, prmKey, prmValue, prmOpor, null);
            

            // The Order flag sets the sort direction on Thang. The fallback queries further down
            // use false and true to get two opposite orders of the same records.
            Order[] order = { new Order("Thang", true) };
            // Zero or below selects the report for the logged-in unit built from its subordinates.
            // A positive id selects one specific unit.
            if (DangBoId <= 0)
            {
                // No key filter is given, so every TongHopThuNop record of every year is loaded
                // and filtered here in memory. The year is checked later inside each report type.
                foreach (TongHopThuNop item in TongHopThuNopService.List(-1, -1, null, null, order))
                {

                    // The length guard keeps Substring from getting a negative length on codes of
                    // three characters or fewer; such records are skipped.
                    if (item.MaDangBo.Length > 3)
                    {
                        int length = item.MaDangBo.Length;
                        string strTemp = item.MaDangBo.Substring(0, length - 3);
                        string strDangBo = Global.G_DangBo.MaDangBo;
                        // A record belongs to a direct subordinate when its code is the logged-in
                        // unit's code plus exactly three more characters. For a unit code "01",
                        // the record "01005" passes (length 2 + 3 = 5, prefix "01"). The record
                        // "01005002" fails the length test, and "02005" fails the prefix test.
                        if (strDangBo.Length + 3 == item.MaDangBo.Length && strDangBo == strTemp)
                            lstTongHopThuNop.Add(item);
                    }

                }

            }
            else
            {

                // A fresh set of condition lists, so the query for the chosen unit does not
                // inherit the DangBoCapTrenId condition added above.
                IList prmKey1 = new ArrayList();

                IList prmOpor1 = new ArrayList();

                IList prmValue1 = new ArrayList();
                // Conditions are combined on the chosen unit's exact code and the selected year.
                prmKey1.Add("MaDangBo");
                prmValue1.Add(MaDangBo);
                prmOpor1.Add("=");

                prmKey1.Add("Nam");
                prmValue1.Add(Nam);
                prmOpor1.Add("=");

                // Here the records are filtered by year in the query itself, unlike the
                // subordinate branch, and are sorted by Thang with the same Order as above.
                lstTongHopThuNop = TongHopThuNopService.List(-1, -1, prmKey1, prmValue1, prmOpor1, order);
                // When the chosen unit has no records of its own for that year, the code falls
                // back to every record whose code, with its last three characters removed, equals
                // MaDangBo. These are the records of the chosen unit's direct children. They come
                // from all years, so the year checks in the switch are what keep only Nam.
                if (lstTongHopThuNop.Count <= 0)
                {
                    // GetAll is called without an Order, so records found this way are in whatever
                    // order the service returns them. This matters where later code lets the last
                    // record win.
                    foreach (TongHopThuNop item in TongHopThuNopService.GetAll())
                    {
                        int length = item.MaDangBo.Length;
                        string m = item.MaDangBo.Substring(0, length - 3);
                        if ((m == MaDangBo))
                        {
                            lstTongHopThuNop.Add(item);
                        }

                    }
                }
            }
            // KieuBaoCao 0 is a month range, 1 is a quarter, and every other value falls to the
            // yearly default.
            switch (KieuBaoCao)
            {
                case 0:
                    {
                        // One BCTNB01 accumulates every total for this report type. It is added to
                        // listBaoCao_B01 once, after rounding.
                        BCTNB01 tongHopThuNop_B01 = new BCTNB01();
                        // Subordinate member counts are summed when DangBoId is zero or below, as
                        // for the fee totals.
                        if (DangBoId <= 0)
                        {
                            // For each subordinate, the member counts come from the first row that
                            // GetByTuThangDenThangMaDangBo returns for the range and year. When
                            // that call finds nothing, a fallback query is used. The counts of all
                            // subordinates are added together.
                            foreach (DangBo item in lstDangBo)
                            {
                                // The counts start at zero, so a subordinate with no usable record
                                // adds nothing to the totals.
                                int xp = 0, dn = 0, k = 0;
                                List<TongHopThuNop> lstAll2 = TongHopThuNopService.GetByTuThangDenThangMaDangBo(TuThang, DenThang, Nam, item.MaDangBo);
                                if (lstAll2.Count > 0)
                                {
                                    xp = lstAll2[0].XpTongSoDangVien;
                                    dn = lstAll2[0].DnTongSoDangVien;
                                    k = lstAll2[0].KtongSoDangVien;
                                }
                                else
                                {
                                    // The fallback asks for all of this subordinate's records in
                                    // the selected year, regardless of month.
                                    IList prmKey2 = new ArrayList();

                                    IList prmOpor2 = new ArrayList();

                                    IList prmValue2 = new ArrayList();
                                    prmKey2.Add("MaDangBo");
                                    prmValue2.Add(item.MaDangBo);
                                    prmOpor2.Add("=");

                                    prmKey2.Add("Nam");
                                    prmValue2.Add(Nam);
                                    prmOpor2.Add("=");

                                    // lstTemp1 is sorted with the false flag and lstTemp2 with the
                                    // true flag, giving the two opposite orders on Thang.
                                    Order[] order1 = { new Order("Thang", false) };

                                    List<TongHopThuNop> lstTemp1 = TongHopThuNopService.List(-1, -1, prmKey2, prmValue2, prmOpor2, order1);
                                    if (lstTemp1.Count > 0)
                                    {
                                        // The first row of the first ordering is used when its
                                        // month is not after DenThang. Otherwise the opposite
                                        // ordering is tried and its first row is used under the
                                        // same test. If neither qualifies, the counts stay zero.
                                        // For example, with months 2, 5 and 9 and DenThang 6: if
                                        // the first query puts month 9 first, the second query is
                                        // tried, and if it puts month 2 first, month 2 supplies
                                        // the counts.
                                        if (DenThang >= lstTemp1[0].Thang)
                                        {
                                            xp = lstTemp1[0].XpTongSoDangVien;
                                            dn = lstTemp1[0].DnTongSoDangVien;
                                            k = lstTemp1[0].KtongSoDangVien;
                                        }
                                        else
                                        {
                                            Order[] order2 = { new Order("Thang", true) };
                                            List<TongHopThuNop> lstTemp2 = TongHopThuNopService.List(-1, -1, prmKey2, prmValue2, prmOpor2, order2);
                                            if (DenThang >= lstTemp2[0].Thang)
                                            {
                                                xp = lstTemp2[0].XpTongSoDangVien;
                                                dn = lstTemp2[0].DnTongSoDangVien;
                                                k = lstTemp2[0].KtongSoDangVien;
                                            }
                                        }
                                    }
                                }

                                // TongSoDangVien is kept equal to the sum of the three separate
                                // counts by adding the same three values.
                                tongHopThuNop_B01.XPTongSoDangVien += xp;
                                tongHopThuNop_B01.DNTongSoDangVien += dn;
                                tongHopThuNop_B01.KTongSoDangVien += k;
                                tongHopThuNop_B01.TongSoDangVien += (xp + dn + k);
                            }
                        }


                        foreach (TongHopThuNop item in lstTongHopThuNop)
                        {

                            DangBo dangBo = DangBoService.GetDangBoByMa(item.MaDangBo);
                            decimal phanTram = 0;
                            if (dangBo != null)
                                phanTram = dangBo.PhanTram;

                            // The outer test (same year, month up to DenThang) decides what goes
                            // into the _LuyKe totals. The inner test narrows that to
                            // TuThang..DenThang for the period totals. With TuThang 4 and DenThang
                            // 6: a month 2 record adds to _LuyKe only, a month 5 record adds to
                            // both, and a month 8 record adds to neither.
                            if ((item.Thang <= DenThang) && (item.Nam == Nam))
                            {
                                if ((item.Thang >= TuThang) && (item.Thang <= DenThang))
                                {
                                    // The amounts collected are copied straight into the period
                                    // totals for the three groups XP, DN and K.
                                    tongHopThuNop_B01.XPDangPhiThuTuChiBoCapBaoCao += item.XpSoTienDaThu;

                                    tongHopThuNop_B01.DNDangPhiThuTuChiBoCapBaoCao += item.DnSoTienDaThu;

                                    tongHopThuNop_B01.KDangPhiThuTuChiBoCapBaoCao += item.KsoTienDaThu;


                                    // Record field names and report field names differ.
                                    // XPTrichGiuChiBoBoPhan feeds _ChiBoDangBoBoPhan,
                                    // XPTrichGiuChiBoDangBoCoSo feeds _ToChucCoSoDang, and
                                    // XpSoTienTrichGiu feeds _CapTrenCoSo. The same mapping holds
                                    // for DN and K and is repeated in every branch below.
                                    tongHopThuNop_B01.XPTrichGiu_ChiBoDangBoBoPhan += item.XPTrichGiuChiBoBoPhan;

                                    tongHopThuNop_B01.DNTrichGiu_ChiBoDangBoBoPhan += item.DNTrichGiuChiBoBoPhan;

                                    tongHopThuNop_B01.KTrichGiu_ChiBoDangBoBoPhan += item.KTrichGiuChiBoBoPhan;


                                    tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang += item.XPTrichGiuChiBoDangBoCoSo;

                                    tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang += item.DNTrichGiuChiBoDangBoCoSo;

                                    tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang += item.KTrichGiuChiBoDangBoCoSo;

                                    tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo += item.XpSoTienTrichGiu;

                                    tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo += item.DnSoTienTrichGiu;

                                    tongHopThuNop_B01.KTrichGiu_CapTrenCoSo += item.KsoTienTrichGiu;
                                    // Only in the subordinate case is an extra amount added on top
                                    // of the recorded deductions. It is based on the logged-in
                                    // unit's PhanTram, and which total receives it depends on that
                                    // unit's Cap.
                                    if (DangBoId <= 0)
                                    {
                                        var phanTram1 = Global.G_DangBo.PhanTram;
                                        // For Cap 4 and above, the base is the amount collected
                                        // minus the XPTrichGiuChiBoBoPhan deduction. For example,
                                        // 1,000,000 minus 300,000 leaves 700,000. That base times
                                        // PhanTram / 100 is added to _ToChucCoSoDang. Nothing is
                                        // rounded yet.
                                        if (Global.G_DangBo.Cap >= 4)
                                        {
                                            tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang += (item.XpSoTienDaThu - item.XPTrichGiuChiBoBoPhan) * (phanTram1 / 100);

                                            tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang += (item.DnSoTienDaThu - item.DNTrichGiuChiBoBoPhan) * (phanTram1 / 100);

                                            tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang += (item.KsoTienDaThu - item.KTrichGiuChiBoBoPhan) * (phanTram1 / 100);
                                        }
                                        else
                                        {
                                            // For Cap 2 or 3, the base is what remains after all
                                            // three recorded deductions. For example, 1,000,000 −
                                            // (100,000 + 300,000 + 200,000) = 400,000. It is
                                            // scaled by PhanTram / 100 and added to _CapTrenCoSo
                                            // instead. Any other Cap value, such as 1, adds
                                            // nothing.
                                            if (Global.G_DangBo.Cap == 2 || Global.G_DangBo.Cap == 3)
                                            {
                                                tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo += (item.XpSoTienDaThu - (item.XpSoTienTrichGiu + item.XPTrichGiuChiBoBoPhan + item.XPTrichGiuChiBoDangBoCoSo)) * (phanTram1 / 100);

                                                tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo += (item.DnSoTienDaThu - (item.DnSoTienTrichGiu + item.DNTrichGiuChiBoBoPhan + item.DNTrichGiuChiBoDangBoCoSo)) * (phanTram1 / 100);

                                                tongHopThuNop_B01.KTrichGiu_CapTrenCoSo += (item.KsoTienDaThu - (item.KsoTienTrichGiu + item.KTrichGiuChiBoBoPhan + item.KTrichGiuChiBoDangBoCoSo)) * (phanTram1 / 100);
                                            }
                                        }
                                    }

                                }
                                // For a specific unit, the member counts are overwritten by each
                                // record that passes the outer year and month test, not summed.
                                // The last such record reached in list order decides the counts.
                                if (DangBoId > 0)
                                {
                                    tongHopThuNop_B01.XPTongSoDangVien = item.XpTongSoDangVien;

                                    tongHopThuNop_B01.DNTongSoDangVien = item.DnTongSoDangVien;

                                    tongHopThuNop_B01.KTongSoDangVien = item.KtongSoDangVien;

                                    tongHopThuNop_B01.TongSoDangVien = item.XpTongSoDangVien + item.DnTongSoDangVien + item.KtongSoDangVien;
                                }






                                // The _LuyKe totals take every record that passed the outer test,
                                // from the start of the list up to DenThang, not just the
                                // TuThang..DenThang window.
                                tongHopThuNop_B01.XPDangPhiThuTuChiBoCapBaoCao_LuyKe += item.XpSoTienDaThu;

                                tongHopThuNop_B01.DNDangPhiThuTuChiBoCapBaoCao_LuyKe += item.DnSoTienDaThu;

                                tongHopThuNop_B01.KDangPhiThuTuChiBoCapBaoCao_LuyKe += item.KsoTienDaThu;


                                tongHopThuNop_B01.XPTrichGiu_ChiBoDangBoBoPhan_LuyKe += item.XPTrichGiuChiBoBoPhan;

                                tongHopThuNop_B01.DNTrichGiu_ChiBoDangBoBoPhan_LuyKe += item.DNTrichGiuChiBoBoPhan;

                                tongHopThuNop_B01.KTrichGiu_ChiBoDangBoBoPhan_LuyKe += item.KTrichGiuChiBoBoPhan;


                                tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang_LuyKe += item.XPTrichGiuChiBoDangBoCoSo;

                                tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang_LuyKe += item.DNTrichGiuChiBoDangBoCoSo;

                                tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang_LuyKe += item.KTrichGiuChiBoDangBoCoSo;


                                tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo_LuyKe += item.XpSoTienTrichGiu;

                                tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo_LuyKe += item.DnSoTienTrichGiu;

                                tongHopThuNop_B01.KTrichGiu_CapTrenCoSo_LuyKe += item.KsoTienTrichGiu;


                                // This is the same percentage step as above, applied to the _LuyKe
                                // totals so they stay consistent with the period totals.
                                if (DangBoId <= 0)
                                {
                                    var phanTram1 = Global.G_DangBo.PhanTram;
                                    if (Global.G_DangBo.Cap >= 4)
                                    {
                                        tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang_LuyKe += (item.XpSoTienDaThu - item.XPTrichGiuChiBoBoPhan) * (phanTram1 / 100);

                                        tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang_LuyKe += (item.DnSoTienDaThu - item.DNTrichGiuChiBoBoPhan) * (phanTram1 / 100);

                                        tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang_LuyKe += (item.KsoTienDaThu - item.KTrichGiuChiBoBoPhan) * (phanTram1 / 100);
                                    }
                                    else
                                    {
                                        if (Global.G_DangBo.Cap == 2 || Global.G_DangBo.Cap == 3)
                                        {
                                            // This is the same subtraction as the period version.
                                            // It is written as successive subtractions instead of
                                            // a parenthesised sum, and both give the same
                                            // remainder.
                                            tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo_LuyKe += (item.XpSoTienDaThu - item.XpSoTienTrichGiu - item.XPTrichGiuChiBoBoPhan - item.XPTrichGiuChiBoDangBoCoSo) * (phanTram1 / 100);

                                            tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo_LuyKe += (item.DnSoTienDaThu - item.DnSoTienTrichGiu - item.DNTrichGiuChiBoBoPhan - item.DNTrichGiuChiBoDangBoCoSo) * (phanTram1 / 100);

                                            tongHopThuNop_B01.KTrichGiu_CapTrenCoSo_LuyKe += (item.KsoTienDaThu - item.KsoTienTrichGiu - item.KTrichGiuChiBoBoPhan - item.KTrichGiuChiBoDangBoCoSo) * (phanTram1 / 100);
                                        }
                                    }

                                }
                            }
                        }
                        // Each grand total is rounded from the unrounded parts before those parts
                        // are rounded, so the total can differ from the sum of the shown parts.
                        // For example, 0.5 + 0.5 + 0.5 = 1.5 gives a total of 2, yet each part
                        // rounds to 1. AwayFromZero turns 2.5 into 3 rather than 2. The collected
                        // amounts and the _ChiBoDangBoBoPhan fields are not rounded here.
                        tongHopThuNop_B01.TongCong_TrichGiu_ToChucCoSoDang = Math.Round((tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang + tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang + tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang), MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang = Math.Round(tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang = Math.Round(tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang = Math.Round(tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang, MidpointRounding.AwayFromZero);

                        tongHopThuNop_B01.TongCong_TrichGiu_CapTrenCoSo = Math.Round((tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo + tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo + tongHopThuNop_B01.KTrichGiu_CapTrenCoSo), MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo = Math.Round(tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo = Math.Round(tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.KTrichGiu_CapTrenCoSo = Math.Round(tongHopThuNop_B01.KTrichGiu_CapTrenCoSo, MidpointRounding.AwayFromZero);



                        tongHopThuNop_B01.TongCong_TrichGiu_ToChucCoSoDang_LuyKe = Math.Round((tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang_LuyKe + tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang_LuyKe + tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang_LuyKe), MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang_LuyKe = Math.Round(tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang_LuyKe, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang_LuyKe = Math.Round(tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang_LuyKe, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang_LuyKe = Math.Round(tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang_LuyKe, MidpointRounding.AwayFromZero);

                        tongHopThuNop_B01.TongCong_TrichGiu_CapTrenCoSo_LuyKe = Math.Round((tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo_LuyKe + tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo_LuyKe + tongHopThuNop_B01.KTrichGiu_CapTrenCoSo_LuyKe), MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo_LuyKe = Math.Round(tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo_LuyKe, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo_LuyKe = Math.Round(tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo_LuyKe, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.KTrichGiu_CapTrenCoSo_LuyKe = Math.Round(tongHopThuNop_B01.KTrichGiu_CapTrenCoSo_LuyKe, MidpointRounding.AwayFromZero);
                        // The single finished row is added. The report gets one row no matter how
                        // many records were summed.
                        listBaoCao_B01.Add(tongHopThuNop_B01);
                        break;
                    }

                // The quarter report works like the month-range case, but record selection uses
                // the record's Quy field rather than Thang.
                case 1:
                    {
                        // Quy is read from the filter only in this branch. The quarter heading
                        // built at the end depends on it.
                        Quy = ucTieuDeLoc1._Quy;
                        BCTNB01 tongHopThuNop_B01 = new BCTNB01();

                        // The quarter is mapped to its first and last month, for example Quy 3
                        // gives months 7 to 9. Any value outside 1 to 4 leaves both months at 1.
                        int thangd = 1, thangc = 1;
                        if (Quy == 1)
                        {
                            thangd = 1;
                            thangc = 3;
                        }
                        else
                        {
                            if (Quy == 2)
                            {
                                thangd = 4;
                                thangc = 6;
                            }
                            else
                            {
                                if (Quy == 3)
                                {
                                    thangd = 7;
                                    thangc = 9;
                                }
                                else
                                {
                                    if (Quy == 4)
                                    {
                                        thangd = 10;
                                        thangc = 12;
                                    }
                                }
                            }
                        }
                        // Member counts for subordinates follow the same rules as in the
                        // month-range case, using the quarter's months thangd..thangc in place of
                        // TuThang..DenThang.
                        if (DangBoId <= 0)
                        {

                            foreach (DangBo item in lstDangBo)
                            {
                                int xp = 0, dn = 0, k = 0;
                                List<TongHopThuNop> lstAll2 = TongHopThuNopService.GetByTuThangDenThangMaDangBo(thangd, thangc, Nam, item.MaDangBo);
                                if (lstAll2.Count > 0)
                                {
                                    xp = lstAll2[0].XpTongSoDangVien;
                                    dn = lstAll2[0].DnTongSoDangVien;
                                    k = lstAll2[0].KtongSoDangVien;
                                }
                                else
                                {
                                    IList prmKey2 = new ArrayList();

                                    IList prmOpor2 = new ArrayList();

                                    IList prmValue2 = new ArrayList();
                                    prmKey2.Add("MaDangBo");
                                    prmValue2.Add(item.MaDangBo);
                                    prmOpor2.Add("=");

                                    prmKey2.Add("Nam");
                                    prmValue2.Add(Nam);
                                    prmOpor2.Add("=");

                                    Order[] order1 = { new Order("Thang", false) };

                                    List<TongHopThuNop> lstTemp1 = TongHopThuNopService.List(-1, -1, prmKey2, prmValue2, prmOpor2, order1);
                                    if (lstTemp1.Count > 0)
                                    {
                                        // In the fallback, the test is against the quarter's last
                                        // month, thangc.
                                        if (thangc >= lstTemp1[0].Thang)
                                        {
                                            xp = lstTemp1[0].XpTongSoDangVien;
                                            dn = lstTemp1[0].DnTongSoDangVien;
                                            k = lstTemp1[0].KtongSoDangVien;
                                        }
                                        else
                                        {
                                            Order[] order2 = { new Order("Thang", true) };
                                            List<TongHopThuNop> lstTemp2 = TongHopThuNopService.List(-1, -1, prmKey2, prmValue2, prmOpor2, order2);
                                            if (thangc >= lstTemp2[0].Thang)
                                            {
                                                xp = lstTemp2[0].XpTongSoDangVien;
                                                dn = lstTemp2[0].DnTongSoDangVien;
                                                k = lstTemp2[0].KtongSoDangVien;
                                            }
                                        }
                                    }
                                }
                                tongHopThuNop_B01.XPTongSoDangVien += xp;

                                tongHopThuNop_B01.DNTongSoDangVien += dn;

                                tongHopThuNop_B01.KTongSoDangVien += k;

                                tongHopThuNop_B01.TongSoDangVien += (xp + dn + k);
                            }
                        }

                        // Records of the selected year with Quy up to the chosen quarter go into
                        // _LuyKe, and only records of the chosen quarter go into the period
                        // totals. With Quy 3: records of quarters 1 and 2 add to _LuyKe only,
                        // quarter 3 adds to both, and quarter 4 adds to neither. thangd and thangc
                        // play no part here.
                        foreach (TongHopThuNop item in lstTongHopThuNop)
                        {
                            if (item.Nam == Nam && item.Quy <= Quy)
                            {
                                if (item.Quy == Quy)
                                {

                                    tongHopThuNop_B01.XPDangPhiThuTuChiBoCapBaoCao += item.XpSoTienDaThu;

                                    tongHopThuNop_B01.DNDangPhiThuTuChiBoCapBaoCao += item.DnSoTienDaThu;

                                    tongHopThuNop_B01.KDangPhiThuTuChiBoCapBaoCao += item.KsoTienDaThu;


                                    tongHopThuNop_B01.XPTrichGiu_ChiBoDangBoBoPhan += item.XPTrichGiuChiBoBoPhan;

                                    tongHopThuNop_B01.DNTrichGiu_ChiBoDangBoBoPhan += item.DNTrichGiuChiBoBoPhan;

                                    tongHopThuNop_B01.KTrichGiu_ChiBoDangBoBoPhan += item.KTrichGiuChiBoBoPhan;


                                    tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang += item.XPTrichGiuChiBoDangBoCoSo;

                                    tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang += item.DNTrichGiuChiBoDangBoCoSo;

                                    tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang += item.KTrichGiuChiBoDangBoCoSo;


                                    tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo += item.XpSoTienTrichGiu;

                                    tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo += item.DnSoTienTrichGiu;

                                    tongHopThuNop_B01.KTrichGiu_CapTrenCoSo += item.KsoTienTrichGiu;
                                    if (DangBoId <= 0)
                                    {
                                        var phanTram1 = Global.G_DangBo.PhanTram;
                                        if (Global.G_DangBo.Cap >= 4)
                                        {
                                            tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang += (item.XpSoTienDaThu - item.XPTrichGiuChiBoBoPhan) * (phanTram1 / 100);

                                            tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang += (item.DnSoTienDaThu - item.DNTrichGiuChiBoBoPhan) * (phanTram1 / 100);

                                            tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang += (item.KsoTienDaThu - item.KTrichGiuChiBoBoPhan) * (phanTram1 / 100);
                                        }
                                        else
                                        {
                                            if (Global.G_DangBo.Cap == 2 || Global.G_DangBo.Cap == 3)
                                            {
                                                tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo += (item.XpSoTienDaThu - (item.XpSoTienTrichGiu + item.XPTrichGiuChiBoBoPhan + item.XPTrichGiuChiBoDangBoCoSo)) * (phanTram1 / 100);

                                                tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo += (item.DnSoTienDaThu - (item.DnSoTienTrichGiu + item.DNTrichGiuChiBoBoPhan + item.DNTrichGiuChiBoDangBoCoSo)) * (phanTram1 / 100);

                                                tongHopThuNop_B01.KTrichGiu_CapTrenCoSo += (item.KsoTienDaThu - (item.KsoTienTrichGiu + item.KTrichGiuChiBoBoPhan + item.KTrichGiuChiBoDangBoCoSo)) * (phanTram1 / 100);
                                            }
                                        }
                                    }
                                }

                                // As in the month-range case, the member counts for a specific
                                // unit come from the last qualifying record reached, with no
                                // summing.
                                if (DangBoId > 0)
                                {
                                    tongHopThuNop_B01.XPTongSoDangVien = item.XpTongSoDangVien;

                                    tongHopThuNop_B01.DNTongSoDangVien = item.DnTongSoDangVien;

                                    tongHopThuNop_B01.KTongSoDangVien = item.KtongSoDangVien;

                                    tongHopThuNop_B01.TongSoDangVien = item.XpTongSoDangVien + item.DnTongSoDangVien + item.KtongSoDangVien;
                                }


                                tongHopThuNop_B01.XPDangPhiThuTuChiBoCapBaoCao_LuyKe += item.XpSoTienDaThu;

                                tongHopThuNop_B01.DNDangPhiThuTuChiBoCapBaoCao_LuyKe += item.DnSoTienDaThu;

                                tongHopThuNop_B01.KDangPhiThuTuChiBoCapBaoCao_LuyKe += item.KsoTienDaThu;


                                tongHopThuNop_B01.XPTrichGiu_ChiBoDangBoBoPhan_LuyKe += item.XPTrichGiuChiBoBoPhan;

                                tongHopThuNop_B01.DNTrichGiu_ChiBoDangBoBoPhan_LuyKe += item.DNTrichGiuChiBoBoPhan;

                                tongHopThuNop_B01.KTrichGiu_ChiBoDangBoBoPhan_LuyKe += item.KTrichGiuChiBoBoPhan;


                                tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang_LuyKe += item.XPTrichGiuChiBoDangBoCoSo;

                                tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang_LuyKe += item.DNTrichGiuChiBoDangBoCoSo;

                                tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang_LuyKe += item.KTrichGiuChiBoDangBoCoSo;


                                tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo_LuyKe += item.XpSoTienTrichGiu;

                                tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo_LuyKe += item.DnSoTienTrichGiu;

                                tongHopThuNop_B01.KTrichGiu_CapTrenCoSo_LuyKe += item.KsoTienTrichGiu;

                                if (DangBoId <= 0)
                                {
                                    var phanTram1 = Global.G_DangBo.PhanTram;
                                    if (Global.G_DangBo.Cap >= 4)
                                    {
                                        tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang_LuyKe += (item.XpSoTienDaThu - item.XPTrichGiuChiBoBoPhan) * (phanTram1 / 100);

                                        tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang_LuyKe += (item.DnSoTienDaThu - item.DNTrichGiuChiBoBoPhan) * (phanTram1 / 100);

                                        tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang_LuyKe += (item.KsoTienDaThu - item.KTrichGiuChiBoBoPhan) * (phanTram1 / 100);
                                    }
                                    else
                                    {
                                        if (Global.G_DangBo.Cap == 2 || Global.G_DangBo.Cap == 3)
                                        {
                                            tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo_LuyKe += (item.XpSoTienDaThu - item.XpSoTienTrichGiu - item.XPTrichGiuChiBoBoPhan - item.XPTrichGiuChiBoDangBoCoSo) * (phanTram1 / 100);

                                            tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo_LuyKe += (item.DnSoTienDaThu - item.DnSoTienTrichGiu - item.DNTrichGiuChiBoBoPhan - item.DNTrichGiuChiBoDangBoCoSo) * (phanTram1 / 100);

                                            tongHopThuNop_B01.KTrichGiu_CapTrenCoSo_LuyKe += (item.KsoTienDaThu - item.KsoTienTrichGiu - item.KTrichGiuChiBoBoPhan - item.KTrichGiuChiBoDangBoCoSo) * (phanTram1 / 100);
                                        }
                                    }
                                }
                            }
                            
                        }
                        // The rounding order is the same as in the month-range case: grand totals
                        // from unrounded parts first, then the parts.
                        tongHopThuNop_B01.TongCong_TrichGiu_ToChucCoSoDang = Math.Round((tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang + tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang + tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang), MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang = Math.Round(tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang = Math.Round(tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang = Math.Round(tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang, MidpointRounding.AwayFromZero);

                        tongHopThuNop_B01.TongCong_TrichGiu_CapTrenCoSo = Math.Round((tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo + tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo + tongHopThuNop_B01.KTrichGiu_CapTrenCoSo), MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo = Math.Round(tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo = Math.Round(tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.KTrichGiu_CapTrenCoSo = Math.Round(tongHopThuNop_B01.KTrichGiu_CapTrenCoSo, MidpointRounding.AwayFromZero);



                        tongHopThuNop_B01.TongCong_TrichGiu_ToChucCoSoDang_LuyKe = Math.Round((tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang_LuyKe + tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang_LuyKe + tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang_LuyKe), MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang_LuyKe = Math.Round(tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang_LuyKe, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang_LuyKe = Math.Round(tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang_LuyKe, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang_LuyKe = Math.Round(tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang_LuyKe, MidpointRounding.AwayFromZero);

                        tongHopThuNop_B01.TongCong_TrichGiu_CapTrenCoSo_LuyKe = Math.Round((tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo_LuyKe + tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo_LuyKe + tongHopThuNop_B01.KTrichGiu_CapTrenCoSo_LuyKe), MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo_LuyKe = Math.Round(tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo_LuyKe, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo_LuyKe = Math.Round(tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo_LuyKe, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.KTrichGiu_CapTrenCoSo_LuyKe = Math.Round(tongHopThuNop_B01.KTrichGiu_CapTrenCoSo_LuyKe, MidpointRounding.AwayFromZero);
                        listBaoCao_B01.Add(tongHopThuNop_B01);
                        break;
                    }
                // Any KieuBaoCao other than 0 or 1 produces a whole-year report for Nam.
                default:
                    {
                        // Nam is read from the filter a second time. It holds the same value that
                        // was set at the start of the method.
                        Nam = ucTieuDeLoc1._Nam;
                        BCTNB01 tongHopThuNop_B01 = new BCTNB01();
                        // For member counts, the whole year is treated as months 1 to 12.
                        int thangd = 1, thangc = 12;
                        if (DangBoId <= 0)
                        {
                            foreach (DangBo item in lstDangBo)
                            {
                                int xp = 0, dn = 0, k = 0;
                                // Unlike the other two cases, there is no fallback query here. A
                                // subordinate with no row for the range adds zero members.
                                List<TongHopThuNop> lstAll2 = TongHopThuNopService.GetByTuThangDenThangMaDangBo(thangd, thangc, Nam, item.MaDangBo);
                                if (lstAll2.Count > 0)
                                {
                                    xp = lstAll2[0].XpTongSoDangVien;
                                    dn = lstAll2[0].DnTongSoDangVien;
                                    k = lstAll2[0].KtongSoDangVien;
                                }
                                tongHopThuNop_B01.XPTongSoDangVien += xp;

                                tongHopThuNop_B01.DNTongSoDangVien += dn;

                                tongHopThuNop_B01.KTongSoDangVien += k;

                                tongHopThuNop_B01.TongSoDangVien += (xp + dn + k);
                            }
                        }

                        foreach (TongHopThuNop item in lstTongHopThuNop)
                        {
                            // Only the year is checked, so every record of Nam adds to both the
                            // period totals and the _LuyKe totals. In this case the two sets of
                            // figures come out equal.
                            if (item.Nam == Nam)
                            {
                                // For a specific unit, the counts are overwritten by each record
                                // of the year, so the last one in list order wins.
                                if (DangBoId > 0)
                                {
                                    tongHopThuNop_B01.XPTongSoDangVien = item.XpTongSoDangVien;

                                    tongHopThuNop_B01.DNTongSoDangVien = item.DnTongSoDangVien;

                                    tongHopThuNop_B01.KTongSoDangVien = item.KtongSoDangVien;

                                    tongHopThuNop_B01.TongSoDangVien = item.XpTongSoDangVien + item.DnTongSoDangVien + item.KtongSoDangVien;
                                }
                                tongHopThuNop_B01.XPDangPhiThuTuChiBoCapBaoCao += item.XpSoTienDaThu;

                                tongHopThuNop_B01.DNDangPhiThuTuChiBoCapBaoCao += item.DnSoTienDaThu;

                                tongHopThuNop_B01.KDangPhiThuTuChiBoCapBaoCao += item.KsoTienDaThu;


                                tongHopThuNop_B01.XPTrichGiu_ChiBoDangBoBoPhan += item.XPTrichGiuChiBoBoPhan;

                                tongHopThuNop_B01.DNTrichGiu_ChiBoDangBoBoPhan += item.DNTrichGiuChiBoBoPhan;

                                tongHopThuNop_B01.KTrichGiu_ChiBoDangBoBoPhan += item.KTrichGiuChiBoBoPhan;


                                tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang += item.XPTrichGiuChiBoDangBoCoSo;

                                tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang += item.DNTrichGiuChiBoDangBoCoSo;

                                tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang += item.KTrichGiuChiBoDangBoCoSo;


                                tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo += item.XpSoTienTrichGiu;

                                tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo += item.DnSoTienTrichGiu;

                                tongHopThuNop_B01.KTrichGiu_CapTrenCoSo += item.KsoTienTrichGiu;

                                // This is the same Cap-dependent percentage step as in the other
                                // cases, applied once for the period totals and once, below, for
                                // the _LuyKe totals.
                                if (DangBoId <= 0)
                                {
                                    var phanTram1 = Global.G_DangBo.PhanTram;
                                    if (Global.G_DangBo.Cap >= 4)
                                    {
                                        tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang += (item.XpSoTienDaThu - item.XPTrichGiuChiBoBoPhan) * (phanTram1 / 100);

                                        tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang += (item.DnSoTienDaThu - item.DNTrichGiuChiBoBoPhan) * (phanTram1 / 100);

                                        tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang += (item.KsoTienDaThu - item.KTrichGiuChiBoBoPhan) * (phanTram1 / 100);
                                    }
                                    else
                                    {
                                        if (Global.G_DangBo.Cap == 2 || Global.G_DangBo.Cap == 3)
                                        {
                                            tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo += (item.XpSoTienDaThu - (item.XpSoTienTrichGiu + item.XPTrichGiuChiBoBoPhan + item.XPTrichGiuChiBoDangBoCoSo)) * (phanTram1 / 100);

                                            tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo += (item.DnSoTienDaThu - (item.DnSoTienTrichGiu + item.DNTrichGiuChiBoBoPhan + item.DNTrichGiuChiBoDangBoCoSo)) * (phanTram1 / 100);

                                            tongHopThuNop_B01.KTrichGiu_CapTrenCoSo += (item.KsoTienDaThu - (item.KsoTienTrichGiu + item.KTrichGiuChiBoBoPhan + item.KTrichGiuChiBoDangBoCoSo)) * (phanTram1 / 100);
                                        }
                                    }
                                }


                                tongHopThuNop_B01.XPDangPhiThuTuChiBoCapBaoCao_LuyKe += item.XpSoTienDaThu;

                                tongHopThuNop_B01.DNDangPhiThuTuChiBoCapBaoCao_LuyKe += item.DnSoTienDaThu;

                                tongHopThuNop_B01.KDangPhiThuTuChiBoCapBaoCao_LuyKe += item.KsoTienDaThu;


                                tongHopThuNop_B01.XPTrichGiu_ChiBoDangBoBoPhan_LuyKe += item.XPTrichGiuChiBoBoPhan;

                                tongHopThuNop_B01.DNTrichGiu_ChiBoDangBoBoPhan_LuyKe += item.DNTrichGiuChiBoBoPhan;

                                tongHopThuNop_B01.KTrichGiu_ChiBoDangBoBoPhan_LuyKe += item.KTrichGiuChiBoBoPhan;


                                tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang_LuyKe += item.XPTrichGiuChiBoDangBoCoSo;

                                tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang_LuyKe += item.DNTrichGiuChiBoDangBoCoSo;

                                tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang_LuyKe += item.KTrichGiuChiBoDangBoCoSo;


                                tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo_LuyKe += item.XpSoTienTrichGiu;

                                tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo_LuyKe += item.DnSoTienTrichGiu;

                                tongHopThuNop_B01.KTrichGiu_CapTrenCoSo_LuyKe += item.KsoTienTrichGiu;

                                if (DangBoId <= 0)
                                {
                                    var phanTram1 = Global.G_DangBo.PhanTram;
                                    if (Global.G_DangBo.Cap >= 4)
                                    {
                                        tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang_LuyKe += (item.XpSoTienDaThu - item.XPTrichGiuChiBoBoPhan) * (phanTram1 / 100);

                                        tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang_LuyKe += (item.DnSoTienDaThu - item.DNTrichGiuChiBoBoPhan) * (phanTram1 / 100);

                                        tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang_LuyKe += (item.KsoTienDaThu - item.KTrichGiuChiBoBoPhan) * (phanTram1 / 100);
                                    }
                                    else
                                    {
                                        if (Global.G_DangBo.Cap == 2 || Global.G_DangBo.Cap == 3)
                                        {
                                            tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo_LuyKe += (item.XpSoTienDaThu - item.XpSoTienTrichGiu - item.XPTrichGiuChiBoBoPhan - item.XPTrichGiuChiBoDangBoCoSo) * (phanTram1 / 100);

                                            tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo_LuyKe += (item.DnSoTienDaThu - item.DnSoTienTrichGiu - item.DNTrichGiuChiBoBoPhan - item.DNTrichGiuChiBoDangBoCoSo) * (phanTram1 / 100);

                                            tongHopThuNop_B01.KTrichGiu_CapTrenCoSo_LuyKe += (item.KsoTienDaThu - item.KsoTienTrichGiu - item.KTrichGiuChiBoBoPhan - item.KTrichGiuChiBoDangBoCoSo) * (phanTram1 / 100);
                                        }
                                    }
                                }
                            }
                        }
                        // The year report rounds its totals in the same order as the other cases
                        // before its single row is added.
                        tongHopThuNop_B01.TongCong_TrichGiu_ToChucCoSoDang = Math.Round((tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang + tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang + tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang), MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang = Math.Round(tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang = Math.Round(tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang = Math.Round(tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang, MidpointRounding.AwayFromZero);

                        tongHopThuNop_B01.TongCong_TrichGiu_CapTrenCoSo = Math.Round((tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo + tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo + tongHopThuNop_B01.KTrichGiu_CapTrenCoSo), MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo = Math.Round(tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo = Math.Round(tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.KTrichGiu_CapTrenCoSo = Math.Round(tongHopThuNop_B01.KTrichGiu_CapTrenCoSo, MidpointRounding.AwayFromZero);



                        tongHopThuNop_B01.TongCong_TrichGiu_ToChucCoSoDang_LuyKe = Math.Round((tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang_LuyKe + tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang_LuyKe + tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang_LuyKe), MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang_LuyKe = Math.Round(tongHopThuNop_B01.XPTrichGiu_ToChucCoSoDang_LuyKe, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang_LuyKe = Math.Round(tongHopThuNop_B01.DNTrichGiu_ToChucCoSoDang_LuyKe, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang_LuyKe = Math.Round(tongHopThuNop_B01.KTrichGiu_ToChucCoSoDang_LuyKe, MidpointRounding.AwayFromZero);

                        tongHopThuNop_B01.TongCong_TrichGiu_CapTrenCoSo_LuyKe = Math.Round((tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo_LuyKe + tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo_LuyKe + tongHopThuNop_B01.KTrichGiu_CapTrenCoSo_LuyKe), MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo_LuyKe = Math.Round(tongHopThuNop_B01.XPTrichGiu_CapTrenCoSo_LuyKe, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo_LuyKe = Math.Round(tongHopThuNop_B01.DNTrichGiu_CapTrenCoSo_LuyKe, MidpointRounding.AwayFromZero);
                        tongHopThuNop_B01.KTrichGiu_CapTrenCoSo_LuyKe = Math.Round(tongHopThuNop_B01.KTrichGiu_CapTrenCoSo_LuyKe, MidpointRounding.AwayFromZero);
                        listBaoCao_B01.Add(tongHopThuNop_B01);
                        break;
                    }
            }


            // From here on, the report headings and signer parameters are built from the form
            // fields set at the start of the method and from the filter and signer controls.
            FrmReportViewer frm = new FrmReportViewer();
            List<ReportParameter> prmReportParameter = new List<ReportParameter>();
            // These prefixes are kept as they are when Global.G_DangBo is null. Otherwise a unit
            // name is appended to each.
            string ParDonViBaoCao = "Đơn vị báo cáo: ";
            string ParDonViNhapBaoCao = "Đơn vị nhận báo cáo: ";
            string ParDiaDanh = Global.DiaDanh;
            string ParThoiGian = "";
            switch (KieuBaoCao)
            {
                case 0:
                    // A range that starts and ends in the same month gets a single-month heading.
                    // Otherwise the heading names both months, for example months 4 to 6 of Nam.
                    if (TuThang == DenThang)
                    {
                        ParThoiGian = "Tháng " + TuThang.ToString() + "  năm " + Nam.ToString();
                    }
                    else
                    {
                        ParThoiGian = "Từ tháng " + TuThang.ToString() + "  đến tháng " + DenThang.ToString() + "  năm " + Nam.ToString();
                    }
                    break;
                case 1:
                    // ReportFormat.FormatQuy supplies the quarter text placed in the heading,
                    // using the Quy read in the quarter branch.
                    var strQuy = ReportFormat.FormatQuy(Quy);
                    ParThoiGian = "Quý " + strQuy + "  năm " + Nam.ToString();
                    break;
                default:
                    ParThoiGian = "Năm " + Nam.ToString();
                    break;
            }
            string ParNam = "năm " + Nam.ToString();

            if (Global.G_DangBo != null)
            {
                // In the subordinate case, the logged-in unit is the reporting unit and its
                // superior is the receiver. For a chosen unit, that unit reports and the logged-in
                // unit receives.
                if (DangBoId <= 0)
                {
                    ParDonViBaoCao += Global.G_DangBo.TenDangBo;
                    ParDonViNhapBaoCao += Global.G_DangBo.TenDangBoCapTren;
                }
                else
                {
                    // The chosen unit's record is loaded by id only to get its name for the
                    // heading.
                    DangBo dangBoTemp= DangBoService.GetById(DangBoId);
                    ParDonViBaoCao += dangBoTemp.TenDangBo;
                    ParDonViNhapBaoCao += Global.G_DangBo.TenDangBo;
                }

            }
            // The signer names and the finance title come from the ucNguoiKy control as they stand
            // at the moment the report is run.
            string ParNguoiLapBieu = ucNguoiKy.TenNguoiLapBieu;
            string ParNguoiDonViBC = ucNguoiKy.TenThuTruongDonVi;
            string ParKTruongPhuTrachKeToan = ucNguoiKy.ChucDanhPhuTrachTaiChinh;
            string ParNguoiKTPhuTrachKeToan = ucNguoiKy.TenNguoiPhuTrachTaiChinh;
            // The place name is followed by a fixed text, ready for the date written after it on
            // the report.
            string ParDiaDanhDate = ParDiaDanh + ", ngày";

            // The parameter names are passed to the viewer as plain strings. Renaming one here
            // needs the same change where the report reads it.
            prmReportParameter.Add(new ReportParameter("pTenDangBoBaoCao", ParDonViBaoCao));
            prmReportParameter.Add(new ReportParameter("pDonViNhanBaoCao", ParDonViNhapBaoCao));
            prmReportParameter.Add(new ReportParameter("pThoiGian", ParThoiGian));
            prmReportParameter.Add(new ReportParameter("pDiaDanh", ParDiaDanhDate));
            prmReportParameter.Add(new ReportParameter("pNam", ParNam));
            prmReportParameter.Add(new ReportParameter("pTenNguoiLapBieu", ParNguoiLapBieu));
            prmReportParameter.Add(new ReportParameter("pTenThuTruongDonVi", ParNguoiDonViBC));
            prmReportParameter.Add(new ReportParameter("pChucPhuTrachTaiChinh", ParKTruongPhuTrachKeToan));
            prmReportParameter.Add(new ReportParameter("pTenNguoiPhuTrachTaiChinh", ParNguoiKTPhuTrachKeToan));
            // The list is passed by ref so that AddDataParameter can add its own entries before
            // the list is given to the viewer.
            AddDataParameter(ref prmReportParameter);
            // The report type, the row list and the parameters must all be set before ShowDialog,
            // because the viewer is given nothing else.
            frm._ReportType = (int)FrmReportViewer.ReportType.TongHop_B01;
            frm._lstBCTNB01 = listBaoCao_B01;
            frm.prReportParameter = prmReportParameter;
            // ShowDialog is modal, so this method returns only after the user closes the viewer.
            frm.ShowDialog();
        }
    }
}
