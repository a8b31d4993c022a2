namespace Common.WCFDataServiceRefrence
{
    /// <summary>
    /// A row of the active fair price shop headers, as the shop search window lists them: the header, the
    /// shop's id and its number and name.
    /// </summary>
    public partial class edmxActiveFPSHeaderView
    {
        public int HeaderId { get; set; }

        public int FPSUniqueId { get; set; }

        public string ShopNo { get; set; }

        public string ShopName { get; set; }
    }
}
