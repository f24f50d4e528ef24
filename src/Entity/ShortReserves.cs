/*
 * Pairs a reservation id with an order id; both are set once by the constructor and are read only
 * through getters.
 */
namespace dordeRa.Entity
{
    class ShortReserves
    {
        private string id;
        private string orderid;

        public ShortReserves(string id, string orderid)
        {
            this.id = id;
            this.orderid = orderid;
        }
        public string getId()
        {
            return id;
        }
        public string getOrderId()
        {
            return orderid;
        }
    }


}
