/*
 * Radio button that calls DisableAdorner.Add on itself when loaded and again on each enabled-state
 * change. Its static constructor is empty, so it keeps the base RadioButton default style.
 */
using System.Windows;
using System.Windows.Controls;
using MyWPFControl.Adorners;

namespace MyWPFControl.Controls
{
    public class MRadioButton : RadioButton
    {
        static MRadioButton()
        {
        }

        public MRadioButton()
        {
            Loaded += MRadioButton_Loaded;

            IsEnabledChanged += MRadioButton_IsEnabledChanged;
        }

        private void MRadioButton_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DisableAdorner.Add(this);
        }

        private void MRadioButton_Loaded(object sender, RoutedEventArgs e)
        {
            DisableAdorner.Add(this);
        }
    }
}
