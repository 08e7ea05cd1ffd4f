/*
 * Slider change handler delegate; carries plain EventArgs with no extra data.
 */
using System;

namespace MiroVex.UI.Layouts.Controls
{
    public delegate void SliderChangedEventHandler(object sender, EventArgs e);
}
