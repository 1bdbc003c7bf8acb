using System;

#pragma warning disable 1591

namespace Lorrelor.QuanLyDangPhi.Data
{
    #region ThongTinBaoCao
	/// <summary>
	/// Serializable copies include the private change and delete flags.
	/// </summary>
	[Serializable]
	public sealed class ThongTinBaoCao
	{
		#region Member Variables

		bool _isChanged;
		bool _isDeleted;
		int _id;
		string _mabaocao;
		string _tengiatri;
		string _giatri;
		int _loai;
		int _thutu;
		string _magiatri;

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Simple Constructor
		/// </summary>
		public ThongTinBaoCao()
		{
			_id = 0;
			_mabaocao = string.Empty;
			_tengiatri = string.Empty;
			_giatri = string.Empty;
			_loai = 0;
			_thutu = 0;
			_magiatri = string.Empty;
		}
		#endregion Constructors

		#region Public Properties

		
		public  int Id
		{ 
			get { return _id; } 
			set { _isChanged |= ( _id != value ); _id = value; }
		}
		
		public  string MaBaoCao
		{ 
			get { return _mabaocao; } 
			set 
			{
				// MaBaoCao allows 64 characters. The other strings here allow 128. Null is stored
				// without a check.
				if( value != null )
					if( value.Length > 64)
						 throw new ArgumentOutOfRangeException("Invalid value for MaBaoCao", value, value.ToString());
				
				_isChanged |= ( _mabaocao != value ); _mabaocao = value; 
			}
		}
		
		public  string TenGiaTri
		{ 
			get { return _tengiatri; } 
			set 
			{
				if( value != null )
					if( value.Length > 128)
						 throw new ArgumentOutOfRangeException("Invalid value for TenGiaTri", value, value.ToString());
				
				_isChanged |= ( _tengiatri != value ); _tengiatri = value; 
			}
		}
		
		public  string GiaTri
		{ 
			get { return _giatri; } 
			set 
			{
				if( value != null )
					if( value.Length > 128)
						 throw new ArgumentOutOfRangeException("Invalid value for GiaTri", value, value.ToString());
				
				_isChanged |= ( _giatri != value ); _giatri = value; 
			}
		}
		
		public  int Loai
		{ 
			get { return _loai; } 
			set { _isChanged |= ( _loai != value ); _loai = value; }
		}
		
		public  int ThuTu
		{ 
			get { return _thutu; } 
			// Any int is accepted. Nothing here keeps ThuTu unique or in a range.
			set { _isChanged |= ( _thutu != value ); _thutu = value; }
		}
		
		public  string MaGiaTri
		{ 
			get { return _magiatri; } 
			set 
			{
				if( value != null )
					if( value.Length > 128)
						 throw new ArgumentOutOfRangeException("Invalid value for MaGiaTri", value, value.ToString());
				
				_isChanged |= ( _magiatri != value ); _magiatri = value; 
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

            ThongTinBaoCao objToCompare = (ThongTinBaoCao)obj;
            // Identity is Id alone. New entries all start with Id 0 and compare equal until each
            // gets its own id.
            return (null != objToCompare && _id == objToCompare.Id);
        }

        public override int GetHashCode()
        {
            // Id 7 gives 10773. In an unchecked context large ids wrap instead of throwing.
            return 1539 * _id.GetHashCode();
        }


		#endregion Equals and GetHashCode

	}	// End of Class ThongTinBaoCao
	#endregion ThongTinBaoCao
	
}	// End of Namespace
#pragma warning restore 1591
