/*
 * Holds one option entry as a name and value pair with its OptionPrice.
 */
namespace CRM.Integracje.Quavalin.Model
{
    public class OrderItemOptionOption
    {
        public string name { get; set; }
        public string value { get; set; }
        public OptionPrice price { get; set; }
    }
}
