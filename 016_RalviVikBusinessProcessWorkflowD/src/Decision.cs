/*
 * Holds the view-model data for one decision: its name, description, id, selection state, stamp
 * settings and an observable list of `DecisionField` entries. `DecisionField` extends `Field` with
 * dropdown choices, a validation flag and a computed `HasValue` check, none of which are
 * serialized. Every setter stores the new value and then raises a change notification, so bound
 * views see each assignment.
 */
using RalviVik.Activities.Editor;
using RalviVik.Bpw.Activities;
using RalviVik.Bpw.DataContracts.Common;
using RalviVik.Bpw.DataContracts.TaskList;
using RalviVik.BusinessProcessWorkflow.Designer.UI;
using RalviVik.BusinessProcessWorkflow.Designer.Utilities;
using RalviVik.WAFServices.Common;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using RalviVik.WorkflowManager.Infrastructure;
using RalviVik.WorkflowManager.Infrastructure.UI;
using RalviVik.WorkflowManager.Infrastructure.UI.Dialogs;
using RalviVik.WorkflowManager.Infrastructure.UI.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Practices.Prism.Regions;
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.Toolbox;
using System.Activities.Statements;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// The `RaisePropertyChanged` lambda form lets MVVM Light take the property name from the
    /// expression. It fires on every set, even when the value is unchanged.
    /// </summary>
    public class Decision : ViewModelBase
    {
        string name;
        string description;
        Guid id;
        ObservableCollection<DecisionField> fields;
        bool isSelected;
        StampSettings decisionStampSettings;


        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        public string Description
        {
            get { return description; }
            set
            {
                description = value;
                RaisePropertyChanged(() => Description);
            }
        }

        public Guid ID
        {
            get { return id; }
            set
            {
                id = value;
                RaisePropertyChanged(() => ID);
            }
        }

        /// <summary>
        /// Setting `Fields` reports only that the reference was replaced. Adds and removes inside
        /// the collection are reported by `ObservableCollection` itself.
        /// </summary>
        public ObservableCollection<DecisionField> Fields
        {
            get { return fields; }
            set
            {
                fields = value;
                RaisePropertyChanged(() => Fields);
            }
        }

        public bool IsSelected
        {
            get { return this.isSelected; }
            set
            {
                this.isSelected = value;
                RaisePropertyChanged(() => this.IsSelected);
            }
        }

        /// <summary>
        /// StampSettings for the decision.
        /// </summary>
        public StampSettings DecisionStampSettings
        {
            get { return this.decisionStampSettings; }
            set
            {
                this.decisionStampSettings = value;
                RaisePropertyChanged(() => this.DecisionStampSettings);
            }
        }

    }

    /// <summary>
    /// `KnownType` lets the data contract serializer resolve `List&lt;SelectListItem&gt;` and
    /// `SelectListItem` where they occur in place of a declared base or object type in the
    /// inherited members.
    /// </summary>
    [DataContract]
    [KnownType(typeof(List<SelectListItem>))]
    [KnownType(typeof(SelectListItem))]
    public class DecisionField : Field
    {
        List<SelectListItem> selectListValues;
        bool hasValidationError;

        /// <summary>
        /// `[IgnoreDataMember]` keeps these view-only members out of the serialized contract.
        /// </summary>
        [IgnoreDataMember]
        public List<SelectListItem> SelectListValues
        {
            // Callers never get null here. When the field is unset, a new empty list is returned
            // on each read and is not stored, so items added to it are not kept.
            get { return this.selectListValues ?? new List<SelectListItem>(); }
            set
            {
                // A null assignment is dropped and the previous list stays, but the change
                // notification below is still raised.
                if (value != null)
                {
                    selectListValues = value;
                }
                NotifyPropertyChanged("SelectListValues");
            }
        }

        [IgnoreDataMember]
        public bool HasValidationError
        {
            get { return hasValidationError; }
            set
            {
                hasValidationError = value;
                NotifyPropertyChanged("HasValidationError");
            }
        }

        /// <summary>
        /// This is computed on every read and raises no notification of its own. It checks
        /// `MultiValue` or `Value` depending on `IsMultiselect`.
        /// </summary>
        [IgnoreDataMember]
        public bool HasValue
        {
            get
            {
                // In the single-value case the check uses the string form. For example, a `Value`
                // of 0 gives "0" and counts as set, while a `Value` of "" does not; an empty
                // `MultiValue` list counts as unset.
                if (this.IsMultiselect)
                    return this.MultiValue != null && this.MultiValue.Count > 0;
                else
                    return this.Value != null && this.Value.ToString() != string.Empty;
            }
        }
    }
}
