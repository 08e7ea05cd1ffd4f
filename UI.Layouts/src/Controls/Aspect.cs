using System.Windows;
using System.Windows.Controls;

namespace MiroVex.UI.Layouts.Controls
{
    /// <summary>
    /// An aspect card: a title over up to three lines of detail. It can be pinned to a favourites
    /// disc, which then owns it and places it on its canvas.
    /// </summary>
    public class Aspect : UserControl
    {
        private readonly TextBlock title;
        private readonly Canvas details;
        private readonly TextBlock[] detailTexts = new TextBlock[3];

        public Aspect(string titleText, string detail1, string detail2, string detail3)
        {
            Width = 100;
            Height = 100;
            Canvas root = new Canvas { Width = 100, Height = 100 };
            title = new TextBlock { Text = titleText };
            details = new Canvas();
            details.SetValue(Canvas.TopProperty, 20.0);
            string[] lines = { detail1, detail2, detail3 };
            for (int i = 0; i < detailTexts.Length; i++)
            {
                detailTexts[i] = new TextBlock { Text = lines[i] };
                detailTexts[i].SetValue(Canvas.TopProperty, i * 12.0);
                details.Children.Add(detailTexts[i]);
            }
            root.Children.Add(title);
            root.Children.Add(details);
            Content = root;
        }

        /// <summary>
        /// The container the aspect is pinned to, or null.
        /// </summary>
        public UserControl Owner { get; set; }

        public bool isFavourite { get; set; }

        /// <summary>
        /// The aspect's position on its parent canvas.
        /// </summary>
        public double Left
        {
            get { return (double)GetValue(Canvas.LeftProperty); }
            set { SetValue(Canvas.LeftProperty, value); }
        }

        public double Top
        {
            get { return (double)GetValue(Canvas.TopProperty); }
            set { SetValue(Canvas.TopProperty, value); }
        }

        public int ZOrder
        {
            get { return (int)GetValue(Canvas.ZIndexProperty); }
            set { SetValue(Canvas.ZIndexProperty, value); }
        }

        public double TitleTextSize
        {
            get { return title.FontSize; }
            set { title.FontSize = value; }
        }

        public double DetailTextSize
        {
            get { return detailTexts[0].FontSize; }
            set
            {
                foreach (TextBlock text in detailTexts)
                    text.FontSize = value;
            }
        }

        /// <summary>
        /// Opacity of the second detail line, in percent.
        /// </summary>
        public double DetailText2Opacity
        {
            get { return detailTexts[1].Opacity * 100; }
            set { detailTexts[1].Opacity = value / 100; }
        }

        public double DetailText3Opacity
        {
            get { return detailTexts[2].Opacity * 100; }
            set { detailTexts[2].Opacity = value / 100; }
        }

        /// <summary>
        /// Moves the detail lines, relative to the card.
        /// </summary>
        public void SetDetailsTextPosition(double x, double y)
        {
            details.SetValue(Canvas.LeftProperty, x);
            details.SetValue(Canvas.TopProperty, y);
        }
    }
}
