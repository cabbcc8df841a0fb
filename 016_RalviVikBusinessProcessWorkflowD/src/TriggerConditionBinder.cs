/*
 * Backs a trigger-condition editor. It offers three trigger kinds and the All/Any combine modes,
 * keeps observable lists of condition rows for a document before and after a change, and turns
 * those rows into settings or rule objects. The second constructor restores saved PublishSettings.
 * Selecting the trigger runs the SelectedTrigger setter, which resets both lists to one trailing
 * row with Index -1, and the saved rows are then placed before it. Add and remove events raised by
 * rows come back to the handlers here, which keep that row last and switch between the list and
 * the empty bar.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using Resources = RalviVik.BPW.DesignerResources.Resources;
using RalviVik.BPW.Infrastructure;
using RalviVik.FileCabinet.Settings;
using RalviVik.Notification.Settings;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using Microsoft.Practices.Prism.Commands;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class TriggerConditionBinder : INotifyPropertyChanged
    {
        /// <summary>
        /// Fills only the two lookup dictionaries and leaves FCFields null. Setting SelectedTrigger
        /// reaches AddHiddenItems, which reads FCFields[0], so FCFields must first hold at least
        /// one field.
        /// </summary>
        public TriggerConditionBinder()
        {
            PopulateTriggersFor();
            PopulateFCombine();
        }

        /// <summary>
        /// Restores an editor from saved settings. The trigger and combine choices are matched
        /// against the saved values. If nothing matches, the selection keeps its default
        /// KeyValuePair, and for the trigger the setter never runs. Rows of each saved filter
        /// become IndexModifications numbered from 0 and wired to this instance's handlers.
        /// </summary>
        public TriggerConditionBinder(PublishSettings publishSettings, List<DWVariable> fcfields) : this()
        {
            // Memo-typed fields are dropped, compared case-insensitively through the lowercased
            // type name. A null fcfields makes Where throw. FCFields is assigned before
            // SelectedTrigger because that setter reads FCFields[0].
            FCFields = fcfields.Where(field => field.RalviVikType.ToString().ToLower() != "memo").ToList();

            //Select trigger
            foreach (var trigger in TriggersFor)
            {
                if (trigger.Value == publishSettings.TriggersFor)
                {
                    // Runs the setter, which clears both lists and adds the trailing Index -1 row
                    // to each, so this step has to come before the loops below.
                    SelectedTrigger = trigger;
                }
            }

            //Select Combine
            foreach (var combine in FCombine)
            {
                // Combine modes are matched by enum name, the same text GetPublishSettings writes,
                // so a saved mode round-trips. The before and after filters are matched
                // independently and may pick the same entry.
                if (combine.Value.ToString() == publishSettings.Filter.TypeCombining)
                {
                    SelectedFCombineBefore = combine;
                }

                if (combine.Value.ToString() == publishSettings.FilterAfter.TypeCombining)
                {
                    SelectedFCombine = combine;
                }
            }

            // Before rows use ++index and so get Index 0, 1, 2 and so on. The trailing row keeps
            // -1, which lets the add handlers derive the next Index as the maximum plus one.
            var index = -1;
            // Populate BeforeIndexModifications
            if (SelectedTrigger.Value != DocumentChangeRuleKind.NewDocuments)
            {
                // Discards the trailing row the SelectedTrigger setter added. AddHiddenItems below
                // appends a new one after the saved rows.
                BeforeIndexModifications.Clear();
                foreach (var field in publishSettings.Filter.DocFields)
                {
                    // GetVariableByName falls back to a new DWVariable when the saved name is not
                    // in FCFields, for example when it named a memo field that was filtered out
                    // above.
                    var filterField = GenerateFC(field.Operand, GetVariableByName(field.Name), field.Value);

                    var im = new IndexModifications(filterField, ++index, false, FCFields);

                    im.AddConditionClicked += OnImAddConditionClicked;
                    im.RemConditionClicked += OnImRemConditionClicked;
                    im.MinusButtonVisibility = Visibility.Visible;
                    BeforeIndexModifications.Add(im);
                    // Set inside the loop, so the before list becomes visible only when the saved
                    // before filter has at least one row.
                    BeforeIndexVisibility = Visibility.Visible;
                }

                AddHiddenItems(true);
            }

            // When the saved after filter is empty, the after list keeps the single trailing row
            // left by the SelectedTrigger setter.
            if (publishSettings.FilterAfter.DocFields.Any())
            {
                // Populate AfterIndexModifications
                AfterIndexModifications.Clear();
                // index++ from 0 gives the same numbering, 0, 1, 2, as the before rows.
                index = 0;
                foreach (var field in publishSettings.FilterAfter.DocFields)
                {
                    var filterField = GenerateFC(field.Operand, GetVariableByName(field.Name), field.Value);

                    var im = new IndexModifications(filterField, index++, SelectedTrigger.Value != DocumentChangeRuleKind.NewDocuments, FCFields);

                    im.AddConditionClicked += OnImAddConditionClickedAfter;
                    im.RemConditionClicked += OnImRemConditionClickedAfter;
                    AfterIndexModifications.Add(im);
                }
                AddHiddenItems(false);
            }
        }

        /// <summary>
        /// Lookup tables for the pickers, filled once by the default constructor. The Selected
        /// properties hold one of their entries.
        /// </summary>
        public Dictionary<string, DocumentChangeRuleKind> TriggersFor { get; private set; }
        public Dictionary<string, SimpleFilterCombine> FCombine { get; private set; }

        public KeyValuePair<string, SimpleFilterCombine> SelectedFCombineBefore
        {
            get { return selectedFCombineBefore; }
            set
            {
                selectedFCombineBefore = value;
                OnPropertyChanged("SelectedFCombineBefore");
            }
        }
        public KeyValuePair<string, SimpleFilterCombine> SelectedFCombine
        {
            get { return selectedFCombine; }
            set
            {
                selectedFCombine = value;
                OnPropertyChanged("SelectedFCombine");
            }
        }
        public KeyValuePair<string, DocumentChangeRuleKind> SelectedTrigger
        {
            get { return selectedTrigger; }
            set
            {
                selectedTrigger = value;
                // NewDocuments hides the before list, and every kind hides the empty bar. Both
                // lists are then reset, discarding any rows already added, so each trigger change
                // starts both filters over with one trailing row each.
                if (value.Value == DocumentChangeRuleKind.NewDocuments)
                {
                    BeforeIndexVisibility = Visibility.Collapsed;
                    EmptyItemVisibility = Visibility.Collapsed;
                }
                else
                {
                    BeforeIndexVisibility = Visibility.Visible;
                    EmptyItemVisibility = Visibility.Collapsed;
                }
                PopulateBeforeIndexModifications();
                PopulateAfterIndexModifications();
                OnPropertyChanged("SelectedTrigger");
            }
        }
        public int SelectedFCombineBeforeIndex
        {
            get { return selectedFCombineBeforeIndex; }
            set
            {
                selectedFCombineBeforeIndex = value;
                OnPropertyChanged("SelectedFCombineBeforeIndex");
            }
        }
        public int SelectedFCombineIndex
        {
            get { return selectedFCombineIndex; }
            set
            {
                selectedFCombineIndex = value;
                OnPropertyChanged("SelectedFCombineIndex");
            }
        }
        public int SelectedTriggerIndex
        {
            get { return selectedTriggerIndex; }
            set
            {
                selectedTriggerIndex = value;
                OnPropertyChanged("SelectedTriggerIndex");
            }
        }
        public ObservableCollection<IndexModifications> AfterIndexModifications
        {
            get
            {
                // Created on first read, so the constructor and handlers can Clear and Add without
                // a null check.
                return afterIndexModifications ?? (afterIndexModifications = new ObservableCollection<IndexModifications>());
            }
            private set
            {
                afterIndexModifications = value;
                OnPropertyChanged("AfterIndexModifications");
            }
        }
        public ObservableCollection<IndexModifications> BeforeIndexModifications
        {
            get
            {
                return beforeIndexModifications ?? (beforeIndexModifications = new ObservableCollection<IndexModifications>());
            }
            private set
            {
                beforeIndexModifications = value;
                OnPropertyChanged("BeforeIndexModifications");
            }
        }
        public List<DWVariable> FCFields
        {
            get { return fcFields; }
            set
            {
                fcFields = value;
                OnPropertyChanged("FCFields");
            }
        }
        /// <summary>
        /// Both rule properties build a fresh object from the current rows on every read. They
        /// include the trailing Index -1 row and skip nothing, unlike GetFilterField.
        /// </summary>
        public DocumentChangeRuleAfterState RuleAfterState { get { return GenerateRuleAfterstate(); } }
        public DocumentChangeRuleBeforeState RuleBeforeState { get { return GenerateRuleBeforestate(); } }
        /// <summary>
        /// Within this class it is assigned only by ShowEmptyBar, so it stays null until the before
        /// list has been emptied.
        /// </summary>
        public DelegateCommand<object> AddNewCondition
        {
            get { return addNewCondition; }
            set
            {
                addNewCondition = value;
                OnPropertyChanged("AddNewCondition");
            }
        }
        public Visibility BeforeIndexVisibility
        {
            get { return beforeIndexVisibility; }
            set
            {
                beforeIndexVisibility = value;
                OnPropertyChanged("BeforeIndexVisibility");
            }
        }
        public Visibility EmptyItemVisibility
        {
            get { return emptyItemVisibility; }
            set
            {
                emptyItemVisibility = value;
                OnPropertyChanged("EmptyItemVisibility");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Serializes the current state. GetFilterField filters the rows. Combine modes are written
        /// by enum name, which is what the restoring constructor matches, and the trigger is stored
        /// as its enum value.
        /// </summary>
        public PublishSettings GetPublishSettings()
        {
            var settings = new PublishSettings
            {
                Filter = new Filter(),
                FilterAfter = new Filter()
            };

            settings.Filter.DocFields = GetFilterField(BeforeIndexModifications);
            settings.Filter.TypeCombining = SelectedFCombineBefore.Value.ToString();
            settings.FilterAfter.DocFields = GetFilterField(AfterIndexModifications);
            settings.FilterAfter.TypeCombining = SelectedFCombine.Value.ToString();
            settings.TriggersFor = SelectedTrigger.Value;
            return settings;
        }

        private DocumentChangeRuleAfterState GenerateRuleAfterstate()
        {
            var state = new DocumentChangeRuleAfterState();
            state.SimpleFilter = new SimpleFilter();
            state.SimpleFilter.Combine = SelectedFCombine.Value;

            state.SimpleFilter.Items = new List<FieldCondition>();

            foreach (var im in AfterIndexModifications)
            {
                state.SimpleFilter.Items.Add(GenerateFC(im));
            }
            return state;
        }
        private DocumentChangeRuleBeforeState GenerateRuleBeforestate()
        {
            var state = new DocumentChangeRuleBeforeState();
            state.SimpleFilter = new SimpleFilter();
            // An empty before list yields a SimpleFilter whose Combine and Items are never
            // assigned here. The after state always sets both, even for an empty list.
            if (BeforeIndexModifications.Count == 0) return state;

            state.SimpleFilter.Combine = SelectedFCombineBefore.Value;

            state.SimpleFilter.Items = new List<FieldCondition>();

            foreach (var im in BeforeIndexModifications)
            {
                state.SimpleFilter.Items.Add(GenerateFC(im));
            }
            return state;
        }
        private FieldCondition GenerateFC(IndexModifications im)
        {
            return GenerateFC(im.SelectedOperator, im.SelectedField, im.TextValue);
        }
        /// <summary>
        /// Maps the operator kind to the matching FieldCondition subclass, named by the variable's
        /// RalviVikDBName. Empty, NotEmpty and Changed carry no value, an unknown kind throws, and
        /// a null operator falls back to Equal with the given text.
        /// </summary>
        private FieldCondition GenerateFC(LogicalOperation logOperator, DWVariable variable, string textValue)
        {
            if (logOperator != null)
            {
                switch (logOperator.OperationType)
                {
                    case OperationType.Equal:
                        return new Equal { Name = variable.RalviVikDBName, Value = textValue };
                    case OperationType.NotEqual:
                        return new NotEqual { Name = variable.RalviVikDBName, Value = textValue };
                    case OperationType.More:
                        return new More { Name = variable.RalviVikDBName, Value = textValue };
                    case OperationType.MoreOrEqual:
                        return new MoreOrEqual { Name = variable.RalviVikDBName, Value = textValue };
                    case OperationType.Less:
                        return new Less { Name = variable.RalviVikDBName, Value = textValue };
                    case OperationType.LessOrEqual:
                        return new LessOrEqual { Name = variable.RalviVikDBName, Value = textValue };
                    case OperationType.Contains:
                        return new Contains { Name = variable.RalviVikDBName, Value = textValue };
                    case OperationType.Begins:
                        return new Begins { Name = variable.RalviVikDBName, Value = textValue };
                    case OperationType.Ends:
                        return new Ends { Name = variable.RalviVikDBName, Value = textValue };
                    case OperationType.Empty:
                        return new Empty { Name = variable.RalviVikDBName };
                    case OperationType.NotEmpty:
                        return new NotEmpty { Name = variable.RalviVikDBName };
                    case OperationType.Changed:
                        return new Changed { Name = variable.RalviVikDBName };
                    default:
                        throw new Exception("Selected OPERATOR ERROR");
                }
            }
            return new Equal { Name = variable.RalviVikDBName, Value = textValue };
        }
        /// <summary>
        /// Keeps a row only when the field name and operator are set and either a text value exists
        /// or the operator is Empty, NotEmpty or Changed, which need none. For example, a Contains
        /// row with null text is skipped, while an Empty row with null text is kept.
        /// </summary>
        private FilterField[] GetFilterField(IEnumerable<IndexModifications> criteria)
        {
            var filterFields = new List<FilterField>();
            foreach (var im in criteria)
            {

                // The inner test reads as name null, or operator null, or (not Empty and not
                // NotEmpty and not Changed), because && binds tighter than ||.
                if (im.SelectedField.Name == null || im.SelectedOperator == null || im.TextValue == null)
                {
                    if (im.SelectedField.Name == null || im.SelectedOperator == null
                        || im.SelectedOperator.OperationType != OperationType.Empty
                        && im.SelectedOperator.OperationType != OperationType.NotEmpty
                        && im.SelectedOperator.OperationType != OperationType.Changed)
                    {
                        continue;
                    }
                }
                filterFields.Add(CreateFilterField(im));
            }
            return filterFields.ToArray();
        }
        private FilterField CreateFilterField(IndexModifications indexModification)
        {
            FilterField filterField = new FilterField();
            filterField.Name = indexModification.SelectedField.RalviVikDBName;
            filterField.Operand = indexModification.SelectedOperator;
            // Null or empty text is stored as an empty string, whatever the field type.
            if (string.IsNullOrEmpty(indexModification.TextValue))
            {
                filterField.Value = string.Empty;
            }
            else
            {
                // Decimals are stored as scaled digits without a separator. With
                // AdditionalParameter 2, "12.345" rounds to 12.35, formats with "0.00" as "12.35"
                // and is stored as "1235". Parsing uses the current culture and formatting the
                // invariant one, so the separator removed is always ".".
                if (indexModification.SelectedField.ValueType == typeof (decimal))
                {
                    var value = 0;
                    // A failed parse of either value leaves 0. An unreadable AdditionalParameter
                    // means zero decimal places, and unreadable text is treated as 0 before
                    // rounding and formatting.
                    Int32.TryParse(indexModification.SelectedField.AdditionalParameter.ToString(), out value);
                    Decimal preparedValue = new Decimal(0);
                    Decimal.TryParse(indexModification.TextValue.ToString(), out preparedValue);
                    preparedValue = Decimal.Round(preparedValue, value, MidpointRounding.AwayFromZero);
                    var s = new string('0', value);
                    s = "0." + s;
                    filterField.Value = preparedValue.ToString(s, CultureInfo.InvariantCulture).Replace(".", string.Empty);
                }
                else
                {
                    filterField.Value = indexModification.TextValue.ToString();
                }
            }
            return filterField;
        }
        /// <summary>
        /// Keys are localized display strings. The Dictionary initializer throws if two of them
        /// resolve to the same text.
        /// </summary>
        private void PopulateTriggersFor()
        {
            var trigg = new Dictionary<string, DocumentChangeRuleKind>
            {
                {
                    Resources.WfDesignerLanguages.DWBPW_SYS_NewDocuments,
                    DocumentChangeRuleKind.NewDocuments
                    },

                {
                    Resources.WfDesignerLanguages.DWBPW_SYS_ModifDocuments,
                    DocumentChangeRuleKind.ModifiedDocuments
                    },

                {
                    Resources.WfDesignerLanguages.DWBPW_SYS_NewOrModifDocuments,
                    DocumentChangeRuleKind.Both
                    }
            };

            TriggersFor = trigg;
        }
        private void PopulateFCombine()
        {
            var combine = new Dictionary<string, SimpleFilterCombine>
            {
                {
                    Resources.WfDesignerLanguages.DWBPW_SYS_All,
                    SimpleFilterCombine.All
                    },

                {
                    Resources.WfDesignerLanguages.DWBPW_SYS_Any,
                    SimpleFilterCombine.Any
                    }
            };

            FCombine = combine;
        }
        /// <summary>
        /// Scans every field, so the last match wins if names repeat. With no match it returns a
        /// new, empty DWVariable rather than null.
        /// </summary>
        private DWVariable GetVariableByName(string dwVarName)
        {
            var res = new DWVariable();
            foreach (var field in FCFields)
            {
                if (field.RalviVikDBName == dwVarName)
                {
                    res = field;
                }
            }
            return res;
        }
        /// <summary>
        /// Replaces the emptied list with the empty bar and gives that bar a command that adds the
        /// first row through OnImAddConditionClicked.
        /// </summary>
        private void ShowEmptyBar()
        {
            EmptyItemVisibility = Visibility.Visible;
            BeforeIndexVisibility = Visibility.Collapsed;
            AddNewCondition = new DelegateCommand<object>(OnImAddNewConditionClicked);
        }
        /// <summary>
        /// Each Populate method resets its list to only the trailing Index -1 row.
        /// </summary>
        private void PopulateBeforeIndexModifications()
        {
            BeforeIndexModifications.Clear();
            AddHiddenItems(true);
        }
        private void PopulateAfterIndexModifications()
        {
            AfterIndexModifications.Clear();
            AddHiddenItems(false);
        }
        /// <summary>
        /// Inserts at Count - 1, just before the last row, so the trailing hidden row stays last.
        /// The new row's Index is one above the highest Index in the list.
        /// </summary>
        private void OnImAddConditionClicked()
        {
            // A lone row may have had its minus button collapsed by OnImRemConditionClicked. It is
            // shown again now that a second row is coming.
            if (BeforeIndexModifications.Count == 1)
            {
                BeforeIndexModifications[0].MinusButtonVisibility = Visibility.Visible;
            }

            var index = BeforeIndexModifications.Count - 1;
            // Reached only after every row, including the trailing one, was removed. The new row
            // goes to position 0, and the empty bar gives way to the list.
            if (BeforeIndexModifications.Count == 0)
            {
                index = 0;
                EmptyItemVisibility = Visibility.Collapsed;
                BeforeIndexVisibility = Visibility.Visible;
            }

            // Example: Index values 0, 1 and -1 give a new Index of 2. An empty list gives -1 + 1
            // = 0.
            var im = new IndexModifications(BeforeIndexModifications.Select(i => i.Index).DefaultIfEmpty(-1).Max() + 1, false, FCFields);
            im.AddConditionClicked += OnImAddConditionClicked;
            im.RemConditionClicked += OnImRemConditionClicked;
            im.UpdateTextBox();
            BeforeIndexModifications.Insert(index, im);
        }
        private void OnImRemConditionClicked(int index)
        {
            // Rows are found by their Index, not by position. First throws if no row carries that
            // Index.
            var im = BeforeIndexModifications.First(i => i.Index == index);
            BeforeIndexModifications.Remove(im);

            // Outside ModifiedDocuments, a single remaining row loses its minus button. Under
            // ModifiedDocuments it keeps it.
            if (
                SelectedTrigger.Value != DocumentChangeRuleKind.ModifiedDocuments
                && BeforeIndexModifications.Count == 1)
            {
                foreach (var indexModification in BeforeIndexModifications)
                {
                    indexModification.MinusButtonVisibility = Visibility.Collapsed;
                }
            }
            if (BeforeIndexModifications.Count == 0)
            {
                // When no row remains, the empty bar and its add command take over from the list.
                ShowEmptyBar();
            }

            // Raised by name in addition to the collection's own change notification.
            OnPropertyChanged("BeforeIndexModifications");
        }
        private void OnImAddNewConditionClicked(object o)
        {
            OnImAddConditionClicked();
        }
        private void OnImAddConditionClickedAfter()
        {
            // Mirrors the before handler but has no empty-list branch. Insert at Count - 1 needs
            // at least the trailing row, since an empty list gives -1 and Insert throws.
            if (AfterIndexModifications.Count == 1)
            {
                AfterIndexModifications[0].MinusButtonVisibility = Visibility.Visible;
            }
            // Same numbering rule as the before list, the maximum Index plus one. The third
            // argument follows the current trigger here, while new before rows always pass false.
            var im = new IndexModifications(AfterIndexModifications.Select(i => i.Index).DefaultIfEmpty(-1).Max() + 1, SelectedTrigger.Value != DocumentChangeRuleKind.NewDocuments, FCFields);
            im.AddConditionClicked += OnImAddConditionClickedAfter;
            im.RemConditionClicked += OnImRemConditionClickedAfter;
            im.UpdateTextBox();
            AfterIndexModifications.Insert(AfterIndexModifications.Count - 1, im);
        }
        private void OnImRemConditionClickedAfter(int index)
        {
            // Unlike the before list, removing a row here changes no minus buttons and never
            // switches to the empty bar.
            var im = AfterIndexModifications.First(i => i.Index == index);
            AfterIndexModifications.Remove(im);
            OnPropertyChanged("AfterIndexModifications");
        }
        private void AddHiddenItems(bool isBeforeIndex)
        {
            // Hidden IsNotEmpty indices
            var fcField = FCFields[0];
            // FCFields[0] above throws for a null or empty field list, so every path into this
            // method needs at least one field. The trailing row is always built on the first field
            // with a NotEmpty operator.
            var fieldName = fcField.DisplayName.ToUpper();
            // Decimal gives "0", Date gives DateTime.MinValue in the current culture's format, and
            // other types give an empty string. GenerateFC drops the value for NotEmpty.
            var value = GetDefaultValueByType(fcField).ToString();
            var fieldFilter = new FilterField
            {
                Name = fieldName,
                Operand = new LogicalOperation(OperationType.NotEmpty, "IsNotEmpty"),
                Value = value
            };
            var filterField = GenerateFC(fieldFilter.Operand, GetVariableByName(fcField.RalviVikDBName), fieldFilter.Value);

            IndexModifications im;

            if (isBeforeIndex)
            {
                // Index -1 stays below every real row, so it never clashes with the
                // maximum-plus-one numbering, and inserting at Count - 1 keeps it last.
                im = new IndexModifications(filterField, -1, SelectedTrigger.Value != DocumentChangeRuleKind.NewDocuments, FCFields);
                im.AddConditionClicked += OnImAddConditionClicked;
                im.RemConditionClicked += OnImRemConditionClicked;
                BeforeIndexModifications.Add(im);
                return;
            }
            im = new IndexModifications(filterField, -1, SelectedTrigger.Value != DocumentChangeRuleKind.NewDocuments, FCFields);
            im.AddConditionClicked += OnImAddConditionClickedAfter;
            im.RemConditionClicked += OnImRemConditionClickedAfter;
            AfterIndexModifications.Add(im);
        }
        private static object GetDefaultValueByType(DWVariable variable)
        {
            // Converts through the member name, so Enum.Parse throws if the name is not a
            // RalviVikType member.
            var sysType = (RalviVikType)Enum.Parse(typeof(RalviVikType), variable.RalviVikType.ToString());

            // Decimal returns a boxed int 0, not a decimal. The caller shown only uses its
            // ToString, "0".
            switch (sysType)
            {
                case RalviVikType.Decimal:
                    return 0;
                case RalviVikType.Date:
                    return DateTime.MinValue;
                default:
                    return string.Empty;
            }
        }

        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #region Private members


        private int selectedFCombineBeforeIndex;
        private KeyValuePair<string, SimpleFilterCombine> selectedFCombineBefore;
        private int selectedFCombineIndex;
        private KeyValuePair<string, SimpleFilterCombine> selectedFCombine;
        private int selectedTriggerIndex;
        private KeyValuePair<string, DocumentChangeRuleKind> selectedTrigger;
        private ObservableCollection<IndexModifications> afterIndexModifications;
        private ObservableCollection<IndexModifications> beforeIndexModifications;
        private List<DWVariable> fcFields;
        private DelegateCommand<object> addNewCondition;
        /// <summary>
        /// The before list starts collapsed. emptyItemVisibility starts at the enum default,
        /// Visible, until the SelectedTrigger setter or a handler changes it.
        /// </summary>
        private Visibility beforeIndexVisibility = Visibility.Collapsed;
        private Visibility emptyItemVisibility;

        #endregion
    }
}
