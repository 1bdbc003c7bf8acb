namespace QuanLyDangPhi.QuanLyDangBo
{
    /// <summary>
    /// "Danh mục cấp đảng bộ": the DanhMuc rows of KieuDanhMuc 1 (unit levels). FrmMainForm
    /// rewrites the names of values 1–6 at every start.
    /// </summary>
    public class FrmDanhMucCapDangBo : FrmDanhMuc
    {
        public FrmDanhMucCapDangBo()
            : base(1)
        {
            this.Name = "FrmDanhMucCapDangBo";
            this.Text = "Danh mục cấp đảng bộ";
        }
    }
}
