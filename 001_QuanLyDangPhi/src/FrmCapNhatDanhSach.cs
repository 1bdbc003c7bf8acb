using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AlleFen.Framework.Service;

namespace QuanLyDangPhi
{
    /// <summary>
    /// List-and-edit logic shared by the list forms and the fee forms: a grid of the rows, the fields of the chosen
    /// row and the buttons Thêm / Sửa / Xóa / Lưu / Đóng. A derived form supplies the rows, the
    /// grid cells, the fields and the check of the required inputs; saving and deleting go
    /// through the service of the entity. A derived form needing more room for its fields calls
    /// DatKichThuoc.
    /// </summary>
    public class FrmCapNhatDanhSach<T> : Form where T : class, new()
    {
        private System.ComponentModel.IContainer components = null;

        protected IAlleFenService<T> Service;
        protected FormStatus TrangThai = FormStatus.VIEW;
        /// <summary>True when the form works for the unit in use and refuses to open without one.</summary>
        protected bool CanDonViSuDung;

        public FrmCapNhatDanhSach()
        {
            InitializeComponent();
        }

        /// <summary>Rows to list.</summary>
        protected virtual List<T> LayDanhSach() { return new List<T>(); }

        /// <summary>Grid cells of one row, in the order of the columns.</summary>
        protected virtual object[] DongHienThi(T item) { return new object[0]; }

        /// <summary>Shows a row in the fields; null shows the values of a new row.</summary>
        protected virtual void HienThi(T item) { }

        /// <summary>Message refusing the fields as entered, or "" when they can be saved.</summary>
        protected virtual string KiemTra(T item) { return ""; }

        /// <summary>Copies the fields into the entity.</summary>
        protected virtual void GhiVao(T item) { }

        /// <summary>Writes the entity; a form numbering its rows or replacing others does it here.</summary>
        protected virtual void LuuVaoCSDL(T item)
        {
            Service.SaveOrUpdate(item);
        }

        /// <summary>Deletes the entity; a form noting what the deletion means does it here.</summary>
        protected virtual void XoaKhoiCSDL(T item)
        {
            Service.Delete(item);
        }

        /// <summary>The question asked before the chosen row is deleted.</summary>
        protected virtual string CauHoiXoa(T item)
        {
            return "Bạn có muốn xóa dòng đang chọn?";
        }

        /// <summary>The row chosen in the grid, or null.</summary>
        internal T DongDangChon
        {
            get
            {
                if (dgvDanhSach.CurrentRow == null)
                    return null;
                return dgvDanhSach.CurrentRow.Tag as T;
            }
        }

        /// <summary>Reads the rows again and lists them, then shows the first.</summary>
        internal void NapDanhSach()
        {
            List<T> danhSach = LayDanhSach();
            dgvDanhSach.Rows.Clear();
            foreach (T item in danhSach)
            {
                int i = dgvDanhSach.Rows.Add(DongHienThi(item));
                dgvDanhSach.Rows[i].Tag = item;
            }
            DatTrangThai(FormStatus.VIEW);
        }

        internal void ChonDong(T item)
        {
            foreach (DataGridViewRow row in dgvDanhSach.Rows)
                if (row.Tag == item)
                    dgvDanhSach.CurrentCell = row.Cells[0];
            DatTrangThai(FormStatus.VIEW);
        }

        protected void DatTrangThai(FormStatus trangThai)
        {
            TrangThai = trangThai;
            bool nhap = trangThai == FormStatus.ADDNEW || trangThai == FormStatus.UPDATE;
            grbThongTin.Enabled = nhap;
            btnLuu.Enabled = nhap;
            btnSua.Enabled = !nhap && DongDangChon != null;
            btnXoa.Enabled = !nhap && DongDangChon != null;
            HienThi(trangThai == FormStatus.ADDNEW ? null : DongDangChon);
        }

        internal void ThemMoi()
        {
            DatTrangThai(FormStatus.ADDNEW);
        }

        internal void Sua()
        {
            if (DongDangChon != null)
                DatTrangThai(FormStatus.UPDATE);
        }

