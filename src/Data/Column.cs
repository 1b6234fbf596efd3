/*
 * Describes a named data column and the kind of value it holds; both constructors start the type
 * at ColumnType.Text, and the parameterless one leaves the name null.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace BizDraw.Data
{
    [ComVisible(true)]
    public class Column
    {
        private string _name;
        private ColumnType _type;

        public Column()
        {
            _type = ColumnType.Text;
        }

        public Column(string name)
        {
            _type = ColumnType.Text;
            this.Name = name;
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public ColumnType Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }
    }
} 
