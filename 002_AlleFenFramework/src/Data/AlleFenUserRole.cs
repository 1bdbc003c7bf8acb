using System;
namespace AlleFen.Framework.Data{
	/// <summary>
	/// Link record between a user and a role, scoped by portal, application and module ids. Every
	/// id is text capped at 50 characters. Null is accepted and skips the length check.
	/// </summary>
	[System.Serializable]
	public class AlleFenUserRole{ 
	//---------------------------------------------------
	#region Private properties
	private bool _isChanged;
	/// <summary>
	/// Only MarkAsDeleted sets this, and nothing in this class clears it, so a record marked
	/// deleted stays deleted.
	/// </summary>
	private bool _isDeleted;
	private string _userid;
	private string _roleid;
	private string _portalid;
	private string _applicationid;
	private string _moduleid;
	#endregion
		
	//---------------------------------------------------
	#region Constructor
	public AlleFenUserRole()
	{  _userid = string.Empty; 
_roleid = string.Empty; 
_portalid = string.Empty; 
_applicationid = string.Empty; 
_moduleid = string.Empty; 
	}// constructor
	#endregion

	//---------------------------------------------------
	#region Properties
	public virtual string UserId { 
get {
return _userid; 
} //end get
// A value over 50 characters throws before the flag or the field is touched, so both keep their
// old state. Once IsChanged turns true it stays true, even if the original value is set back.
// Assigning the same value leaves it as it was.
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 50) throw new ArgumentOutOfRangeException("Invalid value for UserId", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_userid != value); 
_userid = value; 
} // end set
	}// end UserId

	public virtual string RoleId { 
get {
return _roleid; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 50) throw new ArgumentOutOfRangeException("Invalid value for RoleId", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_roleid != value); 
_roleid = value; 
} // end set
	}// end RoleId

	public virtual string PortalId { 
get {
return _portalid; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 50) throw new ArgumentOutOfRangeException("Invalid value for PortalId", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_portalid != value); 
_portalid = value; 
} // end set
	}// end PortalId

	public virtual string ApplicationId { 
get {
return _applicationid; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 50) throw new ArgumentOutOfRangeException("Invalid value for ApplicationId", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_applicationid != value); 
_applicationid = value; 
} // end set
	}// end ApplicationId

	public virtual string ModuleId { 
get {
return _moduleid; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 50) throw new ArgumentOutOfRangeException("Invalid value for ModuleId", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_moduleid != value); 
_moduleid = value; 
} // end set
	}// end ModuleId

	/// <summary>
	/// Read-only. No member of this class resets it to false.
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

		AlleFenUserRole andObj = (AlleFenUserRole) obj;

		return ( _userid == andObj.UserId && _roleid == andObj.RoleId );
	}

	public override int GetHashCode ()
	{
		string hashStr= this.GetType().FullName + "|" + _userid + "|" + _roleid;
	    return hashStr.GetHashCode();
	}

	#endregion


	}// End Class

}// End namespace
