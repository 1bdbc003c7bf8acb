/*
 * Holds one ChiDangPhi record as a serializable object that tracks whether it has changed or been
 * marked deleted. Each property setter stores its value and sets a shared _isChanged flag when the
 * new value differs from the old one. The string setters first reject text over a fixed length.
 * MarkAsDeleted sets _isDeleted and _isChanged together, and nothing in the class clears either
 * flag. Equality and hashing depend only on NopDangPhiid, so two instances with the same id count
 * as the same record whatever their other fields hold.
 */
using System;

#pragma warning disable 1591

namespace Lorrelor.QuanLyDangPhi.Data
{
    #region ChiDangPhi
	[Serializable]
	public sealed class ChiDangPhi
	{
		#region Member Variables

		/// <summary>
		/// Sticky dirty flag shared by every setter: once true it stays true, even if a property is
		/// later set back to its first value (Thang 0 to 3, then back to 0, still leaves it true).
		/// </summary>
		bool _isChanged;
		bool _isDeleted;
		int _nopdangphiid;
		DateTime _ngaynop;
		int _dangbochiid;
		int _kybaocaoid;
		decimal _sotienchi;
		string _diengiai;
		string _nguoinop;
		string _nguoinhan;
		decimal _sotientrichgiu;
		decimal _sotiennopcaptren;
		int _trichgiudonvi;
		bool _nghiepvu;
		int _kieubaocao;
		int _thang;
		int _quy;
		int _nam;
		int _donvisudung;
		int _tongsodvmiengiam;

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Simple Constructor
		/// </summary>
		public ChiDangPhi()
		{
			// The constructor writes fields directly rather than through the setters, so a new
			// instance starts with IsChanged false.
			_nopdangphiid = 0;
			// An unset date reads as DateTime.MaxValue, not default(DateTime), so checks for a
			// missing NgayNop must compare against MaxValue.
			_ngaynop = DateTime.MaxValue;
			_dangbochiid = 0;
			_kybaocaoid = 0;
			_sotienchi = 0;
			_diengiai = string.Empty;
			_nguoinop = string.Empty;
			_nguoinhan = string.Empty;
			_sotientrichgiu = 0;
			_sotiennopcaptren = 0;
			_trichgiudonvi = 0;
			_nghiepvu = false;
			_kieubaocao = 0;
			_thang = 0;
			_quy = 0;
			_nam = 0;
			_donvisudung = 0;
			_tongsodvmiengiam = 0;
		}
		#endregion Constructors

		#region Public Properties

		
		public  int NopDangPhiid
		{ 
			get { return _nopdangphiid; } 
			// Setting the value already held leaves the flag as it was; only a real difference
			// marks the object changed.
			set { _isChanged |= ( _nopdangphiid != value ); _nopdangphiid = value; }
		}
		
		public  DateTime NgayNop
		{ 
			get { return _ngaynop; } 
			set { _isChanged |= ( _ngaynop != value ); _ngaynop = value; }
		}
		
		public  int DangBoChiId
		{ 
			get { return _dangbochiid; } 
			set { _isChanged |= ( _dangbochiid != value ); _dangbochiid = value; }
		}
		
		public  int KyBaoCaoId
		{ 
			get { return _kybaocaoid; } 
			set { _isChanged |= ( _kybaocaoid != value ); _kybaocaoid = value; }
		}
		
		public  decimal SoTienChi
		{ 
			get { return _sotienchi; } 
			set { _isChanged |= ( _sotienchi != value ); _sotienchi = value; }
		}
		
		public  string DienGiai
		{ 
			get { return _diengiai; } 
			set 
			{
				// Null skips the length check and is stored; a 129-character string throws before
				// the field or the flag is touched, so the object is left unchanged.
				if( value != null )
					if( value.Length > 128)
						 throw new ArgumentOutOfRangeException("Invalid value for DienGiai", value, value.ToString());
				
				// String != compares contents, so assigning an equal but separate string does not
				// mark a change, while replacing an empty string with null does.
				_isChanged |= ( _diengiai != value ); _diengiai = value; 
			}
		}
		
		public  string NguoiNop
		{ 
			get { return _nguoinop; } 
			set 
			{
				if( value != null )
					if( value.Length > 32)
						 throw new ArgumentOutOfRangeException("Invalid value for NguoiNop", value, value.ToString());
				
				_isChanged |= ( _nguoinop != value ); _nguoinop = value; 
			}
		}
		
		public  string NguoiNhan
		{ 
			get { return _nguoinhan; } 
			set 
			{
				if( value != null )
					if( value.Length > 32)
						 throw new ArgumentOutOfRangeException("Invalid value for NguoiNhan", value, value.ToString());
				
				_isChanged |= ( _nguoinhan != value ); _nguoinhan = value; 
			}
		}
		
		public  decimal SoTienTrichGiu
		{ 
			get { return _sotientrichgiu; } 
			set { _isChanged |= ( _sotientrichgiu != value ); _sotientrichgiu = value; }
		}
		
		public  decimal SoTienNopCapTren
		{ 
			get { return _sotiennopcaptren; } 
			set { _isChanged |= ( _sotiennopcaptren != value ); _sotiennopcaptren = value; }
		}
		
		public  int TrichGiuDonVi
		{ 
			get { return _trichgiudonvi; } 
			set { _isChanged |= ( _trichgiudonvi != value ); _trichgiudonvi = value; }
		}
		
		public  bool NghiepVu
		{ 
			get { return _nghiepvu; } 
			set { _isChanged |= ( _nghiepvu != value ); _nghiepvu = value; }
		}
		
		public  int KieuBaoCao
		{ 
			get { return _kieubaocao; } 
			set { _isChanged |= ( _kieubaocao != value ); _kieubaocao = value; }
		}
		
		public  int Thang
		{ 
			get { return _thang; } 
			set { _isChanged |= ( _thang != value ); _thang = value; }
		}
		
		public  int Quy
		{ 
			get { return _quy; } 
			set { _isChanged |= ( _quy != value ); _quy = value; }
		}
		
		public  int Nam
		{ 
			get { return _nam; } 
			set { _isChanged |= ( _nam != value ); _nam = value; }
		}
		
		public  int DonViSuDung
		{ 
			get { return _donvisudung; } 
			set { _isChanged |= ( _donvisudung != value ); _donvisudung = value; }
		}
		
		public  int TongSodvMienGiam
		{ 
			get { return _tongsodvmiengiam; } 
			set { _isChanged |= ( _tongsodvmiengiam != value ); _tongsodvmiengiam = value; }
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

          /// <summary>
          /// Identity is the id alone: two new instances both holding id 0 are equal, and the
          /// GetType check means only exact ChiDangPhi instances can match.
          /// </summary>
          public override bool Equals(object obj)
          {
            if (this == obj)
              return true;

            if (null == obj || GetType() != obj.GetType())
              return false;

            ChiDangPhi objToCompare = (ChiDangPhi)obj;
            return (null != objToCompare && _nopdangphiid == objToCompare.NopDangPhiid);
        }

        public override int GetHashCode()
        {
            // int.GetHashCode returns the int itself, so id 2 hashes to 3078; with default
            // unchecked arithmetic, large ids wrap around instead of throwing. Changing
            // NopDangPhiid while the object sits in a hashed collection leaves it filed under its
            // old hash.
            return 1539 * _nopdangphiid.GetHashCode();
        }


		#endregion Equals and GetHashCode

	}	// End of Class ChiDangPhi
	#endregion ChiDangPhi
	
}	// End of Namespace
#pragma warning restore 1591
