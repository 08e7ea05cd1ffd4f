// Stand-in for the SilverlightFX library (outside code that cannot be had here): the auto-complete that
// EntitySearcher attaches to its search box. It offers the items it is given and raises its completion
// with the one that is chosen; nothing else.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SilverlightFX.UserInterface
{
    public class AutoCompleteCompletedEventArgs : EventArgs
    {
        public AutoCompleteCompletedEventArgs(object selectedItem) { SelectedItem = selectedItem; }

        public object SelectedItem { get; private set; }
    }

    /// <summary>Attached to a text box through AutoComplete.Behavior.</summary>
    public class AutoComplete : DependencyObject
    {
        public static readonly DependencyProperty BehaviorProperty = DependencyProperty.RegisterAttached("Behavior", typeof(AutoComplete), typeof(AutoComplete),
            new PropertyMetadata((d, e) => ((AutoComplete)e.NewValue).TextBox = (TextBox)d));

        public static AutoComplete GetBehavior(TextBox textBox) => (AutoComplete)textBox.GetValue(BehaviorProperty);

        public IEnumerable ItemsSource { get; set; }

        public TextBox TextBox { get; private set; }

        public event EventHandler<AutoCompleteCompletedEventArgs> Completed;

        /// <summary>The items that begin with the text in the box.</summary>
        public IEnumerable<object> Offered =>
            (ItemsSource ?? new object[0]).Cast<object>().Where(item => item.ToString().StartsWith(TextBox.Text, StringComparison.OrdinalIgnoreCase));

        /// <summary>A person picks one of the offered items.</summary>
        public void Choose(object item)
        {
            if (!Offered.Contains(item))
                throw new ArgumentException("The item is not offered.", nameof(item));
            Completed?.Invoke(this, new AutoCompleteCompletedEventArgs(item));
        }
    }
}