        /// <summary>
        /// Saves the fields as a new row or into the chosen one. Returns the refusal message, or
        /// "" once saved. The entity is touched only after the check, so a refused edit leaves
        /// nothing changed in the shared session.
        /// </summary>
        internal string Luu()
        {
            if (TrangThai != FormStatus.ADDNEW && TrangThai != FormStatus.UPDATE)
                return "";
            T item = TrangThai == FormStatus.UPDATE ? DongDangChon : null;
            string thongBao = KiemTra(item);
            if (thongBao != "")
                return thongBao;
            if (item == null)
                item = new T();
            GhiVao(item);
            LuuVaoCSDL(item);
            NapDanhSach();
            ChonDong(item);
            return "";
        }

        internal void Xoa()
        {
            T item = DongDangChon;
            if (item == null)
                return;
            XoaKhoiCSDL(item);
            NapDanhSach();
        }

        /// <summary>
        /// A label and a number box in the field box; every number box reports its errors to
        /// errorProvider, and an empty box is left to KiemTraSo.
        /// </summary>
        protected NumberTextBox TaoOSo(string nhan, int x, int y)
        {
            if (nhan != null)
                TaoNhan(nhan, x, y);
            NumberTextBox o = new NumberTextBox();
            o.AllowEmpty = true;
            o.Location = new System.Drawing.Point(x + 150, y);
            o.Size = new System.Drawing.Size(110, 20);
            o.TextAlign = HorizontalAlignment.Right;
            o.ErrorIndicator = this.errorProvider;
            o.Text = "0";
            this.grbThongTin.Controls.Add(o);
            return o;
        }

        protected Label TaoNhan(string nhan, int x, int y)
        {
            Label l = new Label();
            l.AutoSize = true;
            l.Location = new System.Drawing.Point(x, y + 3);
            l.Text = nhan;
            this.grbThongTin.Controls.Add(l);
            return l;
        }

        /// <summary>Widens the window and makes the field box taller; the buttons stay below it.</summary>
        protected void DatKichThuoc(int rong, int caoThongTin)
        {
            this.dgvDanhSach.Width = rong - 24;
            foreach (DataGridViewColumn cot in this.dgvDanhSach.Columns)
                cot.Width = (rong - 27) / this.dgvDanhSach.Columns.Count;
            this.grbThongTin.Size = new System.Drawing.Size(rong - 24, caoThongTin);
            int y = this.grbThongTin.Bottom + 10;
            int x = (rong - 640) / 2;
            this.btnThem.Location = new System.Drawing.Point(x + 148, y);
            this.btnSua.Location = new System.Drawing.Point(x + 234, y);
            this.btnXoa.Location = new System.Drawing.Point(x + 320, y);
            this.btnLuu.Location = new System.Drawing.Point(x + 406, y);
            this.btnDong.Location = new System.Drawing.Point(rong - 104, y);
            this.ClientSize = new System.Drawing.Size(rong, y + 37);
        }

        /// <summary>Shows the DanhMuc entry of that value in a list of DanhMuc rows; none when absent.</summary>
        protected static void ChonGiaTri(ComboBox cbo, int giaTri)
        {
            int chon = -1;
            for (int i = 0; i < cbo.Items.Count; i++)
                if (((Lorrelor.QuanLyDangPhi.Data.DanhMuc)cbo.Items[i]).GiaTri == giaTri)
                    chon = i;
            cbo.SelectedIndex = chon;
            // A bound list may move back to its first item on the first -1.
            cbo.SelectedIndex = chon;
        }

        protected ComboBox TaoChon(string nhan, int x, int y, params object[] cacMuc)
        {
            TaoNhan(nhan, x, y);
            ComboBox c = new ComboBox();
            c.DropDownStyle = ComboBoxStyle.DropDownList;
            c.Location = new System.Drawing.Point(x + 150, y);
            c.Size = new System.Drawing.Size(230, 21);
            c.Items.AddRange(cacMuc);
            this.grbThongTin.Controls.Add(c);
            return c;
        }

        protected TextBox TaoOChu(string nhan, int x, int y, int doDaiToiDa)
        {
            TaoNhan(nhan, x, y);
            TextBox t = new TextBox();
            t.Location = new System.Drawing.Point(x + 150, y);
            t.Size = new System.Drawing.Size(230, 20);
            t.MaxLength = doDaiToiDa;
            this.grbThongTin.Controls.Add(t);
            return t;
        }

