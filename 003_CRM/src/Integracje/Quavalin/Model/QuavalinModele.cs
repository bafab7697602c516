/*
 * Plain data classes shaped like the JSON that the orders endpoint returns; Newtonsoft fills them
 * by matching each property name to a JSON key. The tree runs from GetOrdersResponse through
 * success and rows (Order) to items (OrderItem), and on to each item's options and filters.
 * Address describes both an order's shipping and its clients.
 */
using System;

namespace CRM.Integracje.Quavalin.Model
{
    public class Address
    {
        public int type { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string street { get; set; }
        public string street_n1 { get; set; }
        public string street_n2 { get; set; }
        public string postcode { get; set; }
        public string city { get; set; }
        public int country_id { get; set; }
        public string email { get; set; }
        public string phone { get; set; }
    }

    /// <summary>
    /// Root of the response; Newtonsoft skips any top-level key that has no matching property here.
    /// </summary>
    public class GetOrdersResponse
    {
        public GetOrdersSuccess success { get; set; }
    }

    public class GetOrdersSuccess
    {
        public string message { get; set; }
        public Order[] rows { get; set; }
        public int count { get; set; }
    }

    public class ImageResource
    {
        public string thumb { get; set; }
        public string url { get; set; }
    }

    public class OptionPrice
    {
        public decimal netto { get; set; }
        public decimal brutto { get; set; }
        public int tax_id { get; set; }
    }

    public class Order
    {
        public int order_id { get; set; }
        public int user_id { get; set; }
        public string number { get; set; }
        public OrderItem[] items { get; set; }
        public string client { get; set; }
        /// <summary>
        /// Declared as object[], so each element is left as a raw JSON token rather than a typed
        /// class.
        /// </summary>
        public object[] invoice { get; set; }
        public Address shipping { get; set; }
        public int shipping_method { get; set; }
        public string shipping_trace_number { get; set; }
        public string shipping_trace_link { get; set; }
        public int payment_method { get; set; }
        /// <summary>
        /// The dates are nullable, so a missing or null date in the JSON deserializes without
        /// error.
        /// </summary>
        public DateTime? payment_date { get; set; }
        public DateTime? create_date { get; set; }
        public DateTime? update_date { get; set; }
        public int status { get; set; }
        /// <summary>
        /// Money fields use decimal to avoid binary rounding; a JSON null in any of the
        /// non-nullable fields makes Newtonsoft throw while deserializing.
        /// </summary>
        public decimal total_tax { get; set; }
        public decimal total_netto { get; set; }
        public decimal total_brutto { get; set; }
        public decimal total_samples { get; set; }
        public decimal total_shipping { get; set; }
        public string discount_code { get; set; }
        /// <summary>
        /// Nullable, unlike the other totals, so an order without a discount can send null here.
        /// </summary>
        public decimal? total_discount { get; set; }
        public decimal total_amount { get; set; }
        public string notice { get; set; }
        public Rule rule1 { get; set; }
        public Rule rule2 { get; set; }
        public Rule rule3 { get; set; }
        public Address clients { get; set; }
    }

    public class OrderItem
    {
        public int item_id { get; set; }
        public int basket_id { get; set; }
        /// <summary>
        /// Nullable, so an item with no product can carry null here.
        /// </summary>
        public int? product_id { get; set; }
        public int fabric_id { get; set; }
        public decimal quantity { get; set; }
        public decimal price_netto { get; set; }
        public decimal price_brutto { get; set; }
        public decimal price_discount { get; set; }
        public int tax_id { get; set; }
        public string token { get; set; }
        public decimal price_total { get; set; }
        public int samples_quantity { get; set; }
        public string code { get; set; }
        public string name { get; set; }
        public ImageResource photo { get; set; }
        public string link { get; set; }
        public string subname { get; set; }
        public OrderItemOption options { get; set; }
        public OrderItemFilter filters { get; set; }
    }

    public class OrderItemFilter
    {
        public string search { get; set; }
        /// <summary>
        /// The filter lists arrive as string arrays; a key that is missing leaves its array null
        /// rather than empty.
        /// </summary>
        public string[] shadegrade { get; set; }
        public string[] colors { get; set; }
        public string[] patterns { get; set; }
        public string[] features { get; set; }
        public string[] rooms { get; set; }
    }

    public class OrderItemOption
    {
        public decimal quantity { get; set; }
        public decimal widht { get; set; }
        public decimal height { get; set; }
        public bool custom_sizes { get; set; }
        public OrderItemOptionOption[] options { get; set; }
    }
}
