/*
 * Covers an element with a translucent white overlay and a no-entry cursor to show that it is
 * disabled. Add decides from IsEnabled and an optional IsShowDisable property whether to attach or
 * clear the overlay. Remove detaches only overlays of this type. While rendering, the overlay
 * matches the element's visible bounds and, when the element defines one, its CornerRadius
 * property.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace MyWPFControl.Adorners;

/// <summary>
/// 显示元素的禁用效果
/// </summary>
public class DisableAdorner : Adorner
{
    public DisableAdorner(UIElement adornedElement) : base(adornedElement)
    {
        // The overlay covers the element, so hovering shows the no-entry cursor instead of the
        // element's own cursor.
        this.Cursor = Cursors.No;
    }

    /// <summary>
    /// 设置元素的绘制方式
    /// </summary>
    /// <param name="drawingContext"></param>
    protected override void OnRender(DrawingContext drawingContext)
    {
        var desiredSize = AdornedElement.DesiredSize;
        if (AdornedElement is FrameworkElement fe)
        {
            desiredSize.Width = desiredSize.Width == 0
                ? desiredSize.Width
                : desiredSize.Width - (fe.Margin.Left + fe.Margin.Right);
            desiredSize.Height = desiredSize.Height == 0
                ? desiredSize.Height
                : desiredSize.Height - (fe.Margin.Top + fe.Margin.Bottom);
            var rect = new Rect(desiredSize);
            // A fill at 60% opacity lets the element show through, faded.
            var brush = new SolidColorBrush(Colors.White) { Opacity = 0.6 };
            // Looks up a CornerRadius property by name on the element's runtime type, so any
            // control that declares one gets matching rounded corners.
            var radiusDependencyProperty = DependencyPropertyDescriptor
                .FromName("CornerRadius", fe.GetType(), fe.GetType())?.DependencyProperty;
            if (radiusDependencyProperty != null)
            {
                // Only the TopLeft and TopRight values are used, as the x and y radii of every
                // corner.
                drawingContext.DrawRoundedRectangle(brush, null, rect,
                    ((CornerRadius)fe.GetValue(radiusDependencyProperty)).TopLeft,
                    ((CornerRadius)fe.GetValue(radiusDependencyProperty)).TopRight);
            }
            else
            {
                drawingContext.DrawRectangle(brush, null, rect);
            }
            var visibilityBinding = new Binding("Visibility")
            {
                Source = fe
            };
            // Binding to the element's Visibility hides the overlay whenever the element is hidden
            // or collapsed.
            SetBinding(VisibilityProperty, visibilityBinding);
        }
    }

    /// <summary>
    /// 添加到adorner layer上
    /// </summary>
    /// <param name="c"></param>
    public static void Add(FrameworkElement c)
    {
        var adornerLayer = AdornerLayer.GetAdornerLayer(c);
        // When the element is enabled, every overlay on it is removed.
        if (c.IsEnabled)
        {
            Remove(c);
        }
        else
        {
            //判断控件是否填写IsShowDisable属性
            var dependencyProperty = DependencyPropertyDescriptor.FromName("IsShowDisable", c.GetType(), c.GetType())?.DependencyProperty;
            // Controls without an IsShowDisable property always get the overlay when disabled.
            if (dependencyProperty is not null)
            {
                // The property is read as a bool. A false value opts out, and any existing overlay
                // is cleared.
                if (!(bool)c.GetValue(dependencyProperty))
                {
                    Remove(c);
                    return;
                }
            }
            // A null layer means the element is not yet under an adorner decorator, so no overlay
            // is added.
            adornerLayer?.Add(new DisableAdorner(c));
        }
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
            if (adn is DisableAdorner)
            {
                adornerLayer.Remove(adn);
            }
        }
    }
}
