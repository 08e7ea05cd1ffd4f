/*
 * Kinds of news item, the type of NewsItem's newsType field.
 */
namespace MiroVex.DataServices.DataSources
{
    public enum NewsTypes { Worldwide, Industry, Company, Trivial }
}
