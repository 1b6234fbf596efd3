/*
 * Builds a tool strip with one checkable button for each type in the Tool assembly that carries a
 * ToolAtribute, placed by that attribute's Order value. Clicking a button unchecks the others,
 * creates a fresh instance of the button's type as SelectedTool and raises ToolChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using BizDraw.Tools;
using BizDraw.Attributes;
using System.Reflection;

namespace BizDraw.Controls
{
    [ComVisible(true)]
    public class ToolBox : ToolStrip
    {
        private Tool _SelectedTool;

        private IContainer components = null;


        public ToolBox()
        {
           
            InitializeComponent();
            
            AddButtons();
        }

        public ToolBox(IContainer container)
        {
            
            container.Add(this);

            InitializeComponent();

            AddButtons();
        }

        private void AddButtons()
        {
            
            this.Items.Clear();

            //Get all classes in the assembly that holds the tools
            Type[] tools = Assembly.GetAssembly(typeof(Tool)).GetTypes();

            // Keyed by each attribute's Order, so buttons come out sorted ascending; Add throws
            // ArgumentException if two tools declare the same Order.
            SortedList<int, ToolStripButton> order = new SortedList<int, ToolStripButton>();

            foreach (Type t in tools)
            {
                // Inherited attributes count too, and only the first match is used.
                object[] atts = t.GetCustomAttributes(typeof(ToolAtribute), true);

                if (atts.Length > 0)
                {
                    ToolAtribute boxAtt = atts[0] as ToolAtribute;



                    ToolStripButton btn = new ToolStripButton("");
                    btn.ToolTipText = boxAtt.Description;


                    if (boxAtt.TooBoxImage!=null)
                    {
                       btn.Image=boxAtt.TooBoxImage;
                    }
                    btn.Name = t.Name;
                    btn.CheckOnClick = true;
                    // The Type stored here is what button_Click instantiates, so each tool type
                    // needs a public parameterless constructor.
                    btn.Tag = t;
                    btn.Click += new EventHandler(button_Click);
                    order.Add(boxAtt.Order, btn);
                    
                }

            }

            foreach (ToolStripButton btn in order.Values)
            {
                Items.Add(btn);
            }





        }


        /// <summary>
        /// CheckOnClick toggles the sender itself, so clicking an already checked button unchecks
        /// it, yet a new tool instance is still created.
        /// </summary>
        void button_Click(object sender, EventArgs e)
        {
            
            //Uncheck all buttons
            foreach (ToolStripButton btn in this.Items)
            {
                if (btn != sender)
                {
                    btn.Checked = false;
                }
            }

            // Each click yields a new instance, so state held by the previous tool object is not
            // carried over.
            SelectedTool = (Tool)Activator.CreateInstance((Type)((ToolStripButton)sender).Tag);

            
          

            if (ToolChanged != null)
            {
                ToolChanged(this, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }

        public Tool SelectedTool
        {
            get { return _SelectedTool; }
            set { _SelectedTool = value; }
        }


        public event EventHandler ToolChanged;
    }
}
