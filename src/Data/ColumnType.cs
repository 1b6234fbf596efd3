/*
 * COM-visible kinds of column value; Text is zero and so the default.
 */
using System;
using System.Runtime.InteropServices;

namespace BizDraw.Data
{
    [ComVisible(true)]
    public enum ColumnType
    {
        Text = 0,
        Integer,
        Money,
        Real,
        DateTime
    }
}
