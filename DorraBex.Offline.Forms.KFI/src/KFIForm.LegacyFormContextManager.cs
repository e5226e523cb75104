/*
 * Connects the KFI WinForms form to its KfiFormViewModel. Assigning DataContext runs three binding
 * steps against the new view model. The first ties a sub-tab's visibility to it. The second hooks
 * tab-error recolouring and form closing. The third pushes view-model values into labels, text
 * boxes and group boxes. Every binding object created is kept in _proxies for as long as the
 * manager lives.
 */
using System;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Offline.Forms.Shared;
using DorraBex.ViewModels;
using DorraBex.Offline.Forms.Shared.Tools;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.ViewModels.Tabs;
using DorraBex.Forms.Controls;
using System.Collections.Generic;
using DorraBex.ViewModels.LegacyIntegration;
using System.Linq;

namespace DorraBex.Offline.Forms.KFI
{
    public partial class KFIForm : INROForm, IDisplayCloseMessage, IFormSavable
    {
        /// <summary>
        /// Delegate type for handlers that receive the XML data node of a field that changed.
        /// </summary>
        public delegate void onFieldChanged(XmlNode dataNode);

        public class LegacyFormContextManager
        {
            private readonly KFIForm _form;
            private readonly Action _applyTabColouringCallback;
            private KfiFormViewModel _dataContext;
            /// <summary>
            /// Holds every proxy created by the binding steps so they stay referenced while the
            /// manager is reachable; entries are only ever added.
            /// </summary>
            private readonly List<System.Windows.FrameworkElement> _proxies = new List<System.Windows.FrameworkElement>();

            /// <summary>
            /// Only stores its arguments; no binding happens until DataContext is assigned.
            /// </summary>
            public LegacyFormContextManager(KFIForm form, Action applyTabColouringCallback)
            {
                _form = form;
                _applyTabColouringCallback = applyTabColouringCallback;
            }

            public KfiFormViewModel DataContext
            {
                get { return _dataContext; }
                // Each assignment runs the sub-tab, form and control bindings in that order
                // against the new value, adding new proxies to _proxies.
                set
                {
                    _dataContext = value;
                    BindSubTabs(_dataContext, _form);
                    BindForm(_dataContext, _form, _applyTabColouringCallback);
                    BindControls(_dataContext, _form);
                }
            }

            private void BindForm(KfiFormViewModel dataContext, KFIForm form, Action applyTabColouringCallback)
            {
                BindMainTabs(dataContext, form, applyTabColouringCallback);

                ((Form)form).FormClosing += (o, args) => dataContext.HandleFormClosing(args);
            }

            private void BindMainTabs(KfiFormViewModel dataContext, KFIForm form, Action applyTabColouringCallback)
            {
                // Id prefixes of tabs excluded from the error hook below; a tab is skipped when
                // any listed id starts with that tab's Id.
                var managedTabIds = new string[0];

                // With the array empty, Any is false for every tab, so every main tab gets the
                // ErrorsChanged handler; ToList materialises the filtered set before subscribing.
                foreach (var mainTab in dataContext.LegacyMainTabs.GetAllMainTabs().Where(t => !managedTabIds.Any(mt => mt.StartsWith(t.Id))).ToList())
                {
                    // Any error change on a main tab re-runs the colouring callback supplied to
                    // the constructor.
                    mainTab.ErrorsChanged += (sender, args) => applyTabColouringCallback();
                }
            }

            private void BindSubTabs(KfiFormViewModel dataContext, KFIForm form)
            {
                var legacyTabDataContext = dataContext.LegacyMainTabs;

                // Drives tabBorrowingNonHERM_3's Visible from Borrowing3.IsVisible on the legacy
                // tab view model.
                _proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabBorrowingNonHERM_3.Visible = value, legacyTabDataContext, () => legacyTabDataContext.Borrowing.Borrowing3.IsVisible));
                // Registers the same tab's name with LegacyTabHelpers after its visibility proxy
                // has been created.
                LegacyTabHelpers.RegisterViewModelManagedTab("tabBorrowingNonHERM_3");
            }

