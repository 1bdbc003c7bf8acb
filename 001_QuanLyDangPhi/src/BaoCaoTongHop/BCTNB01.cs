
/*
 * Holds the figures for one summary report of fees, split into three groups (XP, DN and K) with a
 * total column, both for the period and cumulatively. Callers fill in the stored inputs: member
 * counts, amounts collected, the amount each group keeps at each of three levels, and unpaid
 * amounts. The derived getters then chain together on every read. The level amounts for each group
 * add up to an amount kept across all levels, and that is subtracted from the amount collected to
 * give the amount owed upward. Because nothing is cached, assignments can happen in any order, as
 * long as all of them are done before the report reads the values.
 */
namespace QuanLyDangPhi.BaoCaoTongHop
{
    /// <summary>
    /// Flat holder for one summary report's figures, bound by name to the report's fields. Each
    /// figure has four columns: XP, DN and K, plus a total. Most figures exist for the period and
    /// again with the _LuyKe suffix for the running (cumulative) amount. The Str properties give
    /// the same values as report text through ReportFormat.Format_Decimal, which they call fresh on
    /// every read. The private string fields beside them are never read.
    /// </summary>
    public class BCTNB01
    {
        #region Tổng số đảng viên
        /// <summary>
        /// Member counts are int while every money figure below is decimal. Each count starts at 0,
        /// so a group that is never assigned adds nothing to the total.
        /// </summary>
        private int _XPTongSoDangVien = 0;
        private string _strXPTongSoDangVien = "";
        /// <summary>
        /// Plain stored count for XP. TongSoDangVien reads it, so a later change here also changes
        /// the total read afterwards.
        /// </summary>
        public int XPTongSoDangVien
        {
            get { return _XPTongSoDangVien; }
            set { _XPTongSoDangVien = value; }
        }
        /// <summary>
        /// Read-only, with no setter, so binding can only display this text. It passes the int
        /// count to the same formatter the decimal amounts use.
        /// </summary>
        public string StrXPTongSoDangVien
        {
            get
            {
                return ReportFormat.Format_Decimal(XPTongSoDangVien);
            }
        }

        private int _DNTongSoDangVien = 0;
        private string _strDNTongSoDangVien = "";
        /// <summary>
        /// Stored DN count, the second of the three addends in TongSoDangVien.
        /// </summary>
        public int DNTongSoDangVien
        {
            get { return _DNTongSoDangVien; }
            set { _DNTongSoDangVien = value; }
        }
        /// <summary>
        /// Text for the DN count, reformatted from the current value on each read.
        /// </summary>
        public string StrDNTongSoDangVien
        {
            get
            {
                return ReportFormat.Format_Decimal(DNTongSoDangVien);
            }
        }

        private int _KTongSoDangVien = 0;
        private string _strKTongSoDangVien = "";
        /// <summary>
        /// Stored K count, the third addend in TongSoDangVien.
        /// </summary>
        public int KTongSoDangVien
        {
            get { return _KTongSoDangVien; }
            set { _KTongSoDangVien = value; }
        }
        public string StrKTongSoDangVien
        {
            get
            {
                return ReportFormat.Format_Decimal(KTongSoDangVien);
            }
        }

        private int _TongSoDangVien = 0;
        private string _strTongSoDangVien = "";
        public int TongSoDangVien
        {
            // The total is always XP + DN + K, worked out on each read. For example, 12 + 30 + 5
            // gives 47.
            get { return XPTongSoDangVien + DNTongSoDangVien + KTongSoDangVien; }
            // Setting this stores into a field the getter never reads, so the value returned still
            // follows the three group counts.
            set { _TongSoDangVien = value; }
        }
        /// <summary>
        /// Formats the derived total, so the printed total always equals the three printed group
        /// counts added together.
        /// </summary>
        public string StrTongSoDangVien
        {
            get
            {
                return ReportFormat.Format_Decimal(TongSoDangVien);
            }
        }
        #endregion
        
        #region Đảng phí của chi bộ cấp lên
        /// <summary>
        /// XP amount collected for the period. It is the starting figure from which
        /// XPDangPhiPhaiNopCapTrenKyBaoCao subtracts the XP amount kept across levels.
        /// </summary>
        private decimal _XPDangPhiThuTuChiBoCapBaoCao = 0;
        public decimal XPDangPhiThuTuChiBoCapBaoCao
        {
            get { return _XPDangPhiThuTuChiBoCapBaoCao; }
            set { _XPDangPhiThuTuChiBoCapBaoCao = value; }
        }
        /// <summary>
        /// DN amount collected for the period. It is both an addend of the period total collected
        /// and the base of DN's amount owed.
        /// </summary>
        private decimal _DNDangPhiThuTuChiBoCapBaoCao = 0;
        public decimal DNDangPhiThuTuChiBoCapBaoCao
        {
            get { return _DNDangPhiThuTuChiBoCapBaoCao; }
            set { _DNDangPhiThuTuChiBoCapBaoCao = value; }
        }
        /// <summary>
        /// K amount collected for the period, used the same way as the XP and DN amounts.
        /// </summary>
        private decimal _KDangPhiThuTuChiBoCapBaoCao = 0;
        public decimal KDangPhiThuTuChiBoCapBaoCao
        {
            get { return _KDangPhiThuTuChiBoCapBaoCao; }
            set { _KDangPhiThuTuChiBoCapBaoCao = value; }
        }
        private decimal _TongCongDangPhiThuDuocTuChiBoCapBaoCao = 0;
        /// <summary>
        /// Period total of fees collected. It is the sum of the three group amounts, worked out on
        /// each read. Assigning to it does not change what it returns.
        /// </summary>
        public decimal TongCongDangPhiThuDuocTuChiBoCapBaoCao
        {
            get
            {
                // Decimal addition, so a sum beyond the decimal range would throw
                // OverflowException rather than wrap. Example: 1,000,000 + 2,500,000 + 500,000
                // gives 3,500,000.
                return (XPDangPhiThuTuChiBoCapBaoCao +
                    DNDangPhiThuTuChiBoCapBaoCao +
                    KDangPhiThuTuChiBoCapBaoCao);
            }
            set { _TongCongDangPhiThuDuocTuChiBoCapBaoCao = value; }
        }

