/*
 * Serializable record for a tab: ids, order, parent id and level, display text, link and skin
 * settings, start and end dates, and a security flag. Each setter checks string length where there
 * is a cap, then ORs a change flag when the value differs, so IsChanged stays true after the first
 * real change. Deletion is an ordinary settable property, and MarkAsDeleted writes the same field
 * while forcing the change flag on. Members are virtual, and equality and hashing use the tab id
 * alone.
 */
using System;

namespace AlleFen.Framework.Data
{
	/// <remarks>
	/// This class represents the properties and methods of a AlleFenTabs.
	/// </remarks>
	[Serializable]
	public class AlleFenTabs
	{
	    /// <summary>
	    /// Turned on by setters and MarkAsDeleted, and never cleared in this class.
	    /// </summary>
	    private bool _isChanged;
        private bool _isDeleted;
        private int _tabid;
		private int _taborder;
		private int _portalid;
		private string _tabname;
		private bool _isvisible;
		private int _parentid;
		private int _level;
		private string _iconfile;
		private bool _disablelink;
		private string _title;
		private string _description;
		private string _keywords;
		/// <summary>
		/// Backs both IsDeleted and MarkAsDeleted. Assigning false through IsDeleted after
		/// MarkAsDeleted clears the deletion but not the change flag.
		/// </summary>
		private bool _isdeleted;
		private string _url;
		private string _skinsrc;
		private string _containersrc;
		private string _tabpath;
		private DateTime _startdate;
		private DateTime _enddate;
		private int _refreshinterval;
		private string _pageheadtext;
		private bool _issecure;

		/// <summary>
		/// Numbers start at 0, booleans false and strings empty; both dates start at
		/// DateTime.MaxValue.
		/// </summary>
		public AlleFenTabs() 
        {
            _tabid = 0;   
			_taborder = 0;   
			_portalid = 0;   
			_tabname = string.Empty;  
			_isvisible = false;   
			_parentid = 0;   
			_level = 0;   
			_iconfile = string.Empty;  
			_disablelink = false;   
			_title = string.Empty;  
			_description = string.Empty;  
			_keywords = string.Empty;  
			_isdeleted = false;   
			_url = string.Empty;  
			_skinsrc = string.Empty;  
			_containersrc = string.Empty;  
			_tabpath = string.Empty;  
			_startdate = DateTime.MaxValue;   
			_enddate = DateTime.MaxValue;   
			_refreshinterval = 0;   
			_pageheadtext = string.Empty;  
			_issecure = false;
  
		}

        /// <summary>
        /// Virtual, like the other mapped properties, so a subclass can override it. Equals reads
        /// the other object's id through this getter.
        /// </summary>
        public virtual int Tabid
        {
            get{ return _tabid; }
            set
            {
                _isChanged |= (_tabid != value);
                _tabid = value;
            }
        }

		public virtual int TabOrder 
		{
			get{ return _taborder; }
			set 
			{
				_isChanged |= (_taborder != value);
				_taborder = value;
			}
		}

		public virtual int PortalId 
		{
			get{ return _portalid; }
			set 
			{
				_isChanged |= (_portalid != value);
				_portalid = value;
			}
		}

		public virtual string TabName 
		{
			get{ return _tabname; }
			set 
			{ 
				// Caps differ per field: 50 for the name, 100 for the icon, 200 for the title and
				// the skin and container sources, 255 for Url and TabPath, and 500 for the
				// description, keywords and head text. Null passes each check.
				if(value != null && value.Length > 50)
					throw new ArgumentOutOfRangeException("Invalid value for TabName", value, value.ToString());
				_isChanged |= (_tabname != value); 
				_tabname = value; 
			}
		}

		public virtual bool IsVisible 
		{
			get{ return _isvisible; }
			set 
			{
				_isChanged |= (_isvisible != value);
				_isvisible = value;
			}
		}

		public virtual int ParentId 
		{
			get{ return _parentid; }
			set 
			{
				_isChanged |= (_parentid != value);
				_parentid = value;
			}
		}

		public virtual int Level 
		{
			get{ return _level; }
			set 
			{
				_isChanged |= (_level != value);
				_level = value;
			}
		}

		public virtual string IconFile 
		{
			get{ return _iconfile; }
			set 
			{ 
				if(value != null && value.Length > 100)
					throw new ArgumentOutOfRangeException("Invalid value for IconFile", value, value.ToString());
				_isChanged |= (_iconfile != value); 
				_iconfile = value; 
			}
		}

		public virtual bool DisableLink 
		{
			get{ return _disablelink; }
			set 
			{
				_isChanged |= (_disablelink != value);
				_disablelink = value;
			}
		}

