using System;
using System.Collections.Generic;

namespace RalviVik.MFP.RALRIVEX.Common.Data
{
    /// <summary>
    /// Data type to store name - value pairs
    /// </summary>
    [Serializable()]
    public class KeyValueObject<TKey, TValue>
    {
        private TKey m_Key;
        private TValue m_Value;

        /// <summary>
        /// Constructor
        /// </summary>
        public KeyValueObject()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public KeyValueObject(TKey key, TValue value)
        {
            this.Key = key;
            this.Value = value;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public KeyValueObject(KeyValuePair<TKey, TValue> keyValuePair)
        {
            this.Key = keyValuePair.Key;
            this.Value = keyValuePair.Value;
        }

        /// <summary>
        /// The associated key
        /// </summary>
        public TKey Key
        {
            get
            {
                return m_Key;
            }
            set
            {
                m_Key = value;
            }
        }

        /// <summary>
        /// The associated value
        /// </summary>
        public TValue Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }
    }
}
