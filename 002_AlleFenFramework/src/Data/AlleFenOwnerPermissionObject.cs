using System;
namespace AlleFen.Framework.Data{
	/// <summary>
	/// Grants a permission on an object to an owner. Owner and object each carry a type text next
	/// to the id. All five fields are text capped at 50, and null skips the check.
	/// </summary>
	[System.Serializable]
	public class AlleFenOwnerPermissionObject{ 
	//---------------------------------------------------
	#region Private properties
	private bool _isChanged;
	/// <summary>
	/// Only MarkAsDeleted sets this, and it is never cleared here.
	/// </summary>
	private bool _isDeleted;
	private string _ownerid;
	private string _ownertype;
	private string _permissionid;
	private string _objectid;
	private string _objecttype;
	#endregion
		
	//---------------------------------------------------
	#region Constructor
	public AlleFenOwnerPermissionObject()
	{  _ownerid = string.Empty; 
_ownertype = string.Empty; 
_permissionid = string.Empty; 
_objectid = string.Empty; 
_objecttype = string.Empty; 
	}// constructor
	#endregion

	//---------------------------------------------------
	#region Properties
	public virtual string OwnerId { 
get {
return _ownerid; 
} //end get
// A value over 50 characters throws with the field and IsChanged unchanged. Assigning an equal
// string does not mark the record as changed.
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 50) throw new ArgumentOutOfRangeException("Invalid value for OwnerId", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_ownerid != value); 
_ownerid = value; 
} // end set
	}// end OwnerId

	public virtual string OwnerType { 
get {
return _ownertype; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 50) throw new ArgumentOutOfRangeException("Invalid value for OwnerType", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_ownertype != value); 
_ownertype = value; 
} // end set
	}// end OwnerType

	public virtual string PermissionId { 
get {
return _permissionid; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 50) throw new ArgumentOutOfRangeException("Invalid value for PermissionId", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_permissionid != value); 
_permissionid = value; 
} // end set
	}// end PermissionId

	public virtual string ObjectId { 
get {
return _objectid; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 50) throw new ArgumentOutOfRangeException("Invalid value for ObjectId", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_objectid != value); 
_objectid = value; 
} // end set
	}// end ObjectId

	public virtual string ObjectType { 
get {
return _objecttype; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 50) throw new ArgumentOutOfRangeException("Invalid value for ObjectType", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_objecttype != value); 
_objecttype = value; 
} // end set
	}// end ObjectType

	/// <summary>
	/// Sticky flag. Property setters and MarkAsDeleted can set it, but nothing here resets it.
	/// </summary>
	public bool IsChanged{
	   get{ return _isChanged; }
	}// end IsChanged

	public bool IsDeleted{
	   get{ return _isDeleted; }
	}// end IsDeleted
	#endregion
		
	//---------------------------------------------------
	#region Method
	public void MarkAsDeleted()
	{ _isDeleted = true; _isChanged=true; }

	public override bool Equals(object obj)
	{
		if( this == obj )return true;

		if ((obj == null) || ( obj.GetType()!= this.GetType() )) return false;

		AlleFenOwnerPermissionObject andObj = (AlleFenOwnerPermissionObject) obj;

		return ( _ownerid == andObj.OwnerId && _ownertype == andObj.OwnerType && _permissionid == andObj.PermissionId && _objectid == andObj.ObjectId && _objecttype == andObj.ObjectType );
	}

	public override int GetHashCode ()
	{
		string hashStr= this.GetType().FullName + "|" + _ownerid + "|" + _ownertype + "|" + _permissionid + "|" + _objectid + "|" + _objecttype;
	    return hashStr.GetHashCode();
	}

	#endregion


	}// End Class

}// End namespace
