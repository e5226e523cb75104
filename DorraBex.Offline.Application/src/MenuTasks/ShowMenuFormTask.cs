/*
 * Opens, or brings forward, a menu form of a type chosen when the task is built. It scans every
 * open form for one assignable to that type. If none is found, it creates one by reflection with
 * the MDI frame as constructor argument, builds its menu buttons and shows it maximised.
 */
using System.Windows.Forms;
using System;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Offline.Application.MenuTasks
{
    public class ShowMenuFormTask : IMenuTask
    {
        /// <summary>
        /// Any form type that is assignable to this type counts as a match, so subclasses of it
        /// also match.
        /// </summary>
        private Type menuType;

        public ShowMenuFormTask(Type menuType)
        {
            this.menuType = menuType;
        }

        public void Execute(object caller, System.EventArgs args)
        {
            //check type is open, if not create a new one
            //bring to front

            Form targetMenu = null;

            //check for an open form
            foreach (Form form in System.Windows.Forms.Application.OpenForms)
            {
                // The first match in OpenForms order wins, and the scan stops there.
                if (menuType.IsAssignableFrom(form.GetType()))
                {
                    targetMenu = form;
                    break;
                }
            }

            // A matched form that is already disposed leads to building a new one, not focusing
            // it.
            if (targetMenu != null && !targetMenu.IsDisposed)
            {
                targetMenu.WindowState = FormWindowState.Maximized;
                targetMenu.Focus();
            }
            else
            {
                Form mdiFrame = System.Windows.Forms.Application.OpenForms["mdiFrame"];
                if (mdiFrame != null)
                {
                    // The type needs a public constructor taking one Form argument. Without one,
                    // GetConstructor returns null and the action does nothing, with no error.
                    System.Reflection.ConstructorInfo menuConstructor = menuType.GetConstructor(new Type[] { typeof(System.Windows.Forms.Form) });
                    if (menuConstructor != null)
                    {
                        // The frame is passed as the single constructor argument, and the new form
                        // must be a Form for the cast to work.
                        System.Windows.Forms.Form newMenuForm = (System.Windows.Forms.Form)menuConstructor.Invoke(new object[] { mdiFrame });

                        //apply menu options
                        if (typeof(IMenuForm).IsAssignableFrom(newMenuForm.GetType()))
                        {
                            IMenuForm iMenuForm = (IMenuForm)newMenuForm;
                            // Buttons are added only when the new form implements IMenuForm. Other
                            // forms are shown without them.
                            MenuBuilder.Instance.BuildMenuButtons(iMenuForm, MenuBuilder.MenuType.FormMenu);
                        }

                        //open
                        newMenuForm.WindowState = FormWindowState.Maximized;
                        newMenuForm.Show();
                    }
                }
            }

        }
    }
}
