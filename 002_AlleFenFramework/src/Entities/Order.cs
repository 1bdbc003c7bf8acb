/*
 * Pairs a property name with an ascending flag, both set by the constructor and changeable later
 * through public setters.
 */
namespace AlleFen.Framework.Entities
{
	/// <summary>
	/// Summary description for Order.
	/// </summary>
	public class Order
	{
	private string propertyName;
	private bool ascending;
	public bool Ascending
	{
		get { return ascending;}
		set { ascending = value ; }
	}
	public string PropertyName
	{
		get { return propertyName;}
		set { propertyName = value ; }
	}
	/// <summary>
	/// Stores both arguments unchecked, so a null or empty name is kept as given.
	/// </summary>
	public Order(string propertyName,bool ascending)
	{
		this.propertyName = propertyName;
		this.ascending =  ascending;
	}
	}
}