        /// <summary>
        /// Cumulative amounts are held apart from the period amounts. Nothing here adds a period
        /// amount into its cumulative one, so the caller must supply both.
        /// </summary>
        private decimal _XPDangPhiThuTuChiBoCapBaoCao_LuyKe = 0;
        public decimal XPDangPhiThuTuChiBoCapBaoCao_LuyKe
        {
            get { return _XPDangPhiThuTuChiBoCapBaoCao_LuyKe; }
            set { _XPDangPhiThuTuChiBoCapBaoCao_LuyKe = value; }
        }
        private decimal _DNDangPhiThuTuChiBoCapBaoCao_LuyKe = 0;
        public decimal DNDangPhiThuTuChiBoCapBaoCao_LuyKe
        {
            get { return _DNDangPhiThuTuChiBoCapBaoCao_LuyKe; }
            set { _DNDangPhiThuTuChiBoCapBaoCao_LuyKe = value; }
        }
        private decimal _KDangPhiThuTuChiBoCapBaoCao_LuyKe = 0;
        public decimal KDangPhiThuTuChiBoCapBaoCao_LuyKe
        {
            get { return _KDangPhiThuTuChiBoCapBaoCao_LuyKe; }
            set { _KDangPhiThuTuChiBoCapBaoCao_LuyKe = value; }
        }
        private decimal _TongCongDangPhiThuTuChiBoCapBaoCao_LuyKe = 0;
        /// <summary>
        /// Cumulative total of fees collected. As with the period total, it is always the sum of
        /// the three _LuyKe group amounts.
        /// </summary>
        public decimal TongCongDangPhiThuTuChiBoCapBaoCao_LuyKe
        {
            get
            {
                // Example: 4,000,000 + 9,000,000 + 1,500,000 gives 14,500,000 collected so far.
                // This total is then the base of TongCongDangPhiPhaiNopCapTrenKyBaoCao_LuyKe.
                return (XPDangPhiThuTuChiBoCapBaoCao_LuyKe +
                    DNDangPhiThuTuChiBoCapBaoCao_LuyKe +
                    KDangPhiThuTuChiBoCapBaoCao_LuyKe);
            }
            set { _TongCongDangPhiThuTuChiBoCapBaoCao_LuyKe = value; }
        }
        #endregion

        #region Trích giữ lại trong từng cấp
        #region Trích chi bộ, đảng bộ bộ phận
        /// <summary>
        /// XP amount kept at the first level. Two derived figures read it: the level total
        /// TongCong_TrichGiu_ChiBoDangBoBoPhan and the per-group XPTrichGiuCacCap_KyBaoCao.
        /// </summary>
        private decimal _XPTrichGiu_ChiBoDangBoBoPhan = 0;
        public decimal XPTrichGiu_ChiBoDangBoBoPhan
        {
            get { return _XPTrichGiu_ChiBoDangBoBoPhan; }
            set { _XPTrichGiu_ChiBoDangBoBoPhan = value; }
        }
        private decimal _DNTrichGiu_ChiBoDangBoBoPhan = 0;
        public decimal DNTrichGiu_ChiBoDangBoBoPhan
        {
            get { return _DNTrichGiu_ChiBoDangBoBoPhan; }
            set { _DNTrichGiu_ChiBoDangBoBoPhan = value; }
        }
        private decimal _KTrichGiu_ChiBoDangBoBoPhan = 0;
        public decimal KTrichGiu_ChiBoDangBoBoPhan
        {
            get { return _KTrichGiu_ChiBoDangBoBoPhan; }
            set { _KTrichGiu_ChiBoDangBoBoPhan = value; }
        }
        private decimal _TongCong_TrichGiu_ChiBoDangBoBoPhan = 0;
        /// <summary>
        /// The total kept at this level is the sum of the three group amounts. Compare this with
        /// the next two levels, whose totals are stored values instead.
        /// </summary>
        public decimal TongCong_TrichGiu_ChiBoDangBoBoPhan
        {
            get
            {
                // Example: 100,000 + 250,000 + 40,000 gives 390,000. This is the only period level
                // total that follows its group amounts automatically.
                return (XPTrichGiu_ChiBoDangBoBoPhan +
                    DNTrichGiu_ChiBoDangBoBoPhan +
                    KTrichGiu_ChiBoDangBoBoPhan);
            }
            set { _TongCong_TrichGiu_ChiBoDangBoBoPhan = value; }
        }
        #endregion
        #region Trích tổ chức cơ sở đảng
        /// <summary>
        /// XP amount kept at the second level. XPTrichGiuCacCap_KyBaoCao reads it directly, even
        /// though the level total for this tier does not.
        /// </summary>
        private decimal _XPTrichGiu_ToChucCoSoDang = 0;
        public decimal XPTrichGiu_ToChucCoSoDang
        {
            get { return _XPTrichGiu_ToChucCoSoDang; }
            set { _XPTrichGiu_ToChucCoSoDang = value; }
        }
        /// <summary>
        /// DN amount kept at the second level. It feeds DNTrichGiuCacCap_KyBaoCao but does not feed
        /// the stored level total below.
        /// </summary>
        private decimal _DNTrichGiu_ToChucCoSoDang = 0;
        public decimal DNTrichGiu_ToChucCoSoDang
        {
            get { return _DNTrichGiu_ToChucCoSoDang; }
            set { _DNTrichGiu_ToChucCoSoDang = value; }
        }
        /// <summary>
        /// K amount kept at the second level. It feeds KTrichGiuCacCap_KyBaoCao only.
        /// </summary>
        private decimal _KTrichGiu_ToChucCoSoDang = 0;
        public decimal KTrichGiu_ToChucCoSoDang
        {
            get { return _KTrichGiu_ToChucCoSoDang; }
            set { _KTrichGiu_ToChucCoSoDang = value; }
        }
        private decimal _TongCong_TrichGiu_ToChucCoSoDang = 0;
        /// <summary>
        /// This total is a plain stored value and is not summed from the XP, DN and K amounts
        /// above. A caller must set it explicitly. Otherwise it stays 0, even when the group
        /// amounts are filled in.
        /// </summary>
        public decimal TongCong_TrichGiu_ToChucCoSoDang
        {
            get { return _TongCong_TrichGiu_ToChucCoSoDang; }
            set { _TongCong_TrichGiu_ToChucCoSoDang = value; }
        }
        #endregion
        #region Trích cấp trên cơ sở
        /// <summary>
        /// XP amount kept at the third level, the last of the three addends in
        /// XPTrichGiuCacCap_KyBaoCao.
        /// </summary>
        private decimal _XPTrichGiu_CapTrenCoSo = 0;
        public decimal XPTrichGiu_CapTrenCoSo
        {
            get { return _XPTrichGiu_CapTrenCoSo; }
            set { _XPTrichGiu_CapTrenCoSo = value; }
        }
        /// <summary>
        /// DN amount kept at the third level, read by DNTrichGiuCacCap_KyBaoCao.
        /// </summary>
        private decimal _DNTrichGiu_CapTrenCoSo = 0;
        public decimal DNTrichGiu_CapTrenCoSo
        {
            get { return _DNTrichGiu_CapTrenCoSo; }
            set { _DNTrichGiu_CapTrenCoSo = value; }
        }
        /// <summary>
        /// K amount kept at the third level, read by KTrichGiuCacCap_KyBaoCao.
        /// </summary>
        private decimal _KTrichGiu_CapTrenCoSo = 0;
        public decimal KTrichGiu_CapTrenCoSo
        {
            get { return _KTrichGiu_CapTrenCoSo; }
            set { _KTrichGiu_CapTrenCoSo = value; }
        }
        private decimal _TongCong_TrichGiu_CapTrenCoSo = 0;
        /// <summary>
        /// Stored value, like the level total before it. It is not derived from the three group
        /// amounts, so it reads 0 unless a caller assigns it.
        /// </summary>
        public decimal TongCong_TrichGiu_CapTrenCoSo
        {
            get { return _TongCong_TrichGiu_CapTrenCoSo; }
            set { _TongCong_TrichGiu_CapTrenCoSo = value; }
        }
        #endregion
        #endregion

