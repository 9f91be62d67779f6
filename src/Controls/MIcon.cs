/*
 * Maps a PackIconKind to a path-data string and exposes it as the read-only Data property for the
 * control template. The lookup is built once by PackIconDataFactory.Create on first use and is
 * shared by all instances. Data is recomputed when Kind changes and when the template is applied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MyWPFControl.Controls.IconPack;

namespace MyWPFControl.Controls
{
    public class MIcon : Control
    {
        /// <summary>
        /// Lazy defers building the table until the first icon updates, and every instance then
        /// reads the same table.
        /// </summary>
        private static readonly Lazy<IDictionary<PackIconKind, string>> _dataIndex = new Lazy<IDictionary<PackIconKind, string>>(PackIconDataFactory.Create);

        public static readonly DependencyProperty KindProperty = DependencyProperty.Register(nameof(Kind), typeof(PackIconKind),
            typeof(MIcon), new PropertyMetadata(PackIconKind.None, KindPropertyChangedCallback));

        /// <summary>
        /// Only this class holds the key, so code outside it can read Data but cannot set it.
        /// </summary>
        private static readonly DependencyPropertyKey DataPropertyKey = DependencyProperty.RegisterReadOnly(
            "Data", typeof(string), typeof(MIcon), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty DataProperty = DataPropertyKey.DependencyProperty;

        static MIcon() => DefaultStyleKeyProperty.OverrideMetadata(typeof(MIcon), new FrameworkPropertyMetadata(typeof(MIcon)));

        private static void KindPropertyChangedCallback(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs) => ((MIcon)dependencyObject).UpdateData();

        public PackIconKind Kind
        {
            get => (PackIconKind)GetValue(KindProperty);
            set => SetValue(KindProperty, value);
        }

        [TypeConverter(typeof(GeometryConverter))]
        public string Data
        {
            get => (string)GetValue(DataProperty);
            private set => SetValue(DataPropertyKey, value);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The default Kind (None) never fires the change callback, so this gives Data its
            // first value once the template exists.
            UpdateData();
        }

        private void UpdateData()
        {
            string data = null;
            // A kind missing from the table leaves data null, so Data becomes null. The ?. also
            // covers a factory that returns null.
            _dataIndex.Value?.TryGetValue(Kind, out data);
            Data = data;
        }

    }
}
