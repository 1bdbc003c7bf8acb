/*
 * Holds the fields of one record as a serializable object identified by ThuDangPhiId: dates, ids,
 * decimal and int amounts, counts, several strings, and month, quarter and year values. Every
 * setter ORs a value-differs test into _isChanged, so IsChanged turns on at the first real
 * modification and nothing in the class turns it off. String setters throw on values longer than
 * their limits before storing, while null passes. The sothutu and SoTTChungTu properties read and
 * write the same field. Equality and hashing use only the record id.
 */
using System;
namespace Lorrelor.QuanLyDangPhi.Data {
    [Serializable]
    public sealed class ThuDangPhi {
        /// <summary>
        /// False after construction because the constructor assigns fields directly. Along with
        /// _isDeleted, it is serialized with the data.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private int _thudangphiid;
        /// <summary>
        /// Set to DateTime.MaxValue by the constructor, which is what NgayThu returns until a date
        /// is assigned.
        /// </summary>
        private DateTime _ngaythu;
        private int _dangbonopid;
        private int _kybaocaoid;
        /// <summary>
        /// Decimal keeps fractional amounts exact, unlike the int counts and TrichGiuDangBo below.
        /// </summary>
        private decimal _sotienthu;
        private decimal _sotienphaithu;
        private int _sodangviendangbo;
        private int _trichgiudangbo;
        private decimal _sotientrichgiudangbo;
        private int _tongsodangvien;
        private string _diengiai;
        private string _nguoinop;
        private string _nguoinhan;
        private int _kieubaocao;
        private int _thang;
        private int _quy;
        private int _nam;
        private int _donvisudung;
        private int _tongsodvmiengiam;
        /// <summary>
        /// Backs both sothutu and SoTTChungTu, so a write through either property is seen through
        /// the other. The write also raises IsChanged once, if the value differs.
        /// </summary>
        private int _sttchungtu;
        private string _chungtukemtheo;
        private decimal _sotienthuchuyenkhoan;
        private string _sochungtu;
        private string _diachi;
        public ThuDangPhi() {
            _thudangphiid = 0;
            // MaxValue, not default(DateTime), is the starting date. Code that checks for an unset
            // NgayThu must compare against this value.
            _ngaythu = DateTime.MaxValue;
            _dangbonopid = 0;
            _kybaocaoid = 0;
            _sotienthu = 0;
            _sotienphaithu = 0;
            _sodangviendangbo = 0;
            _trichgiudangbo = 0;
            _sotientrichgiudangbo = 0;
            _tongsodangvien = 0;
            _diengiai = String.Empty;
            _nguoinop = String.Empty;
            _nguoinhan = String.Empty;
            _kieubaocao = 0;
            _thang = 0;
            _quy = 0;
            _nam = 0;
            _donvisudung = 0;
            _tongsodvmiengiam = 0;
            _sttchungtu = 0;
            _chungtukemtheo = String.Empty;
            _sotienthuchuyenkhoan = 0;
            _sochungtu = String.Empty;
            _diachi = String.Empty;
        }
        ///<Summary>Retrieve/assign ThuDangPhiId</Summary>
        public int ThuDangPhiId {
            get { return _thudangphiid; }
            set { this._isChanged |= (this._thudangphiid != value);this._thudangphiid = value; }
        }
        ///<Summary>Retrieve/assign NgayThu</Summary>
        public DateTime NgayThu {
            get { return _ngaythu; }
            set { this._isChanged |= (this._ngaythu != value);this._ngaythu = value; }
        }
        ///<Summary>Retrieve/assign DangBoNopId</Summary>
        public int DangBoNopId {
            get { return _dangbonopid; }
            set { this._isChanged |= (this._dangbonopid != value);this._dangbonopid = value; }
        }
        ///<Summary>Retrieve/assign KyBaoCaoId</Summary>
        public int KyBaoCaoId {
            get { return _kybaocaoid; }
            set { this._isChanged |= (this._kybaocaoid != value);this._kybaocaoid = value; }
        }
        ///<Summary>Retrieve/assign SoTienThu</Summary>
        public decimal SoTienThu {
            get { return _sotienthu; }
            // Decimal != compares numeric value, so assigning 100.0m over 100m does not mark the
            // object changed.
            set { this._isChanged |= (this._sotienthu != value);this._sotienthu = value; }
        }
        ///<Summary>Retrieve/assign SoTienPhaiThu</Summary>
        public decimal SoTienPhaiThu {
            get { return _sotienphaithu; }
            set { this._isChanged |= (this._sotienphaithu != value);this._sotienphaithu = value; }
        }
        ///<Summary>Retrieve/assign SoTienThuChuyenKhoan</Summary>
        public decimal SoTienThuChuyenKhoan {
            get { return _sotienthuchuyenkhoan; }
            set { this._isChanged |= (this._sotienthuchuyenkhoan != value);this._sotienthuchuyenkhoan = value; }
        }
        ///<Summary>Retrieve/assign SoDangVienDangBo</Summary>
        public int SoDangVienDangBo {
            get { return _sodangviendangbo; }
            set { this._isChanged |= (this._sodangviendangbo != value);this._sodangviendangbo = value; }
        }
        ///<Summary>Retrieve/assign TrichGiuDangBo</Summary>
        public int TrichGiuDangBo {
            get { return _trichgiudangbo; }
            set { this._isChanged |= (this._trichgiudangbo != value);this._trichgiudangbo = value; }
        }
        ///<Summary>Retrieve/assign SoTienTrichGiuDangBo</Summary>
        public decimal SoTienTrichGiuDangBo {
            get { return _sotientrichgiudangbo; }
            set { this._isChanged |= (this._sotientrichgiudangbo != value);this._sotientrichgiudangbo = value; }
        }
        ///<Summary>Retrieve/assign TongSoDangVien</Summary>
        public int TongSoDangVien {
            get { return _tongsodangvien; }
            set { this._isChanged |= (this._tongsodangvien != value);this._tongsodangvien = value; }
        }
        ///<Summary>Retrieve/assign DienGiai</Summary>
        public string DienGiai {
            get { return _diengiai; }
            set {
                // A 128-character description is accepted and a 129-character one throws; limits
                // differ per string field (64, 50, 255).
                if((value != null) && value.Length > 128) throw new ArgumentOutOfRangeException("Invalid value for DienGiai", value, value.ToString());
                this._isChanged |= (this._diengiai != value);this._diengiai = value;
            }
        }
        ///<Summary>Retrieve/assign NguoiNop</Summary>
        public string NguoiNop {
            get { return _nguoinop; }
            set {
                // Over 64 characters throws before assignment, leaving the stored name and
                // IsChanged untouched.
                if((value != null) && value.Length > 64) throw new ArgumentOutOfRangeException("Invalid value for NguoiNop", value, value.ToString());
                this._isChanged |= (this._nguoinop != value);this._nguoinop = value;
            }
        }
        ///<Summary>Retrieve/assign NguoiNhan</Summary>
        public string NguoiNhan {
            get { return _nguoinhan; }
            set {
                if((value != null) && value.Length > 64) throw new ArgumentOutOfRangeException("Invalid value for NguoiNhan", value, value.ToString());
                this._isChanged |= (this._nguoinhan != value);this._nguoinhan = value;
            }
        }
        ///<Summary>Retrieve/assign ChungTuKemTheo</Summary>
        public string ChungTuKemTheo {
            get { return _chungtukemtheo; }
            set {
                // Limit is 50 characters inclusive; null passes the check and is stored.
                if((value != null) && value.Length > 50) throw new ArgumentOutOfRangeException("Invalid value for ChungTuKemTheo", value, value.ToString());
                this._isChanged |= (this._chungtukemtheo != value);this._chungtukemtheo = value;
            }
        }
        ///<Summary>Retrieve/assign SoChungTu</Summary>
        public string SoChungTu {
            get { return _sochungtu; }
            set {
                if((value != null) && value.Length > 50) throw new ArgumentOutOfRangeException("Invalid value for SoChungTu", value, value.ToString());
                this._isChanged |= (this._sochungtu != value);this._sochungtu = value;
            }
        }
        ///<Summary>Retrieve/assign DiaChi</Summary>
        public string DiaChi {
            get { return _diachi; }
            set {
                // This DiaChi allows up to 255 characters, unlike the 128-character limit on
                // DangBo.DiaChi.
                if((value != null) && value.Length > 255) throw new ArgumentOutOfRangeException("Invalid value for DiaChi", value, value.ToString());
                this._isChanged |= (this._diachi != value);this._diachi = value;
            }
        }
        ///<Summary>Retrieve/assign KieuBaoCao</Summary>
        public int KieuBaoCao {
            get { return _kieubaocao; }
            set { this._isChanged |= (this._kieubaocao != value);this._kieubaocao = value; }
        }
        ///<Summary>Retrieve/assign Thang</Summary>
        public int Thang {
            get { return _thang; }
            // No range check, so values outside 1 to 12 are stored as given; Quy and Nam likewise
            // take any int.
            set { this._isChanged |= (this._thang != value);this._thang = value; }
        }
        ///<Summary>Retrieve/assign Quy</Summary>
        public int Quy {
            get { return _quy; }
            set { this._isChanged |= (this._quy != value);this._quy = value; }
        }
        ///<Summary>Retrieve/assign Nam</Summary>
        public int Nam {
            get { return _nam; }
            set { this._isChanged |= (this._nam != value);this._nam = value; }
        }


