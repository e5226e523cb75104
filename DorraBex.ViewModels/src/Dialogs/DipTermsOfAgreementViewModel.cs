/*
 * Backs a terms dialog whose two commands set HasAgreed and then request closing. The flag is set
 * first, so whoever handles the close sees the decision.
 */
using DorraBex.ViewModels.Shared;

namespace DorraBex.ViewModels.Dialogs
{
    public class DipTermsOfAgreementViewModel : ContainedDialogViewModelBase
    {
        public DelegateCommand GoBackCommand { get; set; }
        public DelegateCommand IAgreeCommand { get; set; }

        public DipTermsOfAgreementViewModel()
        {  
            GoBackCommand = new DelegateCommand(a =>
                                                    {
                                                        HasAgreed = false;
                                                        OnCloseRequested();
                                                    }, o => true);

            IAgreeCommand = new DelegateCommand(a =>
                                                    {
                                                        HasAgreed = true;
                                                        OnCloseRequested();
                                                    }, o => true);
        }

        /// <summary>
        /// False by default, so a dialog closed by any other route counts as not agreed.
        /// </summary>
        public bool HasAgreed { get; private set; }
    }
}
