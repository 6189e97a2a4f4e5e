// Stand-in for the Extended WPF Toolkit's DateTimePicker (package Extended.Wpf.Toolkit), which the
// package registry here does not serve. It is a text box for a date and time, with the one member
// the program uses, Value.
using System;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public class DateTimePicker : TextBox
    {
        /// <summary>
        /// The date and time typed in the box, read in the current culture; null when the text is
        /// not a date and time. Setting it shows the value, or clears the box for null.
        /// </summary>
        public DateTime? Value
        {
            get { return DateTime.TryParse(Text, out DateTime value) ? value : null; }
            set { Text = value.HasValue ? value.Value.ToString() : ""; }
        }
    }
}
