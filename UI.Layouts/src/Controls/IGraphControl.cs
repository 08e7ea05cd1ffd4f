/*
 * Slider contract shared by graph controls: set by delta or percentage, query position, length and
 * last change, and raise SliderChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MiroVex.UI.Layouts.CustomEventArgs;

namespace MiroVex.UI.Layouts.Controls
{
    /// <summary>
    /// interface to provide graph controls shared properties.
    /// </summary>
    public interface IGraphControl
    {
        void SetSlider(Double delta);
        void SetSliderPercent(Double percent);
        event SliderChangedEventHandler SliderChanged;
        /// <summary>
        /// Callers can raise SliderChanged through this.
        /// </summary>
        void OnSliderChanged(EventArgs e);
        Double GetLastSliderChange();
        Double GetCurrentPosition();
        Double GetSliderLength();
    }
}
