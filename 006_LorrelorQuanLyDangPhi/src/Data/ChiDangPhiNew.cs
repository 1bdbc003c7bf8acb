/*
 * Holds one serializable record with ids, a date, several amounts, free-text fields and period
 * fields (month, quarter, year), and tracks whether it has been edited or marked deleted. Every
 * setter ORs a "changed" flag when the new value differs from the stored one, so the flag only
 * ever goes from false to true within this class. String setters check a fixed maximum length
 * first and throw before touching any state. Equality and hashing use only ChiDangPhiId, so two
 * instances with the same id match whatever their other fields hold.
 */
using System;

namespace Lorrelor.QuanLyDangPhi.Data
{
    /// <summary>
    /// This object represents the properties and methods of a ChiDangPhiNew.
    /// </summary>
    [Serializable]
    public sealed class ChiDangPhiNew
    {
        #region Private members

        /// <summary>
        /// Starts false because the constructor writes fields directly rather than through the
        /// setters; nothing in this class ever sets it back to false.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// Only MarkAsDeleted sets this, and nothing here clears it.
        /// </summary>
        private bool _isDeleted;
        private int _chidangphiid;
        private DateTime _ngaychi;
        private int _dangbochiid;
        private int _kybaocaoid;
        private decimal _sotienchi;
        private decimal _sotienphaichi;
        private string _diengiai;
        private string _nguoinhan;
        private int _kieubaocao;
        private int _thang;
        private int _quy;
        private int _nam;
        private int _donvisudung;
        private int _tongsodvmiengiam;
        /// <summary>
        /// This one field backs both sochitu and SoTTChungTu, so a write through either property is
        /// visible through the other.
        /// </summary>
        private int _sttchungtu;
        private string _chungtukemtheo;
        private decimal _sotienchichuyenkhoan;
        private string _sochungtu;
        private string _diachi;
        private int _khoanchi;
        private string _txtkhoanchi;
        #endregion


        #region  Constructors

        public ChiDangPhiNew()
        {
            // Every field is given its default here; the date is the only one that does not start
            // at zero or an empty string.
            _chidangphiid = 0;
            // The date starts at DateTime.MaxValue rather than the type's default of
            // DateTime.MinValue, so an unset date compares later than any real date.
            _ngaychi = DateTime.MaxValue;
            _dangbochiid = 0;
            _kybaocaoid = 0;
            // new Decimal() is zero, the same starting value that _sotienchichuyenkhoan gets from
            // the literal 0 below.
            _sotienchi = new Decimal();
            _sotienphaichi = new Decimal();
            _diengiai = string.Empty;
            _nguoinhan = string.Empty;
            _kieubaocao = 0;
            _thang = 0;
            _quy = 0;
            _nam = 0;
            _donvisudung = 0;
            _tongsodvmiengiam = 0;
            _sttchungtu = 0;
            _chungtukemtheo = string.Empty;
            _sotienchichuyenkhoan = 0;
            _sochungtu = string.Empty;
            _diachi = string.Empty;
            _txtkhoanchi = string.Empty;
            _khoanchi = 0;
        }
        #endregion

        #region  Public members


        #region  Public properties


        /// <summary>
        /// Mã chi đảng phí
        /// </summary>
        public int ChiDangPhiId
        {
            get
            {
                return _chidangphiid;
            }
            set
            {
                // The OR makes the flag sticky: with the id at 5, assigning 5 leaves the flag as
                // it was, assigning 6 sets it, and assigning 5 again keeps it set.
                _isChanged |= (_chidangphiid != value);
                _chidangphiid = value;
            }
        }

        /// <summary>
        /// Ngày chi
        /// </summary>
        public DateTime NgayChi
        {
            get
            {
                return _ngaychi;
            }
            set
            {
                // DateTime inequality compares only ticks, so a value that differs from the stored
                // one only in its Kind does not mark the object changed.
                _isChanged |= (_ngaychi != value);
                _ngaychi = value;
            }
        }

