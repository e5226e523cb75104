/*
 * Opens application forms inside the main window found in OpenForms under the name "mdiFrame", and
 * allows only one INROForm child at a time. RegisterForm must first map an illustration to a form
 * class. OpenForm then finds that class's constructor by reflection, with a signature chosen by
 * the illustration's FormType, and shows the new form. For INROForm instances it links closing and
 * saving to the frame's handlers, and when the frame is an IMenuForm it refreshes the main menu on
 * show and on dispose. The other members inspect or close the frame's MDI children.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.Application
{
    /// <summary>
    /// Provides a static mechanism for opening of form vnodows and making sure only one instance of each type opens.
    /// </summary>
    public class FormUtilities
    {
        /// <summary>
        /// Keyed by the illustration object, so lookups depend on IFormIllustration's equality. The
        /// map is shared by every caller for the life of the process.
        /// </summary>
        private static readonly Dictionary<IFormIllustration, Type> FormTypes =
            new Dictionary<IFormIllustration, Type>();

        public static void RegisterForm(IFormIllustration formIllustration, Type formType)
        {
            // Removing first lets a later registration replace an earlier one instead of making
            // Add throw on a duplicate key.
            if (FormTypes.ContainsKey(formIllustration)) FormTypes.Remove(formIllustration);
            FormTypes.Add(formIllustration, formType);
        }

        /// <summary>
        /// searches the form list
        /// to see if any of them are application forms, i.e. INROForm
        /// </summary>
        /// <returns></returns>
        public static bool ApplicationFormsAreOpen()
        {
            var mainForm = System.Windows.Forms.Application.OpenForms["mdiFrame"];
            if (mainForm != null && mainForm.MdiChildren != null)
            {
                foreach (var form in mainForm.MdiChildren)
                {
                    // Children that are disposed or being disposed do not count as open.
                    if (typeof(INROForm).IsAssignableFrom(form.GetType()) && !form.IsDisposed && !form.Disposing)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Method to return any open Application Forms
        /// </summary>
        /// <returns>INROForm</returns>
        public static INROForm GetOpenApplicationForm()
        {
            var mainForm = System.Windows.Forms.Application.OpenForms["mdiFrame"];
            if (mainForm != null && mainForm.MdiChildren != null)
            {
                foreach (var form in mainForm.MdiChildren)
                {
                    // Returns the first INROForm in MdiChildren order. Unlike
                    // ApplicationFormsAreOpen, this does not skip disposed or disposing forms.
                    if (typeof(INROForm).IsAssignableFrom(form.GetType()))
                        return (INROForm) form;
                }
            }
            return null;
        }

        public static Form OpenForm(IFormIllustration formIllustration)
        {
            return OpenForm(formIllustration, string.Empty, false, false);
        }

        /// <summary>
        /// The entry point into the mdi framework for launching new form/document/windows etc.
        /// This method expects to be passed an Illustration, form pairing.  We then check to see if 
        /// there is not an application form already open.
        /// If so then we retrieve the type and pass that into the constructor for the invoking
        /// form.
        /// </summary>
        /// <param name="formIllustration">Form and illustration pairing we are trying to get to.</param>
        public static Form OpenForm(IFormIllustration formIllustration, string existingFormID, bool readOnly, bool generateNewForm)
        {
            Form formToOpen = null;
            var mainForm = System.Windows.Forms.Application.OpenForms["mdiFrame"];
            // If there is no "mdiFrame" form, nothing is opened and null is returned.
            if (mainForm != null)
            {
                try
                {
                    // The finally block restores the default cursor on every exit, including the
                    // early return and the ArgumentException below.
                    Cursor.Current = Cursors.WaitCursor;

                    if (ApplicationFormsAreOpen())
                    {
                        BriterioMessageBox.Show("Please close any open forms before continuing.",
                            "DorraBex Online Information");
                        // Callers receive null both here and when no main form exists.
                        return null;
                    }
                    if (!FormTypes.ContainsKey(formIllustration))
                        throw new ArgumentException("Supplied form illustration does not have a registered form");
                    // The registered Type, not the illustration, decides which class is
                    // instantiated.
                    var formToLoad = FormTypes[formIllustration];

                    if (formIllustration.FormType.Equals(FormType.Kfi))
                    {
                        // The registered Kfi form class must declare this exact public
                        // constructor. The last argument passes RaldaroFormType as text.
                        var constructor = formToLoad.GetConstructor(new[]
                        {
                            typeof (IShowForm),
                            typeof (string),
                            typeof (bool),
                            typeof (bool),
                            typeof (string)
                        });
                        var form = constructor.Invoke(new object[]
                        {
                            mainForm,
                            existingFormID,
                            readOnly,
                            generateNewForm,
                            formIllustration.RaldaroFormType.ToString()
                        });
                        formToOpen = (Form) form;
                    }
                    else if (formIllustration.FormType.Equals(FormType.Dip))
                    {
                        // Dip form classes take a trailing bool after the same four arguments that
                        // other forms use.
                        var constructor = formToLoad.GetConstructor(new[]
                        {
                            typeof (IShowForm), typeof (string), typeof (bool), typeof (bool),
                            typeof (bool)
                        });
                        // The last constructor argument is true only for BuyToLet illustrations (the BTL DIP).
                        if (formIllustration.IllustrationType.Equals(IllustrationType.BuyToLet))
                        {
                            var form = constructor.Invoke(new object[]
                                {mainForm, existingFormID, readOnly, generateNewForm, true});
                            formToOpen = (Form) form;
                        }
                        else
                        {
                            var form = constructor.Invoke(new object[]
                                {mainForm, existingFormID, readOnly, generateNewForm, false});
                            formToOpen = (Form) form;
                        }
                    }
                    else
                    {
                        // All remaining form types use the four-argument constructor, and only
                        // this branch enables Save and Save and Close on the frame.
                        var constructor =
                            formToLoad.GetConstructor(new[]
                            {typeof (IShowForm), typeof (string), typeof (bool), typeof (bool)});
                        var form = constructor.Invoke(new object[] {mainForm, existingFormID, readOnly, generateNewForm});
                        formToOpen = (Form) form;
                        ((IShowForm) mainForm).EnableSave(true);
                        ((IShowForm) mainForm).EnableSaveAndClose(true);
                    }
                    // The closing and saving hookups below apply only to forms implementing
                    // INROForm.
                    var form1 = formToOpen as INROForm;
                    if (form1 != null)
                    {
                        var raldaroForm = form1;

                        // frame is the same object as mainForm, cast to mdiFrame to reach its
                        // handler methods.
                        var frame = mainForm as mdiFrame;

                        // need a lambda to allow for anonymous delegates to allow for an event to de deregistered
                        EventHandler onFormClosing = frame.INROForm_FormClosing;
                        // Every FormClosing on the form calls the frame's INROForm_FormClosing
                        // through this lambda.
                        raldaroForm.FormClosing += (sender, args) =>
                        {
                            onFormClosing(sender, args);
                            raldaroForm.FormClosing -= onFormClosing;
                        };

                        var onFormClosingWithCancel = new CancelEventHandler(frame.theForm_Closing);
                        // The frame's theForm_Closing may set args.Cancel to keep the form open.
                        // The removals inside run only when it did not.
                        formToOpen.Closing += (sender, args) =>
                        {
                            onFormClosingWithCancel(sender, args);
                            if (!args.Cancel)
                            {
                                raldaroForm.FormClosing -= onFormClosing;
                                formToOpen.Closing -= onFormClosingWithCancel;
                            }
                        };

                        // FormSaved is looked up by name on the runtime type, so
                        // frame.form_FormSaved is attached only to form classes that declare a
                        // public event of that name. That event's delegate type must accept an
                        // EventHandler.
                        if (raldaroForm.GetType().GetEvent("FormSaved") != null)
                        {
                            var eventInfo = raldaroForm.GetType().GetEvent("FormSaved");
                            eventInfo.AddEventHandler(raldaroForm, new EventHandler(frame.form_FormSaved));
                        }

                        ((IShowForm) mainForm).EnableClose(true);
                        ((IShowForm) mainForm).EnableExport(false);
                    }
                    if (mainForm is IMenuForm)
                    {
                        // Both handlers are declared as null first so that each lambda can refer
                        // to itself and to the other when unhooking.
                        EventHandler onDisposed = null;
                        EventHandler onShown = null;//used to refresh menu button when the form is built and shown
                        onDisposed = (sender, args) =>
                        {
                            MenuBuilder.Instance.RefreshMenuButtons((IMenuForm) mainForm, MenuBuilder.MenuType.MainMenu);
                            formToOpen.Disposed -= onDisposed;
                            formToOpen.Shown -= onShown;

                            //Force in a GC
                            System.Runtime.GCSettings.LargeObjectHeapCompactionMode =
                                System.Runtime.GCLargeObjectHeapCompactionMode.CompactOnce;
                            System.GC.Collect(2, System.GCCollectionMode.Forced, true, true);
                        };
                        formToOpen.Disposed += onDisposed;
                        onShown = (sender, args) =>
                        {
                            MenuBuilder.Instance.RefreshMenuButtons((IMenuForm) mainForm, MenuBuilder.MenuType.MainMenu);
                        };
                        formToOpen.Shown += onShown;

                    }
                    // Show is non-modal, so the form is returned while it is still open.
                    formToOpen.Show();
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            return formToOpen;
        }

        /// <summary>
        /// Closes all forms that implement the IFormSavable interface
        /// </summary>
        /// <param name="saveFirst">Call the forms save before closing</param>
        public static void CloseAllApplicationForms(bool saveFirst)
        {
            var mainForm = System.Windows.Forms.Application.OpenForms["mdiFrame"];
            if (mainForm != null && mainForm.MdiChildren != null)
            {
                // MdiChildren returns an array built when it is read, so closing children inside
                // the loop does not disturb the iteration.
                foreach (var form in mainForm.MdiChildren)
                {
                    if (typeof(IFormSavable).IsAssignableFrom(form.GetType()))
                    {
                        // Save(false) runs before Close for each IFormSavable child, and children
                        // that are not savable are left open.
                        if (saveFirst)
                            ((IFormSavable) form).Save(false);
                        form.Close();
                    }
                }
            }
        }
    }
}
