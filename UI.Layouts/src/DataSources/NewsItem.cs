using System;

namespace MiroVex.DataServices.DataSources
{
    /// <summary>
    /// One news item of the sample data.
    /// </summary>
    public class NewsItem
    {
        public int id;
        public NewsTypes newsType;
        public string headline;
        public string body;
        public DateTime newsDate;
    }
}
