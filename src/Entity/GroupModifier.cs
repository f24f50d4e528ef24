/*
 * Pairs an item id with a product group in two public, writable string fields set by the
 * constructor.
 */
namespace dordeRa.Entity
{
    class GroupModifier
    {
        public string itemid;
        public string productGroup;
        public GroupModifier(string itemid, string productGroup)
        {
            this.itemid = itemid;
            this.productGroup = productGroup;
        }
    }
}
