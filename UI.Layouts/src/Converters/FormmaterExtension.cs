using System.Globalization;

namespace MiroVex.UI.Layouts.Converters
{
    /// <summary>
    /// Currency text for the amounts the charts show, in US dollars whatever the user's culture.
    /// </summary>
    public static class FormmaterExtension
    {
        private static readonly CultureInfo culture = new CultureInfo("en-US");

        public static string ToCurrency(this double value)
        {
            return value.ToString("C", culture);
        }

        public static string ToCurrency(this int value)
        {
            return value.ToString("C", culture);
        }
    }
}
