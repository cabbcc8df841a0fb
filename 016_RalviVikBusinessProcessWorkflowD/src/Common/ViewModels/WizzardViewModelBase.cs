using System;
using System.Activities.Presentation.Model;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using GalaSoft.MvvmLight;

namespace RalviVik.BusinessProcessWorkflow.Designer.Common.ViewModels
{
    /// <summary>
    /// View model of an activity wizard: built for the step's ModelItem; tells whether its pages
    /// changed anything and writes them back to the model item.
    /// </summary>
    public abstract class WizzardViewModelBase : ViewModelBase
    {
        protected WizzardViewModelBase(ModelItem modelItem)
        {
            this.ModelItem = modelItem;
        }

        public ModelItem ModelItem { get; private set; }

        public abstract bool HasChanges();

        public abstract void SaveChangesToModelItem(ModelItem modelItem);
    }

    /// <summary>
    /// View model of one wizard page: reads and writes its step properties, keeps a dirty flag and
    /// the data-annotation errors of its properties (INotifyDataErrorInfo).
    /// </summary>
    public abstract class WizzardItemViewModelBase : ViewModelBase, INotifyDataErrorInfo
    {
        private readonly Dictionary<string, List<string>> errors = new Dictionary<string, List<string>>();

        public bool IsDirty { get; set; }

        public bool HasErrors
        {
            get { return this.errors.Count > 0; }
        }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public IEnumerable GetErrors(string propertyName)
        {
            List<string> list;
            return propertyName != null && this.errors.TryGetValue(propertyName, out list) ? list : null;
        }

        /// <summary>
        /// Checks the value against the validation attributes of the named property and keeps the
        /// error messages for it.
        /// </summary>
        protected void ValidateProperty(object value, string propertyName)
        {
            var results = new List<ValidationResult>();
            Validator.TryValidateProperty(value, new ValidationContext(this, null, null) { MemberName = propertyName }, results);
            if (results.Count > 0)
            {
                this.errors[propertyName] = results.Select(r => r.ErrorMessage).ToList();
            }
            else
            {
                this.errors.Remove(propertyName);
            }

            var handler = this.ErrorsChanged;
            if (handler != null)
            {
                handler(this, new DataErrorsChangedEventArgs(propertyName));
            }
        }

        public abstract void GetModelItemProperties(ModelItem modelItem);

        public abstract void SetModelItemProperties(ModelItem modelItem);
    }
}
