/*
 * Wraps one TongHopThuNop record and converts it to and from a TongHopThuNop XML element with one
 * child element per field. One constructor takes an existing record. The other builds a new record
 * from a node such as the one XMLValue writes, dispatching on each child's name. The two
 * directions share 50 child element names: identifying text fields, integer counts and rates, and
 * decimal money amounts repeated for the unprefixed, XP, DN and K groups. Money amounts are
 * rounded to whole units when read, and all but one are also rounded when written.
 */
using System;
using System.Xml;
using System.Security.Cryptography;
using Lorrelor.QuanLyDangPhi.Data;


namespace QuanLyDangPhi.IOXML
{
    public class XMLTongHopThuNop
    {
        /// <summary>
        /// This is the record that XMLValue reads every field from, so it must be set before that
        /// call.
        /// </summary>
        private TongHopThuNop _TongHopThuNop;

        /// <summary>
        /// Replacing the record through this setter changes what the next XMLValue call writes.
        /// </summary>
        public TongHopThuNop TongHopThuNop
        {
            get { return _TongHopThuNop; }
            set { _TongHopThuNop = value; }
        }

        public XMLTongHopThuNop(TongHopThuNop _temp)
        {
            _TongHopThuNop = _temp;
        }

        /// <summary>
        /// Starts from a freshly constructed TongHopThuNop and overwrites only the fields whose
        /// child elements are present. Absent children keep whatever the TongHopThuNop constructor
        /// set.
        /// </summary>
        public XMLTongHopThuNop(XmlNode xmlTemp)
        {
            // A new record is made on each call, so every parsed node yields its own object.
            TongHopThuNop objtemp = new TongHopThuNop();
            // Every child must be an element. A text, whitespace or comment node fails the
            // XmlElement cast with InvalidCastException.
            foreach (XmlElement element in xmlTemp)
            {
                // The element names here are the XML contract and must match XMLValue exactly,
                // case included. Some differ in case from the property they fill: TongHopThuNopID
                // fills TongHopThuNopid, and XPTongSoDangVien fills XpTongSoDangVien. Unknown
                // names are ignored, and a repeated name overwrites the earlier value.
                switch (element.Name)
                {
                    case "TongHopThuNopID":
                        // int.Parse uses the current culture and accepts only integer text: "42"
                        // gives 42. Both "42.0" and an empty element throw FormatException, and
                        // text beyond the int range throws OverflowException.
                        objtemp.TongHopThuNopid = int.Parse(element.InnerText);
                        break;
                    case "DangBoID":
                        objtemp.DangBoid = int.Parse(element.InnerText);
                        break;
                    case "MaDangBo":
                        // Text fields take InnerText unchanged, so an empty element stores an
                        // empty string rather than leaving the field as it was.
                        objtemp.MaDangBo = element.InnerText;
                        break;
                    case "KyHieuDangBo":
                        objtemp.KyHieuDangBo = element.InnerText;
                        break;
                    case "TenDangBo":
                        objtemp.TenDangBo = element.InnerText;
                        break;
                    case "KieuBaoCao":
                        objtemp.KieuBaoCao = int.Parse(element.InnerText);
                        break;
                    case "Thang":
                        objtemp.Thang = int.Parse(element.InnerText);
                        break;
                    case "Quy":
                        objtemp.Quy = int.Parse(element.InnerText);
                        break;
                    case "Nam":
                        objtemp.Nam = int.Parse(element.InnerText);
                        break;
                    case "TongSoDangVien":
                        objtemp.TongSoDangVien = int.Parse(element.InnerText);
                        break;
                    case "TongSoDaNop":
                        objtemp.TongSoDaNop = int.Parse(element.InnerText);
                        break;
                    case "TongSoDVMienGiam":
                        // The element name TongSoDVMienGiam fills the property TongSodvMienGiam.
                        // The same DV-to-dv case change applies to the XP, DN and K groups.
                        objtemp.TongSodvMienGiam = int.Parse(element.InnerText);
                        break;
                    case "SoTienPhaiThu":
                        // decimal.Parse reads the text in the current culture. decimal.Round with
                        // no digits argument then rounds to a whole number using banker's
                        // rounding: "1500.5" gives 1500, "1501.5" gives 1502 and "1500.49" gives
                        // 1500. Every money amount below goes through the same parse-and-round
                        // step.
                        objtemp.SoTienPhaiThu = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "SoTienDaThu":
                        objtemp.SoTienDaThu = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "SoTienTrichGiu":
                        objtemp.SoTienTrichGiu = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "SoTienDaNop":
                        objtemp.SoTienDaNop = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "SoTienPhaiNop":
                        objtemp.SoTienPhaiNop = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "Cap":
                        objtemp.Cap = int.Parse(element.InnerText);
                        break;
                    case "LoaiDangBo":
                        objtemp.LoaiDangBo = int.Parse(element.InnerText);
                        break;
                    case "TyLeTrichGiu":
                        // TyLeTrichGiu is parsed as an integer, so a fractional rate such as "2.5"
                        // throws FormatException instead of being rounded like the money fields.
                        objtemp.TyLeTrichGiu = int.Parse(element.InnerText);
                        break;
                    case "XPTongSoDangVien":
                        // The XP, DN and K groups repeat the counts and money amounts above with
                        // the same int and decimal handling. Each prefixed element fills only its
                        // own group's property.
                        objtemp.XpTongSoDangVien = int.Parse(element.InnerText);
                        break;
                    case "XPTongSoDaNop":
                        objtemp.XpTongSoDaNop = int.Parse(element.InnerText);
                        break;
                    case "XPTongSoDVMienGiam":
                        objtemp.XpTongSodvMienGiam = int.Parse(element.InnerText);
                        break;
                    case "XPSoTienPhaiThu":
                        objtemp.XpSoTienPhaiThu = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "XPSoTienDaThu":
                        objtemp.XpSoTienDaThu = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "XPSoTienTrichGiu":
                        objtemp.XpSoTienTrichGiu = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "XPSoTienDaNop":
                        objtemp.XpSoTienDaNop = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "XPSoTienPhaiNop":
                        objtemp.XpSoTienPhaiNop = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "DNTongSoDangVien":
                        objtemp.DnTongSoDangVien = int.Parse(element.InnerText);
                        break;
                    case "DNTongSoDaNop":
                        objtemp.DnTongSoDaNop = int.Parse(element.InnerText);
                        break;
                    case "DNTongSoDVMienGiam":
                        objtemp.DnTongSodvMienGiam = int.Parse(element.InnerText);
                        break;
                    case "DNSoTienPhaiThu":
                        objtemp.DnSoTienPhaiThu = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "DNSoTienDaThu":
                        objtemp.DnSoTienDaThu = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "DNSoTienTrichGiu":
                        objtemp.DnSoTienTrichGiu = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "DNSoTienDaNop":
                        objtemp.DnSoTienDaNop = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "DNSoTienPhaiNop":
                        objtemp.DnSoTienPhaiNop = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "KTongSoDangVien":
                        objtemp.KtongSoDangVien = int.Parse(element.InnerText);
                        break;
                    case "KTongSoDaNop":
                        objtemp.KtongSoDaNop = int.Parse(element.InnerText);
                        break;
                    case "KTongSoDVMienGiam":
                        objtemp.KtongSodvMienGiam = int.Parse(element.InnerText);
                        break;
                    case "KSoTienPhaiThu":
                        objtemp.KsoTienPhaiThu = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "KSoTienDaThu":
                        objtemp.KsoTienDaThu = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "KSoTienTrichGiu":
                        objtemp.KsoTienTrichGiu = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "KSoTienDaNop":
                        objtemp.KsoTienDaNop = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "KSoTienPhaiNop":
                        objtemp.KsoTienPhaiNop = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "XPTrichGiuChiBoBoPhan":
                        // The six TrichGiuChiBo amounts, two each for the XP, DN and K groups, are
                        // also rounded to whole units on read.
                        objtemp.XPTrichGiuChiBoBoPhan = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "XPTrichGiuChiBoDangBoCoSo":
                        objtemp.XPTrichGiuChiBoDangBoCoSo = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "DNTrichGiuChiBoBoPhan":
                        objtemp.DNTrichGiuChiBoBoPhan = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "DNTrichGiuChiBoDangBoCoSo":
                        objtemp.DNTrichGiuChiBoDangBoCoSo = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "KTrichGiuChiBoBoPhan":
                        objtemp.KTrichGiuChiBoBoPhan = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                    case "KTrichGiuChiBoDangBoCoSo":
                        objtemp.KTrichGiuChiBoDangBoCoSo = decimal.Round(decimal.Parse(element.InnerText));
                        break;
                }
            }
            // This line is reached only after every child has parsed. If any parse throws, the
            // constructor aborts and no record is assigned.
            this._TongHopThuNop = objtemp;
        }