		public virtual string Title 
		{
			get{ return _title; }
			set 
			{ 
				if(value != null && value.Length > 200)
					throw new ArgumentOutOfRangeException("Invalid value for Title", value, value.ToString());
				_isChanged |= (_title != value); 
				_title = value; 
			}
		}

		public virtual string Description 
		{
			get{ return _description; }
			set 
			{ 
				if(value != null && value.Length > 500)
					throw new ArgumentOutOfRangeException("Invalid value for Description", value, value.ToString());
				_isChanged |= (_description != value); 
				_description = value; 
			}
		}

		public virtual string KeyWords 
		{
			get{ return _keywords; }
			set 
			{ 
				if(value != null && value.Length > 500)
					throw new ArgumentOutOfRangeException("Invalid value for KeyWords", value, value.ToString());
				_isChanged |= (_keywords != value); 
				_keywords = value; 
			}
		}

		public virtual bool IsDeleted 
		{
			get{ return _isdeleted; }
			set 
			{
				_isChanged |= (_isdeleted != value);
				// Setting true has the same effect on the field as MarkAsDeleted, but here the
				// change flag rises only if the value actually changes.
				_isdeleted = value;
			}
		}

		public virtual string Url 
		{
			get{ return _url; }
			set 
			{ 
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("Invalid value for Url", value, value.ToString());
				_isChanged |= (_url != value); 
				_url = value; 
			}
		}

		public virtual string SkinSrc 
		{
			get{ return _skinsrc; }
			set 
			{ 
				if(value != null && value.Length > 200)
					throw new ArgumentOutOfRangeException("Invalid value for SkinSrc", value, value.ToString());
				_isChanged |= (_skinsrc != value); 
				_skinsrc = value; 
			}
		}

		public virtual string ContainerSrc 
		{
			get{ return _containersrc; }
			set 
			{ 
				if(value != null && value.Length > 200)
					throw new ArgumentOutOfRangeException("Invalid value for ContainerSrc", value, value.ToString());
				_isChanged |= (_containersrc != value); 
				_containersrc = value; 
			}
		}

		public virtual string TabPath 
		{
			get{ return _tabpath; }
			set 
			{ 
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("Invalid value for TabPath", value, value.ToString());
				_isChanged |= (_tabpath != value); 
				_tabpath = value; 
			}
		}

		public virtual DateTime StartDate 
		{
			get{ return _startdate; }
			set 
			{
				// DateTime equality compares ticks and ignores Kind, so a value with the same
				// ticks but a different Kind does not mark the object changed.
				_isChanged |= (_startdate != value);
				_startdate = value;
			}
		}

		public virtual DateTime EndDate 
		{
			get{ return _enddate; }
			set 
			{
				_isChanged |= (_enddate != value);
				_enddate = value;
			}
		}

		public virtual int RefreshInterval 
		{
			get{ return _refreshinterval; }
			set 
			{
				_isChanged |= (_refreshinterval != value);
				_refreshinterval = value;
			}
		}

		public virtual string PageHeadText 
		{
			get{ return _pageheadtext; }
			set 
			{ 
				if(value != null && value.Length > 500)
					throw new ArgumentOutOfRangeException("Invalid value for PageHeadText", value, value.ToString());
				_isChanged |= (_pageheadtext != value); 
				_pageheadtext = value; 
			}
		}

		public virtual bool IsSecure 
		{
			get{ return _issecure; }
			set 
			{
				_isChanged |= (_issecure != value);
				_issecure = value;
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
        /// Marks the name entry as deleted
        /// </summary>
        public void MarkAsDeleted()
        {
            _isdeleted = true;
            // Sets the change flag even when the tab was already deleted, unlike the IsDeleted
            // setter.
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
            // Requires the exact same runtime type, so a derived tab type never equals a plain
            // AlleFenTabs, even with the same id.
            if ((obj == null) || (obj.GetType() != this.GetType()))
           		return false; 
		    AlleFenTabs castObj = (AlleFenTabs)obj;
			// Only Tabid is compared; every other field, including the deletion flag, is ignored.
			return (castObj != null) && (this._tabid == castObj.Tabid);
		}

        /// <summary>
        /// Hashcode
        /// </summary>
        /// <returns></returns>
		public override int GetHashCode()
		{
			int hash = 57; 
			// This equals 1539 times the tab id: tab 36 gives 55404 and tab 0 gives 0. Large ids
			// wrap unless arithmetic is checked.
			hash = 27 * hash * this._tabid.GetHashCode();
			return hash;
		}
	}
}
