using System;
namespace AlleFen.Framework.Data{
	/// <summary>
	/// User record. Equality goes by UserId only. The caps differ from other records for the same
	/// names: UserId and PortalId allow 100 here, but 50 in AlleFenUserRole.
	/// </summary>
	[System.Serializable]
	public class AlleFenUsers{ 
	//---------------------------------------------------
	#region Private properties
	private bool _isChanged;
	private bool _isDeleted;
	private string _userid;
	private string _portalid;
	private string _applicationid;
	private string _moduleid;
	private string _username;
	private string _firstname;
	private string _lastname;
	private bool _isadministratoruser;
	private string _email;
	private string _displayname;
	private string _password;
	#endregion
		
	//---------------------------------------------------
	#region Constructor
	public AlleFenUsers()
	{  _userid = string.Empty; 
_portalid = string.Empty; 
_applicationid = string.Empty; 
_moduleid = string.Empty; 
_username = string.Empty; 
_firstname = string.Empty; 
_lastname = string.Empty; 
_isadministratoruser = false; 
_email = string.Empty; 
_displayname = string.Empty; 
_password = string.Empty; 
	}// constructor
	#endregion

	//---------------------------------------------------
	#region Properties
	public virtual string UserId { 
get {
return _userid; 
} //end get
// Up to 100 characters. Equals compares UserId with the string == operator, which is ordinal, so
// ids that differ only in letter case are different users.
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 100) throw new ArgumentOutOfRangeException("Invalid value for UserId", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_userid != value); 
_userid = value; 
} // end set
	}// end UserId

	/// <summary>
	/// PortalId allows 100 characters while ApplicationId and ModuleId allow 50. A value valid here
	/// can throw when copied into AlleFenUserRole.PortalId.
	/// </summary>
	public virtual string PortalId { 
get {
return _portalid; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 100) throw new ArgumentOutOfRangeException("Invalid value for PortalId", value, value.ToString());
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

	public virtual string UserName { 
get {
return _username; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 100) throw new ArgumentOutOfRangeException("Invalid value for UserName", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_username != value); 
_username = value; 
} // end set
	}// end UserName

	public virtual string FirstName { 
get {
return _firstname; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 50) throw new ArgumentOutOfRangeException("Invalid value for FirstName", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_firstname != value); 
_firstname = value; 
} // end set
	}// end FirstName

	public virtual string LastName { 
get {
return _lastname; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 50) throw new ArgumentOutOfRangeException("Invalid value for LastName", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_lastname != value); 
_lastname = value; 
} // end set
	}// end LastName

	public virtual bool IsAdministratorUser { 
get {
return _isadministratoruser; 
} //end get
set{ 
//Mark this field has been changed
_isChanged = _isChanged || (_isadministratoruser != value); 
_isadministratoruser = value; 
} // end set
	}// end IsAdministratorUser

	public virtual string Email { 
get {
return _email; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 50) throw new ArgumentOutOfRangeException("Invalid value for Email", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_email != value); 
_email = value; 
} // end set
	}// end Email

	public virtual string DisplayName { 
get {
return _displayname; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 128) throw new ArgumentOutOfRangeException("Invalid value for DisplayName", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_displayname != value); 
_displayname = value; 
} // end set
	}// end DisplayName

	/// <summary>
	/// Capped at 128 characters. The value is stored and returned exactly as given, with no
	/// transformation in this class.
	/// </summary>
	public virtual string Password { 
get {
return _password; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 128) throw new ArgumentOutOfRangeException("Invalid value for Password", value.Length, "Password is longer than 128 characters.");
}
//Mark this field has been changed
_isChanged = _isChanged || (_password != value); 
_password = value; 
} // end set
	}// end Password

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

	/// <summary>
	/// Runtime types must match exactly. Since this class is not sealed, a subclass instance never
	/// equals a AlleFenUsers with the same UserId.
	/// </summary>
	public override bool Equals(object obj)
	{
		if( this == obj )return true;

		if ((obj == null) || ( obj.GetType()!= this.GetType() )) return false;

		AlleFenUsers andObj = (AlleFenUsers) obj;

		// This side reads the field but the other side reads the virtual UserId property, so a
		// subclass that overrides the getter changes what is compared.
		return ( andObj!=null && _userid == andObj.UserId );
	}

    public override int GetHashCode()
    {
        // Hash is 1539 times the UserId string hash (0 for no UserId), wrapping on overflow.
        // Users with equal UserId always get equal hashes, which keeps it consistent with Equals.
        int hashCode = 57;
        hashCode = 27 * hashCode * (_userid == null ? 0 : _userid.GetHashCode()); //(pk)
        return hashCode;
    }

	#endregion


	}// End Class

}// End namespace
