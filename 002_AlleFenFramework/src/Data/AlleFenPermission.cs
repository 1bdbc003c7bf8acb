/*
 * Serializable permission record scoped by portal, application and module ids, with a name, a
 * description and an allow flag. Every string is capped at 50 characters. Every setter, including
 * AllowAccess, ORs a change flag when the value differs, and MarkAsDeleted sets both the deleted
 * and changed flags. Identity is the permission id together with the three scope ids, so Equals
 * and GetHashCode ignore the name, the description and the allow flag. Properties are virtual and
 * the class is not sealed.
 */
using System;

namespace AlleFen.Framework.Data
{
	/// <remarks>
	/// This class represents the properties and methods of a AlleFenPermission.
	/// </remarks>
	[Serializable]
	public class AlleFenPermission
	{
        /// <summary>
        /// Only setters and MarkAsDeleted write it, each turning it on; nothing turns it off.
        /// </summary>
        private bool _isChanged;
        private bool _isDeleted;
        private string _permissionid;
        private string _portalid;
        private string _applicationid;
        private string _moduleid;
        private string _permissionname;
        private string _description;
        private bool _allowaccess;

		/// <summary>
		/// All strings start empty and access starts denied (false).
		/// </summary>
		public AlleFenPermission() 
        {
            _permissionid = string.Empty;
            _portalid = string.Empty;
            _applicationid = string.Empty;
            _moduleid = string.Empty;
            _permissionname = string.Empty;
            _description = string.Empty;
            _allowaccess = false;
		}

        public virtual string PermissionId
        {
            get{ return _permissionid; }
            set
            {
                // Null is accepted. A value of 51 or more characters throws
                // ArgumentOutOfRangeException and leaves the field unchanged.
                if(value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for PermissionId", value, value.ToString());
                _isChanged |= (_permissionid != value);
                _permissionid = value;
            }
        }

        public virtual string PortalId
        {
            get{ return _portalid; }
            set
            {
                if(value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for PortalId", value, value.ToString());
                _isChanged |= (_portalid != value);
                _portalid = value;
            }
        }

        public virtual string ApplicationId
        {
            get{ return _applicationid; }
            set
            {
                if(value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for ApplicationId", value, value.ToString());
                _isChanged |= (_applicationid != value);
                _applicationid = value;
            }
        }

        public virtual string ModuleId
        {
            get{ return _moduleid; }
            set
            {
                if(value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for ModuleId", value, value.ToString());
                _isChanged |= (_moduleid != value);
                _moduleid = value;
            }
        }

        public virtual string PermissionName
        {
            get{ return _permissionname; }
            set
            {
                if(value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for PermissionName", value, value.ToString());
                _isChanged |= (_permissionname != value);
                _permissionname = value;
            }
        }

        public virtual string Description
        {
            get{ return _description; }
            set
            {
                if(value != null && value.Length > 50)
                    throw new ArgumentOutOfRangeException("Invalid value for Description", value, value.ToString());
                _isChanged |= (_description != value);
                _description = value;
            }
        }

        public virtual bool AllowAccess
        {
            get{ return _allowaccess; }
            set
            {
                // Bools are compared directly, so assigning the current value again leaves the
                // flag as it was.
                _isChanged |= (_allowaccess != value);
                _allowaccess = value;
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
		    AlleFenPermission castObj = (AlleFenPermission)obj;
            // Runtime types must match exactly, so a subclass instance never equals a base
            // instance. The other object is read through its virtual getters, this one through its
            // fields.
            return _permissionid == castObj.PermissionId && _portalid == castObj.PortalId && _applicationid == castObj.ApplicationId && _moduleid == castObj.ModuleId;
        }

        /// <summary>
        /// Hashcode
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Example: permission "P1", portal "0", application "A" and module "M" hash the string
            // "AlleFen.Framework.Data.AlleFenPermission|P1|0|A|M". The separators keep ("ab","c")
            // apart from ("a","bc"), and the type name matches the exact-type rule in Equals. A
            // null field concatenates as empty, so null and "" hash alike even though Equals tells
            // them apart.
            return (GetType().FullName + "|" + _permissionid + "|" + _portalid + "|" + _applicationid + "|" + _moduleid).GetHashCode();
        }
	}
}
