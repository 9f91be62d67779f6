/*
 * Draws a red notification badge at the top-right corner of an element and manages it through the
 * element's adorner layer. Callers use the static Add, which first calls Remove so each element
 * keeps at most one badge, then attaches a new adorner holding the text. OnRender uses that text:
 * empty text gives a small dot, and other text gives a rounded pill centred on the corner.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace MyWPFControl.Adorners;

/// <summary>
/// 显示元素上的徽章
/// </summary>
public class BadgeAdorner : Adorner
{
    #region Fields

    /// <summary>
    /// Each instance loads its own copy of the colour dictionary from the pack URI, which supplies
    /// the "Danger" fill brush.
    /// </summary>
    private ResourceDictionary resourceDictionary = new ResourceDictionary()
    {
        Source = new Uri("pack://application:,,,/MyWPFControl;component/Variables/Color.xaml")
    };

    #endregion Fields

    #region Constructors

    public BadgeAdorner(UIElement adornedElement) : base(adornedElement)
    {
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// 格式化的文本
    /// </summary>
    public FormattedText FormattedText { get; set; }

    #endregion Properties

    #region Methods

    /// <summary>
    /// 设置元素的绘制方式
    /// </summary>
    /// <param name="drawingContext"></param>
    protected override void OnRender(DrawingContext drawingContext)
    {
        var desiredSize = AdornedElement.DesiredSize;
        if (AdornedElement is FrameworkElement fe)
        {
            // Margins are subtracted so the corner is the element's visible edge rather than its
            // layout slot. A zero size is left as zero so it cannot become negative.
            desiredSize.Width = desiredSize.Width == 0 ? 0 : desiredSize.Width - (fe.Margin.Left + fe.Margin.Right);
            desiredSize.Height = desiredSize.Height == 0 ? 0 : desiredSize.Height - (fe.Margin.Top + fe.Margin.Bottom);
            var rect = new Rect(desiredSize);
            // The cast yields null if the resource is not a SolidColorBrush. The shapes are then
            // drawn with the white outline only.
            var brush = resourceDictionary["Danger"] as SolidColorBrush;
            var pen = new Pen(new SolidColorBrush(Colors.White), 2);

            if (string.IsNullOrEmpty(this.FormattedText.Text))
            {
                const double dotRadius = 5;
                // With no text, a dot of radius 5 is centred exactly on the top-right corner.
                drawingContext.DrawEllipse(brush, pen, rect.TopRight, dotRadius, dotRadius);
            }
            else
            {
                const double widen = 1;
                var radius = FormattedText.Height / 2 + widen;
                var d = radius - 3;
                // This is the text's top-left point, so the text's centre falls on the corner.
                var point = new Point(rect.TopRight.X - FormattedText.Width / 2,
                    rect.TopRight.Y - FormattedText.Height / 2);
                var pt1 = new Point(point.X - d, point.Y - widen);
                // Doubling the distance from pt1 to the corner makes the pill symmetric about the
                // corner. For example, with text 12 wide and 14 high: radius 8, d 5, pt1 is the
                // corner offset by (-11, -8), and the size is 22 by 16, so the ends are full
                // semicircles.
                var size = new Size((rect.TopRight.X - pt1.X) * 2, (rect.TopRight.Y - pt1.Y) * 2);
                var rect1 = new Rect(pt1, size);

                drawingContext.DrawRoundedRectangle(brush, pen, rect1, radius, radius);
                drawingContext.DrawText(FormattedText, point);

            }
        }
    }

    /// <summary>
    /// 添加到adorner layer上
    /// </summary>
    /// <param name="c"></param>
    /// <param name="content"></param>
    public static void Add(FrameworkElement c, string content = "")
    {
        var adornerLayer = AdornerLayer.GetAdornerLayer(c);
        // Clearing any earlier badge first keeps repeated calls from stacking badges.
        Remove(c);
        var badgeAdorner = new BadgeAdorner(c)
        {
            FormattedText = new FormattedText(content, CultureInfo.GetCultureInfo("en-us"), FlowDirection.LeftToRight,
                new Typeface("微软雅黑"),
                10, Brushes.White)
        };
        // If the element has no adorner layer yet, nothing is attached.
        adornerLayer?.Add(badgeAdorner);
    }

    /// <summary>
    /// 从Adorner Layer上移除
    /// </summary>
    /// <param name="c"></param>
    public static void Remove(FrameworkElement c)
    {
        var adornerLayer = AdornerLayer.GetAdornerLayer(c);
        var adorners = adornerLayer?.GetAdorners(c);
        if (adorners == null) return;
        foreach (var adn in adorners)
        {
            if (adn is BadgeAdorner)
            {
                adornerLayer.Remove(adn);
            }
        }
    }

    #endregion Methods
}
