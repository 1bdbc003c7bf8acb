/*
 * Holds one row of a summary report. The identifier, name, member count and raw money amounts are
 * assigned through properties. SoTienTG_TongSo, SoTienTG_TongSo_LuyKe, DangPhiCapDuoiPhaiNop,
 * DangPhiDuocTrichGiuLai, SoTienNopCapTren and SoTienNopCapTren_LuyKe are recomputed on every read
 * from the stored amounts and from the percentage on Global.G_DangBo. The Str properties pass each
 * value through ReportFormat.Format_Decimal for display. The collected amounts and the three level
 * amounts must therefore be set before any derived or Str property is read, and the global
 * percentage in effect at the time of the read decides the result.
 */
using System;

namespace QuanLyDangPhi.BaoCaoTongHop
{
    public class BCS02DP
    {
        #region Private Properties
        /// <summary>
        /// Strings start empty and numbers start at zero, so a row whose values were never assigned
        /// formats as blanks and zeros rather than null.
        /// </summary>
        private string _MaDangBo = "";
        private string _TenDangBo = "";
        private int _TongSoDV = 0;
        private decimal _SoTienDaThu_KyBaoCao = 0;
        private decimal _SoTienDaThu_LuyKe = 0;
        /// <summary>
        /// This field and _SoTienTG_TongSo_LuyKe, _SoTienNopCapTren, _SoTienNopCapTren_LuyKe,
        /// _DangPhiCapDuoiPhaiNop and _DangPhiDuocTrichGiuLai are written by setters, but the
        /// matching getters compute their results instead and never read these fields.
        /// </summary>
        private decimal _SoTienTG_TongSo = 0;
        private decimal _SoTienTG_Cap4 = 0;
        private decimal _SoTienTG_Cap3 = 0;
        private decimal _SoTienTG_Cap2 = 0;
        private decimal _SoTienTG_TongSo_LuyKe = 0;
        private decimal _SoTienTG_Cap4_LuyKe = 0;
        private decimal _SoTienTG_Cap3_LuyKe = 0;
        private decimal _SoTienTG_Cap2_LuyKe = 0;
        private decimal _SoTienNopCapTren = 0;
        private decimal _SoTienNopCapTren_LuyKe = 0;
        private decimal _SoTienChuaNopCapTren_LuyKe = 0;
        private decimal _DangPhiCapDuoiPhaiNop = 0;
        private decimal _DangPhiDuocTrichGiuLai = 0;
        private decimal _DangPhiCapDuoiDaNo = 0;
        private decimal _DangPhiConNoChuaNopCapTren = 0;
        #endregion

