using System;
namespace AlleFen.Framework.Data{
	/// <summary>
	/// Sealed file resource record keyed by ResourceId. Equals and GetHashCode ignore every other
	/// field.
	/// </summary>
	[System.Serializable]
	public sealed class AlleFenResource{ 
	//---------------------------------------------------
	#region Private properties
	private bool _isChanged;
	private bool _isDeleted;
	private int _resourceid;
	private int _articleid;
	private int _categoryid;
	private string _filepath;
	private string _resourcename;
	#endregion
		
	//---------------------------------------------------
	#region Constructor
	public AlleFenResource()
	{  _resourceid = 0; 
_articleid = 0; 
_categoryid = 0; 
_filepath = string.Empty; 
_resourcename = string.Empty; 
	}// constructor
	#endregion

	//---------------------------------------------------
	#region Properties
	public int ResourceId { 
get {
return _resourceid; 
} //end get
// Int setters store any value with no range check. IsChanged flips only when the number differs.
set{ 
//Mark this field has been changed
_isChanged = _isChanged || (_resourceid != value); 
_resourceid = value; 
} // end set
	}// end ResourceId

	public int ArticleId { 
get {
return _articleid; 
} //end get
set{ 
//Mark this field has been changed
_isChanged = _isChanged || (_articleid != value); 
_articleid = value; 
} // end set
	}// end ArticleId

	public int CategoryId { 
get {
return _categoryid; 
} //end get
set{ 
//Mark this field has been changed
_isChanged = _isChanged || (_categoryid != value); 
_categoryid = value; 
} // end set
	}// end CategoryId

	/// <summary>
	/// FilePath allows up to 1000 characters and ResourceName up to 255. Null skips the check, and
	/// a longer value throws with the field unchanged.
	/// </summary>
	public string FilePath { 
get {
return _filepath; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 1000) throw new ArgumentOutOfRangeException("Invalid value for FilePath", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_filepath != value); 
_filepath = value; 
} // end set
	}// end FilePath

	public string ResourceName { 
get {
return _resourcename; 
} //end get
set{ 
if(value != null){
//Check max length for this field
if( value.Length > 255) throw new ArgumentOutOfRangeException("Invalid value for ResourceName", value, value.ToString());
}
//Mark this field has been changed
_isChanged = _isChanged || (_resourcename != value); 
_resourcename = value; 
} // end set
	}// end ResourceName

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

		AlleFenResource andObj = (AlleFenResource) obj;

		return ( andObj!=null && _resourceid == andObj.ResourceId );
	}

    public override int GetHashCode()
    {
        // Hash is 1539 * ResourceId. For example, ResourceId 3 gives 4617 and ResourceId 0 gives
        // 0. Large ids wrap around in the default unchecked context.
        int hashCode = 57;
        hashCode = 27 * hashCode * _resourceid.GetHashCode(); //(pk)
        return hashCode;
    }

	#endregion


	}// End Class

}// End namespace
