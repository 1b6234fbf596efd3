/*
 * Ordered collection of a document's draw objects, kept front to back. Add puts new items at index
 * 0, and Draw walks from the end, so later-added objects paint over earlier ones. Add and Insert
 * set each object's Parent and forward its SelectChanged to this list's SelectedObjectChanged
 * event. Selection helpers set or count the Selected state across the items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using BizDraw.Core;

namespace BizDraw.Objects
{
    [ComVisible(true)]
    [Serializable]
    public class GraphicsList : List<DrawObject>
    {
        /// <summary>
        /// This field is not serialized, so it holds no document after deserialization until it is
        /// set again.
        /// </summary>
        [NonSerialized]
        internal Document parentDocument;

        public event EventHandler SelectedObjectChanged;

        public void Add(DrawObject item)
        {
            this.PrepareObject(item);
            // Index 0 is the top of the stacking order, because Draw paints it last.
            base.Insert(0, item);
        }

        public void Draw(Graphics g)
        {
            // The loop walks backward, so index 0 is painted last and lies on top; each tracker is
            // drawn right after its own object.
            for (int i = this.Count - 1; i >= 0; i--)
            {
                DrawObject item = base[i];
                item.Draw(g);
                if (item.Selected)
                {
                    item.DrawTracker(g);
                }
            }
        }

        public DrawObject GetSelectedObject(int index)
        {
            // The counter starts at -1 so the first selected item counts as 0. For example, index
            // 1 returns the second selected item in list order, or null if fewer than two are
            // selected.
            int selected = -1;
            foreach (DrawObject item in this)
            {
                if (item.Selected)
                {
                    selected++;
                    if (selected == index)
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        public void Insert(int index, DrawObject item)
        {
            this.PrepareObject(item);
            base.Insert(index, item);
        }

        private void item_SelectChanged(object sender, EventArgs e)
        {
            this.OnSelectedObjectChanged(sender, e);
        }

        protected void OnSelectedObjectChanged(object sender, EventArgs e)
        {
            if (this.SelectedObjectChanged != null)
            {
                this.SelectedObjectChanged(sender, e);
            }
        }

        internal void PrepareObject(DrawObject item)
        {
            item.Parent = this;
            // Preparing the same object twice subscribes the handler twice, so the event then
            // fires twice for each change.
            item.SelectChanged += new EventHandler(this.item_SelectChanged);
        }

        public void SelectAll()
        {
            foreach (DrawObject item in this)
            {
                item.SetSelectedState(true);
            }
        }

        public void SelectInRectangle(Rectangle rectangle)
        {
            // The selection is cleared first, so afterwards only objects touching this rectangle
            // are selected.
            this.UnselectAll();
            foreach (DrawObject item in this)
            {
                if (item.IntersectsWith(rectangle))
                {
                    item.SetSelectedState(true);
                }
            }
        }

        internal void SetDirty()
        {
        }

        public void UnselectAll()
        {
            foreach (DrawObject item in this)
            {
                item.SetSelectedState(false);
            }
        }

        public int SelectionCount
        {
            get
            {
                int count = 0;
                foreach (DrawObject item in this)
                {
                    if (item.Selected)
                    {
                        count++;
                    }
                }
                return count;
            }
        }
    }
}
