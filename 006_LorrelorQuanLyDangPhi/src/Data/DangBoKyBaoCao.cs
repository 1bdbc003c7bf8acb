/*
 * Carries integer counts and amounts plus one date for a pairing of DangBoId and KyBaoCaoId,
 * identified by its own DangBoKyBaoCaoId. Each setter ORs whether the new value differs into
 * _isChanged, so IsChanged reports any modification since construction and is never cleared here.
 * No setter checks ranges, so negative counts or amounts are stored as given. Equality and hashing
 * use only DangBoKyBaoCaoId; the two other ids play no part in identity.
 */
using System;
namespace Lorrelor.QuanLyDangPhi.Data {
    [Serializable]
    public sealed class DangBoKyBaoCao {
        /// <summary>
        /// False after construction because the constructor bypasses the setters; from then on,
        /// setters can only turn it on.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private int _dangbokybaocaoid;
        private int _dangboid;
        private int _kybaocaoid;
        private int _soluongdangviendauky;
        private int _soluongdangviencuoiky;
        /// <summary>
        /// Amounts in this class are int, so they carry whole values only, with no fractional part.
        /// </summary>
        private int _sotienphaithu;
        private int _sotiendathu;
        private int _sophaitiennopcaptren;
        private int _sotienduocgiulai;
        private int _sodangviendadongdangphi;
        private DateTime _ngayapdung;
        private int _sodangvienduocmiengiam;
        public DangBoKyBaoCao() {
            _dangbokybaocaoid = 0;
            _dangboid = 0;
            _kybaocaoid = 0;
            _soluongdangviendauky = 0;
            _soluongdangviencuoiky = 0;
            _sotienphaithu = 0;
            _sotiendathu = 0;
            _sophaitiennopcaptren = 0;
            _sotienduocgiulai = 0;
            _sodangviendadongdangphi = 0;
            // A new object reports DateTime.MaxValue for NgayApDung, not default(DateTime), until
            // a date is assigned.
            _ngayapdung = DateTime.MaxValue;
            _sodangvienduocmiengiam = 0;
        }
        ///<Summary>Retrieve/assign DangBoKyBaoCaoId</Summary>
        public int DangBoKyBaoCaoId {
            get { return _dangbokybaocaoid; }
            set { this._isChanged |= (this._dangbokybaocaoid != value);this._dangbokybaocaoid = value; }
        }
        ///<Summary>Retrieve/assign DangBoId</Summary>
        public int DangBoId {
            get { return _dangboid; }
            set { this._isChanged |= (this._dangboid != value);this._dangboid = value; }
        }
        ///<Summary>Retrieve/assign KyBaoCaoId</Summary>
        public int KyBaoCaoId {
            get { return _kybaocaoid; }
            set { this._isChanged |= (this._kybaocaoid != value);this._kybaocaoid = value; }
        }
        ///<Summary>Retrieve/assign SoLuongDangVienDauKy</Summary>
        public int SoLuongDangVienDauKy {
            get { return _soluongdangviendauky; }
            // Setting the same count again leaves IsChanged alone; setting 10 over a stored 0
            // turns it on.
            set { this._isChanged |= (this._soluongdangviendauky != value);this._soluongdangviendauky = value; }
        }
        ///<Summary>Retrieve/assign SoLuongDangVienCuoiKy</Summary>
        public int SoLuongDangVienCuoiKy {
            get { return _soluongdangviencuoiky; }
            set { this._isChanged |= (this._soluongdangviencuoiky != value);this._soluongdangviencuoiky = value; }
        }
        ///<Summary>Retrieve/assign SoTienPhaiThu</Summary>
        public int SoTienPhaiThu {
            get { return _sotienphaithu; }
            set { this._isChanged |= (this._sotienphaithu != value);this._sotienphaithu = value; }
        }
        ///<Summary>Retrieve/assign SoTienDaThu</Summary>
        public int SoTienDaThu {
            get { return _sotiendathu; }
            set { this._isChanged |= (this._sotiendathu != value);this._sotiendathu = value; }
        }
        ///<Summary>Retrieve/assign SoPhaiTienNopCapTren</Summary>
        public int SoPhaiTienNopCapTren {
            get { return _sophaitiennopcaptren; }
            set { this._isChanged |= (this._sophaitiennopcaptren != value);this._sophaitiennopcaptren = value; }
        }
        ///<Summary>Retrieve/assign SoTienDuocGiuLai</Summary>
        public int SoTienDuocGiuLai {
            get { return _sotienduocgiulai; }
            set { this._isChanged |= (this._sotienduocgiulai != value);this._sotienduocgiulai = value; }
        }
        ///<Summary>Retrieve/assign SoDangVienDaDongDangPhi</Summary>
        public int SoDangVienDaDongDangPhi {
            get { return _sodangviendadongdangphi; }
            set { this._isChanged |= (this._sodangviendadongdangphi != value);this._sodangviendadongdangphi = value; }
        }
        ///<Summary>Retrieve/assign NgayApDung</Summary>
        public DateTime NgayApDung {
            get { return _ngayapdung; }
            // DateTime != compares ticks and ignores Kind, so reassigning the same instant with a
            // different Kind does not mark the object changed.
            set { this._isChanged |= (this._ngayapdung != value);this._ngayapdung = value; }
        }
        ///<Summary>Retrieve/assign SoDangVienDuocMienGiam</Summary>
        public int SoDangVienDuocMienGiam {
            get { return _sodangvienduocmiengiam; }
            set { this._isChanged |= (this._sodangvienduocmiengiam != value);this._sodangvienduocmiengiam = value; }
        }
        ///<Summary>Return whether or not this object needs to be persisted.</Summary>
        public bool IsChanged { get { return _isChanged; } }
        ///<Summary>Return whether or not this object is deleted.</Summary>
        public bool IsDeleted { get { return _isDeleted; } }
        ///<Summary>Mark this object for deletion.</Summary>
        public void MarkAsDeleted() { _isDeleted = true;_isChanged = true;}
        public override bool Equals(object obj) {
            // Same reference returns true; otherwise the runtime types must match exactly, and
            // null or any other type gives false.
            if(this == obj) return true;if((obj == null) || (obj.GetType() != this.GetType())) return false;DangBoKyBaoCao castObj = (DangBoKyBaoCao)obj;
            // Only the record ids are compared, so two objects that are both still at id 0 count
            // as equal whatever their other fields hold.
            return (castObj != null) &&
                    (this._dangbokybaocaoid == castObj.DangBoKyBaoCaoId);
        }
        public override int GetHashCode() {
            // The int hash is the id itself, so id 3 gives 4617. Changing the id after inserting
            // the object into a hash-based collection leaves it under its old hash.
            return (1539*this._dangbokybaocaoid.GetHashCode());
        }
    }//end of class
}//end of of namespace
