using System;

namespace com.ixveLor.ApplicationUpdate.Configuration
{
	/// <summary>
	/// Represents a task to execute.
	/// </summary>
	public class Task
	{
		/// <summary>
		/// Name is never null; TaskType and TaskData may be null. The shorter constructors make a
		/// task mandatory.
		/// </summary>
		private string mName;
		private Type mTaskType;
		private object mTaskData;
		private bool mIsMandatory;

		/// <summary>
		/// Initializes a new instance of the <see cref="Task" /> class.
		/// </summary>
		public Task() : this(String.Empty, null, null, true)
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="Task" /> class.
		/// </summary>
		/// <param name="name">The name of the task.</param>
		public Task(string name) : this(name, null, null, true)
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="Task" /> class.
		/// </summary>
		/// <param name="name">The name of the task.</param>
		/// <param name="taskType">The <see cref="Type"/> that implements <see cref="ITaskProcessor" />.</param>
		/// <param name="taskData">Any information related to initializing the processor.</param>
		public Task(string name, Type taskType, object taskData) : this(name, taskType, taskData, true)
		{}

		/// <summary>
		/// Initializes a new instance of the <see cref="Task" /> class.
		/// </summary>
		/// <param name="name">The name of the task.</param>
		/// <param name="taskType">The <see cref="Type"/> that implements <see cref="ITaskProcessor" />.</param>
		/// <param name="taskData">Any information related to initializing the processor.</param>
		/// <param name="mandatory">Whether the task is mandatory.</param>
		public Task(string name, Type taskType, object taskData, bool mandatory)
		{
			// Assigned through the property so a null name is stored as an empty string.
			Name = name;
			TaskType = taskType;
			TaskData = taskData;
			// Written to the field directly because the property adds no checks.
			mIsMandatory = mandatory;
		}

		/// <summary>
		/// Gets or sets the name of the task.
		/// </summary>
		/// <value>The name of the task.</value>
		public string Name
		{
			get { return mName; }
			set
			{
				// A null name becomes empty, so readers of Name never get null.
				if (value == null)
				{
					value = String.Empty;
				}
				mName = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the task is mandatory or can be skipped.
		/// </summary>
		/// <value>True if the task is mandatory.</value>
		public bool IsMandatory
		{
			get { return mIsMandatory; }
			set { mIsMandatory = value; }
		}

		/// <summary>
		/// Gets or sets the <see cref="Type"/> that implements <see cref="ITaskProcessor" />.
		/// </summary>
		/// <value>The <see cref="Type"/> that implements <see cref="ITaskProcessor" />.</value>
		public Type TaskType
		{
			get { return mTaskType; }
			set { mTaskType = value; }
		}

		/// <summary>
		/// Gets or sets any information related to initializing the processor.
		/// </summary>
		/// <value>
		/// Any information related to initializing the processor.
		/// </value>
		public object TaskData
		{
			get { return mTaskData; }
			set { mTaskData = value; }
		}
	}
}
