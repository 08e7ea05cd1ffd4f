/*
 * A filmstrip of seven month thumbnails that slides out when the pointer enters the control and
 * slides back when it leaves, and enlarges the thumbnail under the pointer. The constructor wires
 * each named Canvas in the XAML. It also builds two storyboards per thumbnail at runtime and
 * stores them in Root's resources under ScaleUp<name> and ScaleDown<name>, which the hover
 * handlers find again from the canvas name. The flags flyingOut and flyingBack keep a new slide
 * from starting while another is still running. Presses on thumbnails are re-raised as
 * ThumbnailMouseLeftButtonDown.
 */
namespace MiroVex.UI.Layouts.Controls {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using MiroVex.DataServices.DataSources;
    using MiroVex.UI.Layouts;
	using MiroVex.UI.Layouts.Converters;
	using System.Windows.Browser;


    public partial class PageBrowser : UserControl {
        /// <summary>
        /// The thumbnail canvas most recently entered or left, set by both hover handlers.
        /// </summary>
        private Canvas currOver;
        private bool isPageBrowserScrolling = false;

		private int maxNumPages;

		/// <summary>
		/// mouseOver records whether the pointer is over Root. flyingOut and flyingBack are true
		/// only between a storyboard's Begin call and its Completed event.
		/// </summary>
		private bool mouseOver = false;
		private bool flyingOut = false;
        private bool flyingBack = false;

		public event EventHandler ThumbnailMouseLeftButtonDown;

        /// <summary>
        /// Construtor of the class
        /// </summary>
        public PageBrowser() {
            InitializeComponent();
            // Each name must match a Canvas in the XAML that has transforms named <name>Scale and
            // <name>Translate and a TextBlock named <name>Text.
            InitThumbnail(Root, "May07");
            InitThumbnail(Root, "Jun07");
            InitThumbnail(Root, "Jul07");
            InitThumbnail(Root, "Aug07");
            InitThumbnail(Root, "Sept07");
            InitThumbnail(Root, "Oct07");
            InitThumbnail(Root, "Nov07");
            
			Root.MouseEnter += OnMouseEnter;
            Root.MouseLeave += OnMouseLeave;
            
			// Clearing the flags on Completed is what lets the next enter or leave start a slide.
			BrowserFlyback.Completed += OnFlybackCompleted;
			BrowserFlyout.Completed += OnFlyoutCompleted;
		}


        /// <summary>
        /// Flyback storyboard completed or interrupted
        /// </summary>
        void OnFlybackCompleted(object sender, EventArgs e) {
            flyingBack = false;
        }


        /// <summary>
        /// Flyout storyboard completed or interrupted
        /// </summary>
        void OnFlyoutCompleted(object sender, EventArgs e) {
            flyingOut = false;
        }


        /// <summary>
        /// Since this is a root level event handler it doesn't matter what the sender is
        /// </summary>
        void OnMouseLeave(object sender, EventArgs e) {
            // The storyboard is looked up by name each time rather than through the generated
            // field.
            Storyboard flyback = (Storyboard)Root.FindName("BrowserFlyback");
            mouseOver = false;

            // While either slide is running, a leave is ignored. OnFlyoutCompleted only clears its
            // flag and does not replay the ignored request.
            if (!flyingOut && !flyingBack) {
                flyingBack = true;
                flyback.Begin();
            }
        }


        /// <summary>
        /// Since this is a root level event handler it doesn't matter what the sender is
        /// </summary>
        void OnMouseEnter(object sender, MouseEventArgs e) {
            Storyboard flyout = (Storyboard)Root.FindName("BrowserFlyout");
            mouseOver = true;

            // An enter that arrives during either slide is dropped in the same way as a leave.
            if (!flyingOut && !flyingBack) {
                flyingOut = true;
                flyout.Begin();
            }
        }


        private void OnThumbnailMouseLeave(object sender, EventArgs e) {
            currOver = (Canvas)sender;
            // Names are derived from the canvas name: for the canvas "May07" this finds the
            // storyboard "ScaleDownMay07" and the caption "May07Text".
            Storyboard scaleDown = (Storyboard)Root.FindName(string.Format("ScaleDown{0}", currOver.Name));
            TextBlock thumbnailText = (TextBlock)Root.FindName(string.Format("{0}Text", currOver.Name));
            // Restores the opaque resting caption color. OnThumbnailMouseEnter sets the caption to
            // opaque black.
            SolidColorBrush myForeground = new SolidColorBrush(Color.FromArgb(255, 29, 98, 175));
			thumbnailText.Foreground = myForeground;
			// Any exception thrown by Begin is caught and ignored here, but not in
			// OnThumbnailMouseEnter.
			try {
				scaleDown.Begin();
			} 
			catch{
			}
        }


