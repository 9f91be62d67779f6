/*
 * Command interface whose members repeat ICommand's CanExecute and Execute signatures.
 */
using System.Windows.Input;

namespace MyWPFControl.Controls;

public interface IRelayCommand: ICommand
{
    bool CanExecute(object parameter);
    void Execute(object parameter);
}