        #region Public Properties
        public string MaDangBo
        {
            get { return _MaDangBo; }
            set { _MaDangBo = value; }
        }
        public string TenDangBo
        {
            get { return _TenDangBo; }
            set { _TenDangBo = value; }
        }
        public int TongSoDV
        {
            get { return _TongSoDV; }
            set { _TongSoDV = value; }
        }
        public decimal SoTienDaThu_KyBaoCao
        {
            get { return _SoTienDaThu_KyBaoCao; }
            set { _SoTienDaThu_KyBaoCao = value; }
        }
        public decimal SoTienDaThu_LuyKe
        {
            get { return _SoTienDaThu_LuyKe; }
            set { _SoTienDaThu_LuyKe = value; }
        }
        public decimal SoTienTG_TongSo
        {
            // The total is always the sum of the three level fields, whatever was assigned to the
            // setter. For example, 100 + 50 + 50 gives 200.
            get { return _SoTienTG_Cap2 + _SoTienTG_Cap3 + _SoTienTG_Cap4; }
            set { _SoTienTG_TongSo = value; }
        }
        public decimal SoTienTG_Cap4
        {
            get { return _SoTienTG_Cap4; }
            set { _SoTienTG_Cap4 = value; }
        }
        public decimal SoTienTG_Cap3
        {
            get { return _SoTienTG_Cap3; }
            set { _SoTienTG_Cap3 = value; }
        }
        public decimal SoTienTG_Cap2
        {
            get { return _SoTienTG_Cap2; }
            set { _SoTienTG_Cap2 = value; }
        }
        public decimal SoTienTG_TongSo_LuyKe
        {
            // This is the cumulative counterpart of SoTienTG_TongSo and is likewise rebuilt from
            // the three cumulative level fields on each read.
            get { return _SoTienTG_Cap2_LuyKe + _SoTienTG_Cap3_LuyKe + _SoTienTG_Cap4_LuyKe; }
            set { _SoTienTG_TongSo_LuyKe = value; }
        }
        public decimal SoTienTG_Cap4_LuyKe
        {
            get { return _SoTienTG_Cap4_LuyKe; }
            set { _SoTienTG_Cap4_LuyKe = value; }
        }
        public decimal SoTienTG_Cap3_LuyKe
        {
            get { return _SoTienTG_Cap3_LuyKe; }
            set { _SoTienTG_Cap3_LuyKe = value; }
        }
        public decimal SoTienTG_Cap2_LuyKe
        {
            get { return _SoTienTG_Cap2_LuyKe; }
            set { _SoTienTG_Cap2_LuyKe = value; }
        }
        public decimal SoTienNopCapTren
        {
            get
            {
                // With 1000 collected, 200 across the levels and a percentage of 30, the amount
                // owed is 800, 240 of it is retained, and this property returns 560.
                return DangPhiCapDuoiPhaiNop - DangPhiDuocTrichGiuLai;
            }
            set
            {
                _SoTienNopCapTren = value;
            }
        }

        public decimal SoTienNopCapTren_LuyKe
        {
            get
            {
                // The percentage falls back to 1 when there is no current unit or its PhanTram is
                // zero or negative. Absent data therefore still retains 1 percent rather than
                // nothing.
                decimal phanTramdangbophi = 1;
                if(Global.G_DangBo != null && Global.G_DangBo.PhanTram > 0)
                    phanTramdangbophi = Global.G_DangBo.PhanTram;
                // The decimal division keeps the fraction exact. For example, 5000 collected
                // cumulatively minus 1000 across the levels gives 4000, and with PhanTram 30 the
                // result is 4000 × 0.70 = 2800.
                return (SoTienDaThu_LuyKe - SoTienTG_TongSo_LuyKe) * ((100 - phanTramdangbophi) / 100);
            }
            set { _SoTienNopCapTren_LuyKe = value; }
        }
        public decimal SoTienChuaNopCapTren_LuyKe
        {
            get { return _SoTienChuaNopCapTren_LuyKe; }
            set { _SoTienChuaNopCapTren_LuyKe = value; }
        }

        public decimal DangPhiCapDuoiPhaiNop
        {
            // The result is negative when the level amounts exceed the amount collected in the
            // period, and that negative value flows on into DangPhiDuocTrichGiuLai and
            // SoTienNopCapTren.
            get { return SoTienDaThu_KyBaoCao - SoTienTG_TongSo; }
            set { _DangPhiCapDuoiPhaiNop = value; }
        }
        public decimal DangPhiDuocTrichGiuLai
        {
            get
            {
                decimal phanTramdangbophi = 1;
                // This repeats the fallback used in SoTienNopCapTren_LuyKe. Both must read the
                // percentage the same way, or the period and cumulative columns would split the
                // money differently.
                if (Global.G_DangBo != null && Global.G_DangBo.PhanTram > 0)
                    phanTramdangbophi = Global.G_DangBo.PhanTram;

                // Multiplying before dividing keeps the decimal exact. For example, 800 × 30 / 100
                // gives 240, and with the fallback of 1 it gives 8.
                return DangPhiCapDuoiPhaiNop * phanTramdangbophi / 100;
            }
            set { _DangPhiDuocTrichGiuLai = value; }
        }
        public decimal DangPhiCapDuoiDaNop
        {
            // The backing field keeps its own name, _DangPhiCapDuoiDaNo, while the property is
            // spelled DangPhiCapDuoiDaNop.
            get { return _DangPhiCapDuoiDaNo; }
            set { _DangPhiCapDuoiDaNo = value; }
        }
        public decimal DangPhiConNoChuaNopCapTren
        {
            get { return _DangPhiConNoChuaNopCapTren; }
            set { _DangPhiConNoChuaNopCapTren = value; }
        }

