/*
 * Serializable record for a desktop module: an integer id, a name, a description, and view and
 * setting control paths. Each setter first rejects an over-long string, then ORs a change flag
 * when the value differs, so IsChanged reports whether any setter has altered the object since
 * construction. MarkAsDeleted raises both the deleted and changed flags. Equality and hashing rest
 * on the id alone.
 */
using System;

namespace AlleFen.Framework.Data
{
	/// <remarks>
	/// This class represents the properties and methods of a AlleFenDesktopModules.
	/// </remarks>
	[Serializable]
	public sealed class AlleFenDesktopModules
	{
	    /// <summary>
	    /// Once true it stays true: setters only OR into it and nothing in the class clears it, so
	    /// setting a value back does not undo it.
	    /// </summary>
	    private bool _isChanged;
        private bool _isDeleted;
        private int _id;
		private string _modulename;
		private string _moduledescription;
		private string _viewcontrolpath;
		private string _settingcontrolpath;

		/// <summary>
		/// Strings start empty rather than null, so a new instance's getters return null only after
		/// a caller assigns null.
		/// </summary>
		public AlleFenDesktopModules() 
        {
            _id = 0;   
			_modulename = string.Empty;  
			_moduledescription = string.Empty;  
			_viewcontrolpath = string.Empty;  
			_settingcontrolpath = string.Empty;  

		}

        public int Id
        {
            get{ return _id; }
            set
            {
                _isChanged |= (_id != value);
                _id = value;
            }
        }

		public string ModuleName 
		{
			get{ return _modulename; }
			set 
			{ 
				// Null passes the check. A 256-character name throws before the flag or field is
				// touched, leaving the object as it was.
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("Invalid value for ModuleName", value, value.ToString());
				// String != compares contents, so assigning an equal copy does not mark the object
				// changed.
				_isChanged |= (_modulename != value); 
				_modulename = value; 
			}
		}

		public string ModuleDescription 
		{
			get{ return _moduledescription; }
			set 
			{ 
				if(value != null && value.Length > 1024)
					throw new ArgumentOutOfRangeException("Invalid value for ModuleDescription", value, value.ToString());
				_isChanged |= (_moduledescription != value); 
				_moduledescription = value; 
			}
		}

		public string ViewControlPath 
		{
			get{ return _viewcontrolpath; }
			set 
			{ 
				if(value != null && value.Length > 1024)
					throw new ArgumentOutOfRangeException("Invalid value for ViewControlPath", value, value.ToString());
				_isChanged |= (_viewcontrolpath != value); 
				_viewcontrolpath = value; 
			}
		}

		public string SettingControlPath 
		{
			get{ return _settingcontrolpath; }
			set 
			{ 
				if(value != null && value.Length > 1024)
					throw new ArgumentOutOfRangeException("Invalid value for SettingControlPath", value, value.ToString());
				_isChanged |= (_settingcontrolpath != value); 
				_settingcontrolpath = value; 
			}
		}

		/// <summary>
		/// Determines if we have changed
		/// </summary>
		public bool IsChanged        
		{            
			get { return _isChanged; }        
		}

		/// <summary>
		/// Determines if we deleted
		/// </summary>
		public bool IsDeleted        
		{            
			get { return _isDeleted; }        
		}

        /// <summary>
        /// Marks the name entry as deleted
        /// </summary>
        public void MarkAsDeleted()
        {
            _isDeleted = true;
            _isChanged = true;
        }      
      
        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            if ((obj == null) || (obj.GetType() != this.GetType()))
           		return false; 
		    AlleFenDesktopModules castObj = (AlleFenDesktopModules)obj;
			// Only the id counts, so two fresh instances, both with id 0, are equal.
			return (castObj != null) && (this._id == castObj.Id);
		}

        /// <summary>
        /// Hashcode
        /// </summary>
        /// <returns></returns>
		public override int GetHashCode()
		{
			int hash = 57; 
			// Int32.GetHashCode returns the value itself, so the hash is 1539 times the id: id 2
			// gives 3078 and id 0 gives 0. Large ids wrap unless arithmetic is checked.
			hash = 27 * hash * this._id.GetHashCode();
			return hash;
		}
	}
}