        public int sothutu
        {
            get { return _sttchungtu; }
            // Writes the shared _sttchungtu field. Setting 7 here makes SoTTChungTu return 7 as
            // well, and setting the same value again through SoTTChungTu does not mark the object
            // changed.
            set { this._isChanged |= (this._sttchungtu != value); this._sttchungtu = value; }

        }
        ///<Summary>Retrieve/assign DonViSuDung</Summary>
        public int DonViSuDung {
            get { return _donvisudung; }
            set { this._isChanged |= (this._donvisudung != value);this._donvisudung = value; }
        }
        ///<Summary>Retrieve/assign TongSodvMienGiam</Summary>
        public int TongSodvMienGiam {
            get { return _tongsodvmiengiam; }
            set { this._isChanged |= (this._tongsodvmiengiam != value);this._tongsodvmiengiam = value; }
        }
        ///<Summary>Retrieve/assign SoTTChungTu</Summary>
        public int SoTTChungTu {
            get { return _sttchungtu; }
            // Same field and change test as sothutu above, so only one of the two properties needs
            // to be assigned.
            set { this._isChanged |= (this._sttchungtu != value);this._sttchungtu = value; }
        }
        ///<Summary>Return whether or not this object needs to be persisted.</Summary>
        public bool IsChanged { get { return _isChanged; } }
        ///<Summary>Return whether or not this object is deleted.</Summary>
        public bool IsDeleted { get { return _isDeleted; } }
        ///<Summary>Mark this object for deletion.</Summary>
        public void MarkAsDeleted() { _isDeleted = true;_isChanged = true;}
        public override bool Equals(object obj) {
            // Same reference returns true at once; null or any type other than exactly ThuDangPhi
            // returns false.
            if(this == obj) return true;if((obj == null) || (obj.GetType() != this.GetType())) return false;ThuDangPhi castObj = (ThuDangPhi)obj;
            // Only ThuDangPhiId is compared, so two new objects still at id 0 count as equal
            // regardless of their amounts or dates.
            return (castObj != null) &&
                    (this._thudangphiid == castObj.ThuDangPhiId);
        }
        public override int GetHashCode() {
            // int.GetHashCode returns the id, so id 4 hashes to 6156. Changing the id after adding
            // the object to a hash-based collection leaves it under its old hash.
            return (1539*this._thudangphiid.GetHashCode());
        }
    }//end of class
}//end of of namespace
