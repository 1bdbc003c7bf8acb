/*
 * Serializable resource category record: an integer id, a parent id, a name, a depth and a
 * description. Setters reject over-long strings and OR a change flag when a value differs, and
 * MarkAsDeleted raises the deleted and changed flags. Equality and hashing use the category id
 * only, so the parent, the name and the depth play no part in identity.
 */
using System;

namespace AlleFen.Framework.Data
{
	/// <remarks>
	/// This class represents the properties and methods of a AlleFenResourceCategory.
	/// </remarks>
	[Serializable]
	public sealed class AlleFenResourceCategory
	{
        private bool _isChanged;
        private bool _isDeleted;
        private int _resourcecategoryid;
        /// <summary>
        /// Parent id and depth are stored as given; the class neither checks nor derives one from
        /// the other.
        /// </summary>
        private int _parentid;
        private string _resourcecategoryname;
        private int _resourcecategorydepth;
        private string _resourcecategorydescription;

		/// <summary>
		/// Ids and depth start at 0 and strings start empty.
		/// </summary>
		public AlleFenResourceCategory() 
        {
            _resourcecategoryid = 0;   
            _parentid = 0;   
            _resourcecategoryname = string.Empty;  
            _resourcecategorydepth = 0;   
            _resourcecategorydescription = string.Empty;  

		}

        public int ResourceCategoryId
        {
            get{ return _resourcecategoryid; }
            set
            {
                // Every setter follows this pattern: the flag turns on when the value differs and
                // stays on afterwards.
                _isChanged |= (_resourcecategoryid != value);
                _resourcecategoryid = value;
            }
        }

        public int ParentId
        {
            get{ return _parentid; }
            set
            {
                _isChanged |= (_parentid != value);
                _parentid = value;
            }
        }

        public string ResourceCategoryName
        {
            get{ return _resourcecategoryname; }
            set
            {
                // The name allows up to 1000 characters, while the description setter below caps
                // at 50. A longer value throws before anything changes.
                if(value != null && value.Length > 1000)
                    throw new ArgumentOutOfRangeException("Invalid value for ResourceCategoryName", value, value.ToString());
                _isChanged |= (_resourcecategoryname != value);
                _resourcecategoryname = value;
            }
        }

        public int ResourceCategoryDepth
        {
            get{ return _resourcecategorydepth; }
            set
            {
                _isChanged |= (_resourcecategorydepth != value);
                _resourcecategorydepth = value;
            }
        }

        public string ResourceCategoryDescription
        {
            get{ return _resourcecategorydescription; }
            set
            {
                if(value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for ResourceCategoryDescription", value, value.ToString());
                _isChanged |= (_resourcecategorydescription != value);
                _resourcecategorydescription = value;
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
		    AlleFenResourceCategory castObj = (AlleFenResourceCategory)obj;
			// Only the category id is compared, so two fresh instances, both with id 0, are equal
			// even if their names differ.
			return (castObj != null) && (this._resourcecategoryid == castObj.ResourceCategoryId);
		}

        /// <summary>
        /// Hashcode
        /// </summary>
        /// <returns></returns>
		public override int GetHashCode()
		{
			int hash = 57; 
			// The hash is 1539 (57 times 27) times the id, matching the id-only rule in Equals: id
			// 4 gives 6156.
			hash = 27 * hash * this._resourcecategoryid.GetHashCode();
			return hash;
		}
	}
}
