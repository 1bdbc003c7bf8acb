/*
 * Represents a record with a code, a name and two integers, identified by DanhMucid and tracking
 * whether it has been modified. Setters OR a value-differs test into _isChanged, so the flag stays
 * on once any field really changes. The two string setters throw on over-long input before storing
 * anything. Equality and hashing depend on DanhMucid alone.
 */
using System;
namespace Lorrelor.QuanLyDangPhi.Data {
    [Serializable]
    public sealed class DanhMuc {
        /// <summary>
        /// Starts false because the constructor assigns fields directly; reassigning an unchanged
        /// value never turns it on.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private int _danhmucid;
        private string _madanhmuc;
        private string _tendanhmuc;
        private int _giatri;
        private int _kieudanhmuc;
        public DanhMuc() {
            _danhmucid = 0;
            _madanhmuc = String.Empty;
            _tendanhmuc = String.Empty;
            _giatri = 0;
            _kieudanhmuc = 0;
        }
        ///<Summary>Retrieve/assign Id</Summary>
        public int DanhMucid {
            get { return _danhmucid; }
            set { this._isChanged |= (this._danhmucid != value);this._danhmucid = value; }
        }
        ///<Summary>Retrieve/assign MaDanhMuc</Summary>
        public string MaDanhMuc {
            get { return _madanhmuc; }
            set {
                // A 32-character code is accepted and a 33-character one throws; null passes and
                // is stored.
                if((value != null) && value.Length > 32) throw new ArgumentOutOfRangeException("Invalid value for MaDanhMuc", value, value.ToString());
                this._isChanged |= (this._madanhmuc != value);this._madanhmuc = value;
            }
        }
        ///<Summary>Retrieve/assign TenDanhMuc</Summary>
        public string TenDanhMuc {
            get { return _tendanhmuc; }
            set {
                if((value != null) && value.Length > 255) throw new ArgumentOutOfRangeException("Invalid value for TenDanhMuc", value, value.ToString());
                this._isChanged |= (this._tendanhmuc != value);this._tendanhmuc = value;
            }
        }
        ///<Summary>Retrieve/assign GiaTri</Summary>
        public int GiaTri {
            get { return _giatri; }
            // No range check here, so any int, including negatives, is stored.
            set { this._isChanged |= (this._giatri != value);this._giatri = value; }
        }
        ///<Summary>Retrieve/assign KieuDanhMuc</Summary>
        public int KieuDanhMuc {
            get { return _kieudanhmuc; }
            set { this._isChanged |= (this._kieudanhmuc != value);this._kieudanhmuc = value; }
        }
        ///<Summary>Return whether or not this object needs to be persisted.</Summary>
        public bool IsChanged { get { return _isChanged; } }
        ///<Summary>Return whether or not this object is deleted.</Summary>
        public bool IsDeleted { get { return _isDeleted; } }
        ///<Summary>Mark this object for deletion.</Summary>
        public void MarkAsDeleted() { _isDeleted = true;_isChanged = true;}
        public override bool Equals(object obj) {
            // Returns false for null or for any object whose runtime type is not exactly DanhMuc.
            if(this == obj) return true;if((obj == null) || (obj.GetType() != this.GetType())) return false;DanhMuc castObj = (DanhMuc)obj;
            // Identity rests on DanhMucid only, so two unsaved objects at 0 compare equal.
            return (castObj != null) &&
                    (this._danhmucid == castObj.DanhMucid);
        }
        public override int GetHashCode() {
            // Id 1 hashes to 1539, since int.GetHashCode returns the value itself.
            return (1539*this._danhmucid.GetHashCode());
        }
    }//end of class
}//end of of namespace
