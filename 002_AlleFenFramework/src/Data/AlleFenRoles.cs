using System;
namespace AlleFen.Framework.Data{
	/// <summary>
	/// Role record. RoleId and RoleName allow 100 characters, and the portal, application and
	/// module ids allow 50. Null skips every length check.
	/// </summary>
	[System.Serializable]
	public class AlleFenRoles{ 
	//---------------------------------------------------
	#region Private properties
	private bool _isChanged;
	/// <summary>
	/// Only MarkAsDeleted sets this, and it is never cleared here.
	/// </summary>
	private bool _isDeleted;
	private string _roleid;
	private string _rolename;
	private string _portalid;
	private string _applicationid;
	private string _moduleid;
	private string _descriptions;
	#endregion
		
	//---------------------------------------------------
	#region Constructor
	public AlleFenRoles()
	{  _roleid = string.Empty; 
_rolename = string.Empty; 
_portalid = string.Empty; 
_applicationid = string.Empty; 
_moduleid = string.Empty; 
_descriptions = string.Empty; 
	}// constructor
	#endregion

	//---------------------------------------------------
	#region Properties
	public virtual string RoleId { 
get {
return _roleid; 
} //end get
// Over 100 characters throws before anything changes. IsChanged only ever goes from false to true,
// and only when the new value differs from the stored one.
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 100) throw new ArgumentOutOfRangeException("Invalid value for RoleId", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_roleid != value); 
_roleid = value; 
} // end set
	}// end RoleId

	public virtual string RoleName { 
get {
return _rolename; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 100) throw new ArgumentOutOfRangeException("Invalid value for RoleName", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_rolename != value); 
_rolename = value; 
} // end set
	}// end RoleName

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

	public virtual string Descriptions { 
get {
return _descriptions; 
} //end get
// Descriptions is capped at 50, below RoleName's 100, so a 51-character description throws even
// though the same text fits in RoleName.
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 50) throw new ArgumentOutOfRangeException("Invalid value for Descriptions", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_descriptions != value); 
_descriptions = value; 
} // end set
	}// end Descriptions

	/// <summary>
	/// Stays true once set. Setting a field back to its earlier value does not clear it.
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

		AlleFenRoles andObj = (AlleFenRoles) obj;

		return ( _roleid == andObj.RoleId );
	}

	public override int GetHashCode ()
	{
		string hashStr= this.GetType().FullName + "|" + _roleid;
	    return hashStr.GetHashCode();
	}

	#endregion


	}// End Class

}// End namespace
