using System;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Media;
using MiroVex.UI.Layouts.Models;
using System.Windows.Media.Effects;


namespace MiroVex.UI.Layouts.Controls
{
	/// <summary>
	/// This class creates a rounded rectangle (like a small pie spot)
	/// at increasingly spaced intervals along a circle.
	/// Aspects can be dropped onto it and they are pinned to its edge.
	/// </summary>
	public partial class FaveAspectContainer : UserControl
	{
        /// <summary>
        /// Keys are slot indices, not insertion order. Slots run from 0 up to nextAspectIndex - 1,
        /// and the Remove methods shift keys down so that no gaps are left.
        /// </summary>
        private Dictionary<int, Aspect> aspectList = new Dictionary<int,Aspect>();
        /// <summary>
        /// Fewer aspects than this still lay out this many slots, so the disc never shows fewer
        /// than five positions.
        /// </summary>
        private int minSpots = 5;
        /// <summary>
        /// Also sizes shadowList in the canvas constructor. ShowSpots indexes shadowList by slot,
        /// so a slot count above this would overrun it.
        /// </summary>
        private int maxSpots = Constants.faveContainerMaxItems;
        /// <summary>
        /// One past the highest occupied slot. AddAspect uses it as the ring length when it shifts
        /// aspects to free a position.
        /// </summary>
        private int nextAspectIndex = 0;
        private List<Rectangle> shadowList = new List<Rectangle>();
        private bool isAspectContainerLoaded = false;
        private int detailTextSize = 8;
        private int titleTextSize = 9;

        private double containerLeft;			// cache containers left canvas position 
		private double containerTop;			// cache containers top canvas position
		private double currentAngle = 0;		// angle to place the next spot on
		private double angleIncrement;
		private double itemHeight = 50;
		private double itemWidth = 50;
		private double containerWidth;
		private double containerHeight;
        private double radiusX;
        private double radiusY;
        private double centerX;
        private double centerY;
        private double currentScaleFactor = 1.0;

        private int itemCount;
        private double itemAngle;
        private double textAngle;
        private double x;
        private double y;
        private double textX;
        private double textY;
		
        //CTOR
        public FaveAspectContainer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the FaveAspect Container.
        /// DetailsText's offset is manipulated to achieve radial row effect.
        /// Rows are distinguished via ZOrder.
        /// </summary>
        public FaveAspectContainer(double canvasLeft, double canvasTop)
        {
            InitializeComponent();
            // The container's own canvas offset. Every placement method reads it back and adds it
            // to slot coordinates, which puts aspects in parent space.
            LayoutRoot.SetValue(Canvas.LeftProperty, canvasLeft);
            LayoutRoot.SetValue(Canvas.TopProperty, canvasTop);

            // create max amount of shadow rectangles
            for (int i = 0; i < maxSpots; i++)
            {
                shadowList.Add(new Rectangle());
                LayoutRoot.Children.Add(shadowList[i]);
            }
            this.Loaded += new RoutedEventHandler(FaveAspectContainer_Loaded);
        }

        // setting scale to make the disc grow.
        // if storyboard for resizing is not complete, set rendertransform scale directly.
        public double Scale
        {
            get { return currentScaleFactor; }
            set
            {
                currentScaleFactor = value;
                if (isAspectContainerLoaded)
                {
                    DiscResizeKeyFrameX.Value = value;
                    DiscResizeKeyFrameY.Value = value;
                    DiscResize.Begin();        
                }
                else
                {
                    // Width/2 and Height/2 give 200,110 for the 400x220 canvas. This matches the
                    // centre set in XAML, so the disc scales about its middle.
                    double controlWidth = LayoutRoot.Width;
                    double controlHeight = LayoutRoot.Height;
                    double fixedPointX = controlWidth / 2;
                    double fixedPointY = controlHeight / 2;

                    ScaleFaveAspectContainer.ScaleX = value;
                    ScaleFaveAspectContainer.ScaleY = value;
                    ScaleFaveAspectContainer.CenterX = fixedPointX;
                    ScaleFaveAspectContainer.CenterY = fixedPointY; 
                }
                
            }
        }

