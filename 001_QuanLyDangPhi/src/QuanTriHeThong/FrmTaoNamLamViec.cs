/*
 * Adds a working year only when no record with that year exists yet. TaoNam holds the logic: it
 * rejects non-positive input, queries the service with an equality filter on Nam, saves a new
 * NamLamViec when nothing matches, and reloads the list box. It returns a message, so the click
 * handler only parses the text and shows either the confirmation or that message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Lorrelor.QuanLyDangPhi.Data;

namespace QuanLyDangPhi.QuanTriHeThong
{
    /// <summary>
    /// Adds a working year (NamLamViec); a year already present is refused.
    /// </summary>
    public class FrmTaoNamLamViec : Form
    {
        private Lorrelor.QuanLyDangPhi.Service.Interface.INamLamViecService _NamLamViecService = Program.ServiceFactory.GetNamLamViecService();

        public FrmTaoNamLamViec()
        {
            InitializeComponent();
            LoadData();
        }

        private void LoadData()
        {
            // Called again after each save so that the list box, which shows each record's Nam,
            // includes the new year.
            lstNamLamViec.DataSource = _NamLamViecService.List(-1, -1, new ArrayList(), new ArrayList(), new ArrayList(), new AlleFen.Framework.Entities.Order("Nam", true));
        }

        /// <summary>
        /// Adds the year; returns "" when added, else the message to show.
        /// </summary>
        internal string TaoNam(int nam)
        {
            // btnTao_Click passes 0 when the text does not parse, so empty or non-numeric input
            // also stops here.
            if (nam <= 0)
                return "Bạn chưa nhập năm làm việc";
            // The three lists are parallel: index 0 of each forms the single condition Nam = nam.
            IList fields = new ArrayList();
            IList values = new ArrayList();
            IList ops = new ArrayList();
            fields.Add("Nam");
            values.Add(nam);
            ops.Add("=");
            // Any match means the year already exists and nothing is saved; for example, with 2024
            // stored, entering 2024 returns "Năm làm việc 2024 đã có".
            if (_NamLamViecService.List(-1, -1, fields, values, ops).Count > 0)
                return "Năm làm việc " + nam.ToString() + " đã có";
            NamLamViec namLamViec = new NamLamViec();
            namLamViec.Nam = nam;
            _NamLamViecService.Save(namLamViec);
            LoadData();
            return "";
        }

        private void btnTao_Click(object sender, EventArgs e)
        {
            int nam;
            // TryParse leaves nam at 0 on failure, which TaoNam then rejects with its own message.
            Int32.TryParse(txtNam.Text, out nam);
            string thongBao = TaoNam(nam);
            // An empty string from TaoNam means success; any other value is the error to show.
            MessageBox.Show(thongBao == "" ? "Đã tạo năm làm việc " + nam.ToString() : thongBao, "Thông báo");
        }

        private void btnDong_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Designer Code
        private Label lblNam;
        internal NumberTextBox txtNam;
        internal ListBox lstNamLamViec;
        private Button btnTao;
        private Button btnDong;

        private void InitializeComponent()
        {
            this.lblNam = new System.Windows.Forms.Label();
            this.txtNam = new QuanLyDangPhi.NumberTextBox();
            this.lstNamLamViec = new System.Windows.Forms.ListBox();
            this.btnTao = new System.Windows.Forms.Button();
            this.btnDong = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblNam
            // 
            this.lblNam.AutoSize = true;
            this.lblNam.Location = new System.Drawing.Point(12, 18);
            this.lblNam.Name = "lblNam";
            this.lblNam.Text = "Năm làm việc";
            // 
            // txtNam
            // 
            this.txtNam.AllowEmpty = true;
            this.txtNam.Location = new System.Drawing.Point(100, 15);
            this.txtNam.MaxDecimalFraction = 0;
            this.txtNam.Name = "txtNam";
            this.txtNam.ShowSeparator = false;
            this.txtNam.Size = new System.Drawing.Size(90, 20);
            this.txtNam.TabIndex = 0;
            // 
            // btnTao
            // 
            this.btnTao.Location = new System.Drawing.Point(200, 13);
            this.btnTao.Name = "btnTao";
            this.btnTao.Size = new System.Drawing.Size(80, 23);
            this.btnTao.TabIndex = 1;
            this.btnTao.Text = "Tạo";
            this.btnTao.UseVisualStyleBackColor = true;
            this.btnTao.Click += new System.EventHandler(this.btnTao_Click);
            // 
            // lstNamLamViec
            // 
            this.lstNamLamViec.DisplayMember = "Nam";
            this.lstNamLamViec.Location = new System.Drawing.Point(100, 45);
            this.lstNamLamViec.Name = "lstNamLamViec";
            this.lstNamLamViec.Size = new System.Drawing.Size(90, 120);
            this.lstNamLamViec.TabIndex = 2;
            // 
            // btnDong
            // 
            this.btnDong.Location = new System.Drawing.Point(200, 142);
            this.btnDong.Name = "btnDong";
            this.btnDong.Size = new System.Drawing.Size(80, 23);
            this.btnDong.TabIndex = 3;
            this.btnDong.Text = "Đóng";
            this.btnDong.UseVisualStyleBackColor = true;
            this.btnDong.Click += new System.EventHandler(this.btnDong_Click);
            // 
            // FrmTaoNamLamViec
            // 
            this.AcceptButton = this.btnTao;
            this.CancelButton = this.btnDong;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(296, 180);
            this.Controls.Add(this.lblNam);
            this.Controls.Add(this.txtNam);
            this.Controls.Add(this.btnTao);
            this.Controls.Add(this.lstNamLamViec);
            this.Controls.Add(this.btnDong);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTaoNamLamViec";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tạo năm làm việc";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
