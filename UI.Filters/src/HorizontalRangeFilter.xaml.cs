/*
 * Drives a two-thumb range slider: dragging either thumb resizes the highlighted region between
 * them, and dragging the region moves both thumbs together. Each of the three elements has its own
 * MouseManager, which turns pointer drags into proposed positions and raises sliderMove. The
 * handlers here clamp those positions again against the other thumb or the track, store them in
 * cached fields, move the elements and raise OnRangeSlideValueChanged. The cached fields are the
 * state every handler reads, so they must stay equal to the elements' Canvas.Left values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace MiroVex.UI.Filters
{
  /// <summary>
  /// Subscribers get the start and the selected size as fractions of HSliderZoomer1.Width, and
  /// SliderBar.Width as the third argument.
  /// </summary>
  public delegate void RangeSlideValueChanged(double start,double selectedRangeSize, double totalRangeSize);

    public partial class HorizontalRangeFilter : UserControl 
    {
      private MouseManager rightThumbMouseEventManager; 
      private MouseManager leftThumbMouseEventManager;
      private MouseManager visibleRegionMouseManager;


       /// <summary>
       /// Cached Canvas.Left of each element, read once in the constructor and written by every
       /// handler; all clamping reads these fields, not the elements.
       /// </summary>
       double leftSliderThumbCanvasLeftPos ;
       double rightSliderThumbCanvasLeftPos ;
       double visibleRegionLeftPos ;
       double visibleRegionOverlayLeftPos ;
       public event RangeSlideValueChanged OnRangeSlideValueChanged;

       public HorizontalRangeFilter()
        : base()
        {   
            InitializeComponent();

            // The cache is seeded from the positions set in markup, so these reads must come after
            // InitializeComponent has created the elements.
            visibleRegionLeftPos = (double) VisibleRegion.GetValue(Canvas.LeftProperty);
            visibleRegionOverlayLeftPos = (double) VisibleRegionOverlay.GetValue(Canvas.LeftProperty);
            leftSliderThumbCanvasLeftPos = (double) LeftSliderThumbCanvas.GetValue(Canvas.LeftProperty);
            rightSliderThumbCanvasLeftPos = (double)RightSliderThumbCanvas.GetValue(Canvas.LeftProperty);

            // Each manager is given the bar span 0 to SliderBar.Width and its element's width,
            // copied as numbers now; later width changes, such as PositionVisibleRegion resizing
            // the overlay, do not reach the manager.
            rightThumbMouseEventManager = new MouseManager("horizontal", 0, SliderBar.Width, RightSliderThumbCanvas.Width);
            leftThumbMouseEventManager = new MouseManager("horizontal", 0, SliderBar.Width, LeftSliderThumbCanvas.Width);
            visibleRegionMouseManager = new MouseManager("horizontal", 0, SliderBar.Width, VisibleRegionOverlay.Width);


            AttachHandlers();
       }
        
        
       
        /// <summary>
        /// Each element's hover, press, release and move events go to its own manager, so a press
        /// on one element never moves another. Each manager's sliderMove goes to the matching
        /// handler here.
        /// </summary>
        private void AttachHandlers()
        {            

            rightThumbMouseEventManager.sliderMove += new MouseManager.SliderMoveEventHandler(RightThumbMouseEventManager_sliderMove);
            leftThumbMouseEventManager.sliderMove += new MouseManager.SliderMoveEventHandler(LeftThumbMouseEventManager_sliderMove);
            visibleRegionMouseManager.sliderMove += new MouseManager.SliderMoveEventHandler(visibleRegionMouseManager_sliderMove);

            RightSliderThumbCanvas.MouseEnter += rightThumbMouseEventManager.OnMouseEnterHand;
            RightSliderThumbCanvas.MouseLeave += rightThumbMouseEventManager.OnMouseLeaveArrow;
            RightSliderThumbCanvas.MouseLeftButtonDown += rightThumbMouseEventManager.SliderMouseDown;
            RightSliderThumbCanvas.MouseLeftButtonUp += rightThumbMouseEventManager.SliderMouseUp;
            RightSliderThumbCanvas.MouseMove += rightThumbMouseEventManager.SliderMouseMove;

            LeftSliderThumbCanvas.MouseEnter += leftThumbMouseEventManager.OnMouseEnterHand;
            LeftSliderThumbCanvas.MouseLeave += leftThumbMouseEventManager.OnMouseLeaveArrow;
            LeftSliderThumbCanvas.MouseLeftButtonDown += leftThumbMouseEventManager.SliderMouseDown;
            LeftSliderThumbCanvas.MouseLeftButtonUp += leftThumbMouseEventManager.SliderMouseUp;
            LeftSliderThumbCanvas.MouseMove += leftThumbMouseEventManager.SliderMouseMove;

            VisibleRegionOverlay.MouseEnter += visibleRegionMouseManager.OnMouseEnterHand;
            VisibleRegionOverlay.MouseLeave += visibleRegionMouseManager.OnMouseLeaveArrow;
            VisibleRegionOverlay.MouseLeftButtonDown += visibleRegionMouseManager.SliderMouseDown;
            VisibleRegionOverlay.MouseLeftButtonUp += visibleRegionMouseManager.SliderMouseUp;
            VisibleRegionOverlay.MouseMove += visibleRegionMouseManager.SliderMouseMove;


        }

        /// <summary>
        /// Moves the whole selection: the region keeps its width, stays inside HSliderZoomer1, and
        /// both thumbs are re-centred on its edges. For example, with a zoomer 400 wide, a region
        /// 100 wide and thumbs 10 wide, a proposed 350 overflows and becomes 300. The left thumb
        /// then goes to 295 and the right thumb to 395, and subscribers get 0.7375 and 0.25.
        /// </summary>
        private void visibleRegionMouseManager_sliderMove(object sender, CustomEventArgs eventArgs)
        {
            double visibleRegionLeft = eventArgs.SliderThumbValue;

            if (visibleRegionLeft < 0)
            {
                visibleRegionLeft = 0;
            }
            else if (visibleRegionLeft + VisibleRegion.Width > HSliderZoomer1.Width)
            {
                visibleRegionLeft = HSliderZoomer1.Width - VisibleRegion.Width;
            }

            visibleRegionLeftPos = visibleRegionLeft;
            VisibleRegion.SetValue(Canvas.LeftProperty, visibleRegionLeftPos);
            visibleRegionOverlayLeftPos = visibleRegionLeft;
            VisibleRegionOverlay.SetValue(Canvas.LeftProperty, visibleRegionOverlayLeftPos);

            // Each thumb is offset by half its width so that its centre sits on a region edge.
            leftSliderThumbCanvasLeftPos = visibleRegionLeft - LeftSliderThumbCanvas.Width / 2;
            LeftSliderThumbCanvas.SetValue(Canvas.LeftProperty, leftSliderThumbCanvasLeftPos);

            rightSliderThumbCanvasLeftPos = visibleRegionLeft + VisibleRegion.Width - RightSliderThumbCanvas.Width / 2;
            RightSliderThumbCanvas.SetValue(Canvas.LeftProperty, rightSliderThumbCanvasLeftPos);

            if (OnRangeSlideValueChanged != null)
            {
                double totalRangeWidth = HSliderZoomer1.Width;
                // The fractions use the thumbs' left edges, not their centres, so the start lies
                // half a thumb width below the region's own left.
                double startPos = leftSliderThumbCanvasLeftPos / totalRangeWidth;
                double selectedRangeWidth = (rightSliderThumbCanvasLeftPos - leftSliderThumbCanvasLeftPos) / totalRangeWidth;

                OnRangeSlideValueChanged(startPos, selectedRangeWidth, SliderBar.Width);
            }
        }

        /// <summary>
        /// Moves the left thumb, which is held at least one right-thumb width before the right
        /// thumb. With the right thumb at 200 and 10 wide, a proposed 195 becomes 190. The lower
        /// bound comes only from the manager's clamp.
        /// </summary>
        private void LeftThumbMouseEventManager_sliderMove(object sender, CustomEventArgs eventArgs)
        {
            double leftSliderThumbCanvasLeft = eventArgs.SliderThumbValue;
            if (leftSliderThumbCanvasLeft > rightSliderThumbCanvasLeftPos - RightSliderThumbCanvas.Width)
            {
                leftSliderThumbCanvasLeft = rightSliderThumbCanvasLeftPos - RightSliderThumbCanvas.Width;
            }
            leftSliderThumbCanvasLeftPos = leftSliderThumbCanvasLeft;

            LeftSliderThumbCanvas.SetValue(Canvas.LeftProperty, leftSliderThumbCanvasLeftPos);
            // This call must follow the field update, because PositionVisibleRegion reads the
            // cached thumb positions.
            PositionVisibleRegion();

            if (OnRangeSlideValueChanged != null)
            {
                double totalRange = HSliderZoomer1.Width;
                double start = leftSliderThumbCanvasLeftPos / totalRange;
                double selectedRange = (rightSliderThumbCanvasLeftPos - leftSliderThumbCanvasLeftPos) / totalRange;

                OnRangeSlideValueChanged(start, selectedRange, SliderBar.Width);
            }



        }

        /// <summary>
        /// Moves the right thumb, which is kept at least one left-thumb width after the left thumb
        /// and at most HSliderZoomer1.Width. The upper clamp runs second, so when the two bounds
        /// conflict, the track end wins.
        /// </summary>
        private void RightThumbMouseEventManager_sliderMove(object sender, CustomEventArgs eventArgs)
        {
            double rightSliderThumbCanvasLeft = eventArgs.SliderThumbValue;
            if (rightSliderThumbCanvasLeft < leftSliderThumbCanvasLeftPos + LeftSliderThumbCanvas.Width)
            {
                rightSliderThumbCanvasLeft = leftSliderThumbCanvasLeftPos + LeftSliderThumbCanvas.Width;
            }
            
            if (rightSliderThumbCanvasLeft > HSliderZoomer1.Width)
              rightSliderThumbCanvasLeft = HSliderZoomer1.Width;            

            rightSliderThumbCanvasLeftPos = rightSliderThumbCanvasLeft;

            RightSliderThumbCanvas.SetValue(Canvas.LeftProperty, rightSliderThumbCanvasLeftPos);
            PositionVisibleRegion();

            if (OnRangeSlideValueChanged != null)
            {
                double totalRange = HSliderZoomer1.Width;
                double start = leftSliderThumbCanvasLeftPos / totalRange;
                double selectedRange = (rightSliderThumbCanvasLeftPos - leftSliderThumbCanvasLeftPos) / totalRange;
                double totalSelectionWidth = SliderBar.Width;
                
                OnRangeSlideValueChanged(start, selectedRange, totalSelectionWidth);
            }

        }

        /// <summary>
        /// Rebuilds the region from the cached thumbs: its width is the gap between the thumbs'
        /// left edges, and its left is the left thumb's centre. With thumbs at 90 and 200, each 10
        /// wide, the region spans 95 to 205, so with equal thumb widths its right edge lands on the
        /// right thumb's centre. The overlay gets the same size and place so it stays over the
        /// region as the drag target.
        /// </summary>
        private void PositionVisibleRegion()
        {
            VisibleRegion.Width = rightSliderThumbCanvasLeftPos - leftSliderThumbCanvasLeftPos ;
            VisibleRegionOverlay.Width = VisibleRegion.Width;
            visibleRegionLeftPos = leftSliderThumbCanvasLeftPos + LeftSliderThumbCanvas.Width / 2;
            VisibleRegion.SetValue(Canvas.LeftProperty, visibleRegionLeftPos);
            visibleRegionOverlayLeftPos = leftSliderThumbCanvasLeftPos + LeftSliderThumbCanvas.Width / 2;
            VisibleRegionOverlay.SetValue(Canvas.LeftProperty, visibleRegionOverlayLeftPos);
        }


       
    }
}
