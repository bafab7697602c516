/*
 * Holds a state, text, DateTime stamp and ip string as settable public properties.
 */
using System;

namespace CRM.Integracje.Quavalin.Model
{
    public class Rule
    {
        public string state { get; set; }
        public string text { get; set; }
        public DateTime date { get; set; }
        public string ip { get; set; }
    }
}
