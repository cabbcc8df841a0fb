/*
 * Picks and builds the select-list editor for a DecisionField. When the field has a filter or
 * select-list Guid, it first asks the server for the list items and stores them on the field. It
 * then builds a text, numeric or date picker control from the field's DataType, and exposes the
 * result through control and CreateControl.
 */
using System;
using System.Windows;
using RalviVik.Bpw.DataContracts.TaskList;
using RalviVik.Bpw.DataContracts.Common;
using RalviVik.WAFServices.DataContracts.BpwDesignService;

namespace RalviVik.BusinessProcessWorkflow.Designer.Controls {
    public class SelectListControl {
        public UIElement control {get;set;}
        public SelectListControl(DecisionField dField, int tabIndex) {
            if (dField.FilterGuid != Guid.Empty || dField.SelectListGuid != Guid.Empty) {
                // AdditionalParameter must parse as an int, or int.Parse throws. Existing
                // SelectListValues are replaced only when the reply and its Items are non-null.
                var d = BpWfServer.GetBpwSelectList(Global.CurrentSession.LoginToken, dField.DataType, dField.FilterGuid, dField.SelectListGuid, int.Parse(dField.AdditionalParameter.ToString()), -1);
                if (d != null && d.Items != null) dField.SelectListValues = d.Items;
            }

            if (dField.DataType == DataTypeEnum.String){
                TextSelectListControl textSelectLCtrl = new TextSelectListControl(dField, tabIndex);
                textSelectLCtrl.textbox.TabIndex = tabIndex;
                control = textSelectLCtrl.createControl();
            }
            else if (dField.DataType == DataTypeEnum.Numeric){
                NumericSelectList numSelectLCtrl = new NumericSelectList(dField);
                numSelectLCtrl.textbox.TabIndex = tabIndex;
                control = numSelectLCtrl.createControl();
            }
            else{
                // Every DataType other than String and Numeric gets the date picker. The tab index
                // reaches it only through its constructor, not through a TabIndex set here.
                DatePickerSelectListControl dateSelectLCtrl = new DatePickerSelectListControl(dField, tabIndex);
                control = dateSelectLCtrl.CreateControl();
            }
        }

        public UIElement CreateControl() {
            return control;
        }
    }
}
