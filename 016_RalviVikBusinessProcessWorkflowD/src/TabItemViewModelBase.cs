/*
 * Base view model for tabs: Header raises change notification, IsClosable defaults to true but can
 * be overridden, and two tabs compare equal when their headers match.
 */
using GalaSoft.MvvmLight;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class TabItemViewModelBase : ViewModelBase
    {              
        private string header;
        public string Header
        {
            get
            {
                return header;
            }
            set
            {
                header = value;
                RaisePropertyChanged(() => Header);
            }
        }
        public virtual bool IsClosable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Null or non-tab objects are unequal. Two tabs with null headers count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as TabItemViewModelBase;
            return (other != null && other.Header == this.Header);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
