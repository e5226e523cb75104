/*
 * Carries the date chosen in a date-selection event; SelectedDate is set only by the constructor.
 */
using System;

namespace DorraBex.Offline.Forms.Shared
{
    public class DateSelectedEventArgs : EventArgs
    {
        public DateSelectedEventArgs(DateTime selectedDate)
        {
            SelectedDate = selectedDate;
        }

        public DateTime SelectedDate { get; private set; }
    }
}
