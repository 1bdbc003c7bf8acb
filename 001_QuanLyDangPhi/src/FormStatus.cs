/*
 * Lists four form modes, ADDNEW, UPDATE, DELETE and VIEW, numbered 0 to 3 by default.
 */
using QuanLyDangPhi.BaoCaoTongHop;

namespace QuanLyDangPhi
{
    public enum FormStatus
    {
        ADDNEW,
        UPDATE,
        DELETE,
        VIEW,
    }
}
