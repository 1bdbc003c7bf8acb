using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("QuanLyDangPhi")]
[assembly: AssemblyProduct("Phần mềm quản lý Đảng phí")]
[assembly: AssemblyVersion("2.0.0.4")]
[assembly: InternalsVisibleTo("Tests")]
