namespace System
{
    public static partial class RozszerzeniaTekstu
    {
        /// <summary>Tekst bez białych znaków (spacji, tabulacji, końców wierszy); null zostaje null</summary>
        public static string RemoveWhiteSpace(this string tekst)
        {
            return tekst == null ? null : new string(Array.FindAll(tekst.ToCharArray(), z => !char.IsWhiteSpace(z)));
        }
    }
}