        #region Tổng cộng Trích cấp trong KBC
        private decimal _XPTrichGiuCacCap_KyBaoCao = 0;
        /// <summary>
        /// The XP, DN and K amounts kept across all levels are each derived the same way. Whatever
        /// is assigned to them, a read returns the live sum of that group's three level amounts.
        /// </summary>
        public decimal XPTrichGiuCacCap_KyBaoCao
        {
            // Amount XP keeps across all three levels for the period. For example, 100,000 +
            // 50,000 + 30,000 gives 180,000.
            get { return (XPTrichGiu_ChiBoDangBoBoPhan + XPTrichGiu_ToChucCoSoDang + XPTrichGiu_CapTrenCoSo); }
            set { _XPTrichGiuCacCap_KyBaoCao = value; }
        }
        private decimal _DNTrichGiuCacCap_KyBaoCao = 0;
        public decimal DNTrichGiuCacCap_KyBaoCao
        {
            // Example for DN: 200,000 at the first level, 80,000 at the second and 20,000 at the
            // third give 300,000.
            get { return (DNTrichGiu_ChiBoDangBoBoPhan + DNTrichGiu_ToChucCoSoDang + DNTrichGiu_CapTrenCoSo); }
            set { _DNTrichGiuCacCap_KyBaoCao = value; }
        }
        private decimal _KTrichGiuCacCap_KyBaoCao = 0;
        public decimal KTrichGiuCacCap_KyBaoCao
        {
            // The K amount kept across levels is summed the same way. With all three K level
            // amounts left at 0 it reads 0.
            get { return (KTrichGiu_ChiBoDangBoBoPhan + KTrichGiu_ToChucCoSoDang + KTrichGiu_CapTrenCoSo); }
            set { _KTrichGiuCacCap_KyBaoCao = value; }
        }
        private decimal _TongCong_TrichGiuCacCap_KyBaoCao = 0;
        /// <summary>
        /// The summing order differs from the per-group figures above. Adding XP, DN and K across
        /// levels and adding the three level totals give the same number only under the condition
        /// noted in the getter.
        /// </summary>
        public decimal TongCong_TrichGiuCacCap_KyBaoCao
        {
            // This sums the three level totals rather than the per-group sums. Two of those level
            // totals are stored values. The result equals XP + DN + K across all levels only when
            // the caller has set those two stored totals to match their group amounts.
            get { return TongCong_TrichGiu_ChiBoDangBoBoPhan + 
                        TongCong_TrichGiu_ToChucCoSoDang + 
                        TongCong_TrichGiu_CapTrenCoSo; }
            set { _TongCong_TrichGiuCacCap_KyBaoCao = value; }
        }
        #endregion

