/*
 * Holds three payment strings (payment id, order id and signature) whose property names are in
 * lower snake case.
 */
namespace eTimeMate_Library.ClassObj {
    public class OrderResponse {
        public string razorpay_payment_id { get; set; }
        public string razorpay_order_id { get; set; }
        public string razorpay_signature { get; set; }
    }
}