        /// <summary>
        /// gets aspect position in parent, use it to pick the nearest spot on the parent disc.
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public bool AddToNearest(Aspect a)
        {
            // if aspectarray full, cannot add aspect, unless the aspect is from this
            if(aspectList.Count >= maxSpots && a.Owner != this)
            {
                return false;
            }

            double aLeft = a.Left;
            double aTop = a.Top;
            containerLeft = Convert.ToDouble(LayoutRoot.GetValue(Canvas.LeftProperty));
            containerTop = Convert.ToDouble(LayoutRoot.GetValue(Canvas.TopProperty));

            currentAngle = 0;
            angleIncrement = 1.5;
            containerWidth = LayoutRoot.Width;
            containerHeight = LayoutRoot.Height;
            // Each slot coordinate is recomputed from the scale, so the slots follow the disc as
            // it grows. At scale 1 this gives radiusX = 200-50 = 150 and radiusY = 110-25 = 85.
            radiusX = (containerWidth * currentScaleFactor / 2) - itemWidth;
            radiusY = (containerHeight * currentScaleFactor / 2) - itemHeight / 2;
            centerX = (containerWidth / 2) - itemWidth / 2;
            centerY = (containerHeight / 2) - itemHeight / .98;

            // The 1.5 rad offset rotates the whole ring. ShowSpots, HitTest, AddToNearest and
            // DistributeAspects must all use the same value, or the targets will not line up with
            // the placed aspects.
            currentAngle += angleIncrement;
            int itemCount = aspectList.Count;
            if (itemCount < minSpots)
            {
                itemCount = minSpots;
            }

            double distance;
            int shortestIndex = 0;
            // A start of 1000 means a drop more than 1000 units from every slot still falls back
            // to slot 0.
            double shortestDistance = 1000;

            for (int i = 0; i < itemCount; i++)
            {
                // With 5 slots the angles are 1.5, 2.76, 4.01, 5.27 and 6.53 rad.
                double itemAngle = 2 * Math.PI * i / itemCount + currentAngle;
                double x = (radiusX / 1.1) * Math.Cos(itemAngle) + centerX;
                double y = (radiusY) * Math.Sin(itemAngle) + centerY;

                x += containerLeft;
                y += containerTop;

                distance = Math.Sqrt(Math.Pow(a.Left - x, 2) + Math.Pow(a.Top - y, 2));

                if (distance < shortestDistance)
                {
                    shortestDistance = distance;
                    shortestIndex = i;
                }
            }

            // this method checks if there is already a spot there. if there is, remove from container and remove from parent.
            RemoveAddAspect(a, shortestIndex);
            return true;
        }

        /// <summary>
        /// Adds an aspect to a position, shifting occupied spots so that sequential order is not broken
        /// </summary>
        public void AddAspect(Aspect a, int pos)
        {
            // check if position is free. if not, need to move every aspect to the right until next empty spot found.
            if (aspectList.ContainsKey(pos))
            {
                //begin after last existing spot
                int shiftIndex = nextAspectIndex;
                nextAspectIndex++;

                //shift until we find an empty spot
                int startPos = (pos + 1) % (nextAspectIndex - 1);
                while (startPos != pos)
                {
                    // found a spot in between
                    if (aspectList.ContainsKey(startPos) == false)                                                  
                    {
                        shiftIndex = startPos;
                        // A free gap was found inside the ring, so the extra slot reserved above
                        // is handed back.
                        nextAspectIndex--;
                        break;
                    }
                    startPos = (startPos+1) % (nextAspectIndex-1);
                }

                // starting from end of array or first free spot . we shift elements to the right, until we've occupied pos index.
                while (shiftIndex != pos)
                {
                    // shift
                    int shiftedIndex = ((shiftIndex - 1) + nextAspectIndex) % nextAspectIndex;
                    Aspect tempA = aspectList[shiftedIndex];
                    aspectList.Remove(shiftedIndex);
                    aspectList.Add(shiftIndex, tempA);

                    shiftIndex = shiftedIndex;
                }
            }


            aspectList.Add(pos, a);
            // The disc grows by 0.1 only beyond the minimum. The first five aspects fit the base
            // size.
            if (aspectList.Count > minSpots)
            {
                GrowDisc();
            }
            a.Owner = this;
            a.isFavourite = true;

            a.DetailText2Opacity = 100;
            a.DetailText3Opacity = 100;
            a.DetailTextSize = detailTextSize;
            a.TitleTextSize = titleTextSize;

            // set nextIndex
            if (pos >= nextAspectIndex)
            {
                nextAspectIndex = pos + 1;
            }
            
            DistributeAspects();
            
        }

