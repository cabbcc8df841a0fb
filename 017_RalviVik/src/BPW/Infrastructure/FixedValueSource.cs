/*
 * Prefill source holding one literal string, FixedValue, with a resource-based label from Name.
 */
using System;
using RalviVik.BPW.DesignerResources.Resources;

namespace RalviVik.BPW.Infrastructure
{
    [Serializable]
    public class FixedValueSource : PreFillSource
    {
        public override string Name
        {
            get
            {
                return WfDesignerLanguages.DWBPW_ENUM_PrefillType_FixedValue;
            }
        }

        /// <summary>
        /// Null until assigned, because nothing here supplies a default.
        /// </summary>
        private string _fixedValue;
        public string FixedValue
        {
            get { return _fixedValue; }
            set { _fixedValue = value; }
        }
    }
}