        /// <summary>
        /// The period of a row: report type (0 month, 1 quarter, 2 year, as the reports read
        /// KieuBaoCao), month and year; the quarter follows from the month.
        /// </summary>
        protected void TaoKyBaoCao(int x, int y)
        {
            this.cboKieuBaoCao = TaoChon("Kiểu báo cáo", x, y, "Tháng", "Quý", "Năm");
            this.cboKieuBaoCao.Width = 110;
            this.txtThang = TaoOSo("Tháng", x, y + 26);
            this.txtThang.SetConstraints(0, 1, 12);
            this.txtThang.ShowSeparator = false;
            this.txtNam = TaoOSo("Năm", x, y + 52);
            this.txtNam.SetConstraints(0, 1, 9999);
            this.txtNam.ShowSeparator = false;
        }

        /// <summary>Shows a period; a new row takes this month of the working year.</summary>
        protected void HienKyBaoCao(bool moi, int kieuBaoCao, int thang, int nam)
        {
            if (moi)
            {
                kieuBaoCao = 0;
                thang = DateTime.Today.Month;
                nam = Global.NamLamViec > 0 ? Global.NamLamViec : DateTime.Today.Year;
            }
            this.cboKieuBaoCao.SelectedIndex = kieuBaoCao >= 0 && kieuBaoCao <= 2 ? kieuBaoCao : 0;
            this.txtThang.Text = thang.ToString();
            this.txtNam.Text = nam.ToString();
        }

        protected string KiemTraKyBaoCao()
        {
            return KiemTraSo(this.txtThang, "Tháng", this.txtNam, "Năm");
        }

        /// <summary>"" when the box holds a number, else the message refusing it.</summary>
        protected string KiemTraSo(NumberTextBox o, string ten)
        {
            if (o.Text.Trim() == "")
                return "Bạn chưa nhập " + ten;
            decimal d;
            if (this.errorProvider.GetError(o) != "" || !decimal.TryParse(o.Text, out d))
                return ten + " không hợp lệ";
            return "";
        }

        /// <summary>The first refusal of the boxes, each paired with its name, or "".</summary>
        protected string KiemTraSo(params object[] oVaTen)
        {
            for (int i = 0; i + 1 < oVaTen.Length; i += 2)
            {
                string thongBao = KiemTraSo((NumberTextBox)oVaTen[i], (string)oVaTen[i + 1]);
                if (thongBao != "")
                    return thongBao;
            }
            return "";
        }

        protected static decimal So(NumberTextBox o)
        {
            return decimal.Parse(o.Text);
        }

        protected static int SoNguyen(NumberTextBox o)
        {
            return (int)decimal.Parse(o.Text);
        }

        protected static string HienSo(decimal d)
        {
            return d.ToString("#,##0.##");
        }

        private void FrmCapNhatDanhSach_Load(object sender, EventArgs e)
        {
            if (CanDonViSuDung && Global.G_DangBo == null)
            {
                MessageBox.Show("Bạn chưa chọn đơn vị đảng bộ đang sử dụng", "Thông báo");
                this.Close();
                return;
            }
            NapDanhSach();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // A number box holding a value it refuses cancels the close through validation;
            // closing saves nothing, so the window closes all the same.
            e.Cancel = false;
            base.OnFormClosing(e);
        }

        private void dgvDanhSach_SelectionChanged(object sender, EventArgs e)
        {
            // Choosing another row leaves an unsaved add or edit.
            DatTrangThai(FormStatus.VIEW);
        }

        private void btnThem_Click(object sender, EventArgs e)
        {
            ThemMoi();
        }

        private void btnSua_Click(object sender, EventArgs e)
        {
            Sua();
        }

        private void btnXoa_Click(object sender, EventArgs e)
        {
            if (DongDangChon == null)
                return;
            if (MessageBox.Show(CauHoiXoa(DongDangChon), "Thông báo", MessageBoxButtons.YesNo) == DialogResult.Yes)
                Xoa();
        }

        private void btnLuu_Click(object sender, EventArgs e)
        {
            string thongBao = Luu();
            if (thongBao != "")
                MessageBox.Show(thongBao, "Thông báo");
        }

