namespace QuanLyDangPhi.Properties
{
    /// <summary>
    /// Resources of the program. The background art is not in the tree: a blank placeholder.
    /// </summary>
    internal class Resources
    {
        internal static System.Drawing.Bitmap background
        {
            get { return new System.Drawing.Bitmap(1, 1); }
        }
    }
}