        #region Trích giữ lại trong từng cấp Lũy Kế
        #region Trích chi bộ, đảng bộ bộ phận
        /// <summary>
        /// XP amount kept at the first level so far. It must be assigned separately from the period
        /// figure XPTrichGiu_ChiBoDangBoBoPhan.
        /// </summary>
        private decimal _XPTrichGiu_ChiBoDangBoBoPhan_LuyKe = 0;
        public decimal XPTrichGiu_ChiBoDangBoBoPhan_LuyKe
        {
            get { return _XPTrichGiu_ChiBoDangBoBoPhan_LuyKe; }
            set { _XPTrichGiu_ChiBoDangBoBoPhan_LuyKe = value; }
        }
        private decimal _DNTrichGiu_ChiBoDangBoBoPhan_LuyKe = 0;
        public decimal DNTrichGiu_ChiBoDangBoBoPhan_LuyKe
        {
            get { return _DNTrichGiu_ChiBoDangBoBoPhan_LuyKe; }
            set { _DNTrichGiu_ChiBoDangBoBoPhan_LuyKe = value; }
        }
        private decimal _KTrichGiu_ChiBoDangBoBoPhan_LuyKe = 0;
        public decimal KTrichGiu_ChiBoDangBoBoPhan_LuyKe
        {
            get { return _KTrichGiu_ChiBoDangBoBoPhan_LuyKe; }
            set { _KTrichGiu_ChiBoDangBoBoPhan_LuyKe = value; }
        }
        private decimal _TongCong_TrichGiu_ChiBoDangBoBoPhan_LuyKe = 0;
        /// <summary>
        /// Derived like its period counterpart. It is the only cumulative level total that follows
        /// its group amounts, and it feeds TongCong_TrichGiuCacCap_LuyKe.
        /// </summary>
        public decimal TongCong_TrichGiu_ChiBoDangBoBoPhan_LuyKe
        {
            get
            {
                // Example: 300,000 + 700,000 + 120,000 gives 1,120,000 kept at the first level so
                // far.
                return (XPTrichGiu_ChiBoDangBoBoPhan_LuyKe +
                    DNTrichGiu_ChiBoDangBoBoPhan_LuyKe +
                    KTrichGiu_ChiBoDangBoBoPhan_LuyKe);
            }
            set { _TongCong_TrichGiu_ChiBoDangBoBoPhan_LuyKe = value; }
        }
        #endregion
        #region Trích tổ chức cơ sở đảng
        private decimal _XPTrichGiu_ToChucCoSoDang_LuyKe = 0;
        /// <summary>
        /// XP amount kept at the second level so far. XPTrichGiuCacCap_LuyKe reads it, but the
        /// stored cumulative level total for this tier does not.
        /// </summary>
        public decimal XPTrichGiu_ToChucCoSoDang_LuyKe
        {
            get { return _XPTrichGiu_ToChucCoSoDang_LuyKe; }
            set { _XPTrichGiu_ToChucCoSoDang_LuyKe = value; }
        }
        private decimal _DNTrichGiu_ToChucCoSoDang_LuyKe = 0;
        public decimal DNTrichGiu_ToChucCoSoDang_LuyKe
        {
            get { return _DNTrichGiu_ToChucCoSoDang_LuyKe; }
            set { _DNTrichGiu_ToChucCoSoDang_LuyKe = value; }
        }
        private decimal _KTrichGiu_ToChucCoSoDang_LuyKe = 0;
        public decimal KTrichGiu_ToChucCoSoDang_LuyKe
        {
            get { return _KTrichGiu_ToChucCoSoDang_LuyKe; }
            set { _KTrichGiu_ToChucCoSoDang_LuyKe = value; }
        }
        private decimal _TongCong_TrichGiu_ToChucCoSoDang_LuyKe = 0;
        /// <summary>
        /// Stored cumulative total, not derived from the group _LuyKe amounts. It must be assigned,
        /// or it reads 0.
        /// </summary>
        public decimal TongCong_TrichGiu_ToChucCoSoDang_LuyKe
        {
            get { return _TongCong_TrichGiu_ToChucCoSoDang_LuyKe; }
            set { _TongCong_TrichGiu_ToChucCoSoDang_LuyKe = value; }
        }
        #endregion
        #region Trích cấp trên cơ sở
        private decimal _XPTrichGiu_CapTrenCoSo_LuyKe = 0;
        /// <summary>
        /// XP amount kept at the third level so far, the last addend of XPTrichGiuCacCap_LuyKe.
        /// </summary>
        public decimal XPTrichGiu_CapTrenCoSo_LuyKe
        {
            get { return _XPTrichGiu_CapTrenCoSo_LuyKe; }
            set { _XPTrichGiu_CapTrenCoSo_LuyKe = value; }
        }
        private decimal _DNTrichGiu_CapTrenCoSo_LuyKe = 0;
        public decimal DNTrichGiu_CapTrenCoSo_LuyKe
        {
            get { return _DNTrichGiu_CapTrenCoSo_LuyKe; }
            set { _DNTrichGiu_CapTrenCoSo_LuyKe = value; }
        }
        private decimal _KTrichGiu_CapTrenCoSo_LuyKe = 0;
        public decimal KTrichGiu_CapTrenCoSo_LuyKe
        {
            get { return _KTrichGiu_CapTrenCoSo_LuyKe; }
            set { _KTrichGiu_CapTrenCoSo_LuyKe = value; }
        }
        private decimal _TongCong_TrichGiu_CapTrenCoSo_LuyKe = 0;
        /// <summary>
        /// Stored cumulative total, not derived from the group _LuyKe amounts. It must be assigned,
        /// or it reads 0.
        /// </summary>
        public decimal TongCong_TrichGiu_CapTrenCoSo_LuyKe
        {
            get { return _TongCong_TrichGiu_CapTrenCoSo_LuyKe; }
            set { _TongCong_TrichGiu_CapTrenCoSo_LuyKe = value; }
        }
        #endregion
        #endregion

        #region Tổng cộng Trích cấp trong KBC Lũy Kế
        private decimal _XPTrichGiuCacCap_LuyKe = 0;
        public decimal XPTrichGiuCacCap_LuyKe
        {
            // Cumulative amount XP keeps across all three levels, summed on each read from the
            // three _LuyKe level figures.
            get { return (XPTrichGiu_ChiBoDangBoBoPhan_LuyKe + XPTrichGiu_ToChucCoSoDang_LuyKe + XPTrichGiu_CapTrenCoSo_LuyKe); }
            set { _XPTrichGiuCacCap_LuyKe = value; }
        }
        private decimal _DNTrichGiuCacCap_LuyKe = 0;
        public decimal DNTrichGiuCacCap_LuyKe
        {
            // DN cumulative amount kept across levels. Example: 600,000 + 240,000 + 60,000 gives
            // 900,000.
            get { return (DNTrichGiu_ChiBoDangBoBoPhan_LuyKe + DNTrichGiu_ToChucCoSoDang_LuyKe + DNTrichGiu_CapTrenCoSo_LuyKe); }
            set { _DNTrichGiuCacCap_LuyKe = value; }
        }
        private decimal _KTrichGiuCacCap_LuyKe = 0;
        public decimal KTrichGiuCacCap_LuyKe
        {
            // K cumulative amount kept across levels, summed from its three _LuyKe level amounts
            // in the same way.
            get { return (KTrichGiu_ChiBoDangBoBoPhan_LuyKe + KTrichGiu_ToChucCoSoDang_LuyKe + KTrichGiu_CapTrenCoSo_LuyKe); }
            set { _KTrichGiuCacCap_LuyKe = value; }
        }
        private decimal _TongCong_TrichGiuCacCap_LuyKe = 0;
        public decimal TongCong_TrichGiuCacCap_LuyKe
        {
            // Built from the three cumulative level totals, two of which are stored. This grand
            // total therefore depends on those stored values being kept in step with the group
            // figures.
            get { return TongCong_TrichGiu_ChiBoDangBoBoPhan_LuyKe + 
                        TongCong_TrichGiu_ToChucCoSoDang_LuyKe + 
                        TongCong_TrichGiu_CapTrenCoSo_LuyKe; }
            set { _TongCong_TrichGiuCacCap_LuyKe = value; }
        }
        #endregion

