/*
 * A Windows Forms dialog that lists tasks in an owner-drawn list box and shows their combined
 * progress. Tasks added through TaskCollection are wrapped in TaskTracker objects that are stored
 * directly as the list box items. Each tracker subscribes to its task's ProgressChanged event and
 * forwards changes to TrackerUpdated, which adjusts the dialog's shared counters while holding a
 * lock on the tracker and then on the dialog. UpdateProgress moves refreshes onto the UI thread
 * with BeginInvoke, merges repeated requests, then repaints and raises the dialog's own
 * ProgressChanged event. A timer polls each tracker so that a task whose Result has been set is
 * reported as 100% complete.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using com.ixveLor.Windows.Forms;

namespace com.ixveLor.Tasks.Forms
{
	/// <summary>
	///		Provides a control with which multiple tasks can be executed and their progress monitored.
	/// </summary>
	public class TaskProgressDialog : Form
	{
        #region Event Keys

        /// <summary>
        /// Static key under which ProgressChanged handlers are stored in the component's Events
        /// list.
        /// </summary>
        private static object ProgressChangedEventKey = new object();

        #endregion

		#region Inner Types

		/// <summary>
		/// Provides a list of task trackers with which to monitor task progress.
		/// </summary>
		#region TaskCollection
		public class TaskCollection : IList, ICollection, IEnumerable
		{
			/// <summary>
			/// Dialog whose list box holds the trackers and whose TaskInserted and TaskRemoved
			/// methods are called after each change.
			/// </summary>
			private TaskProgressDialog owner;

			internal TaskCollection(TaskProgressDialog owner)
			{
				this.owner = owner;
			}

			/// <summary>
			/// Wraps the list box's item enumerator so that callers enumerating the collection get
			/// ITask values rather than the internal trackers.
			/// </summary>
			private class Enumerator : IEnumerator
			{
				private IEnumerator innerEnumerator;

				public Enumerator(IEnumerator innerEnumerator)
				{
					this.innerEnumerator = innerEnumerator;
				}


				// IEnumerator implementation
				#region IEnumeratorImpl
				public void Reset()
				{
					this.innerEnumerator.Reset();
				}

				public object Current
				{
					get
					{
						return ((TaskTracker)this.innerEnumerator.Current).Task;
					}
				}

				public bool MoveNext()
				{
					return this.innerEnumerator.MoveNext();
				}
				#endregion
			}

			/// <summary>
			/// The trackers live in the list box's Items, so the collection and the display share
			/// one store and every change here shows up in the view.
			/// </summary>
			private IList List
			{
				get
				{
					return owner.taskViewList.Items;
				}
			}

			public ITask this[int index]
			{
				get
				{
					return ((TaskTracker)this.List[index]).Task;
				}
				set
				{
					// Assigning the task that is already at this index does nothing. Any other
					// task gets a new tracker, and the old tracker is reported as removed before
					// the new one is reported as inserted.
					if (value == null) throw new ArgumentNullException("value");

					// Determine the current task
					TaskTracker current = ((TaskTracker)List[index]);

					// If changing need to create a new tracker and dump the old one
					if (current.Task != value)
					{
						TaskTracker tracker = new TaskTracker(this.owner, value);
						List[index] = tracker;

						owner.TaskRemoved(current);
						owner.TaskInserted(tracker);
					}
				}
			}

			public int Add(ITask value)
			{
				if (value == null) throw new ArgumentNullException("value");

				TaskTracker tracker = new TaskTracker(this.owner, value);
				// The new tracker starts at 0%, so inserting it adds nothing to the overall total.
				int result = this.List.Add(tracker);
				owner.TaskInserted(tracker);

				return result;
			}

			public int IndexOf(ITask value)
			{
				if (value != null)
				{
					// Linear scan comparing references through the indexer. A null argument skips
					// the scan and gives -1.
					for (int i = 0; i < this.Count; i++)
					{
						if (this[i] == value) return i;
					}
				}
				return -1;
			}

			public void Insert(int index, ITask value)
			{
				if (value == null) throw new ArgumentNullException("value");

				TaskTracker tracker = new TaskTracker(this.owner, value);
				this.List.Insert(index, tracker);
				owner.TaskInserted(tracker);
			}

			public void Remove(ITask value)
			{
				int index = this.IndexOf(value);
				if (index != -1) this.RemoveAt(index);
			}

			public bool Contains(ITask value)
			{
				return this.IndexOf(value) != -1;
			}

			/// <summary>
			/// Converts the untyped IList arguments. Null throws unless allowNull is set, and a
			/// non-null value that is not an ITask throws ArgumentException.
			/// </summary>
			protected ITask CheckValue(object value, bool allowNull)
			{
				if (value == null && !allowNull) throw new ArgumentNullException("value");

				ITask task = value as ITask;
				if (task == null && value != null) throw new ArgumentException(String.Format("value must be of type {0:s}.", typeof(ITask).FullName));

				return task;
			}

			#region IList Members

			public bool IsReadOnly
			{
				get { return false; }
			}

			object IList.this[int index]
			{
				get
				{
					return this[index];
				}
				set
				{
					this[index] = this.CheckValue(value, false);
				}
			}

			public void RemoveAt(int index)
			{
				// Remove item from list
				TaskTracker current = (TaskTracker) this.List[index];
				this.List.RemoveAt(index);

				// Notify owner
				owner.TaskRemoved(current);
			}

			void IList.Insert(int index, object value)
			{
				this.Insert(index, this.CheckValue(value, false));
			}

			void IList.Remove(object value)
			{
				// Null is allowed here, so removing null finds index -1 and does nothing.
				this.Remove(this.CheckValue(value, true));
			}

			bool IList.Contains(object value)
			{
				ITask task = value as ITask;
				// Values that are not tasks give false instead of throwing.
				return task == null ? false : this.Contains(task);
			}

			public void Clear()
			{
				// Clone array
				TaskTracker[] clone = new TaskTracker[this.Count];
				// The trackers are copied before the list is emptied, so that each one can still
				// be passed to TaskRemoved. By then Count is already 0, and the refreshes show the
				// empty-list state.
				this.List.CopyTo(clone, 0);
				this.List.Clear();

				// Signal
				foreach (TaskTracker tracker in clone)
				{
					owner.TaskRemoved(tracker);
				}
			}

			int IList.IndexOf(object value)
			{
				ITask task = value as ITask;
				return task != null ? this.IndexOf(task) : -1;
			}

			int IList.Add(object value)
			{
				return this.Add(this.CheckValue(value, false));
			}

			public bool IsFixedSize
			{
				get
				{
					return false;
				}
			}

			#endregion

			#region ICollection Members

			public bool IsSynchronized
			{
				get { return false; }
			}

			public int Count
			{
				get
				{
					return this.List.Count;
				}
			}

			public void CopyTo(Array array, int index)
			{
				this.List.CopyTo(array, index);
			}

			public object SyncRoot
			{
				get
				{
					// Uses the list box item collection's sync root, because that collection holds
					// the data.
					return this.List.SyncRoot;
				}
			}

			#endregion

			#region IEnumerable Members

			public IEnumerator GetEnumerator()
			{
				return new Enumerator(this.List.GetEnumerator());
			}

			#endregion
		}
		#endregion

		#region TaskTracker

		/// <summary>
		///		Represents the progress of a task.
		/// </summary>
		private sealed class TaskTracker
		{
			public TaskTracker(TaskProgressDialog owner, ITask task)
			{
				this.owner = owner;
				this.task = task;

				// An empty description at 0% means the first real report is measured against zero
				// when TrackerUpdated works out the change.
				this.progress = new ProgressChangedEventArgs("", 0);
				// This handler stays attached until StopTracking detaches it. Until then the task
				// holds a reference back to the tracker.
				this.task.ProgressChanged +=new ProgressChangedEventHandler(this.TaskProgressChanged);
			}

			private ITask task;
			private ProgressChangedEventArgs progress;
			private bool isComplete;
			private bool completionReported;
			private TaskProgressDialog owner;

			/// <summary>
			/// Gets the progress of the task.
			/// </summary>
			public ProgressChangedEventArgs Progress
			{
				get
				{
					return this.progress;
				}
			}

			/// <summary>
			/// Gets the underlying task.
			/// </summary>
			public ITask Task
			{
				get
				{
					return this.task;
				}
			}

			/// <summary>
			/// Gets a value indicating whether the task has completed.
			/// </summary>
			public bool IsComplete
			{
				get
				{
					return this.isComplete;
				}
			}

			/// <summary>
			/// Called from the UI timer. The unlocked check lets finished trackers return cheaply,
			/// and the check under the lock stops two callers from both reporting completion.
			/// </summary>
			public void Update()
			{
				if (isComplete) return;

				lock (this)
				{
					// Check that we are not complete
					if (isComplete) return;

					// Are we complete
					if (task.Result != TaskResult.None)
					{
						// isComplete is set before the forced report. That way the report also
						// sets completionReported, and TrackerUpdated counts the result.
						isComplete = true;

						// Force report of completion
						TaskProgressChanged(task, new ProgressChangedEventArgs("", 100));
					}
				}
			}

			private void TaskProgressChanged(object sender, ProgressChangedEventArgs e)
			{
				// Update progress
				lock (this)
				{
					// Owner is null after StopTracking, so events that arrive late are dropped.
					// Reports after the completion report has been passed on are dropped as well,
					// so the result is counted once.
					if (owner != null && !completionReported)
					{
						ProgressChangedEventArgs previous = this.progress;
						this.progress = e;
						owner.TrackerUpdated(this, previous);
						completionReported = isComplete;
					}
				}
			}

			/// <summary>
			/// Setting owner to null doubles as the "stopped" flag that TaskProgressChanged checks.
			/// The handler removal works because delegates with the same target and method compare
			/// equal.
			/// </summary>
			public void StopTracking()
			{
				// Remove event subscriptions
				lock (this)
				{
					if (owner != null)
					{
						owner = null;
						this.task.ProgressChanged -= new ProgressChangedEventHandler(this.TaskProgressChanged);
					}
				}
			}
		}
		#endregion
		#endregion

		#region Private Fields

		/// <summary>
		/// Public view of the tasks. Adding, inserting, replacing or removing a task through it
		/// updates the dialog's totals.
		/// </summary>
		public TaskCollection Tasks { get { return this.tasks; } }

		private const string detailsButtonShowText = "&Details >>";
		private const string detailsButtonHideText = "<< &Details";
		private const int controlSpacingSmall = 4;
		private const int controlSpacingLarge = 8;

		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tasksPage;
		private System.Windows.Forms.Label overallProgressLabel;
		private System.Windows.Forms.ProgressBar overallProgressBar;
		private Header taskViewHeader;
		private EnhancedListBox taskViewList;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer updateTimer;
		private TaskCollection tasks;
		/// <summary>
		/// Client height to return to when details are shown again. It is saved whenever details
		/// are hidden.
		/// </summary>
		private int restoreHeight;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Panel tasksPagePanel;
		private System.Windows.Forms.Button detailsButton;
		/// <summary>
		/// True while a BeginInvoke of UpdateProgress is queued, so worker threads do not queue
		/// more than one.
		/// </summary>
		private bool pendingUpdate;
		private int taskSuccessCount;
		private int taskAbortedCount;
		private int taskFailureCount;
		private int taskCompleteCount;
		/// <summary>
		/// Sum of every tracker's current percentage, from 0 to 100 per task. For example, trackers
		/// at 50, 100 and 0 give 150.
		/// </summary>
		private int overallProgress;

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Creates a new TaskProgressDialog.
		/// </summary>
		public TaskProgressDialog()
		{
			// Create tasks
			this.tasks = new TaskCollection(this);

			// Head section
			this.InitializeComponent();
			// After InitializeComponent this is 350, the designer's client height, which
			// OnShowDetailsChanged restores later.
			this.restoreHeight = this.ClientSize.Height;

			#region Task View Header

			this.taskViewHeader = new Header();
			this.taskViewHeader.Items.Add(new HeaderItem("Name"));
			this.taskViewHeader.Items.Add(new HeaderItem("Progress"));
			this.taskViewHeader.Items.Add(new HeaderItem("Details"));
			// The column order set here fixes which drawing routine each column uses in
			// TaskViewDrawItem: 0 is the name, 1 the progress and 2 the details.
			this.taskViewHeader.Items[0].Width = 250;
			this.taskViewHeader.Items[1].Width = 100;
			this.taskViewHeader.Items[2].Width = 300;
			this.taskViewHeader.AllowDrag = false;
			this.taskViewHeader.Dock = DockStyle.Top;
			this.taskViewHeader.ItemTrack +=new ItemCancelEventHandler(this.TaskViewHeaderTrack);
			this.tasksPagePanel.Controls.Add(this.taskViewHeader);
			#endregion
			#region Task View List

			this.taskViewList = new EnhancedListBox();
			this.taskViewList.DoubleBuffer = true;
			this.taskViewList.ItemHeight += 2;
			this.taskViewList.IntegralHeight = false;
			this.taskViewList.Dock = DockStyle.Fill;
			this.taskViewList.BorderStyle = BorderStyle.None;
			this.taskViewList.DrawMode = DrawMode.OwnerDrawFixed;
			this.taskViewList.DrawItem +=new DrawItemEventHandler(this.TaskViewDrawItem);
			this.taskViewList.ForeColor = SystemColors.WindowText;
			this.taskViewList.BackColor = SystemColors.Window;
			this.tasksPagePanel.Controls.Add(this.taskViewList);
			// The header is docked Top, and bringing the Fill-docked list to the front makes it
			// take only the space left below the header.
			this.taskViewList.BringToFront();

			#endregion
			#region Section

			if (ThemePainter.IsComCtrl6)
			{
				this.tasksPagePanel.BorderStyle = BorderStyle.FixedSingle;
			}
			#endregion

			this.LayoutControls();
			// The button still shows the "show" text at this point, so ShowDetails reads false.
			// Setting it to true changes the state and runs OnShowDetailsChanged.
			this.ShowDetails = true;
		}
		#endregion

		#region Form Life Cycle
		public void LayoutControls()
		{
			// The anchors on all four sides keep this 8-pixel margin when the tab page is resized
			// below.
			this.tasksPagePanel.Bounds = new Rectangle(controlSpacingLarge, controlSpacingLarge,
				this.tasksPage.ClientSize.Width - controlSpacingLarge*2,
				this.tasksPage.ClientSize.Height - controlSpacingLarge*2);
			this.tasksPagePanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			// The button's position comes from the label's bottom. The label and bar widths then
			// stretch up to the button's left edge. With a 528-pixel client and a 75-pixel button,
			// the button sits at x 445 and the label and bar are 429 pixels wide.
			this.detailsButton.Location = new Point(this.ClientSize.Width-this.detailsButton.Width-controlSpacingLarge, overallProgressLabel.Bottom + controlSpacingLarge);
			this.detailsButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;

			this.overallProgressLabel.Location = new Point(controlSpacingLarge, controlSpacingLarge);
			this.overallProgressLabel.Width = this.detailsButton.Left-this.overallProgressLabel.Left - controlSpacingLarge;
			this.overallProgressLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.overallProgressLabel.Text = string.Empty;

			this.overallProgressBar.Location = new Point(controlSpacingLarge, this.detailsButton.Top);
			this.overallProgressBar.Width = this.detailsButton.Left-this.overallProgressBar.Left-controlSpacingLarge;
			this.overallProgressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

			// The tab control starts 24 pixels below the bar and fills the rest of the client
			// area. It is 512 by 270 with the designer's 528 by 350 client.
			this.tabControl.Location = new Point(controlSpacingLarge, overallProgressBar.Bottom + controlSpacingLarge*3);
			tabControl.Size = new Size(this.ClientSize.Width - tabControl.Location.X - controlSpacingLarge,
				this.ClientSize.Height - tabControl.Location.Y - controlSpacingLarge);
			this.tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Clearing the tasks detaches every tracker from its task's event before the
			// components are released.
			if( disposing )
			{
				// Detach from all tasks
				this.Tasks.Clear();

				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The timer is enabled with no Interval set, so it ticks at the Timer default of 100 ms.
		/// The three image list slots are the indices that GetImageIndex returns.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager( typeof( TaskProgressDialog ) );
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tasksPage = new System.Windows.Forms.TabPage();
			this.tasksPagePanel = new System.Windows.Forms.Panel();
			this.overallProgressBar = new System.Windows.Forms.ProgressBar();
			this.updateTimer = new System.Windows.Forms.Timer( this.components );
			this.imageList = new System.Windows.Forms.ImageList( this.components );
			this.detailsButton = new System.Windows.Forms.Button();
			this.overallProgressLabel = new System.Windows.Forms.Label();
			this.tabControl.SuspendLayout();
			this.tasksPage.SuspendLayout();
			this.SuspendLayout();
			this.tabControl.Controls.Add( this.tasksPage );
			// 
			// tabControl
			//
			this.tabControl.Location = new System.Drawing.Point( controlSpacingLarge, controlSpacingLarge*9 );
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size( 416, 248 );
			this.tabControl.TabIndex = 1;
			// 
			// Tasks
			//
			this.tasksPage.BackColor = System.Drawing.SystemColors.Window;
			this.tasksPage.Controls.Add( this.tasksPagePanel );
			this.tasksPage.Location = new System.Drawing.Point( 4, 22 );
			this.tasksPage.Name = "tasksPage";
			this.tasksPage.Size = new System.Drawing.Size( 408, 222 );
			this.tasksPage.TabIndex = 0;
			this.tasksPage.Text = "Tasks";
			this.tasksPage.Paint += new System.Windows.Forms.PaintEventHandler( this.TabPageDrawBody );
			// 
			// tasksPagePanel
			//
			this.tasksPagePanel.BackColor = System.Drawing.Color.Transparent;
			this.tasksPagePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.tasksPagePanel.Location = new System.Drawing.Point( controlSpacingLarge, controlSpacingLarge );
			this.tasksPagePanel.Name = "tasksPagePanel";
			this.tasksPagePanel.Size = new System.Drawing.Size( 200, 100 );
			this.tasksPagePanel.TabIndex = 0;
			// 
			// overallProgressBar
			//
			this.overallProgressBar.Location = new System.Drawing.Point( controlSpacingLarge, controlSpacingLarge*5 );
			this.overallProgressBar.Name = "overallProgressBar";
			this.overallProgressBar.Size = new System.Drawing.Size( 280, 16 );
			this.overallProgressBar.TabIndex = 2;
			// 
			// updateTimer
			//
			this.updateTimer.Enabled = true;
			this.updateTimer.Tick += new System.EventHandler( this.UpdateTimerTick );
			// 
			// imageList
			//
			this.imageList.ImageStream = ( ( System.Windows.Forms.ImageListStreamer )( resources.GetObject( "imageList.ImageStream" ) ) );
			this.imageList.TransparentColor = System.Drawing.SystemColors.Window;
			this.imageList.Images.SetKeyName( 0, "" );
			this.imageList.Images.SetKeyName( 1, "" );
			this.imageList.Images.SetKeyName( 2, "" );
			// 
			// detailsButton
			//
			this.detailsButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.detailsButton.Location = new System.Drawing.Point( 344, 32 );
			this.detailsButton.Name = "detailsButton";
			this.detailsButton.Size = new System.Drawing.Size( 75, 23 );
			this.detailsButton.TabIndex = 3;
			this.detailsButton.Text = detailsButtonShowText;
			this.detailsButton.Click += new System.EventHandler( this.detailsButton_Click );
			// 
			// overallProgressLabel
			//
			this.overallProgressLabel.Location = new System.Drawing.Point( 16, 8 );
			this.overallProgressLabel.Name = "overallProgressLabel";
			this.overallProgressLabel.Size = new System.Drawing.Size( 296, 16 );
			this.overallProgressLabel.TabIndex = 4;
			this.overallProgressLabel.Text = "Overall Progress";
			// 
			// TaskProgressDialog
			//
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size( 528, 350 );
			this.Controls.Add( this.overallProgressLabel );
			this.Controls.Add( this.detailsButton );
			this.Controls.Add( this.overallProgressBar );
			this.Controls.Add( this.tabControl );
			this.Name = "TaskProgressDialog";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Progress...";
			this.Paint += new System.Windows.Forms.PaintEventHandler( this.TaskProgressDialog_Paint );
			this.Resize += new System.EventHandler( this.TaskProgressDialog_Resize );
			this.tabControl.ResumeLayout( false );
			this.tasksPage.ResumeLayout( false );
			this.ResumeLayout( false );
		}
		#endregion

		#region Task Allocation
		/// <summary>
		/// Invoked by the Tasks collection when a task is removed.
		/// </summary>
		/// <param name="tracker"></param>
		private void TaskRemoved(TaskTracker tracker)
		{
			// Dispose of the tracker
            tracker.StopTracking();

			// Decrement completion counter
			lock (tracker)
			{
				// Locks are always taken as tracker first, then dialog, matching TrackerUpdated.
				lock (this)
				{
                    // Reduce progress and don't add in the task just removed
                    if (tracker.Progress != null) this.overallProgress -= tracker.Progress.PercentageComplete;

                    // If complete decrement the succeed or fail count
                    if (tracker.IsComplete)
                    {
                        // Only a tracker already marked complete was counted in a result total, so
                        // only such a tracker is uncounted here.
                        switch (tracker.Task.Result)
                        {
                            case TaskResult.Success:
                                this.taskSuccessCount--;
                                break;
                            case TaskResult.Failure:
                                this.taskFailureCount--;
                                break;
                            case TaskResult.Aborted:
                                this.taskAbortedCount--;
                                break;
                        }
                    }
				}
			}
            // Called after the locks are released, because UpdateProgress may marshal to the UI
            // thread.
            this.UpdateProgress();
		}

		/// <summary>
		/// Invoked by the Tasks collection when a new task is added.
		/// </summary>
		/// <param name="tracker">Tracker of the task being added</param>
		private void TaskInserted(TaskTracker tracker)
		{
			// A new tracker contributes 0%. Refreshing still matters because the bar maximum grows
			// by 100 for each task.
			this.UpdateProgress();
		}

		/// <summary>
		/// Runs on whichever thread raised the task's event, while the tracker's lock is held from
		/// TaskProgressChanged.
		/// </summary>
		private void TrackerUpdated(TaskTracker tracker, ProgressChangedEventArgs previous)
		{
			// Don't update once the dialog is being disposed.
			if (this.Disposing || this.IsDisposed) return;

			// Increment completion counter
			lock (tracker)
			{
				lock (this)
				{
					// Only the change is applied. A move from 40 to 70 adds 30 to overallProgress.
					this.overallProgress += (tracker.Progress.PercentageComplete - (previous!=null ? previous.PercentageComplete : 0));
					this.taskCompleteCount++;

					// Increment the succeed or fail count
					if (tracker.IsComplete)
					{
						// The result is counted only on the report that carries completion. Later
						// reports are dropped in TaskProgressChanged.
						switch (tracker.Task.Result)
						{
							case TaskResult.Success:
								this.taskSuccessCount++;
								break;
							case TaskResult.Failure:
								this.taskFailureCount++;
								break;
							case TaskResult.Aborted:
								this.taskAbortedCount++;
								break;
						}
					}
				}
			}

			this.UpdateProgress();
		}

		private void UpdateProgress()
		{
			// On a worker thread the refresh is queued on the UI thread, and at most one request
			// is waiting at a time.
			if (this.InvokeRequired)
			{
				lock (this)
				{
					// Only invoke once
					if (this.pendingUpdate == false)
					{
						this.BeginInvoke(new MethodInvoker(this.UpdateProgress));
						this.pendingUpdate = true;
					}
				}
			}
			else
			{
				// Capture data
				int percentageComplete;
				lock (this)
				{
					// The flag is cleared before the total is read, so a change that arrives after
					// this point queues a fresh update instead of being lost.
					this.pendingUpdate = false;
					// Wakes one thread, if any, waiting on the dialog's monitor.
					System.Threading.Monitor.Pulse(this);
					percentageComplete = this.overallProgress;
				}
				TaskProgress progress = Progress;

				if (tasks.Count>0)
				{
					// Show progress
					this.overallProgressLabel.Text = String.Format("{0:d} of {1:d} tasks have completed successfully", progress.SuccessCount, tasks.Count);
					this.overallProgressBar.Minimum = 0;
					// Each task adds 100 to the range. Three tasks with a total of 150 give a
					// half-full bar out of 300.
					this.overallProgressBar.Maximum = tasks.Count * 100;
					this.overallProgressBar.Value = percentageComplete;
				}
				else
				{
					// Show 100%
					this.overallProgressLabel.Text = "";
					this.overallProgressBar.Minimum = 0;
					this.overallProgressBar.Maximum = 100;
					this.overallProgressBar.Value = 100;
				}

				// Update task view
				this.taskViewList.Invalidate();

				// Pass notification onto listeners
				this.OnProgressChanged(new ProgressChangedEventArgs(overallProgressLabel.Text, progress.PercentageComplete));
			}
		}
		#endregion

		#region Task Display
		private TaskTracker GetTaskTracker(int index)
		{
			return (TaskTracker)this.taskViewList.Items[index];
		}

		/// <summary>
		/// Image 0 marks a running task, 1 a success and 2 any other finished result.
		/// </summary>
		private int GetImageIndex(TaskTracker tracker)
		{
			int result = 0;
			if (tracker.IsComplete)
			{
				if (tracker.Task.Result == TaskResult.Success)
					result=1;
				else
					result=2;
			}
			return result;
		}

		/// <summary>
		/// Focus takes priority over selection when choosing the background.
		/// </summary>
		private Color GetBackColor(DrawItemState state)
		{
			if ((state & DrawItemState.Focus) == DrawItemState.Focus)
				return Color.FromKnownColor(KnownColor.Highlight);

			if ((state & DrawItemState.Selected) == DrawItemState.Selected)
				return Color.FromKnownColor(KnownColor.Control);

			return this.taskViewList.BackColor;
		}

		private Color GetForeColor(DrawItemState state)
		{
			if ((state & DrawItemState.Focus) == DrawItemState.Focus)
				return Color.FromKnownColor(KnownColor.HighlightText);

			return this.taskViewList.ForeColor;
		}

		/// <summary>
		/// The list box passes a negative index when there is no item to draw.
		/// </summary>
		private void TaskViewDrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			// Check item index
			if (e.Index < 0) return;

			// Clear the background
            Brush backgroundBrush = new SolidBrush(this.GetBackColor(e.State));
			e.Graphics.FillRectangle(backgroundBrush, e.Bounds);
			backgroundBrush.Dispose();

			// Loop through items in the header and draw them
			Rectangle itemBounds = e.Bounds;
			// Each header column gets a slice of the row as wide as that column, laid out left to
			// right. Dragging a header column therefore moves the drawn cells.
			for (int i = 0; i < this.taskViewHeader.Items.Count; i++)
			{
				// Adjust bounds
				itemBounds.Width = this.taskViewHeader.Items[i].Width;

				// Draw item based on ordinal position
                DrawItemEventArgs items = new DrawItemEventArgs(e.Graphics, e.Font, itemBounds, e.Index, e.State, e.ForeColor, e.BackColor);
				switch (i)
				{
					case 0:
						TaskViewDrawDescription(items);
						break;
					case 1:
						TaskViewDrawProgress(items);
						break;
					case 2:
						TaskViewDrawDetails(items);
						break;
				}

				// Increment
				itemBounds.X += itemBounds.Width;
			}

			// Draw focus rectangle in the description area
			if ((e.State & DrawItemState.Focus) == DrawItemState.Focus)
			{
				Rectangle focusBounds = e.Bounds;
				// The focus rectangle starts after the image cell so that the status icon is not
				// enclosed.
				focusBounds.X += (imageList.ImageSize.Width + controlSpacingSmall*2);

				// Draw focus rect
				ControlPaint.DrawFocusRectangle(e.Graphics, focusBounds,
					GetForeColor(e.State),
					GetBackColor(e.State));
			}
		}

		/// <summary>
		/// Draws a string as a details column
		/// </summary>
		/// <param name="e">Draw parameters describing area to draw</param>
		private void TaskViewDrawDetails(DrawItemEventArgs e)
		{
			TaskTracker tracker = GetTaskTracker(e.Index);

			string description = String.Empty;
			lock(tracker)
			{
				if (!tracker.IsComplete) description = tracker.Progress.Description;
			}

			DrawText(e.Graphics, tracker.Progress.Description, e.Font, e.Bounds, e.State);
		}

		/// <summary>
		/// Draws a description and image as a Description column
		/// </summary>
		/// <param name="e">Draw parameters describing area to draw</param>
		private void TaskViewDrawDescription(DrawItemEventArgs e)
		{
			// Get tracker
			TaskTracker tracker = GetTaskTracker(e.Index);

			// Draw image
			Rectangle imageBounds = e.Bounds;
			// The image cell is the image width plus 4 pixels of padding on each side. A 16-pixel
			// image gives a 24-pixel cell, and the image is centred vertically within the row.
			imageBounds.Width = imageList.ImageSize.Width + controlSpacingSmall*2;

			Brush imageBackgroundBrush = new SolidBrush(this.taskViewList.BackColor);
			e.Graphics.FillRectangle(imageBackgroundBrush, imageBounds);
			imageBackgroundBrush.Dispose();

			imageList.Draw(
				e.Graphics,
				imageBounds.X + controlSpacingSmall,
				imageBounds.Y + imageBounds.Height/2 - imageList.ImageSize.Height/2,
				GetImageIndex(tracker));

			// Draw string
			Rectangle textBounds = e.Bounds;
			textBounds.X += imageBounds.Right;
			textBounds.Width -= imageBounds.Right;
			DrawText(e.Graphics, tracker.Task.Description, e.Font, textBounds, e.State);
		}

		/// <summary>
		/// Draws either progress or the result as a progress column
		/// </summary>
		/// <param name="e">Draw parameters describing area to draw</param>
		private void TaskViewDrawProgress(DrawItemEventArgs e)
		{
			TaskTracker tracker = GetTaskTracker(e.Index);

			Rectangle bounds = e.Bounds;
			// The cell is narrowed by 2 pixels on each side.
			bounds.Inflate(-2, 0);

			if (tracker.IsComplete)
			{
				// Finished tasks show their result as text instead of a bar.
				DrawText(e.Graphics, this.GetProgressText(tracker.Task.Result), e.Font, bounds, e.State);
			}
			else
			{
				// The bounds are shrunk further so that a 1-pixel black border fits, and the bar
				// is drawn inside it.
				bounds.Inflate(0, -2);
				e.Graphics.DrawRectangle(Pens.Black, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
				bounds.Inflate(-1, -1);
				ControlPainter.DrawProgressBar(e.Graphics,
					Color.FromKnownColor(KnownColor.Control),
					SystemColors.Window,
					bounds,
					0,
					1,
					tracker.Progress.PercentageComplete);
			}
		}

		/// <summary>
		/// Returns an empty string for None, but this is only called for complete trackers, whose
		/// Result is not None.
		/// </summary>
		private string GetProgressText(TaskResult result)
		{
			switch (result)
			{
				case TaskResult.Success:
					return "Complete";
				case TaskResult.Failure:
					return "Failure";
				case TaskResult.Aborted:
					return "Aborted";
				default:
					return string.Empty;
			}
		}
		#endregion

		#region Form Paint Logic
		/// <summary>
		/// Used to draw the tab control bodies in the XP style
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TabPageDrawBody(object sender, PaintEventArgs e)
		{
			// Without visual styles nothing is drawn, and the page's Window background colour
			// remains.
			TabPage page = (TabPage) sender;

			// Draw using Visual Styles
			if (ThemePainter.DrawUsingVisualStyles)
			{
				ThemePainter.DrawBackground(page.Handle,
					e.Graphics,
					"TAB",
					10,
					1,
					page.ClientRectangle, 
					e.ClipRectangle);
			}
		}
		#endregion

		#region Public Accessors

		/// <summary>
		/// These indices match the column order built in the constructor.
		/// </summary>
		public HeaderItem NameColumn
		{
			get
			{
				return this.taskViewHeader.Items[0];
			}
		}

		public HeaderItem ProgressColumn
		{
			get
			{
				return this.taskViewHeader.Items[1];
			}
		}

		public HeaderItem DetailsColumn
		{
			get
			{
				return this.taskViewHeader.Items[2];
			}
		}

		#endregion

		#region Control Painting
		/// <summary>
		/// Handles the drawing of text
		/// </summary>
		/// <param name="graphics">Graphics context with which to draw the text</param>
		/// <param name="text">String of text to draw</param>
		/// <param name="font">Font with which to draw the string</param>
		/// <param name="bounds">Boundary in which to draw the text</param>
		/// <param name="state">State of the item</param>
		private void DrawText(Graphics graphics, string text, Font font, Rectangle bounds, DrawItemState state)
		{
			// Draw text
			StringFormat format = new StringFormat();
			// Text stays on one line, is centred vertically, and ends with an ellipsis when it
			// does not fit.
			format.Trimming = StringTrimming.EllipsisCharacter;
			format.Alignment = StringAlignment.Near;
			format.LineAlignment = StringAlignment.Center;
			format.FormatFlags = StringFormatFlags.NoWrap;
				
			// Draw text
            Brush textBrush = new SolidBrush(GetForeColor(state));
			graphics.DrawString(text, font, textBrush, bounds, format);
			textBrush.Dispose();
		}
		#endregion

		#region Async Logic
		/// <summary>
		/// Runs on the UI thread. Polling catches tasks that set Result without raising a final
		/// progress event.
		/// </summary>
		private void UpdateTimerTick(object sender, System.EventArgs e)
		{
			for(int i = 0; i < this.Tasks.Count; i++)
			{
				GetTaskTracker(i).Update();
			}
		}
		#endregion

		#region Task View Header Logic
		private void TaskViewHeaderTrack(object sender, ItemCancelEventArgs e)
		{
			this.taskViewList.Invalidate();
			// Repaints right away during a header drag, so the cells follow the column edge as it
			// moves.
			this.taskViewList.Update();
		}
		#endregion

		#region Details Button Logic
		private void detailsButton_Click(object sender, System.EventArgs e)
		{
			this.ShowDetails = !this.ShowDetails;
		}

		private void OnShowDetailsChanged()
		{
			// Show/Hide the details tab
			this.tabControl.Visible = this.ShowDetails;

			if (this.ShowDetails)
			{
				// Can be resized
				this.MaximumSize = Size.Empty;
				// Removes the height cap and restores the height saved when details were last
				// hidden.
				this.ClientSize = new Size(this.ClientSize.Width, this.restoreHeight);
			}
			else
			{
				// Remember height
				this.restoreHeight = this.ClientSize.Height;

				// Calculate maximum dimensions
                this.MaximumSize = new Size(Int32.MaxValue, (detailsButton.Bottom + controlSpacingLarge) + (this.Height - this.ClientSize.Height));

				// Resize
				this.ClientSize = new Size(this.ClientSize.Width, this.tabControl.Top);
			}
		}

		/// <summary>
		/// Gets or sets whether the task details should be displayed.
		/// </summary>
		/// <value>True to show the task details; otherwise, false.</value>
		/// <remarks>
		///		<para>
		///			This component is automatically resized to allow for the display of the
		///			task details. However, performance can be improved by setting <see cref="ShowDetails"/>
		///			to false and later restoring it once all tasks are complete.
		///		</para>
		///		<para>
		///			Furthermore, for very large lists of tasks, the details should be hidden
		///			to improve performance.
		///		</para>
		/// </remarks>
		public bool ShowDetails
		{
			get
			{
				// The state is read from the button text rather than kept in a field, so the text
				// and the state cannot disagree.
				return this.detailsButton.Text == detailsButtonHideText;
			}
			set
			{
				bool previous = ShowDetails;
				// OnShowDetailsChanged runs only on a real change, so a repeated assignment does
				// not overwrite restoreHeight.
				if (previous != value)
				{
					this.detailsButton.Text = value ? detailsButtonHideText : detailsButtonShowText;

					// Fire changed event
					this.OnShowDetailsChanged();
				}
			}
		}

		private void TaskProgressDialog_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			ControlPaint.DrawBorder3D(
				e.Graphics,
				4,
				this.detailsButton.Bottom + controlSpacingLarge,
				ClientSize.Width - controlSpacingLarge,
				4,
				Border3DStyle.Etched,
				Border3DSide.Top);
		}

		private void TaskProgressDialog_Resize(object sender, System.EventArgs e)
		{
			// Invalidates the whole form so that the line is redrawn at the new width.
			this.Invalidate();
		}

		#endregion

		#region ProgressChanged Event
		public event ProgressChangedEventHandler ProgressChanged
		{
			add
			{
				this.Events.AddHandler(ProgressChangedEventKey, value);
			}
			remove
			{
				this.Events.RemoveHandler(ProgressChangedEventKey, value);
			}
		}

		protected virtual void OnProgressChanged(ProgressChangedEventArgs e)
		{
			ProgressChangedEventHandler handler = (ProgressChangedEventHandler)this.Events[ProgressChangedEventKey];
			// The handler is read from the Events list each time, so handlers added or removed
			// later take effect on the next raise.
			if (handler != null) handler(this, e);
		}
		#endregion

		#region Progress

		/// <summary>
		/// Obtains the overall progress of tasks.
		/// </summary>
		public TaskProgress Progress
		{
			get
			{
				lock (this)
				{
					int progress = 100;
					// Averages the per-task percentages with integer division. Totals of 67 over 2
					// tasks give 33, and an empty list reports 100.
					if (this.tasks.Count!=0) progress = this.overallProgress/this.tasks.Count;
					return new TaskProgress(progress, this.taskSuccessCount, this.taskFailureCount, this.taskAbortedCount);
				}
			}
		}

		#endregion
	}
}
