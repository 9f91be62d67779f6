/*
 * Holds a date and time in MyCalendar.SelectedDate, which is the only store of the value:
 * SelectDateTime reads and writes it, and the buttons set it directly. A time popup (PopTime)
 * loads the hour, minute and second of the current value into three combo boxes when it opens. Its
 * save button writes those back onto the selected day, or onto today if no day is selected, and
 * then closes the popup. Reset clears the whole value. A mouse-up handler releases mouse capture
 * held by the calendar.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace MyWPFControl.Controls
{
    public partial class MDateTimePicker
    {
        private const string TimeFormat = "T";
        private const string DateFormat = "D";

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(MDateTimePicker), new PropertyMetadata("请选择时间"));

        public DateTime? SelectDateTime
        {
            get => MyCalendar.SelectedDate;
            set
            {
                MyCalendar.SelectedDate = value;
                // Handlers run before the time from Text_Time is merged in below, so they see the
                // value as it was assigned.
                SelectedDateTimeChanged?.Invoke(this, EventArgs.Empty);

                //如果存在时间，没有选中时间
                if (!string.IsNullOrEmpty(Text_Time.Text))
                {
                    // With no date selected, today is used. Otherwise only the day part is kept so
                    // the parsed time replaces any earlier time.
                    var date = MyCalendar.SelectedDate == null ? DateTime.Now : MyCalendar.SelectedDate.Value.Date;
                    // getTime expects "h:m:s" with three integer parts, so "08:30:15" gives (8,
                    // 30, 15). Fewer parts throw IndexOutOfRangeException, and non-numeric parts
                    // throw FormatException.
                    var (hh, mm, ss) = getTime(Text_Time.Text);
                    MyCalendar.SelectedDate = new DateTime(date.Year, date.Month, date.Day, hh, mm, ss);
                }
            }
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public void Reset() => MyCalendar.SelectedDate = null;

        public event EventHandler SelectedDateTimeChanged;

        static (int, int, int) getTime(string timeStr)
        {
            if (string.IsNullOrEmpty(timeStr)) return (0, 0, 0);
            var times = timeStr.Split(':');
            var hh = int.Parse(times[0]);
            var mm = int.Parse(times[1]);
            var ss = int.Parse(times[2]);
            return (hh, mm, ss);
        }

        public MDateTimePicker()
        {
            InitializeComponent();

            // Items are the integers 0..23 (and 0..59 below), so a combo box's SelectedIndex
            // equals the number it shows. BtnTimeSave_Click and PopTime_Opened rely on this.
            for (int i = 0; i < 24; i++) Cmbhh.Items.Add(i);
            for (int i = 0; i < 60; i++)
            {
                Cmbmm.Items.Add(i);
                Cmbss.Items.Add(i);
            }
        }

        private void BtnTimeSave_Click(object sender, RoutedEventArgs e)
        {
            var date = MyCalendar.SelectedDate == null ? DateTime.Now : MyCalendar.SelectedDate.Value.Date;
            // Math.Max turns an unselected box (-1) into 0, so choosing only hour 9 saves
            // 09:00:00.
            MyCalendar.SelectedDate = new DateTime(date.Year, date.Month, date.Day, Math.Max(0, Cmbhh.SelectedIndex), Math.Max(0, Cmbmm.SelectedIndex), Math.Max(0, Cmbss.SelectedIndex));
            PopTime.IsOpen = false;
        }

        private void BtnNow_Click(object sender, RoutedEventArgs e)
        {
            MyCalendar.SelectedDate = DateTime.Now;
        }

        private void BtnTimeReset_Click(object sender, RoutedEventArgs e)
        {
            Reset();
        }

        private void MyCalendar_PreviewMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Releases capture kept by a CalendarItem after a click, so the next click outside the
            // calendar reaches its target.
            if (System.Windows.Input.Mouse.Captured is CalendarItem) System.Windows.Input.Mouse.Capture(null);
        }

        private void PopTime_Opened(object sender, EventArgs e)
        {
            // A null value sets -1 so no hour, minute or second shows as selected.
            Cmbhh.SelectedIndex = MyCalendar.SelectedDate == null ? -1 : MyCalendar.SelectedDate.Value.Hour;
            Cmbmm.SelectedIndex = MyCalendar.SelectedDate == null ? -1 : MyCalendar.SelectedDate.Value.Minute;
            Cmbss.SelectedIndex = MyCalendar.SelectedDate == null ? -1 : MyCalendar.SelectedDate.Value.Second;
        }
    }
}
