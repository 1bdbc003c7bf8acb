using System;
using System.Collections;
using System.Collections.Generic;
using AlleFen.Framework.Service;

namespace QuanLyDangPhi
{
    /// <summary>
    /// Voucher numbering shared by receipts and payments: the sequence number is the next one in
    /// the year, and the voucher number is the prefix followed by the sequence number written with
    /// the suffix as its pattern (prefix "PT", pattern "0000", number 1 give "PT0001").
    /// </summary>
    public static class ChungTu
    {
        /// <summary>The next sequence number among the vouchers of the unit in the year.</summary>
        public static int SoTiepTheo<T>(IAlleFenService<T> service, int donViSuDung, int nam, Converter<T, int> soTT)
        {
            IList fields = new ArrayList();
            IList values = new ArrayList();
            IList ops = new ArrayList();
            fields.Add("DonViSuDung"); values.Add(donViSuDung); ops.Add("=");
            fields.Add("Nam"); values.Add(nam); ops.Add("=");
            int max = 0;
            foreach (T chungTu in service.List(-1, -1, fields, values, ops))
                if (soTT(chungTu) > max)
                    max = soTT(chungTu);
            return max + 1;
        }

        public static string SoChungTu(string tienTo, string hauTo, int so)
        {
            return (tienTo ?? "") + (string.IsNullOrEmpty(hauTo) ? so.ToString() : so.ToString(hauTo));
        }

        /// <summary>The quarter of a month, 0 outside 1 to 12, as FrmTongHopBaoCao.GetQuy.</summary>
        public static int Quy(int thang)
        {
            if (thang < 1 || thang > 12)
                return 0;
            return (thang - 1) / 3 + 1;
        }
    }
}
