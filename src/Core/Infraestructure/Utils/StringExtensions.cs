namespace Ralrolio.Core.Infraestructure.Utils
{
    public static class StringExtensions
    {
        /// <summary>
        /// Fills the {0}, {1}… placeholders of a translated label, as string.Format does.
        /// </summary>
        public static string Format(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }
}
