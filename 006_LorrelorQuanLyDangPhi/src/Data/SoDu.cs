/*
 * Holds one SoDu record as a serializable object that remembers whether it was changed or marked
 * deleted. Its setters share one _isChanged flag, which turns true on the first assignment of a
 * differing value and is never reset here. The two string setters reject text over 128 and 1024
 * characters. Identity for Equals and GetHashCode is SoDuId alone.
 */
using System;

#pragma warning disable 1591

namespace Lorrelor.QuanLyDangPhi.Data
{
    #region SoDu
	[Serializable]
	public sealed class SoDu
	{
		#region Member Variables

		bool _isChanged;
		bool _isDeleted;
		int _soduid;
		decimal _soduname;
		decimal _sdkinhphiduoccap;
		decimal _sdthukhac;
		int _loaisodu;
		int _dangboid;
		string _madangbo;
		int _nam;
		string _tendangbo;

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Simple Constructor
		/// </summary>
		public SoDu()
		{
			// Fields are set directly, bypassing the setters, so a fresh instance reports
			// IsChanged false, with every number at zero and both strings empty.
			_soduid = 0;
			_soduname = 0;
			_sdkinhphiduoccap = 0;
			_sdthukhac = 0;
			_loaisodu = 0;
			_dangboid = 0;
			_madangbo = string.Empty;
			_nam = 0;
			_tendangbo = string.Empty;
		}
		#endregion Constructors

		#region Public Properties

		
		public  int SoDuId
		{ 
			get { return _soduid; } 
			set { _isChanged |= ( _soduid != value ); _soduid = value; }
		}
		
		public  decimal SoDuName
		{ 
			get { return _soduname; } 
			set { _isChanged |= ( _soduname != value ); _soduname = value; }
		}
		
		public  decimal SDKinhPhiDuocCap
		{ 
			get { return _sdkinhphiduoccap; } 
			set { _isChanged |= ( _sdkinhphiduoccap != value ); _sdkinhphiduoccap = value; }
		}
		
		public  decimal SDThuKhac
		{ 
			get { return _sdthukhac; } 
			set { _isChanged |= ( _sdthukhac != value ); _sdthukhac = value; }
		}
		
		public  int LoaiSoDu
		{ 
			get { return _loaisodu; } 
			set { _isChanged |= ( _loaisodu != value ); _loaisodu = value; }
		}
		
		public  int DangBoId
		{ 
			get { return _dangboid; } 
			set { _isChanged |= ( _dangboid != value ); _dangboid = value; }
		}
		
		public  string MaDangBo
		{ 
			get { return _madangbo; } 
			set 
			{
				// Null bypasses the limit and is stored; a 129-character code throws and leaves
				// both the field and the flag as they were.
				if( value != null )
					if( value.Length > 128)
						 throw new ArgumentOutOfRangeException("Invalid value for MaDangBo", value, value.ToString());
				
				_isChanged |= ( _madangbo != value ); _madangbo = value; 
			}
		}
		
		public  int Nam
		{ 
			get { return _nam; } 
			set { _isChanged |= ( _nam != value ); _nam = value; }
		}

		public string TenDangBo
		{
			get { return _tendangbo; }
			set
			{
				// The first argument of this ArgumentOutOfRangeException overload becomes
				// ParamName, so for a 1030-character name ParamName reads "[1030] Invalid value
				// for TenDangBo" and the rejected text itself becomes the message.
				if (value != null)
					if (value.Length > 1024)
						throw new ArgumentOutOfRangeException("[" + value.Length.ToString() + "] Invalid value for TenDangBo", value, value.ToString());

				_isChanged |= (_tendangbo != value); _tendangbo = value;
			}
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
			// Deletion is one-way within this class; no member clears _isDeleted once it is set.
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

            SoDu objToCompare = (SoDu)obj;
            return (null != objToCompare && _soduid == objToCompare.SoDuId);
        }

        public override int GetHashCode()
        {
            // Equal ids give equal hashes, since both this method and Equals read only _soduid;
            // for id 5 the hash is 7695.
            return 1539 * _soduid.GetHashCode();
        }


		#endregion Equals and GetHashCode

	}	// End of Class SoDu
	#endregion SoDu
	
}	// End of Namespace
#pragma warning restore 1591
