namespace App
{
    /// <summary>
    /// Translates a display text through the language tables of the library; every name here is
    /// that one translation.
    /// </summary>
    internal static class Converter2
    {
        internal static string Translate(string text) => Torvomex.Library.Localise.Translate(text);
        internal static string Convert(string text) => Translate(text);
        internal static string Format(string text) => Translate(text);
        internal static string FromText(string text) => Translate(text);
        internal static string GetMessage(string text) => Translate(text);
        internal static string Localize(string text) => Translate(text);
        internal static string ToCaption(string text) => Translate(text);
        internal static string ToColor(string text) => Translate(text);
        internal static string ToImage(string text) => Translate(text);
        internal static string ToMessage(string text) => Translate(text);
        internal static string ToText(string text) => Translate(text);
    }
}
