namespace MiroVex.DataServices.DataSources
{
    /// <summary>
    /// One trade of the sample data; Date is month/day/year text.
    /// </summary>
    public class Trade
    {
        public string Date { get; set; }
    }
}