        #region Tổng Đảng phí phải nộp trên tong KBC
        private decimal _XPDangPhiPhaiNopCapTrenKyBaoCao = 0;
        /// <summary>
        /// Reads two other derived or stored figures. Changing any XP level amount or the XP amount
        /// collected changes this value on the next read.
        /// </summary>
        public decimal XPDangPhiPhaiNopCapTrenKyBaoCao
        {
            // Amount owed upward equals amount collected minus the total kept across levels. For
            // example, 1,000,000 collected less 180,000 kept leaves 820,000. The result is
            // negative when the amount kept is larger than the amount collected, because nothing
            // clamps it at zero.
            get { return XPDangPhiThuTuChiBoCapBaoCao - XPTrichGiuCacCap_KyBaoCao; }
            set { _XPDangPhiPhaiNopCapTrenKyBaoCao = value; }
        }
        private decimal _DNDangPhiPhaiNopCapTrenKyBaoCao = 0;
        public decimal DNDangPhiPhaiNopCapTrenKyBaoCao
        {
            // Example for DN: 2,500,000 collected less 300,000 kept across levels leaves 2,200,000
            // owed upward.
            get { return DNDangPhiThuTuChiBoCapBaoCao - DNTrichGiuCacCap_KyBaoCao; }
            set { _DNDangPhiPhaiNopCapTrenKyBaoCao = value; }
        }
        private decimal _KDangPhiPhaiNopCapTrenKyBaoCao = 0;
        public decimal KDangPhiPhaiNopCapTrenKyBaoCao
        {
            // The K amount owed follows the same subtraction. With nothing collected and 50,000
            // kept it reads -50,000.
            get { return KDangPhiThuTuChiBoCapBaoCao - KTrichGiuCacCap_KyBaoCao; }
            set { _KDangPhiPhaiNopCapTrenKyBaoCao = value; }
        }
        private decimal _TongCongDangPhiPhaiNopCapTrenKyBaoCao = 0;
        /// <summary>
        /// Example of the dependence: if the two stored level totals are left at 0 while the group
        /// level amounts are filled, the amount subtracted here is too small, so this total exceeds
        /// the sum of the three group amounts owed.
        /// </summary>
        public decimal TongCongDangPhiPhaiNopCapTrenKyBaoCao
        {
            // The overall amount owed uses the two grand totals rather than adding the three group
            // results. It matches their sum only when the stored level totals agree with the group
            // amounts.
            get { return TongCongDangPhiThuDuocTuChiBoCapBaoCao - TongCong_TrichGiuCacCap_KyBaoCao; }
            set { _TongCongDangPhiPhaiNopCapTrenKyBaoCao = value; }
        }
        #endregion

        #region Tổng Đảng phí phải nộp trên tong KBC Lũy Kế
        private decimal _XPDangPhiPhaiNopCapTrenKyBaoCao_LuyKe = 0;
        /// <summary>
        /// Uses only cumulative inputs. The period figures never enter this result, even though
        /// they share names apart from the _LuyKe suffix.
        /// </summary>
        public decimal XPDangPhiPhaiNopCapTrenKyBaoCao_LuyKe
        {
            // Cumulative version of the same rule: cumulative amount collected minus cumulative
            // amount kept. It can go below zero in the same way.
            get { return XPDangPhiThuTuChiBoCapBaoCao_LuyKe - XPTrichGiuCacCap_LuyKe; }
            set { _XPDangPhiPhaiNopCapTrenKyBaoCao_LuyKe = value; }
        }
        private decimal _DNDangPhiPhaiNopCapTrenKyBaoCao_LuyKe = 0;
        public decimal DNDangPhiPhaiNopCapTrenKyBaoCao_LuyKe
        {
            // Example for DN: 9,000,000 collected so far less 900,000 kept so far leaves 8,100,000
            // owed.
            get { return DNDangPhiThuTuChiBoCapBaoCao_LuyKe - DNTrichGiuCacCap_LuyKe; }
            set { _DNDangPhiPhaiNopCapTrenKyBaoCao_LuyKe = value; }
        }
        private decimal _KDangPhiPhaiNopCapTrenKyBaoCao_LuyKe = 0;
        public decimal KDangPhiPhaiNopCapTrenKyBaoCao_LuyKe
        {
            // The K cumulative amount owed comes from the same subtraction and can also be
            // negative.
            get { return KDangPhiThuTuChiBoCapBaoCao_LuyKe - KTrichGiuCacCap_LuyKe; }
            set { _KDangPhiPhaiNopCapTrenKyBaoCao_LuyKe = value; }
        }
        private decimal _TongCongDangPhiPhaiNopCapTrenKyBaoCao_LuyKe = 0;
        public decimal TongCongDangPhiPhaiNopCapTrenKyBaoCao_LuyKe
        {
            // The cumulative amount owed overall comes from the cumulative grand totals. It
            // carries the same dependence on the stored level totals as the period version.
            get { return TongCongDangPhiThuTuChiBoCapBaoCao_LuyKe - TongCong_TrichGiuCacCap_LuyKe; }
            set { _TongCongDangPhiPhaiNopCapTrenKyBaoCao_LuyKe = value; }
        }
        #endregion

