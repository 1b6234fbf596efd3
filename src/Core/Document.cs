/*
 * Holds one drawing: its name, page width and height, the list of drawn objects, an optional data
 * source and a private clipboard. Editing methods act on whichever items report Selected: copy and
 * cut clone them into the clipboard, paste adds shifted clones and then drops items flagged as
 * cut, and delete and the two z-order moves rearrange the list in place. The item list's
 * SelectedObjectChanged is relayed through the document's own event, hooked in Defaults for new
 * documents and in OnDeserialized for loaded ones. GetObjectData and the matching constructor
 * exchange five named values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using BizDraw.Objects;

namespace BizDraw.Core
{
    [Serializable]
    [ComVisible(true)]
    public class Document : ISerializable
    {
        private BizDraw.Data.DataSource _dataSource;
        /// <summary>
        /// Not saved; a loaded document gets true again from the deserialization constructor.
        /// </summary>
        [NonSerialized]
        private bool _designMode;
        private int _height;
        /// <summary>
        /// Set by the Name, Width and Height setters on a real change; it is not saved, so a loaded
        /// document starts with it false.
        /// </summary>
        private bool _isDirty;
        private GraphicsList _items;
        private string _name;
        private int _width;

        /// <summary>
        /// Null until the first copy or cut with a non-empty selection, and never saved.
        /// </summary>
        List<BizDraw.Objects.DrawObject> clipBoard;

        #region Events

        /// <summary>
        /// This event is fired when the SelectedObject changes
        /// </summary>
        public event EventHandler SelectedObjectChanged;

        #endregion 

        #region Constructors

        public Document()
        {
            _name = "default document";
            _designMode = true;
            this.Defaults();
        }

        /// <summary>
        /// Defaults resets _name, so the given name is assigned after it.
        /// </summary>
        public Document(string name)
        {
            _name = "default document";
            _designMode = true;
            this.Defaults();
            _name = name;
        }

        /// <summary>
        /// Does not call Defaults, so hooking the list's event is left to OnDeserialized. The keys
        /// must match those written by GetObjectData; if Items does not come back as a
        /// GraphicsList, the as-cast yields null and the next line throws.
        /// </summary>
        public Document(SerializationInfo info, StreamingContext context)
        {
            _name = "default document";
            _designMode = true;
            _name = info.GetString("Name");
            _height = info.GetInt32("Height");
            _width = info.GetInt32("Width");
            _items = info.GetValue("Items", typeof(GraphicsList)) as GraphicsList;
            _items.parentDocument = this;          
            _dataSource = info.GetValue("DataSource", typeof(BizDraw.Data.DataSource)) as BizDraw.Data.DataSource;
        }

        /// <summary>
        /// Runs once the whole file is read, so the item list's saved handler, which DocumentManager
        /// reads as an empty one, can't overwrite this. Selection changes are forwarded as in
        /// Defaults.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            _items.SelectedObjectChanged += new EventHandler(_items_SelectedObjectChanged);
        }
        #endregion

        #region private Functions
        void _items_SelectedObjectChanged(object sender, EventArgs e)
        {
            //pass the event on to our root containers

            OnSelectedObjectChanged(sender, e);
        }

        /// <summary>
        /// An empty selection returns without touching the clipboard, so an earlier copy stays
        /// available. Otherwise a fresh list of clones replaces the old one; on a cut each original
        /// stays in Items with only its cut state set, and is removed by the next Paste.
        /// </summary>
        private void CopyCutSelection(bool cut)
        {
            List<DrawObject> selection = this.GetSelectedObjects();
            
            if (selection.Count != 0)
            {
                 clipBoard = new List<DrawObject>();
                foreach (DrawObject item in selection)
                {
                    // The clone is taken before SetCutState, so it is made from the item as it was
                    // before the cut.
                    DrawObject clonedObject = (DrawObject)item.Clone();
                    if (cut)
                        item.SetCutState(true);
                    clipBoard.Add(clonedObject);

                 }
             }         
        }
        /// <summary>
        /// Replaces the item list, so any objects already held are dropped; the new list is linked
        /// back to this document and its selection event hooked.
        /// </summary>
        private void Defaults()
        {
            _name = "default document";
            _height = 100;
            _width = 100;
            _items = new BizDraw.Objects.GraphicsList();
            _items.SelectedObjectChanged += new EventHandler(_items_SelectedObjectChanged);
            _items.parentDocument = this;
        }
        #endregion

        #region Public Functions
        
        public void CopySelection()
        {
            CopyCutSelection(false);
        }

        public void CutSelection()
        {
            CopyCutSelection(true);
        }

        public void DeleteSelection()
        {
            // The selection is copied out first so Items is not changed while it is being
            // enumerated. The event is raised with this document as sender, and only if something
            // was removed.
            List<DrawObject> selection = this.GetSelectedObjects();
            if (selection.Count != 0)
            {
                foreach (DrawObject item in selection)
                {
                    Items.Remove(item);
                }
                OnSelectedObjectChanged(this, EventArgs.Empty);
            }         
        }

        /// <summary>
        /// Only Name, Height, Width, Items and DataSource are written; design mode, the dirty flag
        /// and the clipboard are not.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", Name);
            info.AddValue("Height", _height);
            info.AddValue("Width", _width);
            info.AddValue("Items", Items);
            info.AddValue("DataSource", DataSource); 
        }

        public List<DrawObject> GetSelectedObjects()
        {
            List<DrawObject> result= new List<DrawObject>();
            foreach (DrawObject item in Items)
            {
                if (item.Selected)
                    result.Add(item);
            }
            return result;
        }

        public bool IsDataBound()
        {
            return (_dataSource != null) && _dataSource.IsValid();
        }

        /// <summary>
        /// Back means the end of the list. The first loop walks from the end, so selection fills in
        /// reverse order; the second appends from its last entry, restoring the original order.
        /// Example: [A, B*, C, D*] gives selection [D, B] and Items [A, C], then [A, C, B, D].
        /// Returns whether anything was selected.
        /// </summary>
        public bool MoveSelectionToBack()
        {
            int i;
            List<DrawObject> selection = new List<DrawObject>();
            for (i = Items.Count - 1; i >= 0; i--)
            {
                if (Items[i].Selected)
                {
                    selection.Add(Items[i]);
                    Items.RemoveAt(i);
                }
            }
            int count = selection.Count;
            for (i = count - 1; i >= 0; i--)
            {
                Items.Insert(Items.Count, selection[i]);
            }
            return count > 0;
        }

        /// <summary>
        /// Front means index 0. Inserting each entry of the reversed selection at index 0 restores
        /// the original order: [A, B*, C, D*] becomes [A, C], then [D, A, C], then [B, D, A, C].
        /// </summary>
        public bool MoveSelectionToFront()
        {
            int i;
            List<DrawObject> selection = new List<DrawObject>();
            for (i = Items.Count - 1; i >= 0; i--)
            {
                if (Items[i].Selected)
                {
                    selection.Add(Items[i]);
                    Items.RemoveAt(i);
                }
            }
            int count = selection.Count;
            for (i = 0; i < count; i++)
            {
                Items.Insert(0, selection[i]);
            }
            return count > 0;
        }

        protected void OnSelectedObjectChanged(object sender, EventArgs e)
        {
            //if this event is being handled pass the event on
            if (SelectedObjectChanged != null)
            {
                SelectedObjectChanged(sender, e);
            }
        }

        public void Paste()
        {
            // Move shifts the clipboard objects themselves, so offsets add up: a first paste lands
            // 20 right and down from the copied objects, a second 40.
            if (clipBoard != null) 
            {
                foreach (DrawObject item in clipBoard)
                {

                    // Each object is offset by 20 in both directions so it does not sit exactly on
                    // its source. A clone is added, so the clipboard stays apart from the page and
                    // a second paste adds new objects.
                    item.Move(20, 20);                
                    Items.Add((DrawObject)item.Clone());
                }

                // Items flagged by CutSelection are removed only here, after the clones are added,
                // so a cut that is never pasted leaves them in the list.
                for (int i = 0; i < Items.Count; i++)
                {
                    DrawObject item = Items[i];

                    if (item.Cut)
                    {
                        Items.Remove(item);
                        i--; //to get the one in the removed slot
                    }
                }
             }
        }

        public void SetDirtyFlag(bool value)
        {
            this._isDirty = value;
        }

        /// <summary>
        /// Once a copy or cut has filled the clipboard it is never set back to null, so this stays
        /// false after pastes.
        /// </summary>
        public bool ClipBoardEmpty
        {
            get
            {
                return clipBoard == null;
            }
        }
        /// <summary>
        /// Setting a data source does not mark the document dirty.
        /// </summary>
        public BizDraw.Data.DataSource DataSource
        {
            get
            {
                return _dataSource;
            }
            set
            {
                _dataSource = value;
            }
        }

        public bool DesignMode
        {
            get
            {
                return _designMode;
            }

            set
            {
                _designMode = value;
            }
        }
       
        /// <summary>
        /// Marks the document dirty only when the value really changes; Width and Name follow the
        /// same rule.
        /// </summary>
        public int Height
        {
            get
            {
                return _height;
            }

            set
            {
                if (_height != value)
                {
                    _height = value;
                    this.SetDirtyFlag(true);
                }
            }
        }

        public bool IsDirty
        {
            get
            {
                return _isDirty;
            }
        }

        /// <summary>
        /// The setter stores the list as given; unlike Defaults it neither sets parentDocument nor
        /// hooks SelectedObjectChanged.
        /// </summary>
        [ComVisible(true)]
        public GraphicsList Items
        {
            get
            {
                return _items;
            }

            set
            {
                _items = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                if (_name != value)
                {
                    _name = value;
                    this.SetDirtyFlag(true);
                }
            }
        }
        public int Width
        {
            get
            {
                return _width;
            }

            set
            {
                if (_width != value)
                {
                    _width = value;
                    this.SetDirtyFlag(true);
                }
            }
        }
        #endregion
    }
} 
