/*
 * Shows a search control whose FadeIn and FadeOut start animations and switch whether Root takes
 * mouse input.
 */
using System.Windows;
using System.Windows.Controls;


namespace MiroVex.UI.Layouts.Controls
{
	public partial class SearchBox : UserControl
	{
		public SearchBox()
		{
			this.InitializeComponent();

		}
        public void FadeIn()
        {
            this.SearchFadeIn.Begin();
            this.Root.IsHitTestVisible = true;
        }

        public void FadeOut()
        {
            this.SearchFadeOut.Begin();
            // Input stops at once, while the fade still runs.
            this.Root.IsHitTestVisible = false;
        }
	}
}
