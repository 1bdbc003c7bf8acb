using System;

#pragma warning disable 1591

namespace Lorrelor.QuanLyDangPhi.Data
{
    #region Info
	/// <summary>
	/// Serializable copies carry the change and delete flags along with the data.
	/// </summary>
	[Serializable]
	public sealed class Info
	{
		#region Member Variables

		bool _isChanged;
		bool _isDeleted;
		int _id;
		string _magiatri;
		string _giatri;

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Simple Constructor
		/// </summary>
		public Info()
		{
			_id = 0;
			_magiatri = string.Empty;
			_giatri = string.Empty;
		}
		#endregion Constructors

		#region Public Properties

		
		public  int Id
		{ 
			get { return _id; } 
			set { _isChanged |= ( _id != value ); _id = value; }
		}
		
		public  string MaGiaTri
		{ 
			get { return _magiatri; } 
			set 
			{
				// Both strings here allow 250 characters. Longer input throws before assignment,
				// leaving the old value and flag unchanged. Null is stored without a check.
				if( value != null )
					if( value.Length > 250)
						 throw new ArgumentOutOfRangeException("Invalid value for MaGiaTri", value, value.ToString());
				
				_isChanged |= ( _magiatri != value ); _magiatri = value; 
			}
		}
		
		public  string GiaTri
		{ 
			get { return _giatri; } 
			set 
			{
				if( value != null )
					if( value.Length > 250)
						 throw new ArgumentOutOfRangeException("Invalid value for GiaTri", value, value.ToString());
				
				_isChanged |= ( _giatri != value ); _giatri = value; 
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

            Info objToCompare = (Info)obj;
            // Equality is by Id only. MaGiaTri and GiaTri are ignored, and two unsaved entries
            // with Id 0 are equal.
            return (null != objToCompare && _id == objToCompare.Id);
        }

        public override int GetHashCode()
        {
            // Id 1 gives 1539. Don't change Id while the entry is in a hashed collection.
            return 1539 * _id.GetHashCode();
        }


		#endregion Equals and GetHashCode

	}	// End of Class Info
	#endregion Info
	
}	// End of Namespace
#pragma warning restore 1591
