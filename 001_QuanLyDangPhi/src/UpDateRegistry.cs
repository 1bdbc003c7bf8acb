using System;
using System.Globalization;
using System.Threading;
using Microsoft.Win32;

namespace QuanLyDangPhi
{
    /// <summary>
    /// Values of the program under HKEY_CURRENT_USER\Software\QuanLyDangPhi, and the regional format
    /// the program relies on.
    /// </summary>
    public class UpDateRegistry
    {
        private const string KeyName = @"Software\QuanLyDangPhi";

        public void DeleteKey(string name)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyName, true);
            if (key != null)
            {
                key.DeleteValue(name, false);
                key.Close();
            }
        }

        public void Write(string name, string value)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName);
            key.SetValue(name, value);
            key.Close();
        }

        /// <summary>
        /// Numbers as 1.234.567,89 (NumberTextBox takes ',' as the decimal mark) and dates as
        /// dd/MM/yyyy: written to the user's regional settings and set on the running program.
        /// </summary>
        public void SetRegionAndLanguage()
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Control Panel\International");
            key.SetValue("sDecimal", ",");
            key.SetValue("sThousand", ".");
            key.SetValue("sMonDecimalSep", ",");
            key.SetValue("sMonThousandSep", ".");
            key.SetValue("sShortDate", "dd/MM/yyyy");
            key.Close();

            CultureInfo culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            culture.NumberFormat.NumberDecimalSeparator = ",";
            culture.NumberFormat.NumberGroupSeparator = ".";
            culture.NumberFormat.CurrencyDecimalSeparator = ",";
            culture.NumberFormat.CurrencyGroupSeparator = ".";
            culture.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
            culture.DateTimeFormat.DateSeparator = "/";
            Thread.CurrentThread.CurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentCulture = culture;
        }
    }
}
