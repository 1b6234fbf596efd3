/*
 * Binds one or more toolbar or menu items to a parameterless method that is invoked by reflection
 * on a host object. The constructor hooks each item's Click to one shared handler, so any of the
 * items runs the same method. Enable and Disable switch all of the items together. Errors thrown
 * by the method are shown in a message box instead of being passed to the caller.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;

namespace BizDraw.Controls
{
    public class Command
    {
        private object _host;

        private System.Reflection.MethodInfo _method;

        private string _name;

        private System.Collections.Generic.List<System.Windows.Forms.ToolStripItem> _items = new System.Collections.Generic.List<System.Windows.Forms.ToolStripItem>();

        public Command(
            string name, 
            object host, 
            System.Reflection.MethodInfo method, 
            bool enabledDefault, 
            params System.Windows.Forms.ToolStripItem[] items)
        {
            this.Name = name;
            this.Host = host;
            this.Method = method;

            if (items != null)
            {
                foreach (System.Windows.Forms.ToolStripItem item in items)
                {
                    // Only items passed to the constructor are hooked here; items added later
                    // through Items get no Click handler, though Enable and Disable still reach
                    // them.
                    item.Click += new EventHandler(this.item_Click);
                    this.Items.Add(item);
                }
            }

            // This runs after the items are collected, because Disable only acts on what Items
            // already holds.
            if (!enabledDefault)
            {
                this.Disable();
            }
        }

        public void Disable()
        {
            foreach (System.Windows.Forms.ToolStripItem item in this.Items)
            {
                item.Enabled = false;
            }
        }

        public void Enable()
        {
            foreach (System.Windows.Forms.ToolStripItem item in this.Items)
            {
                item.Enabled = true;
            }
        }

        private void item_Click(object sender, EventArgs e)
        {
            try
            {
                // Null is passed as the argument list, so Method must take no parameters; Host may
                // be null when Method is static.
                this.Method.Invoke(this.Host, null);
            }
            catch (System.Reflection.TargetInvocationException exception)
            {
                MessageBox.Show(exception.InnerException.Message);
            }
            catch (System.Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        public object Host
        {
            get
            {
                return this._host;
            }
            set
            {
                this._host = value;
            }
        }

        public System.Collections.Generic.List<System.Windows.Forms.ToolStripItem> Items
        {
            get
            {
                return this._items;
            }
            set
            {
                this._items = value;
            }
        }

        public System.Reflection.MethodInfo Method
        {
            get
            {
                return this._method;
            }
            set
            {
                this._method = value;
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
    }
}
