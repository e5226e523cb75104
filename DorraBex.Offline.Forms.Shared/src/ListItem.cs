using DorraBex.Utilities.StringUtils;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Pairs a display text with a value. ToString returns the text, which list controls show when
	/// no display member is set.
	/// </summary>
	public class ListItem : System.ComponentModel.INotifyPropertyChanged
	{
		protected string m_text;
		protected string m_value;

		/// <summary>
		/// Both fields start empty, not null.
		/// </summary>
		public ListItem()
		{
			m_text = string.Empty;
			m_value = string.Empty;
		}

		/// <summary>
		/// The text is stored unchecked, so a null text makes ToString return null.
		/// </summary>
		public ListItem(string text)
		{
			m_text = text;
			m_value = string.Empty;
		}
        
		public ListItem(string text, string strValue)
		{
			m_text = text;
			m_value = strValue;
		}

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string Value
        {
            get { return m_value; }
            // The notification is raised on every assignment, even when the value is unchanged.
            set
            {
                m_value = value;
                OnPropertyChanged(DorraBex.Utilities.StringUtils.StringFrom.Expr(() => Value));
            }
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public string Text
        {
            get { return m_text; }
            set
            {
                m_text = value;
                OnPropertyChanged(DorraBex.Utilities.StringUtils.StringFrom.Expr(() => Text));
            }
        }

        /// <summary>
        /// Gets or sets the sort order.
        /// </summary>
        /// <value>
        /// The sort order.
        /// </value>
        public virtual string SortOrder { get; set; }

        /// <summary>
        /// Returns the Text of the list item.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return m_text;
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="E:PropertyChanged"/> event with
        /// the provided arguments.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copied to a local so a handler removed after the null check cannot cause a
            // NullReferenceException.
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
	}
}