        /// <summary>
        /// Remove Aspect at position
        /// </summary>
        /// <param name="key">Use index since Aspects are added sequentially</param>
        public void RemoveAspect(int key)
        {
            // The aspect is released before its key is removed. A missing key throws
            // KeyNotFoundException.
            aspectList[key].Owner = null;
            aspectList[key].isFavourite = false;

            aspectList.Remove(key);
            // there will be no gaps so we need to shift. there will allways be minimum elements in list if we remove them using stock method

            if (aspectList.Count >= minSpots)
            {
                for (int i = key; i < aspectList.Count; i++)
                {
                    // Expects key i+1 to exist. A gap above the removed key throws here.
                    Aspect a1 = aspectList[(i+ 1)];
                    aspectList.Remove(i + 1);

                    aspectList.Add(i, a1);
                }
                nextAspectIndex = aspectList.Count;
                ShrinkDisc();
            }
        }

        /// <summary>
        /// Finds the aspect by value equality. This is a linear scan over the dictionary.
        /// </summary>
        public void RemoveAspect(Aspect a)
        {

            // this method is slow. better approach might be dedicated 2 way dictionary.
            foreach (KeyValuePair<int, Aspect> o in aspectList)
            {
                if (o.Value.Equals(a))
                {
                    a.Owner = null;
                    a.isFavourite = false;

                    aspectList.Remove(o.Key);

                    if (aspectList.Count >= minSpots)
                    {
                        int counter = o.Key;
                        for (int i = counter; i < aspectList.Count; i++)
                        {
                            Aspect a1 = aspectList[(i + 1)];
                            aspectList.Remove(i + 1);

                            aspectList.Add(i, a1);
                        }
                        nextAspectIndex = aspectList.Count;
                        ShrinkDisc();
                    }
                    // Leaving the loop straight away matters, because the dictionary was changed
                    // while it was being enumerated.
                    break;
                }
            }
        }

        /// <summary>
        /// remove from current position and add to new
        /// </summary>
        public void RemoveAddAspect(Aspect a, int pos)
        {
            // if the aspect already belongs to a container, remove it from there
            if (a.Owner != null)
            {
                // An owner that is not a FaveAspectContainer is left untouched, and the aspect is
                // simply added here.
                if (a.Owner.GetType() == typeof(FaveAspectContainer))
                {
                    ((FaveAspectContainer)a.Owner).RemoveAspect(a);
                }
            }
            AddAspect(a, pos);
        }

