/*
 * View model for MultiUsersControl. It holds the DecisionField and a list of UserModel wrappers
 * built from the caller's collection, one per element in the same order, all unchecked at first.
 * Each property setter raises PropertyChanged, so bindings see a replaced collection or field.
 */
using RalviVik.BusinessProcessWorkflow.Designer.Model.TaskList;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace RalviVik.BusinessProcessWorkflow.Designer.Controls
{
    public class VM : INotifyPropertyChanged
    {
        private ObservableCollection<object> multiselectionColl;
        /// <summary>
        /// The constructor does not set this, so it stays null until a caller assigns it.
        /// </summary>
        private ObservableCollection<object> selectedItemsPeople;
        private DecisionField _field;

        public ObservableCollection<object> MultiselectionColl
        {
            get { return multiselectionColl; }
            set
            {
                multiselectionColl = value;
                NotifyPropertyChanged("MultiselectionColl");
            }
        }

        public ObservableCollection<object> SelectedItemsPeople
        {
            get { return selectedItemsPeople; }
            set
            {
                selectedItemsPeople = value;
                NotifyPropertyChanged("SelectedItemsPeople");
            }
        }

        public DecisionField Field
        {
            get { return _field; }
            set
            {
                _field = value;
                NotifyPropertyChanged("Field");
            }
        }


        public VM(ObservableCollection<object> collection, DecisionField field)
        {
            Field = field;
            MultiselectionColl = new ObservableCollection<object>();

            // Each wrapper takes the element itself as Name; an empty collection yields an empty
            // list, and a null one throws at Count.
            for (int i = 0; i < collection.Count; i++)
            {
                MultiselectionColl.Add(new UserModel() { Name = collection[i], IsChecked = false });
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
