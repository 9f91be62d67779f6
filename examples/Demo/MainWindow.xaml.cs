/*
 * Demo window handlers: on load, badges go on two buttons; page changes update a text block; a
 * click sets the picker's time.
 */
using System;
using System.Windows;
using MyWPFControl.Adorners;
using MyWPFControl.Controls;

namespace Demo
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            BadgeAdorner.Add(BtnText, "5");
            BadgeAdorner.Add(BtnDot);
        }

        private void Pagination_PageIndexChange(object sender, EventArgs e)
        {
            // The cast assumes only an MPagination raises this event.
            PageText.Text = $"当前第 {((MPagination)sender).PageIndex} 页";
        }

        private void SetDateTime_Click(object sender, RoutedEventArgs e)
        {
            // DateTime.Today is midnight, so this selects 12:00 of the current day.
            Picker.SelectDateTime = DateTime.Today.AddHours(12);
        }
    }
}
