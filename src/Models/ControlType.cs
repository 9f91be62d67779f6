/*
 * Seven named values fixed at 0 to 6, so Default is what an unset field holds.
 */
namespace MyWPFControl.Models;

public enum ControlType
{
    Default = 0,
    Primary = 1,
    Success = 2,
    Info = 3,
    Warning = 4,
    Danger = 5,
    Secondary = 6
}
