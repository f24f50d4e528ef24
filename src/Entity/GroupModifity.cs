namespace dordeRa.Entity
{
    /// <summary>
    /// Pairs an item id with a product group name; both are kept as raw strings with no validation.
    /// </summary>
    class GroupModifity
    {
        public string itemid;
        public string productGroup;
        public GroupModifity(string itemid, string productGroup)
        {
            this.itemid = itemid;
            this.productGroup = productGroup;
        }
    }
}
