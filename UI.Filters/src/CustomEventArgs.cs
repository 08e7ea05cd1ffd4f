/*
 * Holds a mutable event payload: an id, a slider thumb value, drag and mouse coordinates, a point
 * collection and a contribution offset, each set after construction through the parameterless
 * constructor.
 */
namespace MiroVex.UI.Filters
{

    // Ignore Spelling: Filters

    using System;
    using System.Windows.Media;

    public class CustomEventArgs : EventArgs
    {
        private int id;
        private double sliderThumbValue;

        private double dragX;
        private double dragY;
        /// <summary>
        /// Mouse position is exposed as public fields rather than properties, so handlers read and
        /// write them directly.
        /// </summary>
        public double currentMouseX;
        public double currentMouseY;

        private PointCollection points;
        private double contributionOffset;
        /// <summary>
        /// Starts true, so a receiver sees true unless the raiser clears it.
        /// </summary>
        private bool nextStep = true;
        #region Constructors
        public CustomEventArgs() {}
        #endregion

        #region Accessors
        public int Id { get => id; set => id = value; }
        public bool NextStep { get => nextStep; set => nextStep = value; }
        public double SliderThumbValue { get => sliderThumbValue; set => sliderThumbValue = value; }
        public double DragX { get => dragX; set => dragX = value; }
        public double DragY { get => dragY; set => dragY = value; }
        public PointCollection Points { get => points; set => points = value; }
        public double ContributionOffset { get => contributionOffset; set => contributionOffset = value; }
        #endregion
    }
}
