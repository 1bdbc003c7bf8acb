using System;

namespace QuanLyDangPhi
{
    /// <summary>
    /// Text forms of the figures the reports print.
    /// </summary>
    public static class ReportFormat
    {
        /// <summary>
        /// An amount with thousands separators, in the regional format the program runs with.
        /// </summary>
        public static string Format_Decimal(decimal value)
        {
            return value.ToString("#,##0.##");
        }

        /// <summary>
        /// A quarter in Roman numerals, as printed after "Quý": 1 gives "I", 4 gives "IV".
        /// </summary>
        public static string FormatQuy(int quy)
        {
            switch (quy)
            {
                case 1: return "I";
                case 2: return "II";
                case 3: return "III";
                case 4: return "IV";
                default: return quy.ToString();
            }
        }
    }
}
