// Stand-in for Prism (Prism.Core / Prism.Forms): the types MainUserViewModel names; nothing here navigates.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;

namespace Prism.Mvvm
{
    /// <summary>
    /// Unlike Prism's, this BindableBase has no SetProperty or RaisePropertyChanged, so
    /// PropertyChanged is never raised.
    /// </summary>
    public abstract class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
    }
}

namespace Prism.Commands
{
    public class DelegateCommand : ICommand
    {
        readonly Action executeMethod;

        public DelegateCommand(Action executeMethod)
        {
            this.executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => executeMethod();
    }
}

namespace Prism.Navigation
{
    public class NavigationParameters : Dictionary<string, object>
    {
    }

    public interface INavigationAware
    {
        void OnNavigatedFrom(NavigationParameters parameters);
        void OnNavigatedTo(NavigationParameters parameters);
        void OnNavigatingTo(NavigationParameters parameters);
    }
}

namespace Prism.Services
{
    public interface IPageDialogService
    {
    }
}
