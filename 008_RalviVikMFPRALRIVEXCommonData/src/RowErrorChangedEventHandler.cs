/*
 * Event payload and delegate for reporting that a row's error state changed. The args carry the
 * affected TypedDataRow, which is fixed at construction.
 */
using System;

namespace RalviVik.MFP.RALRIVEX.Common.Data
{
    public sealed class RowErrorChangedEventArgs : EventArgs
    {
        readonly private TypedDataRow m_row;
        public RowErrorChangedEventArgs(TypedDataRow row)
        {
            m_row = row;
        }
        public TypedDataRow Row
        {
            get
            {
                return m_row;
            }
        }
    }
    public delegate void RowErrorChangedEventHandler(object sender, RowErrorChangedEventArgs args);
}
