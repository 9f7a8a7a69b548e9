namespace EsirAnalizer
{
    internal static class TextConversion
    {
        /// <summary>
        /// Picks the text for the chosen language: English when Language is "2", Serbian otherwise.
        /// </summary>
        internal static string Translate(string serbian, string english)
        {
            return AppSettings.Language == "2" ? english : serbian;
        }
    }
}