        #region Đảng phí còn nợ
        /// <summary>
        /// Unpaid amounts are stored inputs. Outside their own total and text, no derived figure
        /// here reads them, so they do not reduce the amounts owed above.
        /// </summary>
        private decimal _XPSoTienDangPhiConNo = 0;
        public decimal XPSoTienDangPhiConNo
        {
            get { return _XPSoTienDangPhiConNo; }
            set { _XPSoTienDangPhiConNo = value; }
        }
        private decimal _DNSoTienDangPhiConNo = 0;
        public decimal DNSoTienDangPhiConNo
        {
            get { return _DNSoTienDangPhiConNo; }
            set { _DNSoTienDangPhiConNo = value; }
        }
        private decimal _KSoTienDangPhiConNo = 0;
        public decimal KSoTienDangPhiConNo
        {
            get { return _KSoTienDangPhiConNo; }
            set { _KSoTienDangPhiConNo = value; }
        }
        private decimal _TongCongSoTienDangPhiConNo = 0;
        /// <summary>
        /// Example: 150,000 + 0 + 25,000 gives 175,000 still unpaid.
        /// </summary>
        public decimal TongCongSoTienDangPhiConNo
        {
            // Unpaid fees are entered per group only. The total is always their sum, and there is
            // no cumulative counterpart in this class.
            get { return (XPSoTienDangPhiConNo +
                    DNSoTienDangPhiConNo +
                    KSoTienDangPhiConNo); }
            set { _TongCongSoTienDangPhiConNo = value; }
        }
        #endregion

        //-----------------------------------------------------------------
        #region string - Đảng phí của chi bộ cấp lên
        private string _StrXPDangPhiThuTuChiBoCapBaoCao = "";
        /// <summary>
        /// Read-only, so report binding can read this text but cannot set it. The same holds for
        /// every Str property in this class.
        /// </summary>
        public string StrXPDangPhiThuTuChiBoCapBaoCao
        {
            get
            {
                // Every Str property formats the matching numeric property at the moment it is
                // read. Text is therefore never out of date with the numbers, and nothing is
                // cached in the private string fields.
                return ReportFormat.Format_Decimal(XPDangPhiThuTuChiBoCapBaoCao);
            }
        }
        private string _StrDNDangPhiThuTuChiBoCapBaoCao = "";
        public string StrDNDangPhiThuTuChiBoCapBaoCao
        {
            get
            {
                return ReportFormat.Format_Decimal(DNDangPhiThuTuChiBoCapBaoCao);
            }
        }
        private string _StrKDangPhiThuTuChiBoCapBaoCao = "";
        public string StrKDangPhiThuTuChiBoCapBaoCao
        {
            get
            {
                return ReportFormat.Format_Decimal(KDangPhiThuTuChiBoCapBaoCao);
            }
        }
        private string _StrTongCongDangPhiThuDuocTuChiBoCapBaoCao = "";
        /// <summary>
        /// Formats a derived total, so the printed total always agrees with the three printed group
        /// amounts collected.
        /// </summary>
        public string StrTongCongDangPhiThuDuocTuChiBoCapBaoCao
        {
            get
            {
                return ReportFormat.Format_Decimal(TongCongDangPhiThuDuocTuChiBoCapBaoCao);
            }
        }