        private void OnThumbnailMouseEnter(object sender, MouseEventArgs e) {
            currOver = (Canvas)sender;
            Storyboard scaleUp = (Storyboard)Root.FindName(string.Format("ScaleUp{0}", currOver.Name));
            TextBlock thumbnailText = (TextBlock)Root.FindName(string.Format("{0}Text", currOver.Name));
            // Opaque black marks the caption of the thumbnail under the pointer.
            SolidColorBrush myForeground = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
            thumbnailText.Foreground = myForeground;
            scaleUp.Begin();
        }


        private void InitThumbnail(FrameworkElement control, string name) {
            // If the name is missing, FindName yields null and wiring the events throws.
            Canvas filmstrip = (Canvas)control.FindName(name);
            filmstrip.MouseEnter += OnThumbnailMouseEnter;
            filmstrip.MouseLeave += OnThumbnailMouseLeave;
            filmstrip.MouseLeftButtonDown += OnThumbnailMouseLeftButtonDown;
            // The root must be a Canvas, because the storyboards are added to its resources. Any
            // other element type makes this cast throw.
            Canvas parent = (Canvas)control;
            // ScaleUp takes the thumbnail from scale 1 to 1.3 and moves it to (-60, -90) over 0.1
            // s. The client 2007 namespace is required because XamlLoader asserts it.
            string xaml = string.Format(
                "<Storyboard xmlns='http://schemas.microsoft.com/client/2007' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' x:Name='ScaleUp{0}'>", name);
            xaml += string.Format("<DoubleAnimation Duration='0:0:0.1' From='1' To='1.3' " +
					"Storyboard.TargetName='{0}Scale' Storyboard.TargetProperty='(ScaleX)'/>", name);
            xaml += string.Format("<DoubleAnimation Duration='0:0:0.1' From='1' To='1.3' " +
					"Storyboard.TargetName='{0}Scale' Storyboard.TargetProperty='(ScaleY)'/>", name);
            xaml += string.Format("<DoubleAnimation Duration='0:0:0.1' From='0' To='-60' " +
					"Storyboard.TargetName='{0}Translate' Storyboard.TargetProperty='(X)'/>", name);
            xaml += string.Format("<DoubleAnimation Duration='0:0:0.1' From='0' To='-90' " +
					"Storyboard.TargetName='{0}Translate' Storyboard.TargetProperty='(Y)'/>", name);
            xaml += string.Format("</Storyboard>");
			Storyboard scaleUp = XamlLoader<Storyboard>.Create(xaml);
			// The resource key is the x:Name read back from the parsed storyboard, for example
			// "ScaleUpJun07". Resources.Add throws on a duplicate key, so each name may be
			// initialized only once.
			parent.Resources.Add((string)scaleUp.GetValue(FrameworkElement.NameProperty), scaleUp);

            // ScaleDown is the exact reverse of ScaleUp. Because its From values are fixed, a
            // leave during a scale-up jumps the thumbnail to 1.3 and (-60, -90) before shrinking
            // it.
            xaml = string.Format("<Storyboard xmlns='http://schemas.microsoft.com/client/2007' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' x:Name='ScaleDown{0}'>", name);
            xaml += string.Format("<DoubleAnimation Duration='0:0:0.1' From='1.3' To='1' Storyboard.TargetName='{0}Scale' Storyboard.TargetProperty='(ScaleX)'/>", name);
            xaml += string.Format("<DoubleAnimation Duration='0:0:0.1' From='1.3' To='1' Storyboard.TargetName='{0}Scale' Storyboard.TargetProperty='(ScaleY)'/>", name);
            xaml += string.Format("<DoubleAnimation Duration='0:0:0.1' From='-60' To='0' Storyboard.TargetName='{0}Translate' Storyboard.TargetProperty='(X)'/>", name);
            xaml += string.Format("<DoubleAnimation Duration='0:0:0.1' From='-90' To='0' Storyboard.TargetName='{0}Translate' Storyboard.TargetProperty='(Y)'/>", name);
            xaml += string.Format("</Storyboard>");
			Storyboard scaleDown = XamlLoader<Storyboard>.Create(xaml);
            parent.Resources.Add((string)scaleDown.GetValue(FrameworkElement.NameProperty), scaleDown);
        }


		private void OnThumbnailMouseLeftButtonDown(object sender, MouseEventArgs e) {
			// The thumbnail canvas is passed as sender, so a subscriber can read its Name, such as
			// "Jun07".
			ThumbnailMouseLeftButtonDown(sender, e);
		}


        private void OnThumbnailClicked(object sender) {
        }


		public bool IsPageBrowserScrolling {
			get { return this.isPageBrowserScrolling; }
			set { this.isPageBrowserScrolling = value; }
		}


		public int MaxNumPages {
			get { return maxNumPages; }
			set { maxNumPages = value; }
		}
	}
}
