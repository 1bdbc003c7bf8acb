using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using Lorrelor.QuanLyDangPhi.Data;
using Lorrelor.QuanLyDangPhi.Service.Interface;

namespace QuanLyDangPhi
{
    /// <summary>
    /// The settings store Info.xml beside the executable: one element per key, its text the value.
    /// </summary>
    public class Util
    {
        private string FileInfo
        {
            get { return Global.ThuMucChayChuongTrinh + "Info.xml"; }
        }

        /// <summary>
        /// The database is the QuanLyDangPhi_new.accdb beside the executable: hibernate.cfg.xml names it
        /// as |DataDirectory|QuanLyDangPhi_new.accdb, and |DataDirectory| is the running directory (the
        /// executable's folder when that is empty).
        /// </summary>
        public void ConfigAccess()
        {
            AppDomain.CurrentDomain.SetData("DataDirectory", Global.ThuMucChayChuongTrinh);
        }

        /// <summary>
        /// The id of the unit in use (key DonviID).
        /// </summary>
        public string ReadInfo()
        {
            return ReadInfo("DonviID");
        }

        /// <summary>
        /// The stored value, or "" when the key is absent.
        /// </summary>
        public string ReadInfo(string key)
        {
            XmlDocument doc = Load();
            XmlNode node = doc.DocumentElement.SelectSingleNode(key);
            if (node == null)
                return "";
            return node.InnerText;
        }

        /// <summary>
        /// Stores the value as given (null as "").
        /// </summary>
        public void WriteInfo(string key, string value)
        {
            XmlDocument doc = Load();
            XmlNode node = doc.DocumentElement.SelectSingleNode(key);
            if (node == null)
                node = doc.DocumentElement.AppendChild(doc.CreateElement(key));
            node.InnerText = value ?? "";
            doc.Save(FileInfo);
        }

        /// <summary>
        /// Writes the key to Info.xml and to its row of the Info table (MaGiaTri = key), which restore
        /// and migrate copy back into Info.xml.
        /// </summary>
        public void WriteInfoAndTable(string key, string value)
        {
            WriteInfo(key, value);
            IInfoService infoService = Program.ServiceFactory.GetInfoService();
            IList fields = new ArrayList();
            IList values = new ArrayList();
            IList ops = new ArrayList();
            fields.Add("MaGiaTri");
            values.Add(key);
            ops.Add("=");
            List<Info> listInfo = infoService.List(-1, -1, fields, values, ops);
            Info info = new Info();
            if (listInfo.Count > 0)
                info = listInfo[0];
            info.MaGiaTri = key;
            info.GiaTri = value;
            infoService.SaveOrUpdate(info);
        }

        public int ReadHienThiSoTien()
        {
            int kieu;
            Int32.TryParse(ReadInfo("CachHienThiTien"), out kieu);
            return kieu;
        }

        public string ReadKyTuPhanCach()
        {
            return ReadInfo("DauPhanCach");
        }

        /// <summary>
        /// The expiry date as stored.
        /// </summary>
        public string ReadNgayHetHan(string key)
        {
            return ReadInfo(key);
        }

        public string ReadChucDanhKeToanTruong()
        {
            return ReadInfo("ChucDanhKeToanTruong");
        }

        public string ReadChucDanhNguoiLapBieu()
        {
            return ReadInfo("ChucDanhNguoiLapBieu");
        }

        public string ReadChucDanhThuTruongDonVi()
        {
            return ReadInfo("ChucDanhThuTruongDonVi");
        }

        public string ReadThuQuy()
        {
            return ReadInfo("ThuQuy");
        }

        public string ReadTenKeToanTruong()
        {
            return ReadInfo("TenKeToanTruong");
        }

        public string ReadTenNguoiLapBieu()
        {
            return ReadInfo("TenNguoiLapBieu");
        }

        public string ReadTenThuTruongDonVi()
        {
            return ReadInfo("TenThuTruongDonVi");
        }

        public string ReadTenThuKho()
        {
            return ReadInfo("TenThuKho");
        }

        private XmlDocument Load()
        {
            XmlDocument doc = new XmlDocument();
            doc.PreserveWhitespace = true;
            if (System.IO.File.Exists(FileInfo))
                doc.Load(FileInfo);
            else
                doc.AppendChild(doc.CreateElement("Info"));
            return doc;
        }
    }
}