        /// <summary>
        /// Đảng bộ chi
        /// </summary>
        public int DangBoChiId
        {
            get
            {
                return _dangbochiid;
            }
            set
            {
                _isChanged |= (_dangbochiid != value);
                _dangbochiid = value;
            }
        }

        /// <summary>
        /// Mã kỳ báo cáo
        /// </summary>
        public int KyBaoCaoId
        {
            get
            {
                return _kybaocaoid;
            }
            set
            {
                _isChanged |= (_kybaocaoid != value);
                _kybaocaoid = value;
            }
        }

        /// <summary>
        /// Số tiền chi
        /// </summary>
        public decimal SoTienChi
        {
            get
            {
                return _sotienchi;
            }
            set
            {
                // Decimal comparison is by numeric value, so replacing 1.0m with 1.00m does not
                // count as a change even though the scale differs.
                _isChanged |= (_sotienchi != value);
                _sotienchi = value;
            }
        }

        public decimal SoTienPhaiChi
        {
            get
            {
                return _sotienphaichi;
            }
            set
            {
                _isChanged |= (_sotienphaichi != value);
                _sotienphaichi = value;
            }
        }
        public decimal SoTienChiChuyenKhoan
        {
            get
            {
                return _sotienchichuyenkhoan;
            }
            set
            {
                _isChanged |= (_sotienchichuyenkhoan != value);
                _sotienchichuyenkhoan = value;
            }
        }

        /// <summary>
        /// Diễn giải
        /// </summary>
        public string DienGiai
        {
            get
            {
                return _diengiai;
            }
            set
            {
                // Null is allowed, and strings up to 128 characters pass; a 129-character string
                // throws here, leaving both the field and the changed flag as they were.
                if (value != null && value.Length > 128)
                    throw new ArgumentOutOfRangeException("Invalid value for DienGiai", value, value.ToString());

                // String inequality compares contents, so setting the same text again is not a
                // change, but replacing an empty string with null is.
                _isChanged |= (_diengiai != value);
                _diengiai = value;
            }
        }

        /// <summary>
        /// Người nhận
        /// </summary>
        public string NguoiNhan
        {
            get
            {
                return _nguoinhan;
            }
            set
            {
                // The limit here is 64 characters; null passes the check.
                if (value != null && value.Length > 64)
                    throw new ArgumentOutOfRangeException("Invalid value for NguoiNhan", value, value.ToString());

                _isChanged |= (_nguoinhan != value);
                _nguoinhan = value;
            }
        }

