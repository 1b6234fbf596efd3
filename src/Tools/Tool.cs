/*
 * The base class for drawing tools, whose mouse and double-click handlers receive the DrawArea and
 * do nothing unless a subclass overrides them; GetCursor loads cursors from embedded resources.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BizDraw.Controls;

namespace BizDraw.Tools
{
	[global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public abstract class Tool
	{
        /// <summary>
        /// A per-instance cache, so each cursor name is loaded from resources at most once per
        /// tool.
        /// </summary>
        private Dictionary<string, Cursor> Cursors = new Dictionary<string, Cursor>();
        
		protected Tool()
		{
		}

        protected Cursor GetCursor(string name)
        {
            if (Cursors.ContainsKey(name))
            {
                return Cursors[name];
            }
            else
            {
                // The resource name is built from the cursor name, for example "Pencil" gives
                // BizDraw.Resources.Pencil.cur.
                Cursor c = new Cursor(System.Reflection.Assembly.GetAssembly(typeof(Tool)).GetManifestResourceStream("BizDraw.Resources."+name+".cur"));
                Cursors.Add(name, c);
                return c;
            }
        }
		
		public virtual void OnDoubleClick(DrawArea drawArea, EventArgs e)
		{
		}
		
		public virtual void OnMouseDown(DrawArea drawArea, MouseEventArgs e)
		{
		}
		
		public virtual void OnMouseMove(DrawArea drawArea, MouseEventArgs e)
		{
		}
		
		public virtual void OnMouseUp(DrawArea drawArea, MouseEventArgs e)
		{
		}
	}
}
