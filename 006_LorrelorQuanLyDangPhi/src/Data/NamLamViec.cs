using System;
namespace Lorrelor.QuanLyDangPhi.Data {
    /// <summary>
    /// Working year record holding an id and a year number. No range check is made on either.
    /// </summary>
    [Serializable]
    public sealed class NamLamViec {
        private bool _isChanged;
        private bool _isDeleted;
        private int _id;
        private int _nam;
        /// <summary>
        /// The setters are bypassed, so a new instance is not flagged as changed.
        /// </summary>
        public NamLamViec() {
            _id = 0;
            _nam = 0;
        }
        ///<Summary>Retrieve/assign Id</Summary>
        public int Id {
            get { return _id; }
            set { this._isChanged |= (this._id != value);this._id = value; }
        }
        ///<Summary>Retrieve/assign Nam</Summary>
        public int Nam {
            get { return _nam; }
            set { this._isChanged |= (this._nam != value);this._nam = value; }
        }
        ///<Summary>Return whether or not this object needs to be persisted.</Summary>
        public bool IsChanged { get { return _isChanged; } }
        ///<Summary>Return whether or not this object is deleted.</Summary>
        public bool IsDeleted { get { return _isDeleted; } }
        ///<Summary>Mark this object for deletion.</Summary>
        public void MarkAsDeleted() { _isDeleted = true;_isChanged = true;}
        /// <summary>
        /// Only ids are compared. Two records for the same Nam with different ids are not equal.
        /// </summary>
        public override bool Equals(object obj) {
            if(this == obj) return true;if((obj == null) || (obj.GetType() != this.GetType())) return false;NamLamViec castObj = (NamLamViec)obj;
            return (castObj != null) &&
                    (this._id == castObj.Id);
        }
        /// <summary>
        /// Id 1 gives 1539.
        /// </summary>
        public override int GetHashCode() {
            return (1539*this._id.GetHashCode());
        }
    }//end of class
}//end of of namespace
