/*
 * Integer text box whose Value and Text feed each other. Setting Value through the property clamps
 * it to Min..Max, and the change callback writes Text and raises ValueChanged. Typing parses Text
 * back into Value. Input is limited to the digits 0-9, and the space key is swallowed.
 * ButtonCommand steps Value by one for the parameters "+" and "-". On load and on every
 * enabled-state change, the box calls DisableAdorner.Add on itself.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MyWPFControl.Adorners;

namespace MyWPFControl.Controls
{
    public class MNumBox : TextBox
    {
        public static readonly DependencyProperty ValueProperty =
             DependencyProperty.Register("Value", typeof(int), typeof(MNumBox),
             new PropertyMetadata(0, ValueChangedCallback));

        public static readonly DependencyProperty MaxProperty =
            DependencyProperty.Register("Max", typeof(int), typeof(MNumBox),
            new PropertyMetadata(int.MaxValue));

        public static readonly DependencyProperty MinProperty =
             DependencyProperty.Register("Min", typeof(int), typeof(MNumBox),
             new PropertyMetadata(int.MinValue));

        public static readonly DependencyProperty IsShowButtonProperty =
            DependencyProperty.Register("IsShowButton", typeof(bool), typeof(MNumBox),
            new PropertyMetadata(true));

        public static readonly DependencyProperty ButtonPositionProperty =
            DependencyProperty.Register("ButtonPosition", typeof(ButtonPosition), typeof(MNumBox),
            new PropertyMetadata(ButtonPosition.Null));

        public static readonly DependencyProperty ButtonCommandProperty =
            DependencyProperty.Register("ButtonCommand", typeof(RelayCommand), typeof(MNumBox),
            new PropertyMetadata(null));

        public int Value
        {
            get => (int)GetValue(ValueProperty);
            set
            {
                // Clamping happens only in this CLR setter; a binding or a direct SetValue on
                // ValueProperty skips it. For example, with Max 10, setting 15 stores 10.
                value = value > Max ? Max : value;
                value = value < Min ? Min : value;
                SetValue(ValueProperty, value);
            }
        }

        public event EventHandler ValueChanged;

        private static void ValueChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var num = (MNumBox)d;
            // Setting Text raises OnTextChanged, which assigns the same number back to Value. WPF
            // raises no callback for an unchanged value, so the round trip stops there.
            num.Text = e.NewValue.ToString();
            // The event is raised with null instead of EventArgs.Empty.
            num.ValueChanged?.Invoke(num, null);
        }
        /// <summary>
        /// 最大数
        /// </summary>
        public int Max
        {
            get => (int)GetValue(MaxProperty);
            set => SetValue(MaxProperty, value);
        }
        /// <summary>
        /// 最小数
        /// </summary>
        public int Min
        {
            get => (int)GetValue(MinProperty);
            set => SetValue(MinProperty, value);
        }
        /// <summary>
        /// 是否显示按钮
        /// </summary>
        public bool IsShowButton
        {
            get => (bool)GetValue(IsShowButtonProperty);
            set => SetValue(IsShowButtonProperty, value);
        }
        /// <summary>
        /// 按钮位置
        /// </summary>
        public ButtonPosition ButtonPosition
        {
            get => (ButtonPosition)GetValue(ButtonPositionProperty);
            set => SetValue(ButtonPositionProperty, value);
        }

        /// <summary>
        /// 按钮命令
        /// </summary>
        public RelayCommand ButtonCommand => (RelayCommand)GetValue(ButtonCommandProperty);

        public MNumBox()
        {
            PreviewKeyDown += OnPreviewKeyDown;
            PreviewTextInput += OnPreviewTextInput;
            TextChanged += OnTextChanged;
            // The property has only a getter, so the command is stored here. Each instance gets
            // its own command that targets itself.
            SetValue(ButtonCommandProperty, new RelayCommand(c => OnButtonClick(this, c)));

            Loaded += MNumBox_Loaded;
            // DisableAdorner.Add is called again on every enabled-state flip as well as on load.
            IsEnabledChanged += MNumBox_IsEnabledChanged;
        }

        private void MNumBox_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DisableAdorner.Add(this);
        }

        private void MNumBox_Loaded(object sender, RoutedEventArgs e)
        {
            DisableAdorner.Add(this);
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // A number below Min may still grow into a valid one as digits are typed, so Value
            // waits for it; the Value setter clamps a number above Max.
            if (int.TryParse(Text, out var i) && i >= Min)
            {
                Value = i;
            }
        }

        private void OnButtonClick(object sender, object c)
        {
            // Only the parameter's string form matters, and parameters other than "+" and "-" do
            // nothing. A null parameter throws on ToString.
            switch (c.ToString())
            {
                case "+":
                    // Goes through the clamping setter, so at Max the value stays at Max.
                    Value++;
                    break;
                case "-":
                    Value--;
                    break;
            }
        }
        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Any character outside 0-9 rejects the whole input, including a minus sign. Negative
            // numbers therefore reach Value only through code or the "-" button.
            var regex = new Regex("[^0-9]");
            e.Handled = regex.IsMatch(e.Text);
        }
        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // 禁用空格键
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }
    }
}