        private void btnDong_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgvDanhSach = new System.Windows.Forms.DataGridView();
            this.grbThongTin = new System.Windows.Forms.GroupBox();
            this.btnThem = new System.Windows.Forms.Button();
            this.btnSua = new System.Windows.Forms.Button();
            this.btnXoa = new System.Windows.Forms.Button();
            this.btnLuu = new System.Windows.Forms.Button();
            this.btnDong = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDanhSach)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDanhSach
            // 
            this.dgvDanhSach.AllowUserToAddRows = false;
            this.dgvDanhSach.AllowUserToDeleteRows = false;
            this.dgvDanhSach.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDanhSach.Location = new System.Drawing.Point(12, 12);
            this.dgvDanhSach.MultiSelect = false;
            this.dgvDanhSach.Name = "dgvDanhSach";
            this.dgvDanhSach.ReadOnly = true;
            this.dgvDanhSach.RowHeadersVisible = false;
            this.dgvDanhSach.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDanhSach.Size = new System.Drawing.Size(616, 230);
            this.dgvDanhSach.TabIndex = 0;
            this.dgvDanhSach.SelectionChanged += new System.EventHandler(this.dgvDanhSach_SelectionChanged);
            // 
            // grbThongTin
            // 
            this.grbThongTin.Location = new System.Drawing.Point(12, 250);
            this.grbThongTin.Name = "grbThongTin";
            this.grbThongTin.Size = new System.Drawing.Size(616, 140);
            this.grbThongTin.TabIndex = 1;
            this.grbThongTin.TabStop = false;
            this.grbThongTin.Text = "Thông tin";
            // 
            // btnThem
            // 
            this.btnThem.Location = new System.Drawing.Point(148, 400);
            this.btnThem.Name = "btnThem";
            this.btnThem.Size = new System.Drawing.Size(80, 25);
            this.btnThem.TabIndex = 2;
            this.btnThem.Text = "Thêm";
            this.btnThem.UseVisualStyleBackColor = true;
            this.btnThem.Click += new System.EventHandler(this.btnThem_Click);
            // 
            // btnSua
            // 
            this.btnSua.Location = new System.Drawing.Point(234, 400);
            this.btnSua.Name = "btnSua";
            this.btnSua.Size = new System.Drawing.Size(80, 25);
            this.btnSua.TabIndex = 3;
            this.btnSua.Text = "Sửa";
            this.btnSua.UseVisualStyleBackColor = true;
            this.btnSua.Click += new System.EventHandler(this.btnSua_Click);
            // 
            // btnXoa
            // 
            this.btnXoa.Location = new System.Drawing.Point(320, 400);
            this.btnXoa.Name = "btnXoa";
            this.btnXoa.Size = new System.Drawing.Size(80, 25);
            this.btnXoa.TabIndex = 4;
            this.btnXoa.Text = "Xóa";
            this.btnXoa.UseVisualStyleBackColor = true;
            this.btnXoa.Click += new System.EventHandler(this.btnXoa_Click);
            // 
            // btnLuu
            // 
            this.btnLuu.Location = new System.Drawing.Point(406, 400);
            this.btnLuu.Name = "btnLuu";
            this.btnLuu.Size = new System.Drawing.Size(80, 25);
            this.btnLuu.TabIndex = 5;
            this.btnLuu.Text = "Lưu";
            this.btnLuu.UseVisualStyleBackColor = true;
            this.btnLuu.Click += new System.EventHandler(this.btnLuu_Click);
            // 
            // btnDong
            // 
            this.btnDong.Location = new System.Drawing.Point(548, 400);
            this.btnDong.Name = "btnDong";
            this.btnDong.Size = new System.Drawing.Size(80, 25);
            this.btnDong.TabIndex = 6;
            this.btnDong.Text = "Đóng";
            this.btnDong.UseVisualStyleBackColor = true;
            this.btnDong.Click += new System.EventHandler(this.btnDong_Click);
            // 
            // FrmCapNhatDanhSach
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 437);
            this.Controls.Add(this.dgvDanhSach);
            this.Controls.Add(this.grbThongTin);
            this.Controls.Add(this.btnThem);
            this.Controls.Add(this.btnSua);
            this.Controls.Add(this.btnXoa);
            this.Controls.Add(this.btnLuu);
            this.Controls.Add(this.btnDong);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmCapNhatDanhSach";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmCapNhatDanhSach_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDanhSach)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.DataGridView dgvDanhSach;
        protected System.Windows.Forms.GroupBox grbThongTin;
        protected System.Windows.Forms.ErrorProvider errorProvider;
        protected internal System.Windows.Forms.ComboBox cboKieuBaoCao;
        protected internal NumberTextBox txtThang;
        protected internal NumberTextBox txtNam;
        internal System.Windows.Forms.Button btnThem;
        internal System.Windows.Forms.Button btnSua;
        internal System.Windows.Forms.Button btnXoa;
        internal System.Windows.Forms.Button btnLuu;
        internal System.Windows.Forms.Button btnDong;
    }
}
