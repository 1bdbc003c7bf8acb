/*
 * Holds one S03 ledger row as plain get/set properties over private fields, with no logic of its
 * own. Text fields start empty, money amounts and Quy start at 0, and NgayNopTien starts at
 * DateTime.MinValue, so any field left unset reads as one of those defaults. SoTienConPhaiNop is
 * stored here, not computed as it is in SoTHS04DP, so whoever fills the row must set it.
 */
using System;

namespace QuanLyDangPhi.BaoCaoTongHop
{
    /// <summary>
    /// One line of the S03 ledger of a subordinate unit: one payment (or the period's figure when
    /// there was none), the amount due, the balance before it and what is still owed after it.
    /// </summary>
    public class BCS03DP
    {
        private string _ChungTuTienMat = "";
        public string ChungTuTienMat
        {
            get { return _ChungTuTienMat; }
            set { _ChungTuTienMat = value; }
        }

        private string _ChungTuChuyenKhoan = "";
        public string ChungTuChuyenKhoan
        {
            get { return _ChungTuChuyenKhoan; }
            set { _ChungTuChuyenKhoan = value; }
        }

        /// <summary>
        /// Stays DateTime.MinValue until it is set. StrNgayNopTien is a separate field that is
        /// never updated from this one, so both must be set if both are shown.
        /// </summary>
        private DateTime _NgayNopTien = DateTime.MinValue;
        public DateTime NgayNopTien
        {
            get { return _NgayNopTien; }
            set { _NgayNopTien = value; }
        }

        private string _StrNgayNopTien = "";
        public string StrNgayNopTien
        {
            get { return _StrNgayNopTien; }
            set { _StrNgayNopTien = value; }
        }

        /// <summary>
        /// StrDangPhiQuy and StrCongQuy are free text kept beside the numeric fields, and nothing
        /// here keeps them consistent with Quy or the CongQuy amounts.
        /// </summary>
        private string _StrDangPhiQuy = "";
        public string StrDangPhiQuy
        {
            get { return _StrDangPhiQuy; }
            set { _StrDangPhiQuy = value; }
        }

        private int _Quy = 0;
        public int Quy
        {
            get { return _Quy; }
            set { _Quy = value; }
        }

        private string _StrCongQuy = "";
        public string StrCongQuy
        {
            get { return _StrCongQuy; }
            set { _StrCongQuy = value; }
        }

        private decimal _SoTien = 0;
        public decimal SoTien
        {
            get { return _SoTien; }
            set { _SoTien = value; }
        }

        private decimal _SoTienDaNop = 0;
        public decimal SoTienDaNop
        {
            get { return _SoTienDaNop; }
            set { _SoTienDaNop = value; }
        }

        private decimal _SoDuKyTruoc = 0;
        public decimal SoDuKyTruoc
        {
            get { return _SoDuKyTruoc; }
            set { _SoDuKyTruoc = value; }
        }

        private decimal _SoTienConPhaiNop = 0;
        public decimal SoTienConPhaiNop
        {
            get { return _SoTienConPhaiNop; }
            set { _SoTienConPhaiNop = value; }
        }

        /// <summary>
        /// CongQuyTienPhaiNop and CongQuyTienDaNop are not summed here from the row's SoTien or
        /// SoTienDaNop; they hold whatever value the caller assigns.
        /// </summary>
        private decimal _CongQuyTienPhaiNop = 0;
        public decimal CongQuyTienPhaiNop
        {
            get { return _CongQuyTienPhaiNop; }
            set { _CongQuyTienPhaiNop = value; }
        }

        private decimal _CongQuyTienDaNop = 0;
        public decimal CongQuyTienDaNop
        {
            get { return _CongQuyTienDaNop; }
            set { _CongQuyTienDaNop = value; }
        }
    }
}
