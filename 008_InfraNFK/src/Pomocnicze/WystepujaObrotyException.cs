using System;
using System.Runtime.Serialization;

namespace Infra.NFK.Pomocnicze
{
    /// <summary>
    /// Wyjątek zwokórowany gdy definicja obrotu istnieje podczas próby usunięcia obrotu.
    /// </summary>
    [Serializable]
    public class WystepujaObrotyException : System.Exception
    {
        #region Konstruktory

        /// <summary>
        /// Konstruktor
        /// </summary>
        public WystepujaObrotyException() { }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public WystepujaObrotyException(string message) : base(message) { }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public WystepujaObrotyException(string message, Exception inner) : base(message, inner) { }

        /// <summary>
        /// Konstruktor
        /// </summary>
        protected WystepujaObrotyException(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context) { }

        #endregion
    }
}
