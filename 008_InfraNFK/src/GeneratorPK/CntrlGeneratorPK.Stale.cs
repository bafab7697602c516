/*
 * Adds three shared read-only string values to the partial CntrlGeneratorPK class, with no logic
 * of its own.
 */
using C1.Win.C1FlexGrid;
using C1.Win.C1List;
using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.XInfra;
using System;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Xml.Serialization;
using Wydruki;
using C1.Win.C1Report;

namespace Infra.NFK.GeneratorPK
{
    public partial class CntrlGeneratorPK
    {
        #region variables

        /// <summary>
        /// Static readonly rather than const, so other assemblies read the value at run time
        /// instead of copying it at compile time.
        /// </summary>
        public static readonly String WskaznikRodzajSymboluKonto = "Konto";
        /// <summary>
        /// Starts with the same text as "Konto", so a prefix check against "Konto" would also match
        /// this value.
        /// </summary>
        public static readonly String WskaznikRodzajSymboluAmorKontoNKUP = "KontoNKUP";
        public static readonly String WskaznikRodzajSymboluSlownik = "Slownik";

        #endregion variables
    }
}
