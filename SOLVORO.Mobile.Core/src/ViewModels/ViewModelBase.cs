using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers;
using SOLVORO.Mobile.Core.Services;
using SOLVORO.Mobile.Core.ViewModels.Base;

namespace SOLVORO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Base of every page's view model: busy state and title (from BaseViewModel), navigation and
    /// dialogs, and the loading-state members that LoadingView binds.
    /// </summary>
    public abstract class ViewModelBase : BaseViewModel
    {
        private string _loadingText;
        private bool _isProgress;
        private double _percentage;
        private bool _isNoConnection;
        private bool _isPoorConnection;
        private bool _isError;
        private string _customError;
        private bool _canLogin;
        private bool _canTryAgain;
        private bool _canCancel;
        private string _backgroundImage;

        protected ViewModelBase()
        {
            NavigationService = ViewModelLocator.Resolve<INavigationService>();
            DialogService = ViewModelLocator.Resolve<IDialogService>();
        }

        public INavigationService NavigationService { get; }

        public IDialogService DialogService { get; }

        /// <summary>
        /// Text shown over the loading indicator while IsBusy.
        /// </summary>
        public string LoadingText
        {
            get => _loadingText;
            set => SetProperty(ref _loadingText, value);
        }

        /// <summary>
        /// True when Percentage reports progress; otherwise the indicator spins.
        /// </summary>
        public bool IsProgress
        {
            get => _isProgress;
            set => SetProperty(ref _isProgress, value);
        }

        public double Percentage
        {
            get => _percentage;
            set => SetProperty(ref _percentage, value);
        }

        public bool IsNoConnection
        {
            get => _isNoConnection;
            set => SetProperty(ref _isNoConnection, value);
        }

        public bool IsPoorConnection
        {
            get => _isPoorConnection;
            set => SetProperty(ref _isPoorConnection, value);
        }

        public bool IsError
        {
            get => _isError;
            set => SetProperty(ref _isError, value);
        }

        public string CustomError
        {
            get => _customError;
            set => SetProperty(ref _customError, value);
        }

        public bool CanLogin
        {
            get => _canLogin;
            set => SetProperty(ref _canLogin, value);
        }

        public bool CanTryAgain
        {
            get => _canTryAgain;
            set => SetProperty(ref _canTryAgain, value);
        }

        public bool CanCancel
        {
            get => _canCancel;
            set => SetProperty(ref _canCancel, value);
        }

        public ICommand LoginCommand { get; protected set; }

        public ICommand RefreshCommand { get; protected set; }

        public ICommand CancelCommand { get; protected set; }

        /// <summary>
        /// The page's background image.
        /// </summary>
        public string BackgroundImage
        {
            get => _backgroundImage;
            set => SetProperty(ref _backgroundImage, value);
        }

        /// <summary>
        /// Called by the navigation service once the page is shown with this view model.
        /// </summary>
        public virtual Task InitializeAsync(object navigationData)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Raises PropertyChanged for the property named by the expression, e.g. () => Event.
        /// </summary>
        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            OnPropertyChanged(((MemberExpression)property.Body).Member.Name);
        }
    }
}
