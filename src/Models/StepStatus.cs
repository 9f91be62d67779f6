/*
 * Three step states, implicitly numbered 0 to 2, so Waiting is the default.
 */
namespace MyWPFControl.Models;

public enum StepStatus
{
    Waiting, InProgress, Complete
}
