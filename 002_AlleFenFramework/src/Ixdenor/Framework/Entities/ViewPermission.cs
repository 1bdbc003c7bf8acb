namespace Ixdenor.Framework.Entities
{
	/// <summary>
	/// Summary description for ViewPermission.
	/// </summary>
	public class ViewPermission
	{
		/// <summary>
		/// No state or behaviour. The constructor does nothing.
		/// </summary>
		public ViewPermission()
		{
		}

	}
}
