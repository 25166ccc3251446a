/*
 * Bindable list entries: a text-only item, and a generic item that pairs a value with its display
 * text. BatchID is internal and is set by ListItemCollection for items added in batches.
 */
using System.Diagnostics;
using C2Wpf.Common.Mvvm;

namespace C2Wpf.Controls.ViewModels
{
	[DebuggerDisplay("{Text}")]
	public class ListItemModel : BindableBase
	{
		public ListItemModel(string strText)
		{
			m_strText = strText;
		}

		internal int? BatchID { get; set; }

		public string Text
		{
			get { return m_strText; }
            set
            {
                SetProperty(ref m_strText, value);
            }
        }

        protected string m_strText = string.Empty;

	}

	[DebuggerDisplay("{Text} [{this.Value.ToString()}]")]
	public class ListItemModel<T> : ListItemModel
	{	
		/// <summary>
		/// The text comes from the value's ToString. The base constructor runs before the null
		/// check below, so value?.ToString() is evaluated even when value is null.
		/// </summary>
		public ListItemModel(T value) : base(value?.ToString())
		{
			C2Common.Ensure.ParamNotNull(value, nameof(value));

			m_value = value;
		}

		public ListItemModel(string strDisplayText, T value) : base(strDisplayText)
		{
			C2Common.Ensure.ParamNotNullOrEmpty(strDisplayText, nameof(strDisplayText));
			C2Common.Ensure.ParamNotNull(value, nameof(value));

			m_value = value;
		}

		public T Value
		{
			get { return m_value; }
			set
			{
				SetProperty(ref m_value, value);
			}
		}

		public override string ToString()
		{
			return Text;
		}

        private T m_value;
    }
}
