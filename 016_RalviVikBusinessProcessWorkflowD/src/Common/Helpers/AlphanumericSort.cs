/*
 * Orders WorkflowDefinition objects by Name in natural order, so runs of digits compare by their
 * numeric value instead of character by character. Names are walked in parallel, one run of digits
 * or non-digits at a time.
 */
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using System;
using System.Collections;
using System.Collections.Generic;

namespace RalviVik.BusinessProcessWorkflow.Designer.Common.Helpers
{
    public class AlphanumericSort : System.Collections.IComparer
    {
        /// <summary>
        /// An argument that is not a WorkflowDefinition compares as an empty name, while a null
        /// Name on either side makes the pair equal (0).
        /// </summary>
        public int Compare(object x, object y)
        {            
            var definition = x as WorkflowDefinition;
            string subA = definition != null ? definition.Name : string.Empty;
            if (subA == null)
                return 0;
            definition = y as WorkflowDefinition;
            string subB = definition != null ? definition.Name : string.Empty;
            if (subB == null)
                return 0;
            int lenA = subA.Length;
            int lenB = subB.Length;
            int indexA = 0;
            int indexB = 0;
            // Each pass cuts one run from each name at its current index; a run ends where the
            // character switches between digit and non-digit. Example: "Job10" against "Job09"
            // gives equal "Job" runs, then "10" against "09".
            while (indexA < lenA && indexB < lenB)
            {
                char cA = subA[indexA];
                char cB = subB[indexB];
                char[] chunkA = new char[lenA];
                int chunkALen = 0;
                char[] chunkB = new char[lenB];
                int chunkBLen = 0;
                do
                {
                    chunkA[chunkALen++] = cA;
                    indexA++;
                    if (indexA >= lenA)
                        break;
                    cA = subA[indexA];
                } while (char.IsDigit(cA) == char.IsDigit(chunkA[0]));
                do
                {
                    chunkB[chunkBLen++] = cB;
                    indexB++;
                    if (indexB >= lenB)
                        break;
                    cB = subB[indexB];
                } while (char.IsDigit(cB) == char.IsDigit(chunkB[0]));
                string str1 = new string(chunkA);
                string str2 = new string(chunkB);
                int result;
                // Two digit runs lose their leading zeros, and the shorter one is smaller, with
                // equal lengths compared ordinally. Example: "10" against "9" gives lengths 2 and
                // 1, so "Job09" sorts first. Any other pair of runs uses culture-sensitive
                // CompareTo.
                if (char.IsDigit(chunkA[0]) && char.IsDigit(chunkB[0]))
                {
                    string thisNumericChunk = new string(chunkA, 0, chunkALen).TrimStart('0');
                    string thatNumericChunk = new string(chunkB, 0, chunkBLen).TrimStart('0');
                    result = thisNumericChunk.Length != thatNumericChunk.Length
                        ? thisNumericChunk.Length.CompareTo(thatNumericChunk.Length)
                        : string.CompareOrdinal(thisNumericChunk, thatNumericChunk);
                }
                else
                    result = str1.CompareTo(str2);
                if (result != 0)
                    return result;
            }
            // When every compared run is equal, the shorter name sorts first, since the result is
            // positive whenever x's name is longer.
            return lenA - lenB;
        }
    }
}
