/*
 * Implements a Windows Forms strip that shows a caption of the form "name N of M" with previous,
 * next, Add New and Delete buttons for stepping through items whose data the host form holds. The
 * control keeps only a count and a zero-based current index, and it tells the host about every
 * change through events. Every write to the current property raises Reset when entering the first
 * item and ContextChanged for any index above -1. It then redraws the caption and buttons and
 * shows the exclusion controls only on the first item. Add and delete change the count first and
 * then raise their events with an activity flag set. A host that calls reset from inside those
 * handlers therefore lands on the right item.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;
namespace DorraBex.Offline.Forms.Shared
{
    /// <summary>
    /// Summary description for OneOfXItems.
    /// </summary>
    public class OneOfXItems : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Receives the index that was selected when Add New was used, and whether the host should
        /// move to the new item.
        /// </summary>
        public delegate void AddNewItemHandler(int currentItem, bool switchContext);
        public delegate void ContextChangedEvent(int currentItem);

        private System.Windows.Forms.Label lblOneOfX;
        private bool _isValid = true;
        private string itemName;
        private string itemNamePlural;
        private int min;
        private int max;
        private int _innerCeiling;
        private int _count;
        private int _current;
        private bool _showButtons = true;
        private bool setup;
        private BriterioButton btnAddAnother;
        private BriterioButton btnPrev;
        private BriterioButton btnNext;
        /// <summary>
        /// While true, setText does nothing, so the caption and buttons stay stale until the flag
        /// is cleared and something calls setText again.
        /// </summary>
        private bool _skipRefresh;
        /// <summary>
        /// Not NORMAL only while AddNewItemEvent or DeleteItem handlers run; reset reads it to
        /// decide which item to select.
        /// </summary>
        private ACTIVITY activity;
        private BriterioButton btnDelete;
        private System.ComponentModel.Container components;
        /// <summary>
        /// if specified, controls to hide when the form is moving to any item other than the first one...
        /// ... the intention is to provde the effect of having a common header section at the top of a 
        /// multi-stage form.
        /// </summary>
        private System.Windows.Forms.Control[] _exclusionControls;

        /// <summary>
        /// Raised by the current setter with the new index, never for -1.
        /// </summary>
        public event ContextChangedEvent ContextChanged;
        public event AddNewItemHandler AddNewItemEvent;
        public event ContextChangedEvent AddNewItem;
        public event ContextChangedEvent DeleteItem;
        public event Action MoveNext;
        public event Action MovePrevious;
        public event Action Reset;

        public OneOfXItems()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            itemName = "";
            min = 0;
            max = 10;
            _innerCeiling = 10;
            _count = 0;
            // Goes through the property: with _count already 0 this gives the caption " 0 of 0",
            // and ContextChanged is not raised.
            current = -1;
            setup = false;
            _skipRefresh=false;

        }

        public void SetItems(string name, int min, int max)
        {
            // The singular name serves as the plural too.
            SetItems(name, name, min, max);

        }

        public void SetItems(string name, string pluralName, int min, int max)
        {
            itemName = name;
            itemNamePlural = pluralName;
            this.min = min;
            this.max = max;
            // The innerCeiling setter also overwrites max and redraws the caption.
            innerCeiling = max;
            // Coming from the constructor's -1, this raises Reset and then ContextChanged(0).
            current = 0;
            // The count never starts below one: a count of 0 becomes 1, while a count already set,
            // say 4, is kept.
            count = _count == 0 ? 1 : _count;
            setup = true;
            _skipRefresh = false;
        }

        /// <summary>
        /// Resyncs with the host's list after the host changes it. It writes _count directly, so
        /// the caption is redrawn only when a branch assigns current.
        /// </summary>
        public void reset(int countItems)
        {
            _count = countItems;
            if (_count > 0)
            {
                switch (activity)
                {
                    case ACTIVITY.ADDING:
                        // During an add, selects the newly appended last item, for example index 2
                        // when countItems is 3.
                        current = countItems - 1;
                        break;
                    case ACTIVITY.DELETING:
                        // During a delete from an index above 0, nothing is selected here, because
                        // Delete steps the index back itself afterwards.
                        if (_current > 0)
                        {
                        }
                        else
                        {
                            current = 0;
                        }
                        break;
                    default:
                        current = 0;
                        break;
                }
            }
            else
            {
                // An empty list means no selection.
                current = -1;
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblOneOfX = new System.Windows.Forms.Label();
            this.btnPrev = new BriterioButton();
            this.btnNext = new BriterioButton();
            this.btnAddAnother = new BriterioButton();
            this.btnDelete = new BriterioButton();
            this.SuspendLayout();
            // 
            // lblOneOfX
            // 
            this.lblOneOfX.BackColor = System.Drawing.Color.Transparent;
            this.lblOneOfX.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblOneOfX.Location = new System.Drawing.Point(104, 0);
            this.lblOneOfX.Name = "lblOneOfX";
            this.lblOneOfX.Size = new System.Drawing.Size(128, 24);
            this.lblOneOfX.TabIndex = 531;
            this.lblOneOfX.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnPrev
            // 
            this.btnPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrev.Location = new System.Drawing.Point(80, 0);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(24, 20);
            this.btnPrev.TabIndex = 528;
            this.btnPrev.Text = "<";
            this.btnPrev.UseVisualStyleBackColor = false;
            this.btnPrev.Visible = false;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNext.Location = new System.Drawing.Point(232, 0);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(24, 20);
            this.btnNext.TabIndex = 529;
            this.btnNext.Text = ">";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Visible = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnAddAnother
            // 
            this.btnAddAnother.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddAnother.Location = new System.Drawing.Point(268, 0);
            this.btnAddAnother.Name = "btnAddAnother";
            this.btnAddAnother.Size = new System.Drawing.Size(68, 20);
            this.btnAddAnother.TabIndex = 530;
            this.btnAddAnother.Text = "Add New";
            this.btnAddAnother.UseVisualStyleBackColor = false;
            this.btnAddAnother.Click += new System.EventHandler(this.btnAddAnother_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.Location = new System.Drawing.Point(0, 1);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(68, 20);
            this.btnDelete.TabIndex = 532;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // OneOfXItems
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblOneOfX);
            this.Controls.Add(this.btnPrev);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnAddAnother);
            this.Name = "OneOfXItems";
            this.Size = new System.Drawing.Size(336, 24);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Add New stays enabled only while the count is below this value.
        /// </summary>
        public int innerCeiling
        {
            get { return _innerCeiling; }
            set 
            {
                _innerCeiling = value;
                max = value;
                setText();
            }
        }
        /// <summary>
        /// When the number of iterations of the form has changed, this method must be used to
        /// update the caption and the backwards/forwards buttons as necessary
        /// </summary>
        public void RefreshButtons()
        {
            btnAddAnother.Visible = _showButtons;
            btnDelete.Visible = _showButtons;
            // For example, a count of 3 with index 2 shows the previous button, hides the next
            // button and keeps Delete enabled.
            btnAddAnother.Enabled = _count < _innerCeiling;
            btnDelete.Enabled = _count > 1;
            btnPrev.Visible = (this.selectedIndex > 0);
            btnNext.Visible = (this.selectedIndex < (this.length - 1));

        }
        /// <summary>
        /// Provide a way of hiding the 'Add New' and 'Delete' buttons 
        /// when allowing multiple entries to be added and/or deleted
        /// is disabled
        /// </summary>
        /// <param name="value"></param>
        public void VisibleButtons(bool value)
        {
            _showButtons = value;
            RefreshButtons();

        }

        public void btnAddAnother_Click(System.Object sender, System.EventArgs e)
        {
            AddNewDataItem(true);
        }

        public void AddNewItemDontSwitchContext()
        {
            AddNewDataItem(false);
        }

        private void AddNewDataItem(bool switchContext)
        {
            // Incremented before the handlers run, so they see the new length while selectedIndex
            // still gives the old item.
            _count++;
            if (AddNewItemEvent != null)
            {
                try
                {
                    // The finally block restores NORMAL even if a handler throws.
                    activity = ACTIVITY.ADDING;
                    AddNewItemEvent(selectedIndex, switchContext);
                }
                finally
                {
                    activity = ACTIVITY.NORMAL;
                }
            }

            if (AddNewItem != null)
            {
                AddNewItem(selectedIndex);
            }
            // Set directly, so no ContextChanged and no redraw happen here; the caption is correct
            // only if a handler called reset or set current.
            _current = _count - 1;
            // Add New is disabled only if a refresh ran during the handlers and the ceiling was
            // reached; focus then moves to Delete.
            if (btnAddAnother.Enabled == false)
            {
                btnDelete.Focus();
            }
        }

        public void btnPrev_Click(System.Object sender, System.EventArgs e)
        {
            // Raised before the index changes, so handlers still see the item being left.
            OnMovePrevious();
            // No bounds check here; the previous button is hidden at index 0.
            this.current = this.selectedIndex - 1;
        }

        public void btnNext_Click(System.Object sender, System.EventArgs e)
        {
            OnMoveNext();
            this.current = this.selectedIndex + 1;
        }

        public int length
        {
            get { return _count; }
        }

        /// <summary>
        /// Write-only; each write redraws the caption and buttons.
        /// </summary>
        private int count
        {
            set
            {
                _count = value;
                setText();
            }
        }

        [Browsable(false)]
        public bool Setup
        {
            get { return setup; }
            set { setup = value; }
        }

        public int selectedIndex
        {
            get { return _current; }
        }

        public int current
        {
            set
            {
                // Reset fires only on a move to 0 from another index, not when 0 is set again.
                if (value == 0 && _current != value)
                {
                    OnReset();
                }
                _current = value;
                if (selectedIndex > -1 && ContextChanged != null)
                {
                    ContextChanged(selectedIndex);
                }
                setText();
                // Exclusion controls are hidden for every other index, including -1.
                if (_current == 0)
                {
                    showControls(true);
                }
                else
                {
                    showControls(false);
                }
            }
        }

        public bool SkipRefresh
        {
            get { return _skipRefresh;}
            set { _skipRefresh = value;}
        }

        private void setText()
        {
            if (_skipRefresh) return;
            string itemText = itemName;

            if (_count > -1)
            {
                // For example, the name "Vehicle" at index 1 of 3 gives "Vehicle 2 of 3".
                lblOneOfX.Text = string.Format("{0} {1} of {2}", itemText, this.selectedIndex + 1, this.length);
            }
            else
            {
                lblOneOfX.Text = itemText;
            }
            RefreshButtons();
        }

        public void setError(bool isValid)
        {
            _isValid = isValid;
        }

        public void btnDelete_Click(System.Object sender, System.EventArgs e)
        {
            Delete(this.selectedIndex);
        }

        /// <summary>
        /// Removes an item. With a count of 3 at index 2, the result is a count of 2 at index 1,
        /// shown as "2 of 2". Deleting at index 0 stays at 0 and raises no Reset, because the index
        /// does not change.
        /// </summary>
        public void Delete(int selectedIndex)
        {
            _count--;

            if (DeleteItem != null)
            {
                try
                {
                    activity = ACTIVITY.DELETING;
                    // Handlers receive the index of the removed item.
                    DeleteItem(selectedIndex);
                }
                finally
                {
                    activity = ACTIVITY.NORMAL;
                }
            }

            if (_current > 0)
            {
                _current--;
            }
            else
            {
                _current = 0;
            }

            // Going through the property raises ContextChanged and updates the exclusion controls
            // for the new index.
            this.current = _current;

            setText();
        }

        private enum ACTIVITY : int {
            NORMAL=0,
            ADDING=1,
            DELETING=2
        }

        public void SetExclusions(Control[] controls)
        {
            // A null argument is ignored and keeps any earlier array.
            if (controls != null)
            {
                _exclusionControls = controls;
            }
        }

        private void showControls(bool show)
        {
            if (_exclusionControls != null)
            {
                foreach (System.Windows.Forms.Control ctrl in _exclusionControls)
                {
                    ctrl.Visible = show;
                }
            }
        }

        private void OnMoveNext()
        {
            // Copying the delegate to a local before checking it means a handler removed between
            // the check and the call cannot cause a null call.
            var handler = MoveNext;
            if (handler != null) handler();
        }

        private void OnMovePrevious()
        {
            var handler = MovePrevious;
            if (handler != null) handler();
        }

        private void OnReset()
        {
            var handler = Reset;
            if (handler != null) handler();
        }
    }
}
