/*
 * String collection that raises change notifications, adding nothing to ObservableCollection.
 */
using System.Collections.ObjectModel;

namespace MiroVex.UI.Filters
{
    public class SearchHistory : ObservableCollection<string>
    {
        public SearchHistory() : base (){}
    }
}
