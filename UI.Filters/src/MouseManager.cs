/*
 * Turns mouse input on a UI element into higher-level events. A press captures the pointer and
 * records the element's Canvas position and the pointer position; each move adds the pointer's
 * travel to that start and reports the result; a release ends the drag. SliderMouseMove reports
 * one clamped axis through sliderMove, while DragMouseMove reports both axes unclamped through
 * dragMove. The press state belongs to each instance, so each dragged element needs its own
 * manager. Nothing here moves the element; subscribers apply the reported values.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls;

namespace MiroVex.UI.Filters
{
    public class MouseManager
    {
        /// <summary>
        /// A value of -1 means no press is in progress, so a press on an element whose Canvas.Left
        /// or Top is exactly -1 yields no move events.
        /// </summary>
        private double mouseDownValueX = -1;
        private double mouseDownValueY = -1;
        private double mouseDownPositionX;
        private double mouseDownPositionY;
        /// <summary>
        /// Only the exact string "vertical" selects the Y axis; any other value is treated as
        /// horizontal.
        /// </summary>
        private string sliderOrientation = "horizontal";

        /// <summary>
        /// Bar start, bar length and thumb width are used only by the clamp in SliderMouseMove.
        /// </summary>
        private double sliderBarInitial;
        private double sliderBarDistance;
        private double sliderThumbWidth;
  
        public delegate void NextStepEventHandler(object sender , CustomEventArgs eventArgs);
        public delegate void SliderMoveEventHandler(object sender, CustomEventArgs eventArgs);
        public delegate void DragMoveEventHandler(object sender, CustomEventArgs eventArgs, MouseEventArgs mouseArgs);
        public delegate void DragMouseDownEventHandler(object sender, MouseEventArgs eventArgs);
        public delegate void DragMouseUpEventHandler(object sender, MouseEventArgs eventArgs);

        /// <summary>
        /// With zero bar and thumb sizes, SliderMouseMove clamps every value to 0; DragMouseMove is
        /// unaffected.
        /// </summary>
        public MouseManager()
            : this("horizontal", 0, 0, 0)
        {
   
        }
        
        public MouseManager(string sliderOrientation, double sliderBarLeft, double sliderBarWidth, double sliderThumbWidth)
        {
            this.sliderOrientation = sliderOrientation;
            this.sliderBarInitial = sliderBarLeft;
            this.sliderBarDistance = sliderBarWidth;
            this.sliderThumbWidth = sliderThumbWidth;
        }

        public event NextStepEventHandler changeStep;
        public event SliderMoveEventHandler sliderMove;
        public event DragMoveEventHandler dragMove;
        public event DragMouseDownEventHandler dragMouseDown;
        public event DragMouseUpEventHandler dragMouseUp;       

        public event MouseEventHandler mouseUp;
        public event EventHandler mouseDown;
        
        /// <summary>
        /// Replaces any existing RenderTransform with a 4-unit upward shift; OnMouseLeaveLower
        /// replaces it with a zero shift.
        /// </summary>
        public void OnMouseEnterLift(object sender, EventArgs eventArgs)
        {
            TranslateTransform t = new TranslateTransform();
            t.X = 0;
            t.Y = -4;
            (sender as FrameworkElement).RenderTransform = t;
        }

        public void OnMouseLeaveLower(object sender, EventArgs eventArgs)
        {
            TranslateTransform t = new TranslateTransform();
            t.X = 0;
            t.Y = 0;
            (sender as FrameworkElement).RenderTransform = t;
        }

        public void OnMouseEnterHand(object sender, EventArgs eventArgs)
        {
            (sender as FrameworkElement).Cursor = Cursors.Hand;
        }

        public void OnMouseLeaveArrow(object sender, EventArgs eventArgs)
        {
            (sender as FrameworkElement).Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Raises changeStep with NextStep true and with the manager, not the clicked element, as
        /// sender; OnMouseClickBack does the same with false.
        /// </summary>
        public void OnMouseClickNext(object sender, EventArgs eventArgs)
        {
            if (changeStep != null)
            {
                CustomEventArgs customEventArgs = new CustomEventArgs();
                customEventArgs.NextStep = true;
                changeStep(this, customEventArgs);
            }
        }

        public void OnMouseClickBack(object sender, EventArgs eventArgs)
        {
            if (changeStep != null)
            {
                CustomEventArgs customEventArgs = new CustomEventArgs();
                customEventArgs.NextStep = false;
                changeStep(this, customEventArgs);
            }
        }

        /// <summary>
        /// Capturing the mouse keeps move and release events coming to this element while the
        /// pointer is outside it during a drag. Press and move both use GetPosition(null), so the
        /// shared reference point cancels out in their difference.
        /// </summary>
        public void SliderMouseDown(object sender, MouseEventArgs eventArgs)
        {
            (sender as UIElement).CaptureMouse();
            mouseDownValueX = (double)(sender as UIElement).GetValue(Canvas.LeftProperty);
            mouseDownValueY = (double)(sender as UIElement).GetValue(Canvas.TopProperty);
            mouseDownPositionX = eventArgs.GetPosition(null).X;
            mouseDownPositionY = eventArgs.GetPosition(null).Y;
        }

        /// <summary>
        /// Resetting the press state to -1 stops SliderMouseMove and DragMouseMove from reporting
        /// until the next press.
        /// </summary>
        public void SliderMouseUp(object sender, EventArgs eventArgs)
        {
            (sender as UIElement).ReleaseMouseCapture();
            mouseDownValueX = -1;
            mouseDownValueY = -1;
        }

        public void SliderMouseMove(object sender, MouseEventArgs eventArgs)
        {
            if (mouseDownValueX != -1 && mouseDownValueY != -1)
            {
                // The clamp range lets the thumb's left edge go half a thumb past either bar end,
                // which keeps its centre on the bar. With a bar from 0 and 300 long and a thumb 10
                // wide, the range is -5 to 295. A thumb pressed at left 100 and moved +250 gives
                // 350, which is reported as 295.
                double sideBarLimit = sliderBarInitial + sliderBarDistance - sliderThumbWidth / 2;
                double barInitial = sliderBarInitial - sliderThumbWidth / 2;
                double distanceFromStart;
                if (sliderOrientation == "vertical")
                {
                    distanceFromStart = mouseDownValueY + (eventArgs.GetPosition(null).Y - mouseDownPositionY);
                }
                else
                {
                    distanceFromStart = mouseDownValueX + (eventArgs.GetPosition(null).X - mouseDownPositionX);
                }

                if (distanceFromStart > sideBarLimit)
                    distanceFromStart = sideBarLimit;
               
                if (distanceFromStart < barInitial)
                    distanceFromStart = barInitial;

                if (sliderMove != null)
                {
                    CustomEventArgs customEventArgs = new CustomEventArgs();
                    customEventArgs.SliderThumbValue = distanceFromStart;
                    sliderMove(this, customEventArgs);
                }
            }
        }




       
        /// <summary>
        /// Works like SliderMouseMove but reports both axes with no clamping. It also passes the
        /// current pointer position and the original MouseEventArgs.
        /// </summary>
        public void DragMouseMove(object sender,MouseEventArgs eventArgs)
        {
            double mouseCurrentY, mouseCurrentX, dragY, dragX;
            if (mouseDownValueX != -1 && mouseDownValueY != -1)
            {
                mouseCurrentX = eventArgs.GetPosition(null).X;
                mouseCurrentY = eventArgs.GetPosition(null).Y;
                dragY = mouseDownValueY + (mouseCurrentY - mouseDownPositionY);
                dragX = mouseDownValueX + (mouseCurrentX - mouseDownPositionX);
                if (dragMove != null)
                {
                    CustomEventArgs customEventArgs = new CustomEventArgs();
                    customEventArgs.DragX = dragX;
                    customEventArgs.DragY = dragY;
                    customEventArgs.currentMouseX = mouseCurrentX;
                    customEventArgs.currentMouseY = mouseCurrentY;
                    dragMove(this, customEventArgs, eventArgs);
                }
            }
        }

       
        /// <summary>
        /// Starts a drag with the same capture and recording as a slider press, then raises
        /// dragMouseDown with the manager as sender; DragMouseUp does the same for release.
        /// </summary>
        public void DragMouseDown(object sender, MouseEventArgs eventArgs)
        {
            SliderMouseDown(sender, eventArgs);
            if (dragMouseDown != null)
            {
                dragMouseDown(this, eventArgs);
            }
        }

        public void DragMouseUp(object sender, MouseEventArgs eventArgs)
        {
            SliderMouseUp(sender, eventArgs);
            if (dragMouseUp != null)
            {
                dragMouseUp(this, eventArgs);
            }
        }







    }
}
