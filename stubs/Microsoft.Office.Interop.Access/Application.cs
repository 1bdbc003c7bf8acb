// Stand-in: Microsoft Access automation (the Office PIA Microsoft.Office.Interop.Access) can't be had.
// The desktop program only names the type (FrmMainForm.accessApp, which nothing reads or assigns).
namespace Microsoft.Office.Interop.Access
{
    public interface Application
    {
    }
}
