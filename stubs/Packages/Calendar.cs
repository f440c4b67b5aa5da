// Stand-in for XamForms.Controls.Calendar: a month calendar that pages months and selects yesterday or last week; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Input;
using Xamarin.Forms;

namespace XamForms.Controls
{
    public enum CalendarMode
    {
        Date,
        Month,
        Year
    }

    /// <summary>
    /// Nothing is drawn and no day can be tapped in this stub, unlike the library's calendar, which
    /// shows a grid of day buttons; only the paging and selecting commands change its state.
    /// </summary>
    public class Calendar : ContentView
    {
        public Calendar()
        {
            StartDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            PagePrevCommand = new Command(() => ShowMonth(StartDate.AddMonths(-1)));
            PageNextCommand = new Command(() => ShowMonth(StartDate.AddMonths(1)));
            CmdYesterDay = new Command(() => Select(DateTime.Today.AddDays(-1), 1));
            CmdLastWeek = new Command(() => Select(DateTime.Today.AddDays(-7), 7));
        }

        /// <summary>The first day of the month shown.</summary>
        public DateTime StartDate { get; private set; }

        /// <summary>The selected days, oldest first.</summary>
        public List<DateTime> SelectedDates { get; } = new List<DateTime>();

        /// <summary>The title of the month shown, e.g. "March 2026".</summary>
        public string g_CMonth => StartDate.ToString("MMMM yyyy", CultureInfo.InvariantCulture);

        public CalendarMode CalendarMode { get; set; }
        public ICommand PagePrevCommand { get; }
        public ICommand PageNextCommand { get; }
        public ICommand CmdYesterDay { get; }
        public ICommand CmdLastWeek { get; }

        /// <summary>
        /// These look settings are plain properties here and change nothing on screen, unlike the
        /// library's bindable ones.
        /// </summary>
        public Color DatesBackgroundColor { get; set; }
        public Color DatesTextColor { get; set; }
        public double DatesFontSize { get; set; }
        public Color DatesBackgroundColorOutsideMonth { get; set; }
        public Color DatesTextColorOutsideMonth { get; set; }
        public int BorderWidth { get; set; }
        public Color BorderColor { get; set; }
        public Color WeekdaysTextColor { get; set; }
        public Color WeekdaysBackgroundColor { get; set; }
        public double WeekdaysFontSize { get; set; }
        public Color TitleLabelTextColor { get; set; }
        public double TitleLabelFontSize { get; set; }
        public Color TitleLeftArrowTextColor { get; set; }
        public Color TitleRightArrowTextColor { get; set; }
        public double SelectedFontSize { get; set; }
        public int SelectedBorderWidth { get; set; }
        public Color SelectedBorderColor { get; set; }
        public Color SelectedTextColor { get; set; }
        public bool DisableDatesLimitToMaxMinRange { get; set; }
        public Color DisabledBackgroundColor { get; set; }
        public int DisabledBorderWidth { get; set; }
        public Color DisabledBorderColor { get; set; }
        public double DisabledFontSize { get; set; }
        public Color DisabledTextColor { get; set; }

        void ShowMonth(DateTime day)
        {
            StartDate = new DateTime(day.Year, day.Month, 1);
            OnPropertyChanged(nameof(g_CMonth));
        }

        void Select(DateTime first, int days)
        {
            SelectedDates.Clear();
            for (int i = 0; i < days; i++)
                SelectedDates.Add(first.AddDays(i));
            ShowMonth(first);
        }
    }
}