        private string _StrXPDangPhiThuTuChiBoCapBaoCao_LuyKe = "";
        public string StrXPDangPhiThuTuChiBoCapBaoCao_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(XPDangPhiThuTuChiBoCapBaoCao_LuyKe);
            }
        }
        private string _StrDNDangPhiThuTuChiBoCapBaoCao_LuyKe = "";
        public string StrDNDangPhiThuTuChiBoCapBaoCao_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(DNDangPhiThuTuChiBoCapBaoCao_LuyKe);
            }
        }
        private string _StrKDangPhiThuTuChiBoCapBaoCao_LuyKe = "";
        public string StrKDangPhiThuTuChiBoCapBaoCao_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(KDangPhiThuTuChiBoCapBaoCao_LuyKe);
            }
        }
        private string _StrTongCongDangPhiThuTuChiBoCapBaoCao_LuyKe = "";
        /// <summary>
        /// Same guarantee for the cumulative amounts collected, because that total is also summed
        /// on each read.
        /// </summary>
        public string StrTongCongDangPhiThuTuChiBoCapBaoCao_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(TongCongDangPhiThuTuChiBoCapBaoCao_LuyKe);
            }
        }
        #endregion

        #region string - Trích giữ lại trong từng cấp
        #region string - Trích chi bộ, đảng bộ bộ phận
        private string _StrXPTrichGiu_ChiBoDangBoBoPhan = "";
        public string StrXPTrichGiu_ChiBoDangBoBoPhan
        {
            get
            {
                return ReportFormat.Format_Decimal(XPTrichGiu_ChiBoDangBoBoPhan);
            }
        }
        private string _StrDNTrichGiu_ChiBoDangBoBoPhan = "";
        public string StrDNTrichGiu_ChiBoDangBoBoPhan
        {
            get
            {
                return ReportFormat.Format_Decimal(DNTrichGiu_ChiBoDangBoBoPhan);
            }
        }
        private string _StrKTrichGiu_ChiBoDangBoBoPhan = "";
        public string StrKTrichGiu_ChiBoDangBoBoPhan
        {
            get
            {
                return ReportFormat.Format_Decimal(KTrichGiu_ChiBoDangBoBoPhan);
            }
        }
        private string _StrTongCong_TrichGiu_ChiBoDangBoBoPhan = "";
        /// <summary>
        /// The first-level total text always matches its three group columns. The next two level
        /// totals give no such guarantee.
        /// </summary>
        public string StrTongCong_TrichGiu_ChiBoDangBoBoPhan
        {
            get
            {
                return ReportFormat.Format_Decimal(TongCong_TrichGiu_ChiBoDangBoBoPhan);
            }
        }
        #endregion
        #region Trích tổ chức cơ sở đảng
        private string _StrXPTrichGiu_ToChucCoSoDang = "";
        public string StrXPTrichGiu_ToChucCoSoDang
        {
            get
            {
                return ReportFormat.Format_Decimal(XPTrichGiu_ToChucCoSoDang);
            }
        }
        private string _StrDNTrichGiu_ToChucCoSoDang = "";
        public string StrDNTrichGiu_ToChucCoSoDang
        {
            get
            {
                return ReportFormat.Format_Decimal(DNTrichGiu_ToChucCoSoDang);
            }
        }
        private string _StrKTrichGiu_ToChucCoSoDang = "";
        public string StrKTrichGiu_ToChucCoSoDang
        {
            get
            {
                return ReportFormat.Format_Decimal(KTrichGiu_ToChucCoSoDang);
            }
        }
        private string _StrTongCong_TrichGiu_ToChucCoSoDang = "";
        public string StrTongCong_TrichGiu_ToChucCoSoDang
        {
            get
            {
                // This text follows the stored total, not the group amounts. It shows 0 formatted
                // unless that total was assigned.
                return ReportFormat.Format_Decimal(TongCong_TrichGiu_ToChucCoSoDang);
            }
        }
        #endregion
        #region Trích cấp trên cơ sở
        private string _StrXPTrichGiu_CapTrenCoSo = "";
        public string StrXPTrichGiu_CapTrenCoSo
        {
            get
            {
                return ReportFormat.Format_Decimal(XPTrichGiu_CapTrenCoSo);
            }
        }
        private string _StrDNTrichGiu_CapTrenCoSo = "";
        public string StrDNTrichGiu_CapTrenCoSo
        {
            get
            {
                return ReportFormat.Format_Decimal(DNTrichGiu_CapTrenCoSo);
            }
        }
        private string _StrKTrichGiu_CapTrenCoSo = "";
        public string StrKTrichGiu_CapTrenCoSo
        {
            get
            {
                return ReportFormat.Format_Decimal(KTrichGiu_CapTrenCoSo);
            }
        }
        private string _StrTongCong_TrichGiu_CapTrenCoSo = "";
        public string StrTongCong_TrichGiu_CapTrenCoSo
        {
            get
            {
                // This text follows the stored total, not the group amounts. It shows 0 formatted
                // unless that total was assigned.
                return ReportFormat.Format_Decimal(TongCong_TrichGiu_CapTrenCoSo);
            }
        }
        #endregion
        #endregion

        #region Tổng cộng Trích cấp trong KBC
        private string _StrXPTrichGiuCacCap_KyBaoCao = "";
        /// <summary>
        /// The XP column for the amount kept across levels moves with any of the three XP level
        /// amounts, including the tiers whose level totals are stored.
        /// </summary>
        public string StrXPTrichGiuCacCap_KyBaoCao
        {
            get
            {
                return ReportFormat.Format_Decimal(XPTrichGiuCacCap_KyBaoCao);
            }
        }
        
        private string _StrDNTrichGiuCacCap_KyBaoCao = "";
        public string StrDNTrichGiuCacCap_KyBaoCao
        {
            get
            {
                return ReportFormat.Format_Decimal(DNTrichGiuCacCap_KyBaoCao);
            }
        }
        
        private string _StrKTrichGiuCacCap_KyBaoCao = "";
        public string StrKTrichGiuCacCap_KyBaoCao
        {
            get
            {
                return ReportFormat.Format_Decimal(KTrichGiuCacCap_KyBaoCao);
            }
        }
       
        private string _StrTongCong_TrichGiuCacCap_KyBaoCao = "";
        public string StrTongCong_TrichGiuCacCap_KyBaoCao
        {
            get
            {
                // Formats the grand total kept across levels, which carries the stored level
                // totals into the printed figure.
                return ReportFormat.Format_Decimal(TongCong_TrichGiuCacCap_KyBaoCao);
            }
        }
        #endregion

        #region string - Trích giữ lại trong từng cấp Lũy Kế
        #region string - Trích chi bộ, đảng bộ bộ phận
        private string _StrXPTrichGiu_ChiBoDangBoBoPhan_LuyKe = "";
        public string StrXPTrichGiu_ChiBoDangBoBoPhan_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(XPTrichGiu_ChiBoDangBoBoPhan_LuyKe);
            }
        }
        private string _StrDNTrichGiu_ChiBoDangBoBoPhan_LuyKe = "";
        public string StrDNTrichGiu_ChiBoDangBoBoPhan_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(DNTrichGiu_ChiBoDangBoBoPhan_LuyKe);
            }
        }
        private string _StrKTrichGiu_ChiBoDangBoBoPhan_LuyKe = "";
        public string StrKTrichGiu_ChiBoDangBoBoPhan_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(KTrichGiu_ChiBoDangBoBoPhan_LuyKe);
            }
        }
        private string _StrTongCong_TrichGiu_ChiBoDangBoBoPhan_LuyKe = "";
        /// <summary>
        /// Text of the derived cumulative first-level total, so it always matches its three group
        /// columns.
        /// </summary>
        public string StrTongCong_TrichGiu_ChiBoDangBoBoPhan_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(TongCong_TrichGiu_ChiBoDangBoBoPhan_LuyKe);
            }
        }
        #endregion
        #region Trích tổ chức cơ sở đảng
        private string _StrXPTrichGiu_ToChucCoSoDang_LuyKe = "";
        public string StrXPTrichGiu_ToChucCoSoDang_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(XPTrichGiu_ToChucCoSoDang_LuyKe);
            }
        }
        private string _StrDNTrichGiu_ToChucCoSoDang_LuyKe = "";
        public string StrDNTrichGiu_ToChucCoSoDang_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(DNTrichGiu_ToChucCoSoDang_LuyKe);
            }
        }
        private string _StrKTrichGiu_ToChucCoSoDang_LuyKe = "";
        public string StrKTrichGiu_ToChucCoSoDang_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(KTrichGiu_ToChucCoSoDang_LuyKe);
            }
        }
        private string _StrTongCong_TrichGiu_ToChucCoSoDang_LuyKe = "";
        public string StrTongCong_TrichGiu_ToChucCoSoDang_LuyKe
        {
            get
            {
                // This text follows the stored cumulative total, which is not summed from the
                // group amounts.
                return ReportFormat.Format_Decimal(TongCong_TrichGiu_ToChucCoSoDang_LuyKe);
            }
        }
        #endregion
        #region Trích cấp trên cơ sở
        private string _StrXPTrichGiu_CapTrenCoSo_LuyKe = "";
        public string StrXPTrichGiu_CapTrenCoSo_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(XPTrichGiu_CapTrenCoSo_LuyKe);
            }
        }
        private string _StrDNTrichGiu_CapTrenCoSo_LuyKe = "";
        public string StrDNTrichGiu_CapTrenCoSo_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(DNTrichGiu_CapTrenCoSo_LuyKe);
            }
        }
        private string _StrKTrichGiu_CapTrenCoSo_LuyKe = "";
        public string StrKTrichGiu_CapTrenCoSo_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(KTrichGiu_CapTrenCoSo_LuyKe);
            }
        }
        private string _StrTongCong_TrichGiu_CapTrenCoSo_LuyKe = "";
        public string StrTongCong_TrichGiu_CapTrenCoSo_LuyKe
        {
            get
            {
                // This text follows the stored cumulative total, which is not summed from the
                // group amounts.
                return ReportFormat.Format_Decimal(TongCong_TrichGiu_CapTrenCoSo_LuyKe);
            }
        }
        #endregion
        #endregion

        #region Tổng cộng Trích cấp trong KBC Lũy Kế
        private string _StrXPTrichGiuCacCap_LuyKe = "";
        public string StrXPTrichGiuCacCap_LuyKe
        {
            get
            {
                // Formats the XP amount kept so far across the three cumulative level amounts.
                return ReportFormat.Format_Decimal(XPTrichGiuCacCap_LuyKe);
            }
        }

        private string _StrDNTrichGiuCacCap_LuyKe = "";
        public string StrDNTrichGiuCacCap_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(DNTrichGiuCacCap_LuyKe);
            }
        }

        private string _StrKTrichGiuCacCap_LuyKe = "";
        public string StrKTrichGiuCacCap_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(KTrichGiuCacCap_LuyKe);
            }
        }

        private string _StrTongCong_TrichGiuCacCap_LuyKe = "";
        public string StrTongCong_TrichGiuCacCap_LuyKe
        {
            get
            {
                // Formats the cumulative grand total kept. It relies on the two stored cumulative
                // level totals in the same way as the period grand total text.
                return ReportFormat.Format_Decimal(TongCong_TrichGiuCacCap_LuyKe);
            }
        }
        #endregion

        #region Tổng Đảng phí phải nộp trên tong KBC
        private string _StrXPDangPhiPhaiNopCapTrenKyBaoCao = "";
        public string StrXPDangPhiPhaiNopCapTrenKyBaoCao
        {
            get
            {
                // The amount owed can be negative, so the formatted text may carry a sign
                // depending on how Format_Decimal renders negatives.
                return ReportFormat.Format_Decimal(XPDangPhiPhaiNopCapTrenKyBaoCao);
            }
        }
        private string _StrDNDangPhiPhaiNopCapTrenKyBaoCao = "";
        public string StrDNDangPhiPhaiNopCapTrenKyBaoCao
        {
            get
            {
                return ReportFormat.Format_Decimal(DNDangPhiPhaiNopCapTrenKyBaoCao);
            }
        }
        private string _StrKDangPhiPhaiNopCapTrenKyBaoCao = "";
        public string StrKDangPhiPhaiNopCapTrenKyBaoCao
        {
            get
            {
                return ReportFormat.Format_Decimal(KDangPhiPhaiNopCapTrenKyBaoCao);
            }
        }
        private string _StrTongCongDangPhiPhaiNopCapTrenKyBaoCao = "";
        public string StrTongCongDangPhiPhaiNopCapTrenKyBaoCao
        {
            get
            {
                // The total amount owed in this text depends on the stored level totals through
                // TongCong_TrichGiuCacCap_KyBaoCao. It can therefore differ from the three group
                // columns added by hand.
                return ReportFormat.Format_Decimal(TongCongDangPhiPhaiNopCapTrenKyBaoCao);
            }
        }
        #endregion

        #region Tổng Đảng phí phải nộp trên tong KBC Lũy Kế
        private string _StrXPDangPhiPhaiNopCapTrenKyBaoCao_LuyKe = "";
        public string StrXPDangPhiPhaiNopCapTrenKyBaoCao_LuyKe
        {
            get
            {
                // Cumulative XP amount owed, which can be negative in the same way as the period
                // figure.
                return ReportFormat.Format_Decimal(XPDangPhiPhaiNopCapTrenKyBaoCao_LuyKe);
            }
        }
        private string _StrDNDangPhiPhaiNopCapTrenKyBaoCao_LuyKe = "";
        public string StrDNDangPhiPhaiNopCapTrenKyBaoCao_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(DNDangPhiPhaiNopCapTrenKyBaoCao_LuyKe);
            }
        }
        private string _StrKDangPhiPhaiNopCapTrenKyBaoCao_LuyKe = "";
        public string StrKDangPhiPhaiNopCapTrenKyBaoCao_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(KDangPhiPhaiNopCapTrenKyBaoCao_LuyKe);
            }
        }
        private string _StrTongCongDangPhiPhaiNopCapTrenKyBaoCao_LuyKe = "";
        public string StrTongCongDangPhiPhaiNopCapTrenKyBaoCao_LuyKe
        {
            get
            {
                // Text of the cumulative total owed, with the same dependence on the stored
                // cumulative level totals as its period counterpart.
                return ReportFormat.Format_Decimal(TongCongDangPhiPhaiNopCapTrenKyBaoCao_LuyKe);
            }
        }
        #endregion

        #region Đảng phí còn nợ
        private string _StrXPSoTienDangPhiConNo = "";
        public string StrXPSoTienDangPhiConNo
        {
            get
            {
                return ReportFormat.Format_Decimal(XPSoTienDangPhiConNo);
            }
        }
        private string _StrDNSoTienDangPhiConNo = "";
        public string StrDNSoTienDangPhiConNo
        {
            get
            {
                return ReportFormat.Format_Decimal(DNSoTienDangPhiConNo);
            }
        }
        private string _StrKSoTienDangPhiConNo = "";
        public string StrKSoTienDangPhiConNo
        {
            get
            {
                return ReportFormat.Format_Decimal(KSoTienDangPhiConNo);
            }
        }
        private string _StrTongCongSoTienDangPhiConNo = "";
        public string StrTongCongSoTienDangPhiConNo
        {
            get
            {
                // The unpaid total is derived, so this text always equals the three unpaid group
                // columns added together.
                return ReportFormat.Format_Decimal(TongCongSoTienDangPhiConNo);
            }
        }
        #endregion
        
    }
}
