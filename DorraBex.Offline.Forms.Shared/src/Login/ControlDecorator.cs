using System;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared.Login
{
    /// <summary>
    /// Decorates a control with additional mandatory and privacy setting.
    /// </summary>
    internal class ControlDecorator : NativeWindow
    {
        private Control control;
        private string text;
        private bool isPrivate;
        private bool isMandatory;
        private bool privateTextChanging;
        private string emptyErrorText;
        private const int WM_PASTE = 0x0302;
        private const int WM_CONTEXTMENU = 0x007b;

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlDecorator"/> class.
        /// </summary>
        /// <param name="control">Control to decorate. Must not be null, and the Tag must not have already been set.</param>
        /// <param name="isPrivate">Indicates that the control will display in a private mode.</param>
        /// <param name="isMandatory">Indicates that the control must have data.</param>
        /// <param name="emptyErrorText">Text that should be supplied for an error message on an empty control,
        /// or an empty string for default.</param>
        public ControlDecorator(Control control, bool isPrivate, bool isMandatory, string emptyErrorText)
        {
            if (control == null)
            {
                throw new ArgumentNullException(nameof(control));
            }

            // The decorator is stored in Tag so the static helpers can find it; an existing Tag
            // would be overwritten, so it is refused.
            if (control.Tag != null)
            {
                throw new ArgumentException("tag must be a null reference.", nameof(control));
            }

            control.Tag = this;
            if (isPrivate)
            {
                control.Leave += this.PrivateTextLeave;
                control.TextChanged += this.PrivateTextChanged;
            }

            this.control = control;
            this.isPrivate = isPrivate;
            this.isMandatory = isMandatory;
            this.emptyErrorText = emptyErrorText;

            // Cater for the handle having been created before the ControlDecorator constructor
            if (this.control.IsHandleCreated)
            {
                this.AssignHandle(this.control.Handle);
            }

            this.control.HandleCreated += this.HandleCreated;
            this.control.HandleDestroyed += this.HandleDestroyed;
        }

        private void HandleCreated(object sender, EventArgs e)
        {
            this.AssignHandle(this.control.Handle);
        }

        private void HandleDestroyed(object sender, EventArgs e)
        {
            this.ReleaseHandle();
        }

        /// <summary>
        /// Overrides the Windows procedure on the control.
        /// </summary>
        /// <param name="m">The message to process.</param>
        protected override void WndProc(ref Message m)
        {
            if (this.isPrivate)
            {
                switch (m.Msg)
                {
                    case WM_PASTE:
                    // Blocking the context menu also removes menu copy and paste; the masked
                    // asterisks would be all a copy could get anyway.
                    case WM_CONTEXTMENU:
                        // This discards copying, but also prevents paste from doing a default action.
                        return;
                    default:
                        break;
                }
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Handles the <see cref="Control.TextChanged"/> event for private controls, and removes
        /// the stored text value.
        /// </summary>
        /// <param name="sender">Typically the control.</param>
        /// <param name="e">Ignored.</param>
        private void PrivateTextChanged(object sender, EventArgs e)
        {
            // The masking assignment below also raises TextChanged; this flag stops it clearing
            // the real text that was just saved.
            if (!this.privateTextChanging)
            {
                // A user edit drops the saved value, so Text then reads the control directly until
                // the next Leave masks it again.
                this.text = null;
            }
        }

        /// <summary>
        /// Handles the <see cref="Control.Leave"/> event for private controls, and replaces
        /// the visible text value with asterisks.
        /// </summary>
        /// <param name="sender">Typically the control.</param>
        /// <param name="e">Ignored.</param>
        private void PrivateTextLeave(object sender, EventArgs e)
        {
            // Masking runs only once per edit: after masking, text is non-null, so leaving again
            // keeps the first saved value.
            if (this.text == null && this.control.Text.Length > 0)
            {
                this.text = this.control.Text;
                this.privateTextChanging = true;
                try
                {
                    // Non-text-box controls get 32 asterisks. The mask length comes from
                    // MaxLength, not the real text, so it does not show the true length.
                    int length = 32;
                    if (this.control is TextBoxBase tb)
                    {
                        length = tb.MaxLength;
                    }

                    this.control.Text = string.Empty.PadLeft(length, '*');
                }
                finally
                {
                    this.privateTextChanging = false;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether an isMandatory control must have data.
        /// </summary>
        /// <value><c>true</c> if the control must have data; otherwise, <c>false</c>.</value>
        public bool IsMandatory
        {
            get
            {
                return this.isMandatory;
            }
        }

        /// <summary>
        /// Gets a value indicating whether an isMandatory control is private.
        /// </summary>
        /// <value><c>true</c> if the control is private; otherwise, <c>false</c>.</value>
        public bool IsPrivate
        {
            get
            {
                return this.isPrivate;
            }
        }

        /// <summary>
        /// Gets the actual text value, even if the text is private.
        /// </summary>
        /// <value>The text value, which might not be the same as the displayed value for
        /// a private control.</value>
        public string Text
        {
            get
            {
                // A null saved value means the field is unmasked or not private, so the visible
                // text is the real one.
                if (this.text == null)
                {
                    return this.control.Text;
                }

                return this.text;
            }
        }

        /// <summary>
        /// Gets or sets an error message to be displayed when a null or empty value is supplied.
        /// </summary>
        /// <value>The empty error text, or an empty/null value for default.</value>
        public string EmptyErrorText
        {
            get
            {
                return this.emptyErrorText;
            }

            set
            {
                this.emptyErrorText = value;
                // Null is stored as an empty string, so the getter returns null only when the
                // constructor was given null.
                if (this.emptyErrorText == null)
                {
                    this.emptyErrorText = string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets the control info of a specific control.
        /// </summary>
        /// <param name="control">The control to get the additional properties from.</param>
        /// <param name="throwIfMissing">Should an exception be thrown if this extension is missing?</param>
        /// <returns>The control info.</returns>
        public static ControlDecorator GetExtension(Control control, bool throwIfMissing)
        {
            // A Tag holding any other object reads as undecorated rather than failing.
            ControlDecorator result = control.Tag as ControlDecorator;
            if (result == null && throwIfMissing)
            {
                throw new ArgumentException(string.Format("ControlInfo not found for control \"{0:s}\".", control.Name));
            }

            return result;
        }

        /// <summary>
        /// Checks whether the specified control is mandatory.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns><c>true</c> if the control is mandatory; otherwise, <c>false</c>.</returns>
        public static bool IsControlMandatory(Control control)
        {
            ControlDecorator info = GetExtension(control, false);
            return info != null && info.IsMandatory;
        }

        /// <summary>
        /// Checks whether the specified control is private.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns><c>true</c> if the control is private; otherwise, <c>false</c>.</returns>
        public static bool IsControlPrivate(Control control)
        {
            ControlDecorator info = GetExtension(control, false);
            return info != null && info.IsPrivate;
        }

        /// <summary>
        /// Gets the text from a control, taking privacy information into account.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>The text value, which might not be the same as the displayed value for a private control.</returns>
        public static string GetText(Control control)
        {
            ControlDecorator info = GetExtension(control, false);
            if (info == null)
            {
                // Undecorated controls fall back to their visible text, so callers can use this on
                // any control.
                return control.Text;
            }

            return info.Text;
        }
    }
}
