using System;
namespace AlleFen.Framework.Data{
	/// <summary>
	/// Pairs a permission with an object by id. Both ids are text capped at 50 characters, and null
	/// skips the check.
	/// </summary>
	[System.Serializable]
	public class AlleFenPermissionObject{ 
	//---------------------------------------------------
	#region Private properties
	private bool _isChanged;
	/// <summary>
	/// Only MarkAsDeleted sets this, and it is never cleared here.
	/// </summary>
	private bool _isDeleted;
	private string _permissionid;
	private string _objectid;
	#endregion
		
	//---------------------------------------------------
	#region Constructor
	public AlleFenPermissionObject()
	{  _permissionid = string.Empty; 
_objectid = string.Empty; 
	}// constructor
	#endregion

	//---------------------------------------------------
	#region Properties
	public virtual string PermissionId { 
get {
return _permissionid; 
} //end get
// Over 50 characters throws before anything changes. IsChanged is set only when the value actually
// differs.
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

	/// <summary>
	/// Once true, stays true for the life of the instance.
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

		AlleFenPermissionObject andObj = (AlleFenPermissionObject) obj;

		return ( _permissionid == andObj.PermissionId && _objectid == andObj.ObjectId );
	}

	public override int GetHashCode ()
	{
		string hashStr= this.GetType().FullName + "|" + _permissionid + "|" + _objectid;
	    return hashStr.GetHashCode();
	}

	#endregion


	}// End Class

}// End namespace
