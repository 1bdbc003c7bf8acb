using System;
namespace AlleFen.Framework.Data{
	/// <summary>
	/// Sealed module placement record. Equals and GetHashCode go by Id alone, so two instances with
	/// the same Id match whatever their other fields hold.
	/// </summary>
	[System.Serializable]
	public sealed class AlleFenModules{ 
	//---------------------------------------------------
	#region Private properties
	private bool _isChanged;
	private bool _isDeleted;
	private int _id;
	private AlleFenDesktopModules _desktopmoduleid;
	private int _tabid;
	private int _vieworder;
	private string _panename;
	private string _containerpath;
	#endregion
		
	//---------------------------------------------------
	#region Constructor
	public AlleFenModules()
	{  _id = 0; 
// Starts with a fresh AlleFenDesktopModules instance rather than null, so DesktopModuleId is
// non-null until someone assigns null.
_desktopmoduleid = new AlleFenDesktopModules(); 
_tabid = 0; 
_vieworder = 0; 
_panename = string.Empty; 
	}// constructor
	#endregion

	//---------------------------------------------------
	#region Properties
	public int Id { 
get {
return _id; 
} //end get
// Int setters have no range check. Zero, negative and any other int value is stored as given.
set{ 
//Mark this field has been changed
_isChanged = _isChanged || (_id != value); 
_id = value; 
} // end set
	}// end Id

	public AlleFenDesktopModules DesktopModuleId { 
get {
return _desktopmoduleid; 
} //end get
set{ 
//Mark this field has been changed
_isChanged = _isChanged || (_desktopmoduleid != value); 
_desktopmoduleid = value; 
} // end set
	}// end DesktopModuleId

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

	public int ViewOrder { 
get {
return _vieworder; 
} //end get
set{ 
//Mark this field has been changed
_isChanged = _isChanged || (_vieworder != value); 
_vieworder = value; 
} // end set
	}// end ViewOrder

	public string PaneName { 
get {
return _panename; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 1024) throw new ArgumentOutOfRangeException("Invalid value for PaneName", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_panename != value); 
_panename = value; 
} // end set
	}// end PaneName

	public string ContainerPath { 
get {
return _containerpath; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 1024) throw new ArgumentOutOfRangeException("Invalid value for ContainerPath", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_containerpath != value); 
_containerpath = value; 
} // end set
	}// end ContainerPath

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

		AlleFenModules andObj = (AlleFenModules) obj;

		return ( andObj!=null && _id == andObj.Id );
	}

    public override int GetHashCode()
    {
        // Hash is 27 * 57 * Id. For example, Id 5 gives 7695 and Id 0 gives 0. Large Ids wrap
        // around in the default unchecked context. Equal Ids always give equal hashes, which keeps
        // it consistent with Equals.
        int hashCode = 57;
        hashCode = 27 * hashCode * _id.GetHashCode(); //(pk)
        return hashCode;
    }

	#endregion


	}// End Class

}// End namespace
