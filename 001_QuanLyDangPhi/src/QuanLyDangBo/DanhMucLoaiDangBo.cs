namespace QuanLyDangPhi.QuanLyDangBo
{
    /// <summary>
    /// "Danh mục loại đảng bộ": the DanhMuc rows of KieuDanhMuc 2 (unit types). FrmMainForm
    /// rewrites the names of values 1 and 3 at every start.
    /// </summary>
    public class DanhMucLoaiDangBo : FrmDanhMuc
    {
        public DanhMucLoaiDangBo()
            : base(2)
        {
            this.Name = "DanhMucLoaiDangBo";
            this.Text = "Danh mục loại đảng bộ";
        }
    }
}
