using MvvmHelpers;

namespace SOLVORO.Mobile.Core.ViewModels.Surveys
{
    /// <summary>
    /// An answer option of a survey question; mapped from SurveyQuestionOption by name.
    /// </summary>
    public class SurveyQuestionOptionViewModel : ObservableObject
    {
        private bool _isSelected;

        public string ExternalReference { get; set; }

        public string Answer { get; set; }

        public int Order { get; set; }

        /// <summary>
        /// Whether the guest chose this option (a ticked box or the checked radio button).
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }
}
