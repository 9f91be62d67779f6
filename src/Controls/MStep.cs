/*
 * Content control holding one step's data as dependency properties: status, index, orientation and
 * an icon string. A template can bind to these. It has no logic of its own, so every visual effect
 * of a value depends on the style that consumes it.
 */
using System.Windows;
using System.Windows.Controls;
using MyWPFControl.Models;

namespace MyWPFControl.Controls
{
    public class MStep : ContentControl
    {
        /// <summary>
        /// A new step starts as Waiting until a status is assigned.
        /// </summary>
        public static readonly DependencyProperty StatusProperty = DependencyProperty.Register("Status", typeof(StepStatus), typeof(MStep), new PropertyMetadata(StepStatus.Waiting));
        /// <summary>
        /// Index is -1 until a caller sets it, so the default can be told apart from a real first
        /// index of 0.
        /// </summary>
        public static readonly DependencyProperty IndexProperty = DependencyProperty.Register("Index", typeof(int), typeof(MStep), new PropertyMetadata(-1));
        /// <summary>
        /// Vertical is the default layout; a horizontal step must set it explicitly.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(MStep), new PropertyMetadata(Orientation.Vertical));
        /// <summary>
        /// The icon defaults to an empty string rather than null, so bindings always receive a
        /// string.
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(string), typeof(MStep), new PropertyMetadata(string.Empty));

        public StepStatus Status
        {
            get { return (StepStatus)GetValue(StatusProperty); }
            set { SetValue(StatusProperty, value); }
        }

        public int Index
        {
            get { return (int)GetValue(IndexProperty); }
            set { SetValue(IndexProperty, value); }
        }

        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        public string Icon
        {
            get { return (string)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }
    }
}
