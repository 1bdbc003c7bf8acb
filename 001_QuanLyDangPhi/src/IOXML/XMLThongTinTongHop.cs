/*
 * Holds four integer fields (KieuDuLieu, Thang, Quy, Nam) and converts them to and from a
 * ThongTinTongHop XML element that has one child per field, named the same as the field. The
 * XmlNode constructor reads an element like the one XMLValue builds. Because both directions use
 * the same child names, text written by one can be read back by the other.
 */
using System.Xml;

namespace QuanLyDangPhi.IOXML
{
    public class XMLThongTinTongHop
    {
        /// <summary>
        /// Each field starts at 0. A field stays 0 when the node being read has no child element of
        /// that name.
        /// </summary>
        private int _KieuDuLieu = 0;

        public int KieuDuLieu
        {
            get { return _KieuDuLieu; }
            set { _KieuDuLieu = value; }
        }

        private int _Thang = 0;

        public int Thang
        {
            get { return _Thang; }
            set { _Thang = value; }
        }

        private int _Quy = 0;

        public int Quy
        {
            get { return _Quy; }
            set { _Quy = value; }
        }

        private int _Nam = 0;

        public int Nam
        {
            get { return _Nam; }
            set { _Nam = value; }
        }

        /// <summary>
        /// Leaves all four values at 0. Set them through the properties before calling XMLValue.
        /// </summary>
        public XMLThongTinTongHop()
        {

        }

        /// <summary>
        /// Reads the direct children of xmlTemp and matches them by exact, case-sensitive name.
        /// Unknown names are skipped, and if a name appears twice the last occurrence wins.
        /// </summary>
        public XMLThongTinTongHop(XmlNode xmlTemp)
        {
            // Each child is cast to XmlElement, so a text, whitespace or comment child throws
            // InvalidCastException.
            foreach (XmlElement element in xmlTemp)
            {
                switch (element.Name)
                {
                    case "KieuDuLieu":
                        // int.Parse uses the current culture and throws FormatException on empty
                        // or non-integer text, so "12" gives 12 but "12.0" fails. A value outside
                        // the int range throws OverflowException.
                        this._KieuDuLieu = int.Parse(element.InnerText);
                        break;
                    case "Thang":
                        this._Thang = int.Parse(element.InnerText);
                        break;
                    case "Quy":
                        this._Quy = int.Parse(element.InnerText);
                        break;
                    case "Nam":
                        this._Nam = int.Parse(element.InnerText);
                        break;
                }
            }
        }

        /// <summary>
        /// Creates the element through objXMLDocument but does not insert it anywhere. The caller
        /// must append the returned element.
        /// </summary>
        public XmlElement XMLValue(XmlDocument objXMLDocument)
        {
            XmlElement elementThongTinTongHop = objXMLDocument.CreateElement("ThongTinTongHop");

            XmlElement elementKieuDuLieu = objXMLDocument.CreateElement("KieuDuLieu");
            elementKieuDuLieu.InnerText = this._KieuDuLieu.ToString();
            elementThongTinTongHop.AppendChild(elementKieuDuLieu);

            XmlElement elementThang = objXMLDocument.CreateElement("Thang");
            elementThang.InnerText = this._Thang.ToString();
            elementThongTinTongHop.AppendChild(elementThang);

            XmlElement elementQuy = objXMLDocument.CreateElement("Quy");
            elementQuy.InnerText = this._Quy.ToString();
            elementThongTinTongHop.AppendChild(elementQuy);

            XmlElement elementNam = objXMLDocument.CreateElement("Nam");
            elementNam.InnerText = this._Nam.ToString();
            elementThongTinTongHop.AppendChild(elementNam);

            return elementThongTinTongHop;
        }
    }
}
