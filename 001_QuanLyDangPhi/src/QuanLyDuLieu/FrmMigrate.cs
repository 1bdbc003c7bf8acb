/*
 * Replaces the rows of the current database with those of an older database file the user picks,
 * and lists each copied table with its row count. DiTru reads the old file over its own connection
 * and writes through the shared session's connection inside one transaction. The columns of each
 * common table are read from the current file, and only the old columns that also exist there are
 * inserted, using one parameterized insert reused for every row. On any exception the transaction
 * is rolled back, the list is cleared and the message is returned. The old connection is closed in
 * every case.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using AlleFen.Helper;

namespace QuanLyDangPhi.QuanLyDuLieu
{
    /// <summary>
    /// Brings the data of an older database file of the program into the current one: each table
    /// both files have is emptied and filled with the old file's rows; columns the old table lacks
    /// take their defaults, and tables or columns the current file lacks are left out. IsOK tells
    /// the main form to copy the settings of the Info table into Info.xml and restart.
    /// </summary>
    public class FrmMigrate : Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Stays false until DiTru finishes; nothing in the form resets it.
        /// </summary>
        private bool _IsOK = false;

        public bool IsOK
        {
            get { return _IsOK; }
            set { _IsOK = value; }
        }

        public FrmMigrate()
        {
            InitializeComponent();
        }

        private void btnChonTep_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Dữ liệu (*.accdb;*.mdb)|*.accdb;*.mdb|Tất cả (*.*)|*.*";
            if (dlg.ShowDialog() == DialogResult.OK)
                txtTenTep.Text = dlg.FileName;
        }

        private void btnDiTru_Click(object sender, EventArgs e)
        {
            // File.Exists is false for an empty box or a folder, so either case shows this
            // message.
            if (!File.Exists(txtTenTep.Text))
            {
                MessageBox.Show("Bạn chưa chọn tệp dữ liệu cũ", "Thông báo");
                return;
            }
            if (MessageBox.Show("Dữ liệu hiện tại sẽ được thay bằng dữ liệu của tệp cũ. Bạn có chắc chắn muốn di trú?",
                    "Di trú dữ liệu cũ", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // Any non-empty result is shown and the form stays open, so the user can pick another
            // file.
            string thongBao = DiTru(txtTenTep.Text);
            if (thongBao != "")
            {
                MessageBox.Show(thongBao, "Thông báo");
                return;
            }
            MessageBox.Show("Di trú dữ liệu thành công, chương trình sẽ khởi động lại", "Thông báo");
            this.Close();
        }

        private void btnDong_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Wraps a name in double quotes and doubles any inner quote, so My"T becomes "My""T".
        /// </summary>
        private static string Ten(string ten)
        {
            return "\"" + ten.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Ordinal, case-insensitive membership test, so "info" matches "Info".
        /// </summary>
        private static bool Co(List<string> danhSach, string ten)
        {
            return danhSach.Exists(delegate(string s) { return String.Equals(s, ten, StringComparison.OrdinalIgnoreCase); });
        }

        /// <summary>
        /// Copies the old file's data in one transaction; returns "" when done (IsOK), else the
        /// message the form shows, with nothing changed.
        /// </summary>
        internal string DiTru(string tepCu)
        {
            DatabaseUtil util = new DatabaseUtil();
            IDbConnection connCu = null;
            // This connection belongs to the session; DiTru begins its transaction on it but never
            // closes it.
            IDbConnection conn = NHibernateHelper.GetCurrentSession().Connection;
            IDbTransaction tran = null;
            // Cleared so that a second run does not add to the rows of the first.
            lvBang.Items.Clear();
            try
            {
                List<string> bangCu;
                // A file that cannot be opened or listed gives the same message as one with no
                // common tables.
                try
                {
                    connCu = util.MoCoSoDuLieu(tepCu);
                    bangCu = util.DanhSachBang(connCu);
                }
                catch (Exception)
                {
                    return "Tệp " + tepCu + " không phải là dữ liệu của chương trình";
                }
                List<string> bangMoi = util.DanhSachBang(conn);
                // Keeps the old file's order and spelling of the names; these spellings are the
                // ones used in the SQL.
                List<string> bangChung = new List<string>();
                foreach (string bang in bangCu)
                    if (Co(bangMoi, bang))
                        bangChung.Add(bang);
                // With no common table, DiTru returns before any transaction is begun, so nothing
                // is changed.
                if (bangChung.Count == 0)
                    return "Tệp " + tepCu + " không phải là dữ liệu của chương trình";

                tran = conn.BeginTransaction();
                foreach (string bang in bangChung)
                {
                    List<string> cotMoi = new List<string>();
                    IDbCommand cmdCot = conn.CreateCommand();
                    cmdCot.Transaction = tran;
                    // The condition returns no rows, but the reader still reports the current
                    // table's column names. The command must carry tran because it runs on the
                    // connection holding the transaction.
                    cmdCot.CommandText = "select * from " + Ten(bang) + " where 0 = 1";
                    using (IDataReader r = cmdCot.ExecuteReader())
                        for (int i = 0; i < r.FieldCount; i++)
                            cotMoi.Add(r.GetName(i));

                    // The delete runs inside the transaction, so a later failure brings the
                    // deleted rows back on rollback.
                    IDbCommand cmdXoa = conn.CreateCommand();
                    cmdXoa.Transaction = tran;
                    cmdXoa.CommandText = "delete from " + Ten(bang);
                    cmdXoa.ExecuteNonQuery();

                    int soDong = 0;
                    // Reads the old file only, so it takes no transaction.
                    IDbCommand cmdDoc = connCu.CreateCommand();
                    cmdDoc.CommandText = "select * from " + Ten(bang);
                    using (IDataReader r = cmdDoc.ExecuteReader())
                    {
                        // Maps parameter k to a reader column. For example, if the old columns are
                        // A, B and C and B is missing from the current table, then @p0 reads
                        // column 0 and @p1 reads column 2.
                        List<int> viTri = new List<int>();
                        string cot = "";
                        string giaTri = "";
                        IDbCommand cmdGhi = conn.CreateCommand();
                        cmdGhi.Transaction = tran;
                        for (int i = 0; i < r.FieldCount; i++)
                        {
                            if (!Co(cotMoi, r.GetName(i)))
                                continue;
                            IDbDataParameter p = cmdGhi.CreateParameter();
                            // Numbered by the count of kept columns, so the names stay consecutive
                            // even when columns are skipped.
                            p.ParameterName = "@p" + viTri.Count.ToString();
                            cmdGhi.Parameters.Add(p);
                            cot += (cot == "" ? "" : ", ") + Ten(r.GetName(i));
                            giaTri += (giaTri == "" ? "" : ", ") + p.ParameterName;
                            viTri.Add(i);
                        }
                        // If no old column exists in the current table, the table is left empty
                        // and is listed with 0 rows.
                        if (viTri.Count > 0)
                        {
                            cmdGhi.CommandText = "insert into " + Ten(bang) + " (" + cot + ") values (" + giaTri + ")";
                            while (r.Read())
                            {
                                for (int k = 0; k < viTri.Count; k++)
                                    ((IDataParameter)cmdGhi.Parameters[k]).Value = r.GetValue(viTri[k]);
                                cmdGhi.ExecuteNonQuery();
                                soDong++;
                            }
                        }
                    }
                    ListViewItem item = new ListViewItem(bang);
                    item.SubItems.Add(soDong.ToString());
                    lvBang.Items.Add(item);
                }
                // The commit comes only after every table is done, so one failing table undoes all
                // of them.
                tran.Commit();
            }
            catch (Exception er)
            {
                // tran is still null if the failure came before BeginTransaction, for example
                // while listing the current tables.
                if (tran != null)
                    tran.Rollback();
                lvBang.Items.Clear();
                return "Di trú dữ liệu không thành công: " + er.Message;
            }
            finally
            {
                // Also runs on the early returns after the file check, so the old file is closed
                // there too.
                if (connCu != null)
                    connCu.Close();
            }
            // The shared session must not serve the rows it read before.
            NHibernateHelper.GetCurrentSession().Clear();
            // Set only after the commit and the session clear.
            IsOK = true;
            return "";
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
            this.lblTenTep = new System.Windows.Forms.Label();
            this.txtTenTep = new System.Windows.Forms.TextBox();
            this.btnChonTep = new System.Windows.Forms.Button();
            this.lvBang = new System.Windows.Forms.ListView();
            this.colBang = new System.Windows.Forms.ColumnHeader();
            this.colSoDong = new System.Windows.Forms.ColumnHeader();
            this.btnDiTru = new System.Windows.Forms.Button();
            this.btnDong = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTenTep
            // 
            this.lblTenTep.AutoSize = true;
            this.lblTenTep.Location = new System.Drawing.Point(12, 15);
            this.lblTenTep.Name = "lblTenTep";
            this.lblTenTep.Text = "Tệp dữ liệu cũ";
            // 
            // txtTenTep
            // 
            this.txtTenTep.Location = new System.Drawing.Point(100, 12);
            this.txtTenTep.Name = "txtTenTep";
            this.txtTenTep.Size = new System.Drawing.Size(270, 20);
            this.txtTenTep.TabIndex = 0;
            // 
            // btnChonTep
            // 
            this.btnChonTep.Location = new System.Drawing.Point(376, 11);
            this.btnChonTep.Name = "btnChonTep";
            this.btnChonTep.Size = new System.Drawing.Size(34, 23);
            this.btnChonTep.TabIndex = 1;
            this.btnChonTep.Text = "...";
            this.btnChonTep.UseVisualStyleBackColor = true;
            this.btnChonTep.Click += new System.EventHandler(this.btnChonTep_Click);
            // 
            // lvBang
            // 
            this.lvBang.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colBang, this.colSoDong });
            this.lvBang.FullRowSelect = true;
            this.lvBang.GridLines = true;
            this.lvBang.Location = new System.Drawing.Point(12, 42);
            this.lvBang.Name = "lvBang";
            this.lvBang.Size = new System.Drawing.Size(398, 160);
            this.lvBang.TabIndex = 2;
            this.lvBang.View = System.Windows.Forms.View.Details;
            this.colBang.Text = "Bảng dữ liệu";
            this.colBang.Width = 250;
            this.colSoDong.Text = "Số bản ghi";
            this.colSoDong.Width = 100;
            // 
            // btnDiTru
            // 
            this.btnDiTru.Location = new System.Drawing.Point(234, 210);
            this.btnDiTru.Name = "btnDiTru";
            this.btnDiTru.Size = new System.Drawing.Size(90, 23);
            this.btnDiTru.TabIndex = 3;
            this.btnDiTru.Text = "Di trú";
            this.btnDiTru.UseVisualStyleBackColor = true;
            this.btnDiTru.Click += new System.EventHandler(this.btnDiTru_Click);
            // 
            // btnDong
            // 
            this.btnDong.Location = new System.Drawing.Point(330, 210);
            this.btnDong.Name = "btnDong";
            this.btnDong.Size = new System.Drawing.Size(80, 23);
            this.btnDong.TabIndex = 4;
            this.btnDong.Text = "Đóng";
            this.btnDong.UseVisualStyleBackColor = true;
            this.btnDong.Click += new System.EventHandler(this.btnDong_Click);
            // 
            // FrmMigrate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 245);
            this.Controls.Add(this.lblTenTep);
            this.Controls.Add(this.txtTenTep);
            this.Controls.Add(this.btnChonTep);
            this.Controls.Add(this.lvBang);
            this.Controls.Add(this.btnDiTru);
            this.Controls.Add(this.btnDong);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMigrate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Di trú dữ liệu cũ";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTenTep;
        private System.Windows.Forms.TextBox txtTenTep;
        private System.Windows.Forms.Button btnChonTep;
        private System.Windows.Forms.ListView lvBang;
        private System.Windows.Forms.ColumnHeader colBang;
        private System.Windows.Forms.ColumnHeader colSoDong;
        private System.Windows.Forms.Button btnDiTru;
        private System.Windows.Forms.Button btnDong;
    }
}