        /// <summary>
        /// Builds a TongHopThuNop element in objXMLDocument with its children in a fixed order. The
        /// order is: identifiers, KieuBaoCao/Thang/Quy/Nam, the unprefixed totals and amounts,
        /// Cap/LoaiDangBo/TyLeTrichGiu, the XP, DN and K groups, and finally the six TrichGiuChiBo
        /// amounts. The reading constructor matches children by name, so the order does not matter
        /// to it. The element is created but not appended, so the caller must insert it.
        /// </summary>
        public XmlElement XMLValue(XmlDocument objXMLDocument)
        {
            XmlElement elementTongHopThuNop = objXMLDocument.CreateElement("TongHopThuNop");

            XmlElement elementTongHopThuNopID = objXMLDocument.CreateElement("TongHopThuNopID");
            // Integers are written with ToString in the current culture. The reading constructor
            // parses them in the current culture as well.
            elementTongHopThuNopID.InnerText = this._TongHopThuNop.TongHopThuNopid.ToString();
            elementTongHopThuNop.AppendChild(elementTongHopThuNopID);

            XmlElement elementDangBoID = objXMLDocument.CreateElement("DangBoID");
            elementDangBoID.InnerText = this._TongHopThuNop.DangBoid.ToString();
            elementTongHopThuNop.AppendChild(elementDangBoID);

            XmlElement elementMaDangBo = objXMLDocument.CreateElement("MaDangBo");
            // ToString is also called on the text fields, so MaDangBo, KyHieuDangBo and TenDangBo
            // must be non-null here or a NullReferenceException is thrown. An empty string becomes
            // an empty element.
            elementMaDangBo.InnerText = this._TongHopThuNop.MaDangBo.ToString();
            elementTongHopThuNop.AppendChild(elementMaDangBo);

            XmlElement elementKyHieuDangBo = objXMLDocument.CreateElement("KyHieuDangBo");
            elementKyHieuDangBo.InnerText = this._TongHopThuNop.KyHieuDangBo.ToString();
            elementTongHopThuNop.AppendChild(elementKyHieuDangBo);

            XmlElement elementTenDangBo = objXMLDocument.CreateElement("TenDangBo");
            elementTenDangBo.InnerText = this._TongHopThuNop.TenDangBo.ToString();
            elementTongHopThuNop.AppendChild(elementTenDangBo);

            XmlElement elementKieuBaoCao = objXMLDocument.CreateElement("KieuBaoCao");
            elementKieuBaoCao.InnerText = this._TongHopThuNop.KieuBaoCao.ToString();
            elementTongHopThuNop.AppendChild(elementKieuBaoCao);

            XmlElement elementThang = objXMLDocument.CreateElement("Thang");
            elementThang.InnerText = this._TongHopThuNop.Thang.ToString();
            elementTongHopThuNop.AppendChild(elementThang);

            XmlElement elementQuy = objXMLDocument.CreateElement("Quy");
            elementQuy.InnerText = this._TongHopThuNop.Quy.ToString();
            elementTongHopThuNop.AppendChild(elementQuy);

            XmlElement elementNam = objXMLDocument.CreateElement("Nam");
            elementNam.InnerText = this._TongHopThuNop.Nam.ToString();
            elementTongHopThuNop.AppendChild(elementNam);

            XmlElement elementTongSoDangVien = objXMLDocument.CreateElement("TongSoDangVien");
            elementTongSoDangVien.InnerText = this._TongHopThuNop.TongSoDangVien.ToString();
            elementTongHopThuNop.AppendChild(elementTongSoDangVien);

            XmlElement elementTongSoDaNop = objXMLDocument.CreateElement("TongSoDaNop");
            elementTongSoDaNop.InnerText = this._TongHopThuNop.TongSoDaNop.ToString();
            elementTongHopThuNop.AppendChild(elementTongSoDaNop);

            XmlElement elementTongSoDVMienGiam = objXMLDocument.CreateElement("TongSoDVMienGiam");
            elementTongSoDVMienGiam.InnerText = this._TongHopThuNop.TongSodvMienGiam.ToString();
            elementTongHopThuNop.AppendChild(elementTongSoDVMienGiam);

            XmlElement elementSoTienPhaiThu = objXMLDocument.CreateElement("SoTienPhaiThu");
            // After Decimal.Round the value has no fractional part, so plain ToString gives the
            // same digits as the "0.##" format used for the other amounts. For example, 1500.5 is
            // rounded to even and written as "1500".
            elementSoTienPhaiThu.InnerText = Decimal.Round(this._TongHopThuNop.SoTienPhaiThu).ToString();
            elementTongHopThuNop.AppendChild(elementSoTienPhaiThu);

            XmlElement elementSoTienDaThu = objXMLDocument.CreateElement("SoTienDaThu");
            elementSoTienDaThu.InnerText = Decimal.Round(this._TongHopThuNop.SoTienDaThu).ToString();
            elementTongHopThuNop.AppendChild(elementSoTienDaThu);

            XmlElement elementSoTienTrichGiu = objXMLDocument.CreateElement("SoTienTrichGiu");
            // "0.##" prints at most two decimals and drops trailing zeros. Applied to an already
            // rounded value it prints just the integer: 2500.75 rounds to 2501 and is written as
            // "2501".
            elementSoTienTrichGiu.InnerText = string.Format("{0:0.##}", Decimal.Round(this._TongHopThuNop.SoTienTrichGiu));
            elementTongHopThuNop.AppendChild(elementSoTienTrichGiu);

            XmlElement elementSoTienDaNop = objXMLDocument.CreateElement("SoTienDaNop");
            elementSoTienDaNop.InnerText = string.Format("{0:0.##}", Decimal.Round(this._TongHopThuNop.SoTienDaNop));
            elementTongHopThuNop.AppendChild(elementSoTienDaNop);

            XmlElement elementSoTienPhaiNop = objXMLDocument.CreateElement("SoTienPhaiNop");
            elementSoTienPhaiNop.InnerText = string.Format("{0:0.##}", Decimal.Round(this._TongHopThuNop.SoTienPhaiNop));
            elementTongHopThuNop.AppendChild(elementSoTienPhaiNop);

            // Cap, LoaiDangBo and TyLeTrichGiu are ints, written with ToString and read back with
            // int.Parse.
            XmlElement elementCap = objXMLDocument.CreateElement("Cap");
            elementCap.InnerText = this._TongHopThuNop.Cap.ToString();
            elementTongHopThuNop.AppendChild(elementCap);

            XmlElement elementLoaiDangBo = objXMLDocument.CreateElement("LoaiDangBo");
            elementLoaiDangBo.InnerText = this._TongHopThuNop.LoaiDangBo.ToString();
            elementTongHopThuNop.AppendChild(elementLoaiDangBo);

            XmlElement elementTyLeTrichGiu = objXMLDocument.CreateElement("TyLeTrichGiu");
            elementTyLeTrichGiu.InnerText = this._TongHopThuNop.TyLeTrichGiu.ToString();
            elementTongHopThuNop.AppendChild(elementTyLeTrichGiu);

            // XP counts are plain integers written with ToString, matching the int.Parse used for
            // them on read.
            XmlElement elementXPTongSoDangVien = objXMLDocument.CreateElement("XPTongSoDangVien");
            elementXPTongSoDangVien.InnerText = this._TongHopThuNop.XpTongSoDangVien.ToString();
            elementTongHopThuNop.AppendChild(elementXPTongSoDangVien);

            XmlElement elementXPTongSoDaNop = objXMLDocument.CreateElement("XPTongSoDaNop");
            elementXPTongSoDaNop.InnerText = this._TongHopThuNop.XpTongSoDaNop.ToString();
            elementTongHopThuNop.AppendChild(elementXPTongSoDaNop);

            XmlElement elementXPTongSoDVMienGiam = objXMLDocument.CreateElement("XPTongSoDVMienGiam");
            elementXPTongSoDVMienGiam.InnerText = this._TongHopThuNop.XpTongSodvMienGiam.ToString();
            elementTongHopThuNop.AppendChild(elementXPTongSoDVMienGiam);

            XmlElement elementXPSoTienPhaiThu = objXMLDocument.CreateElement("XPSoTienPhaiThu");
            // XP amounts go through String.Format with the current culture. After rounding, the
            // text has no decimal separator, for example "3000".
            elementXPSoTienPhaiThu.InnerText = String.Format("{0:0.##}", Decimal.Round(this._TongHopThuNop.XpSoTienPhaiThu));
            elementTongHopThuNop.AppendChild(elementXPSoTienPhaiThu);

            XmlElement elementXPSoTienDaThu = objXMLDocument.CreateElement("XPSoTienDaThu");
            elementXPSoTienDaThu.InnerText = String.Format("{0:0.##}", Decimal.Round(this._TongHopThuNop.XpSoTienDaThu));
            elementTongHopThuNop.AppendChild(elementXPSoTienDaThu);

            XmlElement elementXPSoTienTrichGiu = objXMLDocument.CreateElement("XPSoTienTrichGiu");
            elementXPSoTienTrichGiu.InnerText = String.Format("{0:0.##}", Decimal.Round(this._TongHopThuNop.XpSoTienTrichGiu));
            elementTongHopThuNop.AppendChild(elementXPSoTienTrichGiu);

            XmlElement elementXPSoTienDaNop = objXMLDocument.CreateElement("XPSoTienDaNop");
            elementXPSoTienDaNop.InnerText = String.Format("{0:0.##}", Decimal.Round(this._TongHopThuNop.XpSoTienDaNop));
            elementTongHopThuNop.AppendChild(elementXPSoTienDaNop);

            XmlElement elementXPSoTienPhaiNop = objXMLDocument.CreateElement("XPSoTienPhaiNop");
            elementXPSoTienPhaiNop.InnerText = String.Format("{0:0.##}", Decimal.Round(this._TongHopThuNop.XpSoTienPhaiNop));
            elementTongHopThuNop.AppendChild(elementXPSoTienPhaiNop);

            XmlElement elementDNTongSoDangVien = objXMLDocument.CreateElement("DNTongSoDangVien");
            elementDNTongSoDangVien.InnerText = this._TongHopThuNop.DnTongSoDangVien.ToString();
            elementTongHopThuNop.AppendChild(elementDNTongSoDangVien);

            XmlElement elementDNTongSoDaNop = objXMLDocument.CreateElement("DNTongSoDaNop");
            elementDNTongSoDaNop.InnerText = this._TongHopThuNop.DnTongSoDaNop.ToString();
            elementTongHopThuNop.AppendChild(elementDNTongSoDaNop);

            XmlElement elementDNTongSoDVMienGiam = objXMLDocument.CreateElement("DNTongSoDVMienGiam");
            elementDNTongSoDVMienGiam.InnerText = this._TongHopThuNop.DnTongSodvMienGiam.ToString();
            elementTongHopThuNop.AppendChild(elementDNTongSoDVMienGiam);

            XmlElement elementDNSoTienPhaiThu = objXMLDocument.CreateElement("DNSoTienPhaiThu");
            // This amount is formatted without Decimal.Round, so up to two decimal places can
            // appear: 1234.567 is written as "1234.57" and 1234.5 as "1234.5". The reading
            // constructor still rounds it to a whole number.
            elementDNSoTienPhaiThu.InnerText = String.Format("{0:0.##}", this._TongHopThuNop.DnSoTienPhaiThu);
            elementTongHopThuNop.AppendChild(elementDNSoTienPhaiThu);

            XmlElement elementDNSoTienDaThu = objXMLDocument.CreateElement("DNSoTienDaThu");
            // From here on, every DN amount is rounded before formatting, the same as in the XP
            // and K groups.
            elementDNSoTienDaThu.InnerText = String.Format("{0:0.##}", Decimal.Round(this._TongHopThuNop.DnSoTienDaThu));
            elementTongHopThuNop.AppendChild(elementDNSoTienDaThu);

            XmlElement elementDNSoTienTrichGiu = objXMLDocument.CreateElement("DNSoTienTrichGiu");
            elementDNSoTienTrichGiu.InnerText = String.Format("{0:0.##}", Decimal.Round(this._TongHopThuNop.DnSoTienTrichGiu));
            elementTongHopThuNop.AppendChild(elementDNSoTienTrichGiu);

            XmlElement elementDNSoTienDaNop = objXMLDocument.CreateElement("DNSoTienDaNop");
            elementDNSoTienDaNop.InnerText = String.Format("{0:0.##}", Decimal.Round(this._TongHopThuNop.DnSoTienDaNop));
            elementTongHopThuNop.AppendChild(elementDNSoTienDaNop);

            XmlElement elementDNSoTienPhaiNop = objXMLDocument.CreateElement("DNSoTienPhaiNop");
            elementDNSoTienPhaiNop.InnerText = String.Format("{0:0.##}", Decimal.Round(this._TongHopThuNop.DnSoTienPhaiNop));
            elementTongHopThuNop.AppendChild(elementDNSoTienPhaiNop);

            XmlElement elementKTongSoDangVien = objXMLDocument.CreateElement("KTongSoDangVien");
            // K group counts follow the same ToString pattern and map back to the Ktong...
            // properties on read.
            elementKTongSoDangVien.InnerText = this._TongHopThuNop.KtongSoDangVien.ToString();
            elementTongHopThuNop.AppendChild(elementKTongSoDangVien);

            XmlElement elementKTongSoDaNop = objXMLDocument.CreateElement("KTongSoDaNop");
            elementKTongSoDaNop.InnerText = this._TongHopThuNop.KtongSoDaNop.ToString();
            elementTongHopThuNop.AppendChild(elementKTongSoDaNop);

            XmlElement elementKTongSoDVMienGiam = objXMLDocument.CreateElement("KTongSoDVMienGiam");
            elementKTongSoDVMienGiam.InnerText = this._TongHopThuNop.KtongSodvMienGiam.ToString();
            elementTongHopThuNop.AppendChild(elementKTongSoDVMienGiam);

            XmlElement elementKSoTienPhaiThu = objXMLDocument.CreateElement("KSoTienPhaiThu");
            // K amounts use the same round-then-format step, so a written value such as 999.5
            // becomes "1000".
            elementKSoTienPhaiThu.InnerText = String.Format("{0:0.##}", Decimal.Round(this._TongHopThuNop.KsoTienPhaiThu));
            elementTongHopThuNop.AppendChild(elementKSoTienPhaiThu);

            XmlElement elementKSoTienDaThu = objXMLDocument.CreateElement("KSoTienDaThu");
            elementKSoTienDaThu.InnerText = String.Format("{0:0.##}", Decimal.Round(this._TongHopThuNop.KsoTienDaThu));
            elementTongHopThuNop.AppendChild(elementKSoTienDaThu);

            XmlElement elementKSoTienTrichGiu = objXMLDocument.CreateElement("KSoTienTrichGiu");
            elementKSoTienTrichGiu.InnerText = String.Format("{0:0.##}", Decimal.Round(this._TongHopThuNop.KsoTienTrichGiu));
            elementTongHopThuNop.AppendChild(elementKSoTienTrichGiu);

            XmlElement elementKSoTienDaNop = objXMLDocument.CreateElement("KSoTienDaNop");
            elementKSoTienDaNop.InnerText = String.Format("{0:0.##}", Decimal.Round(this._TongHopThuNop.KsoTienDaNop));
            elementTongHopThuNop.AppendChild(elementKSoTienDaNop);

            XmlElement elementKSoTienPhaiNop = objXMLDocument.CreateElement("KSoTienPhaiNop");
            elementKSoTienPhaiNop.InnerText = String.Format("{0:0.##}", Decimal.Round(this._TongHopThuNop.KsoTienPhaiNop));
            elementTongHopThuNop.AppendChild(elementKSoTienPhaiNop);

            // The six TrichGiuChiBo amounts come last and use the same round-then-format step as
            // the group amounts.
            XmlElement elementXPTrichGiuChiBoBoPhan = objXMLDocument.CreateElement("XPTrichGiuChiBoBoPhan");
            elementXPTrichGiuChiBoBoPhan.InnerText = String.Format("{0:0.##}", Decimal.Round(this._TongHopThuNop.XPTrichGiuChiBoBoPhan));
            elementTongHopThuNop.AppendChild(elementXPTrichGiuChiBoBoPhan);

            XmlElement elementXPTrichGiuChiBoDangBoCoSo = objXMLDocument.CreateElement("XPTrichGiuChiBoDangBoCoSo");
            elementXPTrichGiuChiBoDangBoCoSo.InnerText = String.Format("{0:0.##}", Decimal.Round(this._TongHopThuNop.XPTrichGiuChiBoDangBoCoSo));
            elementTongHopThuNop.AppendChild(elementXPTrichGiuChiBoDangBoCoSo);

            XmlElement elementDNTrichGiuChiBoBoPhan = objXMLDocument.CreateElement("DNTrichGiuChiBoBoPhan");
            elementDNTrichGiuChiBoBoPhan.InnerText = String.Format("{0:0.##}", Decimal.Round(this._TongHopThuNop.DNTrichGiuChiBoBoPhan));
            elementTongHopThuNop.AppendChild(elementDNTrichGiuChiBoBoPhan);

            XmlElement elementDNTrichGiuChiBoDangBoCoSo = objXMLDocument.CreateElement("DNTrichGiuChiBoDangBoCoSo");
            elementDNTrichGiuChiBoDangBoCoSo.InnerText = String.Format("{0:0.##}", Decimal.Round(this._TongHopThuNop.DNTrichGiuChiBoDangBoCoSo));
            elementTongHopThuNop.AppendChild(elementDNTrichGiuChiBoDangBoCoSo);

            XmlElement elementKTrichGiuChiBoBoPhan = objXMLDocument.CreateElement("KTrichGiuChiBoBoPhan");
            elementKTrichGiuChiBoBoPhan.InnerText = String.Format("{0:0.##}", Decimal.Round(this._TongHopThuNop.KTrichGiuChiBoBoPhan));
            elementTongHopThuNop.AppendChild(elementKTrichGiuChiBoBoPhan);

            XmlElement elementKTrichGiuChiBoDangBoCoSo = objXMLDocument.CreateElement("KTrichGiuChiBoDangBoCoSo");
            elementKTrichGiuChiBoDangBoCoSo.InnerText = String.Format("{0:0.##}", Decimal.Round(this._TongHopThuNop.KTrichGiuChiBoDangBoCoSo));
            elementTongHopThuNop.AppendChild(elementKTrichGiuChiBoDangBoCoSo);

            // The returned element belongs to objXMLDocument, so it can be appended only within
            // that document. Placing it in another XmlDocument requires ImportNode first.
            return elementTongHopThuNop;
        }
    }
}
