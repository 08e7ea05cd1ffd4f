namespace MiroVex.DataServices.DataSources
{
    /// <summary>
    /// The fund kinds of the allocation pie, in the order of its legend.
    /// </summary>
    public enum FundTypes { Domestic, Foreign, Bonds, ShortTerm, Other }
}
