/*
 * Holds one record's fields as a serializable object that tracks its own changes and is identified
 * by its integer id. Every setter compares the incoming value with the stored one and ORs the
 * result into _isChanged. The flag therefore turns on at the first real change and stays on, since
 * nothing in the class clears it. String setters first throw on values longer than their limit,
 * while null passes the check and is stored. Equals and GetHashCode look only at _dangboid.
 */
using System;
namespace Lorrelor.QuanLyDangPhi.Data {
    [Serializable]
    public sealed class DangBo {
        /// <summary>
        /// Starts false because the constructor writes fields directly instead of going through the
        /// setters. Being a plain field, it is serialized together with the data.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private int _dangboid;
        private string _madangbo;
        private string _kyhieu;
        private string _tendangbo;
        private int _loaidangbo;
        private int _dangbocaptrenid;
        private int _cap;
        private string _diachi;
        /// <summary>
        /// Backs the TenDangBoCapTren property despite the different spelling of its name.
        /// </summary>
        private string _tendonvicaptren;
       
        private decimal _phantram;
        public DangBo() {
            _dangboid = 0;
            _madangbo = String.Empty;
            _kyhieu = String.Empty;
            _tendangbo = String.Empty;
            _loaidangbo = 0;
            _dangbocaptrenid = 0;
            _cap = 0;
            _diachi = String.Empty;
            _tendonvicaptren = String.Empty;
            _phantram = 0;
            
        }
        ///<Summary>Retrieve/assign DangBoId</Summary>
        public int DangBoId {
            get { return _dangboid; }
            // Reassigning the current value leaves the flag as it was: setting 5 over 5 keeps a
            // clean object clean, while 5 over 0 marks it changed.
            set { this._isChanged |= (this._dangboid != value);this._dangboid = value; }
        }
        ///<Summary>Retrieve/assign MaDangBo</Summary>
        public string MaDangBo {
            get { return _madangbo; }
            set {
                // The limit is inclusive: a 20-character code is accepted and a 21-character one
                // throws. The throw happens before the flag or field is touched, so a rejected
                // value leaves the object as it was.
                if((value != null) && value.Length > 20) throw new ArgumentOutOfRangeException("Invalid value for MaDangBo", value, value.ToString());
                // String != compares contents, so assigning an equal string built elsewhere does
                // not mark the object changed.
                this._isChanged |= (this._madangbo != value);this._madangbo = value;
            }
        }
        ///<Summary>Retrieve/assign KyHieu</Summary>
        public string KyHieu {
            get { return _kyhieu; }
            set {
   	        if((value != null) && value.Length > 64) throw new ArgumentOutOfRangeException("Invalid value for KyHieu", value, value.ToString());
                this._isChanged |= (this._kyhieu != value);this._kyhieu = value;
            }
        }
        
        ///<Summary>Retrieve/assign TenDangBo</Summary>
        public string TenDangBo {
            get { return _tendangbo; }
            set {
                if((value != null) && value.Length > 128) throw new ArgumentOutOfRangeException("Invalid value for TenDangBo", value, value.ToString());
                this._isChanged |= (this._tendangbo != value);this._tendangbo = value;
            }
        }
        ///<Summary>Retrieve/assign LoaiDangBo</Summary>
        public int LoaiDangBo {
            get { return _loaidangbo; }
            set { this._isChanged |= (this._loaidangbo != value);this._loaidangbo = value; }
        }
        ///<Summary>Retrieve/assign DangBoCapTrenId</Summary>
        public int DangBoCapTrenId {
            get { return _dangbocaptrenid; }
            set { this._isChanged |= (this._dangbocaptrenid != value);this._dangbocaptrenid = value; }
        }
        ///<Summary>Retrieve/assign Cap</Summary>
        public int Cap {
            get { return _cap; }
            set { this._isChanged |= (this._cap != value);this._cap = value; }
        }
        ///<Summary>Retrieve/assign PhanTram</Summary>
        public decimal PhanTram {
            get { return _phantram; }
            set { this._isChanged |= (this._phantram != value);this._phantram = value; }
        }
        ///<Summary>Retrieve/assign DiaChi</Summary>
        public string DiaChi {
            get { return _diachi; }
            set {
                if((value != null) && value.Length > 128) throw new ArgumentOutOfRangeException("Invalid value for DiaChi", value, value.ToString());
                this._isChanged |= (this._diachi != value);this._diachi = value;
            }
        }
        ///<Summary>Retrieve/assign TenDangBoCapTren</Summary>
        public string TenDangBoCapTren {
            get { return _tendonvicaptren; }
            set {
                if((value != null) && value.Length > 128) throw new ArgumentOutOfRangeException("Invalid value for TenDangBoCapTren", value, value.ToString());
                this._isChanged |= (this._tendonvicaptren != value);this._tendonvicaptren = value;
            }
        }
        
        ///<Summary>Return whether or not this object needs to be persisted.</Summary>
        public bool IsChanged { get { return _isChanged; } }
        ///<Summary>Return whether or not this object is deleted.</Summary>
        public bool IsDeleted { get { return _isDeleted; } }
        ///<Summary>Mark this object for deletion.</Summary>
        public void MarkAsDeleted() { _isDeleted = true;_isChanged = true;}
        public override bool Equals(object obj) {
            // Same reference returns true at once; otherwise the runtime types must match exactly,
            // which for this sealed class means another DangBo.
            if(this == obj) return true;if((obj == null) || (obj.GetType() != this.GetType())) return false;DangBo castObj = (DangBo)obj;
            // Only ids are compared, so objects with different fields but the same id are equal,
            // and two new objects still at id 0 are equal too.
            return (castObj != null) &&
                    (this._dangboid == castObj.DangBoId);
        }
        public override int GetHashCode() {
            // int.GetHashCode returns the value itself, so id 2 hashes to 3078. Changing DangBoId
            // while the object sits in a hash-based collection leaves it filed under its old hash.
            return (1539*this._dangboid.GetHashCode());
        }
    }//end of class
}//end of of namespace
