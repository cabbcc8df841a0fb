/*
 * A mutable record for one field: its shown text, an index, an internal name and a CastType
 * tagging the kind of value, all settable after construction.
 */
using System;

namespace RalviVik.MFP.RALRIVEX.GapiWrapper
{
    public class StoreDialogField
    {
        private string m_text;
        private int m_index;
        private string m_internalName;
        private CastType m_castType;

        /// <summary>
        /// Stores the arguments as given, without checks, so null strings and any index are
        /// accepted.
        /// </summary>
        public StoreDialogField(string text, int index, string internalName, CastType castType)
        {
            m_text = text;
            m_index = index;
            m_internalName = internalName;
            m_castType = castType;
        }

        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }           

        public string InternalName
        {
            get { return m_internalName; }
            set { m_internalName = value; }
        }

        public CastType CastType
        {
            get { return m_castType; }
            set { m_castType = value; }
        }
    }

    /// <summary>
    /// Kinds of value a field can be tagged with; NotDefined is 0, so a default CastType reads as
    /// NotDefined.
    /// </summary>
    public enum CastType
    {
        NotDefined,
        Date,
        Keyword,
        Memo,
        Numeric,
        Text
    }

}
