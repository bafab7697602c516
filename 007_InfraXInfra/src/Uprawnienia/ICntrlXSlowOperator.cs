/*
 * Declares the checks of an operator's limits to dictionary symbols for one action. Each check
 * either narrows a list of symbols to the allowed ones or answers yes or no for one symbol, and
 * each can take a check date.
 */
using System;

namespace Infra.XInfra
{
    /// <summary>Sprawdzanie ograniczeń operatora do obszarów danych (symboli słowników) dla działań</summary>
    public interface ICntrlXSlowOperator
    {
        string[] DajUprawnioneSymboleOperatora(string sySlow, string oper, string dzialanie, string[] symbole);
        string[] DajUprawnioneSymboleOperatora(string sySlow, string oper, string dzialanie, string[] symbole, DateTime dataSprawdzenia);
        bool CzyUprawniony(string sySlow, string oper, string dzialanie, string symbol);
        bool CzyUprawniony(string sySlow, string oper, string dzialanie, string symbol, DateTime dataSprawdzenia);
        /// <summary>
        /// These overloads also take the table, since XSlowOperator keys its rules by table as well
        /// as by dictionary.
        /// </summary>
        bool CzyUprawniony(string tabela, string sySlow, string oper, string dzialanie, string symbol);
        bool CzyUprawniony(string tabela, string sySlow, string oper, string dzialanie, string symbol, DateTime dataSprawdzenia);
    }
}
