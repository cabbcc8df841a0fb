/*
 * A serializable condition record: a DWVariable on the left, an OperationType, a right value of
 * any type, and a CriteriaType.
 */
using System;

namespace RalviVik.BPW.Infrastructure
{
    [Serializable]
    public class DWCriterion
    {
        public int i { get; set; }
        public CriteriaType DWCriteriaType { get; set; }
        public DWVariable LeftValue { get; set; }
        public RalviVik.WAFServices.DataContracts.BpwDesignService.OperationType Operand { get; set; }
        public object RightValue { get; set; }
    }
}
