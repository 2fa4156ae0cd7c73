namespace App
{
    internal static class Converter { internal static string Invoke(ref float value) => value.ToString(); internal static string ToText(ref float value) => Invoke(ref value); internal static string Convert(ref float value) => Invoke(ref value); }
}