        /// <summary>
        /// Chứng từ kèm theo
        /// </summary>
        public string ChungTuKemTheo
        {
            get
            {
                return _chungtukemtheo;
            }
            set
            {
                // The limit here is 50 characters; null passes.
                if (value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for ChungTuKemTheo", value, value.ToString());

                _isChanged |= (_chungtukemtheo != value);
                _chungtukemtheo = value;
            }
        }

        /// <summary>
        /// Số chứng từ
        /// </summary>
        public string SoChungTu
        {
            get
            {
                return _sochungtu;
            }
            set
            {
                // The limit here is 50 characters, the same as ChungTuKemTheo.
                if (value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for SoChungTu", value, value.ToString());

                _isChanged |= (_sochungtu != value);
                _sochungtu = value;
            }
        }

        /// <summary>
        /// Địa chỉ
        /// </summary>
        public string DiaChi
        {
            get
            {
                return _diachi;
            }
            set
            {
                // The limit here is 255 characters; null passes.
                if (value != null && value.Length > 255)
                    throw new ArgumentOutOfRangeException("Invalid value for DiaChi", value, value.ToString());

                _isChanged |= (_diachi != value);
                _diachi = value;
            }
        }

        /// <summary>
        /// Khoản chi
        /// </summary>
        public int KhoanChi
        {
            get
            {
                return _khoanchi;
            }
            set
            {
                _isChanged |= (_khoanchi != value);
                _khoanchi = value;
            }
        }

        /// <summary>
        /// Text khoản chi
        /// </summary>
        public string TextKhoanChi
        {
            get
            {
                return _txtkhoanchi;
            }
            set
            {
                // The limit here is 255 characters, matching DiaChi; the int KhoanChi property is
                // separate and has no range check.
                if (value != null && value.Length > 255)
                    throw new ArgumentOutOfRangeException("Invalid value for KhoanChi", value, value.ToString());

                _isChanged |= (_txtkhoanchi != value);
                _txtkhoanchi = value;
            }
        }

        /// <summary>
        /// Lưu quý hay tháng
        /// </summary>
        public int KieuBaoCao
        {
            get
            {
                return _kieubaocao;
            }
            set
            {
                _isChanged |= (_kieubaocao != value);
                _kieubaocao = value;
            }
        }

        /// <summary>
        /// Thang
        /// </summary>
        public int Thang
        {
            get
            {
                return _thang;
            }
            set
            {
                _isChanged |= (_thang != value);
                _thang = value;
            }
        }

        /// <summary>
        /// Quy
        /// </summary>
        public int Quy
        {
            get
            {
                return _quy;
            }
            set
            {
                _isChanged |= (_quy != value);
                _quy = value;
            }
        }

        /// <summary>
        /// Nam
        /// </summary>
        public int Nam
        {
            get
            {
                return _nam;
            }
            set
            {
                _isChanged |= (_nam != value);
                _nam = value;
            }
        }

        /// <summary>
        /// sochitu
        /// </summary>
        public int sochitu
        {
            get
            {
                // This reads the same field as SoTTChungTu.
                return _sttchungtu;
            }
            set
            {
                // A write here also changes what SoTTChungTu returns, and it raises the shared
                // changed flag in the same way.
                _isChanged |= (_sttchungtu != value);
                _sttchungtu = value;
            }
        }
        /// <summary>
        /// DonViSuDung
        /// </summary>
        public int DonViSuDung
        {
            get
            {
                return _donvisudung;
            }
            set
            {
                _isChanged |= (_donvisudung != value);
                _donvisudung = value;
            }
        }
        /// <summary>
        /// Tổng số đơn vị miễn giảm
        /// </summary>
        public int TongSodvMienGiam
        {
            get
            {
                return _tongsodvmiengiam;
            }
            set
            {
                _isChanged |= (_tongsodvmiengiam != value);
                _tongsodvmiengiam = value;
            }
        }

        public int SoTTChungTu
        {
            get
            {
                // This reads the same field as sochitu.
                return _sttchungtu;
            }
            set
            {
                _isChanged |= (_sttchungtu != value);
                _sttchungtu = value;
            }
        }

        #endregion


        /// <summary>
        /// The property is read-only, so the only ways to raise the flag are a setter that receives
        /// a different value or MarkAsDeleted.
        /// </summary>
        public bool IsChanged
        {
            get { return _isChanged; }
        }

        public bool IsDeleted
        {
            get
            {
                return _isDeleted;
            }
        }

        /// <summary>
        /// This also sets the changed flag, so a deleted instance reports IsChanged as true even if
        /// none of its properties were ever set.
        /// </summary>
        public void MarkAsDeleted()
        {
            this._isDeleted = true;
            this._isChanged = true;
        }


        public override bool Equals(object obj)
        {
            // The reference check returns early when both sides are the same instance.
            if (this == obj)
                return true;

            // The exact-type check rejects null and any object of another runtime type before the
            // cast below.
            if ((obj == null) || (obj.GetType() != GetType()))
                return false;

            ChiDangPhiNew p = (ChiDangPhiNew)obj;
            // Only the id is compared, so two freshly built instances, both with id 0, are equal
            // even if their amounts or text differ.
            return (p != null) && (_chidangphiid == p.ChiDangPhiId);

        }

        public override int GetHashCode()
        {
            // The hash depends only on the id, which keeps it consistent with Equals; for example,
            // id 2 gives 1539 * 2 = 3078.
            return 1539 * _chidangphiid.GetHashCode();
        }
        #endregion
    }
}
