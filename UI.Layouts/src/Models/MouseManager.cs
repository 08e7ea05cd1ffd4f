/*
 * Gathers the mouse handlers for a WPF layout: it lifts and lowers elements, swaps cursors, raises
 * next/back step events and tracks press, drag and release gestures. A press handler captures the
 * mouse and records the element's Canvas.Left/Top together with the pointer position. Move
 * handlers add the pointer's offset since the press to those starting values and report the result
 * through events; they never move the element themselves. Release clears the recorded values to
 * -1, which makes every move handler do nothing. The slider, drag and pie-slice handlers share
 * this one press state, so a press must come before moves count, and slider results are clamped to
 * the bar bounds given to the constructor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using MiroVex.UI.Layouts.Controls;
namespace MiroVex.UI.Layouts.Models
{
    /// <summary>
    /// This class holds mouse events.
    /// </summary>
    public class MouseManager
    {
        /// <summary>
        /// The value -1 means no press is in progress, and both move handlers skip their work while
        /// either value holds it.
        /// </summary>
        double mouseDownValueX = -1;
        double mouseDownValueY = -1;
        
        /// <summary>
        /// Pointer position at press time, read with GetPosition(null), the same reference the move
        /// handlers use, so only differences between the two readings matter.
        /// </summary>
        double mouseDownPositionX;
        double mouseDownPositionY;
        /// <summary>
        /// Only the exact string "vertical" makes the slider follow the Y axis; any other value,
        /// including a different letter case, uses X.
        /// </summary>
        string sliderOrientation = "horizontal";

        /// <summary>
        /// Slider bar left edge, bar length and thumb size, used only to derive the clamp bounds in
        /// SliderMouseMove.
        /// </summary>
        double sliderBarInitial;
        double sliderBarDistance;
        double sliderThumbWidth;

        double pieCenterX = 200 ;
        double pieCenterY = 200;

        #region Declaration of Events

        public delegate void NextStepEventHandler( object sender, CustomEventArgs eventArgs );

        public delegate void SliderMoveEventHandler( object sender, CustomEventArgs eventArgs );

        public event NextStepEventHandler changeStep;
        
        public event SliderMoveEventHandler sliderMove;
        
        /// <summary>
        /// Drag listeners get the computed positions and also the raw mouse arguments.
        /// </summary>
        public delegate void DragMoveEventHandler( object sender, CustomEventArgs eventArgs, MouseEventArgs mouseArgs );
		
		public delegate void DragMouseDownEventHandler( object sender, MouseEventArgs eventArgs);
		
		public delegate void DragMouseUpEventHandler( object sender, MouseEventArgs eventArgs );

        public event DragMoveEventHandler dragMove;
		
		public event DragMouseDownEventHandler dragMouseDown;
		
		public event DragMouseUpEventHandler dragMouseUp;
		
        public event System.Windows.Input.MouseEventHandler mouseUp;
        
        public event EventHandler mouseDown;

        #endregion

        /// <summary>
        /// With every bound at zero, both clamp bounds are 0, so every slider move reports 0.
        /// </summary>
        public MouseManager() : this("horizontal",0,0,0)
        {

        }
        
        public MouseManager(string sliderOrientation, double sliderBarLeft, double sliderBarWidth, double sliderThumbWidth)
        {
          this.sliderOrientation = sliderOrientation;
          sliderBarInitial = sliderBarLeft ;
          sliderBarDistance = sliderBarWidth ;
          this.sliderThumbWidth = sliderThumbWidth ;
        }

        #region Lift-lower animation on slice of the pie 

        /// <summary>
        /// Raises the sender 4 units by replacing its RenderTransform, which discards any transform
        /// it already had.
        /// </summary>
        public void OnMouseEnterLift(object sender, EventArgs eventArgs)
        {
            TranslateTransform tt = new TranslateTransform();
            tt.X = 0;
            tt.Y = -4;
            ((FrameworkElement)sender).RenderTransform = tt;
        }

        /// <summary>
        /// Puts back a zero offset instead of clearing the transform, which undoes the lift.
        /// </summary>
        public void OnMouseLeaveLower(object sender, EventArgs eventArgs)
        {
            TranslateTransform tt1 = new TranslateTransform();
            tt1.X = 0;
            tt1.Y = 0;
            ((FrameworkElement)sender).RenderTransform = tt1;
        }

        #endregion

        #region Hand Cursor
        public void OnMouseEnterHand( object sender, EventArgs eventArgs)
        {
            ((FrameworkElement)sender).Cursor = Cursors.Hand;
        }

        #endregion

        #region Arrow Cursor
        public void OnMouseLeaveArrow( object sender, EventArgs eventArgs)
        {
            ((FrameworkElement)sender).Cursor = Cursors.Arrow;
        }

        # endregion

        #region Next Step and Back Step

        /// <summary>
        /// Raise event for next step, beign performed in the layout class.
        /// </summary>
        /// <param name="sender">Source of the event.</param> 
        public void OnMouseClickNext(object sender, EventArgs eventArgs)
        {
            // Raised only when there is a subscriber, and the sender passed on is this manager,
            // not the clicked element.
            if( changeStep != null )
            {
                CustomEventArgs e = new CustomEventArgs();
                e.NextStep = true;
                changeStep( this, e );
            }
        }

        /// <summary>
        /// Raise event for back step, beign performed in the layout class.
        /// </summary>
        /// <param name="sender">Source of the event.</param> 
        public void OnMouseClickBack(object sender, EventArgs eventArgs)
        {
            if( changeStep != null )
            {
                CustomEventArgs e = new CustomEventArgs();
                e.NextStep = false;
                changeStep( this, e ); 
            }
        }

        #endregion

        #region Slider Thumb Clamb

        /// <summary>
        /// Action for slider thumb for mouse down event.
        /// </summary>
        public void SliderMouseDown( object sender, MouseEventArgs eventArgs)
        {
            ((UIElement)sender).CaptureMouse();
            // Stores the element's canvas position at press time; moves are measured from here,
            // not from where the element is later.
            mouseDownValueX = (double) ((UIElement)sender).GetValue( Canvas.LeftProperty );
            mouseDownValueY = (double)((UIElement)sender).GetValue(Canvas.TopProperty);
            mouseDownPositionX = eventArgs.GetPosition(null).X;
            mouseDownPositionY = eventArgs.GetPosition(null).Y;
        }
        
        /// <summary>
        /// Action for slider thumb for mouse up event.
        /// </summary>
        public void SliderMouseUp( object sender, EventArgs eventArgs )
        {
             ((UIElement)sender).ReleaseMouseCapture();
             // Clearing to -1 turns off SliderMouseMove and DragMouseMove until the next press.
             mouseDownValueX = -1;
             mouseDownValueY = -1;
        }
        
        /// <summary>
        /// Action for slider thumb for mouse move event.
        /// </summary>
        public void SliderMouseMove( object sender, MouseEventArgs eventArgs )
        {            
            if( mouseDownValueX != -1 && mouseDownValueY != -1)
            {
                // The bounds let the thumb's centre reach each end of the bar; with bar left 10,
                // length 100 and thumb 20, rightBound is 100 and leftBound is 0.
                double rightBound = sliderBarInitial + sliderBarDistance - sliderThumbWidth/2;
                double leftBound = sliderBarInitial - sliderThumbWidth/2;
                double horizPosition;
                if( sliderOrientation == "vertical")
                {
                    // Vertical sliders use the Y offset from Canvas.Top but are clamped by the
                    // same bar bounds.
                    horizPosition = mouseDownValueY + (eventArgs.GetPosition(null).Y - mouseDownPositionY);
                }
                else
                {
                    horizPosition = mouseDownValueX + (eventArgs.GetPosition(null).X - mouseDownPositionX);
                }
                // For example, with a press at Left 40 and pointer X 50, moving the pointer to 120
                // gives 40 + 70 = 110, which is clamped to 100.
                if( horizPosition > rightBound )
                {
                    horizPosition = rightBound;
                }
                if( horizPosition < leftBound )
                {
                    horizPosition = leftBound ;
                }
                
                // The clamped value goes only to subscribers, who are the ones that position the
                // thumb.
                if( sliderMove != null )
                {
                    CustomEventArgs e = new CustomEventArgs();
                    e.SliderThumbValue = horizPosition ;
                    sliderMove( this, e );
                }
            }
        }
        #endregion

        #region Generic drag motion actions
        /// <summary>
        /// Action for drag event; to handle draging behavior.
        /// </summary>
        public void DragMouseMove( object sender, MouseEventArgs eventArgs)
        {            
            // No event is raised unless a press has recorded a start position.
            if( mouseDownValueX != -1 && mouseDownValueY != -1)
            {
                double currentMouseX = eventArgs.GetPosition(null).X ;
                double currentMouseY = eventArgs.GetPosition(null).Y ;

                double newVerticalPosition, newHorizPosition;
                // New position is the start position plus the pointer's movement; with a start of
                // (30, 60), a press at (100, 100) and the pointer at (110, 90), this gives (40,
                // 50), with no clamping.
                newVerticalPosition = mouseDownValueY + (currentMouseY - mouseDownPositionY);
                newHorizPosition = mouseDownValueX + (currentMouseX - mouseDownPositionX);

                if( dragMove != null )
                {
                    CustomEventArgs e = new CustomEventArgs();
                    e.DragX = newHorizPosition ;
                    e.DragY = newVerticalPosition;
                    // The raw pointer coordinates are passed on too, so listeners can work with
                    // the absolute location.
                    e.currentMouseX = currentMouseX;
                    e.currentMouseY = currentMouseY;
                    dragMove( this, e, eventArgs );
                }
            }
        }
        /// <summary>
        /// Generix drag MouseDown event
		/// </summary>
		public void DragMouseDown( object sender, MouseEventArgs eventArgs)
		{
			// Reuses the slider press logic for capture and the recorded start, then notifies drag
			// listeners with this manager as sender.
			SliderMouseDown( sender, eventArgs ) ;
			if( dragMouseDown != null )
			{
				dragMouseDown( this, eventArgs ) ;
			}
		}
		/// <summary>
		/// Generic drag MouseUp event
		/// </summary>
		public void DragMouseUp( object sender, MouseEventArgs eventArgs)
		{
			// Releases capture and clears the start state before listeners run, so a move raised
			// from inside a listener does nothing.
			SliderMouseUp( sender, eventArgs ) ;
			if( dragMouseUp != null )
			{
				dragMouseUp( this, eventArgs ) ;
			}			
		}
		#endregion

        #region Mouse pressed actions on pie slice

        public void PieSliceMouseEnter(object sender, EventArgs e)
        {
            // The sender must be an EnrollmentFund, since any other type makes the cast throw; a
            // slice is lifted only when ParentSlice is set.
            PieSlice slice = ((EnrollmentFund)sender).ParentSlice;
            if( slice != null )
            {
                slice.LiftSlice() ;
            }
        }

        public void PieSliceMouseLeave(object sender, EventArgs e)
        {
            PieSlice slice = ((EnrollmentFund)sender).ParentSlice;
            if( slice != null )
            {
                slice.LowerSlice() ;
            }
        }
        
        public void PieSliceMouseUp(object sender, MouseEventArgs eventArgs )
        {
             // Capture is released and the press state cleared first, then the slice resets the
             // fund's position, and finally the original sender, not this manager, is forwarded.
             SliderMouseUp( sender, eventArgs ) ;
             PieSlice slice = ((EnrollmentFund)sender).ParentSlice ;
             slice.ResetFundPosition() ;
             if( mouseUp != null )
             {
                 mouseUp( sender, eventArgs ) ;
             }
        }
        
        public void PieSliceMouseDown( object sender, MouseEventArgs e )
        {
            // Records the press through the slider logic so that a later release or move shares
            // the same state, then forwards the element as sender.
            SliderMouseDown( sender, e ) ;
            if( mouseDown != null )
            {
                mouseDown( sender, e ) ;
            }
        }
        #endregion
    }
}
