/*
 * A list entry holding any object as its name and a checked flag, both raising PropertyChanged on
 * each set. VM wraps every element of its input collection in one of these, starting unchecked.
 */
using System.ComponentModel;

namespace RalviVik.BusinessProcessWorkflow.Designer.Controls
{
    public class UserModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Typed as object, so it keeps the original element rather than a string.
        /// </summary>
        private object _name;
        private bool _isChecked;

        public object Name
        {
            get { return _name; }
            set
            {
                _name = value;
                NotifyPropertyChanged("Name");
            }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                NotifyPropertyChanged("IsChecked");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
