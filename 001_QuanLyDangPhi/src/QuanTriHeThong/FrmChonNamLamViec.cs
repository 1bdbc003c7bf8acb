/*
 * Lists the NamLamViec rows in order of Nam. A year can be picked with the button, by
 * double-clicking it or with Enter. The chosen year is written through Util.WriteInfoAndTable, and
 * ThayDoiThongTin is set so the caller can tell a choice was made.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Lorrelor.QuanLyDangPhi.Data;

namespace QuanLyDangPhi.QuanTriHeThong
{
    /// <summary>
    /// Chooses the working year: NamLamViec in Info.xml and the Info table. ThayDoiThongTin is true
    /// once chosen.
    /// </summary>
    public class FrmChonNamLamViec : Form
    {
        private Lorrelor.QuanLyDangPhi.Service.Interface.INamLamViecService _NamLamViecService = Program.ServiceFactory.GetNamLamViecService();

        /// <summary>
        /// This stays false when the form is closed without a choice.
        /// </summary>
        public bool ThayDoiThongTin { get; set; }

        public FrmChonNamLamViec()
        {
            InitializeComponent();
            // The empty condition lists mean no filter, so every year is listed.
            lstNamLamViec.DataSource = _NamLamViecService.List(-1, -1, new ArrayList(), new ArrayList(), new ArrayList(), new AlleFen.Framework.Entities.Order("Nam", true));
        }

        internal void Chon(NamLamViec namLamViec)
        {
            new Util().WriteInfoAndTable("NamLamViec", namLamViec.Nam.ToString());
            ThayDoiThongTin = true;
        }

        private void btnChon_Click(object sender, EventArgs e)
        {
            // Nothing happens when nothing is selected, and the form stays open.
            if (lstNamLamViec.SelectedItem != null)
            {
                Chon((NamLamViec)lstNamLamViec.SelectedItem);
                this.Close();
            }
        }

        private void btnDong_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Designer Code
        private Label lblNam;
        internal ListBox lstNamLamViec;
        internal Button btnChon;
        private Button btnDong;

        private void InitializeComponent()
        {
            this.lblNam = new System.Windows.Forms.Label();
            this.lstNamLamViec = new System.Windows.Forms.ListBox();
            this.btnChon = new System.Windows.Forms.Button();
            this.btnDong = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblNam
            // 
            this.lblNam.AutoSize = true;
            this.lblNam.Location = new System.Drawing.Point(12, 15);
            this.lblNam.Name = "lblNam";
            this.lblNam.Text = "Năm làm việc";
            // 
            // lstNamLamViec
            // 
            this.lstNamLamViec.DisplayMember = "Nam";
            this.lstNamLamViec.Location = new System.Drawing.Point(100, 12);
            this.lstNamLamViec.Name = "lstNamLamViec";
            this.lstNamLamViec.Size = new System.Drawing.Size(90, 120);
            this.lstNamLamViec.TabIndex = 0;
            this.lstNamLamViec.DoubleClick += new System.EventHandler(this.btnChon_Click);
            // 
            // btnChon
            // 
            this.btnChon.Location = new System.Drawing.Point(200, 12);
            this.btnChon.Name = "btnChon";
            this.btnChon.Size = new System.Drawing.Size(80, 23);
            this.btnChon.TabIndex = 1;
            this.btnChon.Text = "Chọn";
            this.btnChon.UseVisualStyleBackColor = true;
            this.btnChon.Click += new System.EventHandler(this.btnChon_Click);
            // 
            // btnDong
            // 
            this.btnDong.Location = new System.Drawing.Point(200, 109);
            this.btnDong.Name = "btnDong";
            this.btnDong.Size = new System.Drawing.Size(80, 23);
            this.btnDong.TabIndex = 2;
            this.btnDong.Text = "Đóng";
            this.btnDong.UseVisualStyleBackColor = true;
            this.btnDong.Click += new System.EventHandler(this.btnDong_Click);
            // 
            // FrmChonNamLamViec
            // 
            this.AcceptButton = this.btnChon;
            this.CancelButton = this.btnDong;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(296, 146);
            this.Controls.Add(this.lblNam);
            this.Controls.Add(this.lstNamLamViec);
            this.Controls.Add(this.btnChon);
            this.Controls.Add(this.btnDong);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmChonNamLamViec";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Chọn năm làm việc";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
