/*
 * ScrollViewer whose default style key is its own type, so the theme style for MScrollViewer
 * applies instead of the ScrollViewer style.
 */
using System.Windows;
using System.Windows.Controls;

namespace MyWPFControl.Controls
{
    public class MScrollViewer : ScrollViewer
    {
        static MScrollViewer()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MScrollViewer), new FrameworkPropertyMetadata(typeof(MScrollViewer)));
        }

        public MScrollViewer()
        {
        }
    }
}
