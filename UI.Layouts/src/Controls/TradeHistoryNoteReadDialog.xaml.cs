/*
 * Exposes a note's text and creation date as strings that pass straight through to two text
 * elements, with no separate state kept.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace MiroVex.UI.Layouts.Controls
{
    public partial class TradeHistoryNoteReadDialog : UserControl
    {
        public TradeHistoryNoteReadDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Getters read the element's current Text rather than a stored copy, so they reflect any
        /// later change to it.
        /// </summary>
        public string DialogText { get { return this.ReadNoteText.Text; } set { this.ReadNoteText.Text = value; } }
        public string DateCreated { get { return this.ReadNoteDate.Text; } set { this.ReadNoteDate.Text = value; } }
    }
}