        public string StrTongSoDangVien
        {
            get
            {
                // Each Str property reads its source property when called. Derived columns are
                // therefore recomputed at format time using the current global percentage.
                return ReportFormat.Format_Decimal(TongSoDV);
            }
        }
        public string StrSoTienDaThu_KyBaoCao
        {
            get
            {
                return ReportFormat.Format_Decimal(SoTienDaThu_KyBaoCao);
            }
        }
        public string StrSoTienDaThu_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(SoTienDaThu_LuyKe);
            }
        }
        public string StrSoTienTG_TongSo
        {
            get
            {
                return ReportFormat.Format_Decimal(SoTienTG_TongSo);
            }
        }
        public string StrSoTienTG_Cap4
        {
            get
            {
                return ReportFormat.Format_Decimal(SoTienTG_Cap4);
            }
        }
        public string StrSoTienTG_Cap3
        {
            get
            {
                return ReportFormat.Format_Decimal(SoTienTG_Cap3);
            }
        }
        public string StrSoTienTG_Cap2
        {
            get
            {
                return ReportFormat.Format_Decimal(SoTienTG_Cap2);
            }
        }
        public string StrSoTienTG_TongSo_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(SoTienTG_TongSo_LuyKe);
            }
        }
        public string StrSoTienTG_Cap4_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(SoTienTG_Cap4_LuyKe);
            }
        }
        public string StrSoTienTG_Cap3_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(SoTienTG_Cap3_LuyKe);
            }
        }
        public string StrSoTienTG_Cap2_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(SoTienTG_Cap2_LuyKe);
            }
        }
        public string StrSoTienNopCapTren
        {
            get
            {
                // The formatted value comes from the computed getter, not from any value assigned
                // to SoTienNopCapTren.
                return ReportFormat.Format_Decimal(SoTienNopCapTren);
            }
        }
        public string StrSoTienNopCapTren_LuyKe
        {
            get
            {
                // As with the other derived columns, this text changes if Global.G_DangBo or its
                // PhanTram changes between reads.
                return ReportFormat.Format_Decimal(SoTienNopCapTren_LuyKe);
            }
        }
        public string StrSoTienChuaNopCapTren_LuyKe
        {
            get
            {
                return ReportFormat.Format_Decimal(SoTienChuaNopCapTren_LuyKe);
            }
        }
        public string StrDangPhiCapDuoiPhaiNop
        {
            get
            {
                return ReportFormat.Format_Decimal(DangPhiCapDuoiPhaiNop);
            }
        }
        public string StrDangPhiDuocTrichGiuLai
        {
            get
            {
                // This shows the retained share computed from DangPhiCapDuoiPhaiNop, including the
                // 1 percent fallback when no positive percentage is available.
                return ReportFormat.Format_Decimal(DangPhiDuocTrichGiuLai);
            }
        }
        public string StrDangPhiCapDuoiDaNop
        {
            get
            {
                return ReportFormat.Format_Decimal(DangPhiCapDuoiDaNop);
            }
        }
        public string StrDangPhiConNoChuaNopCapTren
        {
            get
            {
                // The stored values DangPhiCapDuoiDaNop and DangPhiConNoChuaNopCapTren are
                // formatted exactly as assigned, because nothing in this class derives them.
                return ReportFormat.Format_Decimal(DangPhiConNoChuaNopCapTren);
            }
        }
        #endregion
    }
}