        public void DistributeAspects()
        {
            containerLeft = Convert.ToDouble(LayoutRoot.GetValue(Canvas.LeftProperty));
            containerTop = Convert.ToDouble(LayoutRoot.GetValue(Canvas.TopProperty));

            currentAngle = 0;
            angleIncrement = 1.5;
            containerWidth = LayoutRoot.Width;
            containerHeight = LayoutRoot.Height;
            radiusX = (containerWidth * currentScaleFactor / 2) - itemWidth;
            radiusY = (containerHeight * currentScaleFactor / 2) - itemHeight / 2;
            centerX = (containerWidth / 2) - itemWidth / 2;
            centerY = (containerHeight / 2) - itemHeight / .98;

            double numOffset = 1;
            double denomOffset = 1;

            currentAngle += angleIncrement;

            itemCount = aspectList.Count;
            // Above the minimum, the text offsets are squeezed (x/1.2, y/1.6) so that labels on
            // the crowded ring overlap less.
            if (itemCount <= minSpots)
            {
                itemCount = minSpots;
            }
            else
            {
                numOffset = 1.2;
                denomOffset = 1.6;
            }

            for (int i = 0; i < itemCount; i++)
            {
                itemAngle = 2 * Math.PI * i / itemCount + currentAngle;
                textAngle = 2 * Math.PI * i / itemCount;
                x = (radiusX / 1.1) * Math.Cos(itemAngle) + centerX;
                y = (radiusY / 1.1) * Math.Sin(itemAngle) + centerY;

                textX = (radiusX / 1.35) * Math.Cos(itemAngle) / numOffset;
                textY = (radiusY / 0.8) * Math.Sin(itemAngle) / denomOffset;

                if (aspectList.ContainsKey(i))
                {
                    aspectList[i].Left = x + containerLeft;
                    aspectList[i].Top = y + containerTop;
                    // The screen y is used as the z-order, so lower aspects draw over higher ones.
                    // This gives the rows a depth effect.
                    aspectList[i].ZOrder = Convert.ToInt32(Math.Abs(y));
                    // With -25 and +20, the detail text sits roughly below the item.
                    aspectList[i].SetDetailsTextPosition(textX - 25, textY + 20);
                }
            }
        }

         // performs hittest on fave spot shape
        // only allows empty spots or remove a spot if another aspect is being added.
        public bool HitTest(Aspect a)
        {
            // Uses the same capacity rule as AddToNearest. The two checks must stay in step.
            if (aspectList.Count >= maxSpots && a.Owner != this)
            {
                return false;
            }

            double aLeft = a.Left;
            double aTop = a.Top;
            containerLeft = Convert.ToDouble(LayoutRoot.GetValue(Canvas.LeftProperty));
            containerTop = Convert.ToDouble(LayoutRoot.GetValue(Canvas.TopProperty));

            currentAngle = 0;
            angleIncrement = 1.5;
            containerWidth = LayoutRoot.Width;
            containerHeight = LayoutRoot.Height;
            radiusX = (containerWidth * currentScaleFactor / 2) - itemWidth;
            radiusY = (containerHeight * currentScaleFactor / 2) - itemHeight / 2;
            centerX = (containerWidth / 2) - itemWidth / 2;
            centerY = (containerHeight / 2) - itemHeight / .98;

            currentAngle += angleIncrement;
            int itemCount = aspectList.Count;
            if (itemCount < minSpots)
            {
                itemCount = minSpots;
            }

            // check if we hit a spot
            for (int i = 0; i < itemCount; i++)
            {
                double itemAngle = 2 * Math.PI * i / itemCount + currentAngle;
                double x = (radiusX / 1.1) * Math.Cos(itemAngle) + centerX;
                // Unlike DistributeAspects, radiusY is not divided by 1.1 here, so hit targets sit
                // slightly further out than the placed aspects vertically.
                double y = (radiusY) * Math.Sin(itemAngle) + centerY;

                x += containerLeft;
                y += containerTop;

                // check hit test (assuming aspect size is 100x100)
                if (aLeft > x - 92 * currentScaleFactor && aLeft < x + 92 * currentScaleFactor && aTop > y - 42 * currentScaleFactor && aTop < y + 42 * currentScaleFactor)
                {
                    // this method checks if there is already an aspect present. if there is, remove from container and remove from parent.
                    RemoveAddAspect(a, i);
                    return true;
                }
            }
            // if we dropped on the fave disc
            if (aLeft + 50 > containerLeft && aLeft < (containerLeft + containerWidth) && aTop + 50 > containerTop && aTop < (containerTop + containerHeight))
            {
                // only add aspects that are not already in this container
                if (a.Owner != this)
                {
                    // Returns true even when AddToNearest refuses the drop.
                    AddToNearest(a);
                    return true;
                }
            }

            return false;
        }

