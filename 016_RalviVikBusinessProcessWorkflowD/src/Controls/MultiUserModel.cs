/*
 * A check-list entry for MultiControlCombo holding a display name and a checked flag. Each setter
 * raises PropertyChanged even for an unchanged value, and MultiControlCombo listens for the
 * IsCheckedItem notification to rebuild its selected names.
 */
using System.ComponentModel;

namespace RalviVik.BusinessProcessWorkflow.Designer.Controls
{
    public class MultiUserModel : INotifyPropertyChanged
    {
        private string _name;
        private bool _isChecked;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                NotifyPropertyChanged("Name");
            }
        }

        public bool IsCheckedItem
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                NotifyPropertyChanged("IsCheckedItem");
            }
        }
    }
}
