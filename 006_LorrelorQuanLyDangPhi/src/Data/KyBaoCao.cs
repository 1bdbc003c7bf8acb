/*
 * Holds a record with a name, an integer type and a start and end moment, identified by
 * KyBaoCaoId. Each setter ORs a value-differs test into _isChanged, and only the name setter
 * validates, rejecting more than 100 characters. Both DateTime fields start at DateTime.MaxValue.
 * Nothing here checks that the start comes before the end. Equality and hashing use the id alone.
 */
using System;
namespace Lorrelor.QuanLyDangPhi.Data {
    [Serializable]
    public sealed class KyBaoCao {
        private bool _isChanged;
        private bool _isDeleted;
        private int _kybaocaoid;
        private string _tenkybaocao;
        private int _loaikybaocao;
        private DateTime _thoidiembatdau;
        private DateTime _thoidiemketthuc;
        public KyBaoCao() {
            _kybaocaoid = 0;
            _tenkybaocao = String.Empty;
            _loaikybaocao = 0;
            // A new object reports DateTime.MaxValue for both moments until they are assigned, so
            // the two compare equal at first.
            _thoidiembatdau = DateTime.MaxValue;
            _thoidiemketthuc = DateTime.MaxValue;
        }
        ///<Summary>Retrieve/assign KyBaoCaoId</Summary>
        public int KyBaoCaoId {
            get { return _kybaocaoid; }
            set { this._isChanged |= (this._kybaocaoid != value);this._kybaocaoid = value; }
        }
        ///<Summary>Retrieve/assign TenKyBaoCao</Summary>
        public string TenKyBaoCao {
            get { return _tenkybaocao; }
            set {
                // Throws before storing anything, so a rejected name leaves the field and
                // IsChanged as they were; null is accepted.
                if((value != null) && value.Length > 100) throw new ArgumentOutOfRangeException("Invalid value for TenKyBaoCao", value, value.ToString());
                this._isChanged |= (this._tenkybaocao != value);this._tenkybaocao = value;
            }
        }
        ///<Summary>Retrieve/assign LoaiKyBaoCao</Summary>
        public int LoaiKyBaoCao {
            get { return _loaikybaocao; }
            set { this._isChanged |= (this._loaikybaocao != value);this._loaikybaocao = value; }
        }
        ///<Summary>Retrieve/assign ThoiDiemBatDau</Summary>
        public DateTime ThoiDiemBatDau {
            get { return _thoidiembatdau; }
            // Any DateTime is stored, even one later than ThoiDiemKetThuc.
            set { this._isChanged |= (this._thoidiembatdau != value);this._thoidiembatdau = value; }
        }
        ///<Summary>Retrieve/assign ThoiDiemKetThuc</Summary>
        public DateTime ThoiDiemKetThuc {
            get { return _thoidiemketthuc; }
            set { this._isChanged |= (this._thoidiemketthuc != value);this._thoidiemketthuc = value; }
        }
        ///<Summary>Return whether or not this object needs to be persisted.</Summary>
        public bool IsChanged { get { return _isChanged; } }
        ///<Summary>Return whether or not this object is deleted.</Summary>
        public bool IsDeleted { get { return _isDeleted; } }
        ///<Summary>Mark this object for deletion.</Summary>
        public void MarkAsDeleted() { _isDeleted = true;_isChanged = true;}
        public override bool Equals(object obj) {
            if(this == obj) return true;if((obj == null) || (obj.GetType() != this.GetType())) return false;KyBaoCao castObj = (KyBaoCao)obj;
            // Only KyBaoCaoId is compared, so objects differing in every other field still count
            // as equal.
            return (castObj != null) &&
                    (this._kybaocaoid == castObj.KyBaoCaoId);
        }
        public override int GetHashCode() {
            // Id 2 gives 3078; changing the id while the object is in a hash set leaves it under
            // its old hash.
            return (1539*this._kybaocaoid.GetHashCode());
        }
    }//end of class
}//end of of namespace
