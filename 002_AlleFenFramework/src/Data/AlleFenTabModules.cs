using System;
namespace AlleFen.Framework.Data{
	/// <summary>
	/// Sealed record placing a module on a tab. Equals and GetHashCode go by TabModuleId alone, so
	/// every other field is ignored for identity.
	/// </summary>
	[System.Serializable]
	public sealed class AlleFenTabModules{ 
	//---------------------------------------------------
	#region Private properties
	private bool _isChanged;
	private bool _isDeleted;
	private int _tabmoduleid;
	private string _communityid;
	private int _tabid;
	private string _userid;
	private int _moduleid;
	private string _panename;
	private int _moduleorder;
	private int _cachetime;
	private string _alignment;
	private string _color;
	private string _border;
	private string _iconfile;
	private int _visibility;
	private string _containersrc;
	private bool _displaytitle;
	private bool _displayprint;
	private bool _displaysyndicate;
	#endregion
		
	//---------------------------------------------------
	#region Constructor
	public AlleFenTabModules()
	{  _tabmoduleid = 0; 
// All strings start empty, all ints zero and all flags false. A new record therefore has
// TabModuleId 0 and equals any other record that still has TabModuleId 0.
_communityid = string.Empty; 
_tabid = 0; 
_userid = string.Empty; 
_moduleid = 0; 
_panename = string.Empty; 
_moduleorder = 0; 
_cachetime = 0; 
_alignment = string.Empty; 
_color = string.Empty; 
_border = string.Empty; 
_iconfile = string.Empty; 
_visibility = 0; 
_containersrc = string.Empty; 
_displaytitle = false; 
_displayprint = false; 
_displaysyndicate = false; 
	}// constructor
	#endregion

	//---------------------------------------------------
	#region Properties
	public int TabModuleId { 
get {
return _tabmoduleid; 
} //end get
set{ 
//Mark this field has been changed
_isChanged = _isChanged || (_tabmoduleid != value); 
_tabmoduleid = value; 
} // end set
	}// end TabModuleId

	public string CommunityId { 
get {
return _communityid; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 100) throw new ArgumentOutOfRangeException("Invalid value for CommunityId", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_communityid != value); 
_communityid = value; 
} // end set
	}// end CommunityId

	public int TabId { 
get {
return _tabid; 
} //end get
set{ 
//Mark this field has been changed
_isChanged = _isChanged || (_tabid != value); 
_tabid = value; 
} // end set
	}// end TabId

	/// <summary>
	/// UserId allows 100 characters, the same cap as AlleFenUsers.UserId and twice that of
	/// AlleFenUserRole.UserId.
	/// </summary>
	public string UserId { 
get {
return _userid; 
} //end get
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

	public int ModuleId { 
get {
return _moduleid; 
} //end get
set{ 
//Mark this field has been changed
_isChanged = _isChanged || (_moduleid != value); 
_moduleid = value; 
} // end set
	}// end ModuleId

	/// <summary>
	/// PaneName is capped at 50 here, while AlleFenModules.PaneName allows 1024. A pane name over
	/// 50 characters fits there but throws here.
	/// </summary>
	public string PaneName { 
get {
return _panename; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 50) throw new ArgumentOutOfRangeException("Invalid value for PaneName", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_panename != value); 
_panename = value; 
} // end set
	}// end PaneName

	public int ModuleOrder { 
get {
return _moduleorder; 
} //end get
set{ 
//Mark this field has been changed
_isChanged = _isChanged || (_moduleorder != value); 
_moduleorder = value; 
} // end set
	}// end ModuleOrder

	/// <summary>
	/// CacheTime accepts any int, including zero and negative values. No unit or range is enforced
	/// here.
	/// </summary>
	public int CacheTime { 
get {
return _cachetime; 
} //end get
set{ 
//Mark this field has been changed
_isChanged = _isChanged || (_cachetime != value); 
_cachetime = value; 
} // end set
	}// end CacheTime

	public string Alignment { 
get {
return _alignment; 
} //end get
// Up to 10 characters. Only the length is checked, not the content.
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 10) throw new ArgumentOutOfRangeException("Invalid value for Alignment", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_alignment != value); 
_alignment = value; 
} // end set
	}// end Alignment

	public string Color { 
get {
return _color; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 20) throw new ArgumentOutOfRangeException("Invalid value for Color", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_color != value); 
_color = value; 
} // end set
	}// end Color

	public string Border { 
get {
return _border; 
} //end get
// Border accepts at most one character. Any longer string throws, while null and the empty string
// pass.
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 1) throw new ArgumentOutOfRangeException("Invalid value for Border", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_border != value); 
_border = value; 
} // end set
	}// end Border

	public string IconFile { 
get {
return _iconfile; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 100) throw new ArgumentOutOfRangeException("Invalid value for IconFile", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_iconfile != value); 
_iconfile = value; 
} // end set
	}// end IconFile

	/// <summary>
	/// Visibility is a plain int with no range check. Any value is stored.
	/// </summary>
	public int Visibility { 
get {
return _visibility; 
} //end get
set{ 
//Mark this field has been changed
_isChanged = _isChanged || (_visibility != value); 
_visibility = value; 
} // end set
	}// end Visibility

	public string ContainerSrc { 
get {
return _containersrc; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 200) throw new ArgumentOutOfRangeException("Invalid value for ContainerSrc", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_containersrc != value); 
_containersrc = value; 
} // end set
	}// end ContainerSrc

	/// <summary>
	/// Bool setters mark IsChanged only when the new value differs from the stored one. Setting it
	/// back later does not clear the flag.
	/// </summary>
	public bool DisplayTitle { 
get {
return _displaytitle; 
} //end get
set{ 
//Mark this field has been changed
_isChanged = _isChanged || (_displaytitle != value); 
_displaytitle = value; 
} // end set
	}// end DisplayTitle

	public bool DisplayPrint { 
get {
return _displayprint; 
} //end get
set{ 
//Mark this field has been changed
_isChanged = _isChanged || (_displayprint != value); 
_displayprint = value; 
} // end set
	}// end DisplayPrint

	public bool DisplaySyndicate { 
get {
return _displaysyndicate; 
} //end get
set{ 
//Mark this field has been changed
_isChanged = _isChanged || (_displaysyndicate != value); 
_displaysyndicate = value; 
} // end set
	}// end DisplaySyndicate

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

		AlleFenTabModules andObj = (AlleFenTabModules) obj;

		return ( andObj!=null && _tabmoduleid == andObj.TabModuleId );
	}

    public override int GetHashCode()
    {
        // Hash is 1539 * TabModuleId. For example, TabModuleId 2 gives 3078 and TabModuleId 0
        // gives 0. Large ids wrap around in the default unchecked context.
        int hashCode = 57;
        hashCode = 27 * hashCode * _tabmoduleid.GetHashCode(); //(pk)
        return hashCode;
    }

	#endregion


	}// End Class

}// End namespace