            /// <summary>
            /// Copies the view model's current state onto the tab label once, then keeps the label
            /// updated through PropertyChanged. Clicking the label selects the view model.
            /// </summary>
            private static void BindMainTab(TabLabel mainTab, MainTabViewModel mainTabViewModel)
            {
                mainTab.Enabled = mainTabViewModel.IsEnabled;
                mainTab.Visible = mainTabViewModel.IsVisible;
                // A tab counts as completed exactly when its view model reports no errors.
                mainTab.TabCompleted = mainTabViewModel.HasErrors ? false : true;
                mainTab.TabIsCurrent = mainTabViewModel.Selected;
                mainTab.Text = mainTabViewModel.Text;

                mainTab.Clicked += (sender, args) => mainTabViewModel.Selected = true;

                // Matches property names as plain strings, so renaming one of these view-model
                // properties stops that part of the label from updating.
                mainTabViewModel.PropertyChanged += (sender, args) =>
                                           {
                                               if (args.PropertyName == "HasErrors")
                                               {
                                                   mainTab.TabCompleted = mainTabViewModel.HasErrors ? false : true;
                                               }
                                               if (args.PropertyName == "IsVisible")
                                               {
                                                   mainTab.Visible = mainTabViewModel.IsVisible;
                                               }
                                               if (args.PropertyName == "IsEnabled")
                                               {
                                                   mainTab.Enabled = mainTabViewModel.IsEnabled;
                                               }
                                               if (args.PropertyName == "Selected")
                                               {
                                                   mainTab.TabIsCurrent = mainTabViewModel.Selected;
                                               }
                                               if (args.PropertyName == "Text")
                                               {
                                                   mainTab.Text = mainTabViewModel.Text;
                                               }
                                           };
            }

            private static void BindSubTab(ContentControl tabView, ContentControl tabContentView, string bindingPath, LegacyMainTabsViewModel dataContext)
            {
            }

            /// <summary>
            /// Binds Illustration2 and Borrowing1/Borrowing3 controls. Each proxy pairs a setter on
            /// a control with a view-model property expression.
            /// </summary>
            private void BindControls(KfiFormViewModel dataContext, KFIForm form)
            {
                var legacyTabDataContext = dataContext.LegacyMainTabs;

                _proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabIllustration2UserControl.grpbxSharedOwnership.Visible = value, legacyTabDataContext, () => legacyTabDataContext.Illustration.Illustration2.IsSharedOwnershipVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabIllustration2UserControl.grpbxCustomBuild.Visible = value, legacyTabDataContext, () => legacyTabDataContext.Illustration.Illustration2.IsCustomBuildVisible));

                // WinFormBindingFactory also takes the form's errorProvider and a second control
                // (here the "how many BTLs" group box) alongside the yes/no control and its
                // property.
                _proxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.tabIllustration2UserControl.yesNoHasMortgagedBtls, legacyTabDataContext, () => legacyTabDataContext.Illustration.Illustration2.HasMortgagedBtls, form.tabIllustration2UserControl.grpbxHowManyBtls));
                _proxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.tabIllustration2UserControl.tbHowManyBtls, legacyTabDataContext, () => legacyTabDataContext.Illustration.Illustration2.HowManyBtls, form.tabIllustration2UserControl.lblHowManyBtls));

                _proxies.Add(LegacyBindingProxy<string>.Create(value => form.tabBorrowingNonHERM_1UserControl.lblPurchasePrice.Text = value, legacyTabDataContext, () => legacyTabDataContext.Borrowing.Borrowing1.PurchasePriceLabel));
                // The chained assignment sets the percentage label, percentage text box and "%"
                // label to the same visibility value.
                _proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabBorrowingNonHERM_1UserControl.lblPurchasePercentage.Visible = form.tabBorrowingNonHERM_1UserControl.txtPurchasePercentage.Visible = form.tabBorrowingNonHERM_1UserControl.lblPercentage.Visible = value, legacyTabDataContext, () => legacyTabDataContext.Borrowing.Borrowing1.IsSharedOwnership));
                // Uses the same IsSharedOwnership property as the line above, so all five
                // shared-ownership controls show and hide together.
                _proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabBorrowingNonHERM_1UserControl.lblPurchasePricePortion.Visible = form.tabBorrowingNonHERM_1UserControl.txtPurchasePricePortion.Visible = value, legacyTabDataContext, () => legacyTabDataContext.Borrowing.Borrowing1.IsSharedOwnership));
                _proxies.Add(LegacyBindingProxy<string>.Create(value => form.tabBorrowingNonHERM_1UserControl.txtPurchasePricePortion.Text = value, legacyTabDataContext, () => legacyTabDataContext.Borrowing.Borrowing1.PurchasePricePortion));

                // A null amount is shown as "0". The "0" format drops decimals with rounding, so
                // 1234.56 displays as "1235".
                _proxies.Add(LegacyBindingProxy<decimal?>.Create(value => form.borrowing3SubTab.lblSecuredLoanValueControl.Text = string.Format("{0:0}", value.GetValueOrDefault()), legacyTabDataContext, () => legacyTabDataContext.Borrowing.Borrowing3.SecuredLoanAmount));
                _proxies.Add(LegacyBindingProxy<string>.Create(value => form.borrowing3SubTab.lblAmountEnteredValueControl.Text = value, legacyTabDataContext, () => legacyTabDataContext.Borrowing.Borrowing3.TotalStagedPayments));
            }
        }
    }
}
