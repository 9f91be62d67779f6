/*
 * Three placement values, implicitly numbered 0 to 2, so Left is the default.
 */
namespace MyWPFControl.Models;

public enum IconDockLeftRight
{
    Left, Right, Fill
}
