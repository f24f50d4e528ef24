/*
 * Pairs an order id with an item id in two public fields that the constructor sets and that stay
 * writable afterwards.
 */
namespace dordeRa.Entity
{
    class EntityOrderAndItem
    {
        public string Orderid;
        public string Itemid;
        public EntityOrderAndItem(string orderid, string itemid)
        {
            Orderid = orderid;
            Itemid = itemid;
        }
    }
}
