using System;



namespace Infra.NFK.FormularzePodatkowe
{

    /// <summary>
    /// Wartosci enuma opisuja rodzaj wartosci pozycji, dla pozycji deklaracji uzywane do formowania kwot w strukturze formularza
    /// </summary>
    public enum RdWartosciPozDefEnum
    {
        /// <summary>
        /// Kwota wyliczona z uwzględnieniem wyłącznie Netto
        /// </summary>
        Netto,
        /// <summary>
        /// Kwota wyliczona z uwzględnieniem wyłącznie VAT
        /// </summary>
        Vat,
        /// <summary>
        /// Kwota wyliczona jako suma Netto i VAT
        /// </summary>
        Brutto,
    }


    /// <summary>
    /// Parse matches against these single-letter codes, so changing one also changes which stored
    /// codes are accepted. Values outside the three members throw ArgumentException.
    /// </summary>
    public static class RdWartosciPozDefEnumRozszerzenia
    {
        public static string DajKod(this RdWartosciPozDefEnum typ)
        {
            switch (typ)
            {
                case RdWartosciPozDefEnum.Netto:
                    return "N"; 
                case RdWartosciPozDefEnum.Vat:
                    return "V"; 
                case RdWartosciPozDefEnum.Brutto:
                    return "B"; 
                default:
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// These labels are for display only; Parse never reads them.
        /// </summary>
        public static string DajOpis(this RdWartosciPozDefEnum typ)
        {
            switch (typ)
            {
                case RdWartosciPozDefEnum.Netto:
                    return "Netto";
                case RdWartosciPozDefEnum.Vat:
                    return "VAT";             
                case RdWartosciPozDefEnum.Brutto:
                    return "Brutto";
                default:
                    throw new ArgumentException();
            }
        }     
    }

    public static class RdWartosciPozDefEnumParser
    {

        /// <summary>
        /// Comparison is exact and case-sensitive, so "n", null or any unknown code throws
        /// ArgumentException.
        /// </summary>
        public static RdWartosciPozDefEnum Parse(string kod)
        {
            if (kod == RdWartosciPozDefEnum.Netto.DajKod())
                return RdWartosciPozDefEnum.Netto;
            if (kod == RdWartosciPozDefEnum.Vat.DajKod())
                return RdWartosciPozDefEnum.Vat;
            if (kod == RdWartosciPozDefEnum.Brutto.DajKod())
                return RdWartosciPozDefEnum.Brutto;
            throw new ArgumentException("kod"); 
        }
    }


}