        public void ShowSpots(UserControl aspectOwner)
        {
            // if aspectarray full and its not already in the array, cannot add the new aspect
            if (aspectList.Count >= maxSpots && aspectOwner != this)
            {
                return;
            }

            containerLeft = Convert.ToDouble(LayoutRoot.GetValue(Canvas.LeftProperty));
            containerTop = Convert.ToDouble(LayoutRoot.GetValue(Canvas.TopProperty));

            currentAngle = 0;
            angleIncrement = 1.5;
            containerWidth = LayoutRoot.Width;
            containerHeight = LayoutRoot.Height;
            radiusX = (containerWidth * currentScaleFactor / 2) - itemWidth;
            radiusY = (containerHeight * currentScaleFactor / 2) - itemHeight / 2;
            centerX = (containerWidth / 2) - itemWidth / 2;
            centerY = (containerHeight / 2) - itemHeight / .98;

            currentAngle += angleIncrement;
            itemCount = aspectList.Count;
            if (itemCount < minSpots)
            {
                itemCount = minSpots;
            }

            for (int i = 0; i < itemCount; i++)
            {
                itemAngle = 2 * Math.PI * i / itemCount + currentAngle;
                textAngle = 2 * Math.PI * i / itemCount;
                // Shadows use radius/0.8, so they sit outside the aspect positions. They are then
                // offset by -80,+40 to centre a 200x60 shape.
                x = (radiusX / .8) * Math.Cos(itemAngle) + centerX;
                y = (radiusY / .8) * Math.Sin(itemAngle) + centerY;

                x -= 80;
                y += 40;
                // place and fit shadow shape
                shadowList[i].SetValue(Canvas.LeftProperty, x);
                shadowList[i].SetValue(Canvas.TopProperty, y);
                shadowList[i].Width = 200;
                shadowList[i].Height = 60;
                shadowList[i].Opacity = 1;

                // create radial gradient.
                RadialGradientBrush shadowFill = new RadialGradientBrush();
                GradientStop gradientStop1 = new GradientStop();
                GradientStop gradientStop2 = new GradientStop();
                GradientStop gradientStop3 = new GradientStop();
                // centerColour
                gradientStop1.Color = Utils.HexToColor("#3F000000");
                gradientStop1.Offset = 0.202;
                gradientStop2.Color = Utils.HexToColor("#00000000");
                gradientStop2.Offset = 1;
                // edgeColour
                gradientStop2.Color = Colors.Transparent;
                gradientStop3.Offset = 0.549;
                shadowFill.GradientStops.Add(gradientStop1);
                shadowFill.GradientStops.Add(gradientStop2);
                shadowFill.GradientStops.Add(gradientStop3);

                // write brush on the shape
                shadowList[i].Fill = shadowFill;
            }
 
        }

        /// <summary>
        /// Shadows are only made transparent, so ShowSpots can reuse them.
        /// </summary>
        public void HideSpots()
        {
            for (int i = 0; i < shadowList.Count; i++)
            {
                shadowList[i].Opacity = 0;
            }
        }
        
        private void GrowDisc()
        {
            Scale += 0.1;
        }

        private void ShrinkDisc()
        {
            // The aspects are moved here, but not in GrowDisc. AddAspect calls DistributeAspects
            // after growing.
            Scale -= 0.1;
            DistributeAspects();
        }

        private void FaveAspectContainer_Loaded(object sender, EventArgs e)
        {
            // From here on, Scale changes go through the storyboard.
            isAspectContainerLoaded = true;
        }
    }
}
