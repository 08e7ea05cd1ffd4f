/*
 * A note-editing control that exposes its text box contents through DialogText and raises
 * editNoteSave or editNoteDelete when the save or delete button gets a left mouse release. focusOn
 * queues FocusOnNoteTextBox on the dispatcher instead of focusing at once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using System.Diagnostics;
using System.Threading;

namespace MiroVex.UI.Layouts.Controls
{
    public partial class TradeHistoryNoteEditDialog : UserControl
    {
        public event EventHandler editNoteSave;
        public event EventHandler editNoteDelete;

        public TradeHistoryNoteEditDialog()
        {
            InitializeComponent();
        }

        public string DialogText
        {
            get { return this.EditNoteTextBox.Text; }
            set { this.EditNoteTextBox.Text = value; }
        }

        public void focusOn()
        {
            // BeginInvoke runs the focus step later on the UI thread, after the current call
            // returns.
            this.Dispatcher.BeginInvoke(new ThreadStart(FocusOnNoteTextBox));
        }

        private void FocusOnNoteTextBox()
        {
            // IsTabStop is turned on first so the text box can accept focus.
            this.EditNoteTextBox.IsTabStop = true;
            bool result = this.EditNoteTextBox.Focus();
            Debug.WriteLine("Setting focus " + ((result) ? "succeeded" : "failed"));
        }

        private void EditNoteTextBox_GotFocus(object sender, RoutedEventArgs e)
        {

        }

        private void SaveButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (editNoteSave != null)
            {
                // The mouse event args are passed on as the event's args.
                editNoteSave(this, e);
            }
        }

        private void DeleteButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (editNoteDelete != null)
            {
                editNoteDelete(this, e);
            }
        } 
    }
}
