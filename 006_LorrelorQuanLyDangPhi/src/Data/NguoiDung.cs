using System;

#pragma warning disable 1591

namespace Lorrelor.QuanLyDangPhi.Data
{
    /// <summary>
    /// Nguoi su dung
    /// </summary>

    #region NguoiDung
	[Serializable]
	public sealed class NguoiDung
	{
		#region Member Variables

		/// <summary>
		/// Both flags start false because the constructor sets only the data fields.
		/// </summary>
		bool _isChanged;
		bool _isDeleted;
		string _nguoidungname;
		string _matkhau;
		string _hoten;
		bool _hethan;

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Simple Constructor
		/// </summary>
		public NguoiDung()
		{
			_nguoidungname = string.Empty;
			_matkhau = string.Empty;
			_hoten = string.Empty;
			_hethan = false;
		}
		#endregion Constructors

		#region Public Properties

		
		public  string NguoiDungName
		{ 
			get { return _nguoidungname; } 
			set 
			{
				if( value != null )
					if( value.Length > 32)
						 throw new ArgumentOutOfRangeException("Invalid value for NguoiDungName", value, value.ToString());
				
				// NguoiDungName is the identity used by Equals and GetHashCode, so changing it
				// while the user is in a hashed collection loses the entry.
				_isChanged |= ( _nguoidungname != value ); _nguoidungname = value; 
			}
		}
		
		public  string MatKhau
		{ 
			get { return _matkhau; } 
			set 
			{
				// At most 32 characters, checked like the other strings. Null is stored unchecked.
				if( value != null )
					if( value.Length > 32)
						 throw new ArgumentOutOfRangeException("Invalid value for MatKhau", value.Length, "MatKhau is longer than 32 characters.");
				
				_isChanged |= ( _matkhau != value ); _matkhau = value; 
			}
		}
		
		public  string HoTen
		{ 
			get { return _hoten; } 
			set 
			{
				if( value != null )
					if( value.Length > 64)
						 throw new ArgumentOutOfRangeException("Invalid value for HoTen", value, value.ToString());
				
				_isChanged |= ( _hoten != value ); _hoten = value; 
			}
		}
		
		public  bool HetHan
		{ 
			get { return _hethan; } 
			set { _isChanged |= ( _hethan != value ); _hethan = value; }
		}
		

		/// <summary>
		/// Is true if one or more of the properties of the
		/// instance have been changed.
		/// </summary>
		/// <returns>Bool</returns>
		public bool IsChanged
		{
			get { return _isChanged; }
		}
		
		/// <summary>
		/// Is true if IsMarkAsDeleted method have been called.
		/// </summary>
		/// <returns>Bool</returns>
		public bool IsDeleted
		{
			get { return _isDeleted; }
		}
		#endregion Public Properties

		#region Public methods

		
		/// <summary>
		/// Mark this instance as deleted.  Also marks this
		/// instance as changed.  You are still responsible for
		/// calling Save on this instance or its containing
		/// collection.
		/// </summary>
		public void MarkAsDeleted()
		{
			_isDeleted = true;
			_isChanged = true;
		}
		#endregion

		#region Equals and GetHashCode

          public override bool Equals(object obj)
          {
            if (this == obj)
              return true;

            if (null == obj || GetType() != obj.GetType())
              return false;

            NguoiDung objToCompare = (NguoiDung)obj;
            // Names compare ordinally and case-sensitively, so "Admin" and "admin" are different
            // users. Two new users with empty names are equal.
            return (null != objToCompare && _nguoidungname == objToCompare.NguoiDungName);
        }

        public override int GetHashCode()
        {
            // This calls GetHashCode on the name directly. Hashing therefore needs a non-null
            // NguoiDungName, even though the setter accepts null.
            return 1539 * _nguoidungname.GetHashCode();
        }


		#endregion Equals and GetHashCode

	}	// End of Class NguoiDung
	#endregion NguoiDung
	
}	// End of Namespace
#pragma warning restore 1591
