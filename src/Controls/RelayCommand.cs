/*
 * Command that runs the delegate passed to its constructor; CanExecute returns true for every
 * parameter, so it never reports itself disabled.
 */
using System;

namespace MyWPFControl.Controls;

/// <summary>
/// 执行委托的命令
/// </summary>
public class RelayCommand : IRelayCommand
{
    private readonly Action<object> execute;

    public RelayCommand(Action<object> execute)
    {
        this.execute = execute;
    }

    public event EventHandler CanExecuteChanged;

    public bool CanExecute(object parameter) => true;

    public void Execute(object parameter) => execute(parameter);
}
