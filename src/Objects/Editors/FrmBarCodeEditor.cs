/*
 * A dialog for editing one DrawBarCode. On load it lists every IBarCode type found by reflection
 * and copies the object's settings into the controls. While the user types, the code box turns red
 * if the chosen format rejects the text. OK writes the controls back to the object and closes the
 * dialog, but the dialog stays open with a message if the format cannot build the text. DrawSource
 * must be set before the form loads for existing values to show.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BizDraw.Core;
using System.Reflection;
using System.Drawing;
using BizDraw.BarCodes;

namespace BizDraw.Objects.Editors
{
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public partial class FrmBarCodeEditor : Form, IDrawObjectEditor
    {
        /// <summary>
        /// Format instances shared by every editor form. The list is built once and reused, so the
        /// same objects serve as list items and as values assigned to BarCodeFormat.
        /// </summary>
        private static List<IBarCode> managedBarCodes = null;
        private Document _document;
        private DrawBarCode _DrawSource;

        public FrmBarCodeEditor()
        {
            InitializeComponent();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            // With nothing selected, the first format is used.
            if (lbFormats.SelectedIndex == -1)
                lbFormats.SelectedIndex = 0;
            IBarCode sf = (IBarCode)lbFormats.SelectedItem;
            string allText;
            try
            {
                // GetText runs before any assignment, so if it throws, the object keeps its old
                // values and the dialog stays open.
                allText = sf.GetText(tbText.Text);
                _DrawSource.Value = tbText.Text;
                _DrawSource.Text = allText;
                _DrawSource.BarCodeFormat = sf;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            // The font family comes from the chosen format; only the size comes from the editor.
            _DrawSource.Font = new Font(_DrawSource.BarCodeFormat.FontName, sizeEditor1.SelectedSize);
            // cbDirection holds the names from Enum.GetNames, so its text parses back to a
            // TextDirection.
            _DrawSource.Direction = (BizDraw.Objects.DrawText.TextDirection)Enum.Parse(typeof(BizDraw.Objects.DrawText.TextDirection), cbDirection.Text);
            _DrawSource.Color = colorEditor1.Color;
            _DrawSource.Value = tbText.Text;
            _DrawSource.Location = new System.Drawing.PointF(nX.Pixels, nY.Pixels);
            this.DialogResult = DialogResult.OK;
        }

        private void FrmBarCodeEditor_Load(object sender, EventArgs e)
        {
            // The data sources are bound before the object's values are copied, so the assignments
            // below pick entries that already exist.
            this.lbFormats.DataSource = GetManagedBarCodes();
            this.lbFormats.DisplayMember = "DisplayName";
            this.cbDirection.DataSource = Enum.GetNames(typeof(BizDraw.Objects.DrawText.TextDirection));
            if (DrawSource != null)
            {
                this.tbText.Text = this._DrawSource.Value;
                // The object's format is looked up among the cached instances in the list.
                this.lbFormats.SelectedItem = _DrawSource.BarCodeFormat;
                this.sizeEditor1.SelectedSize = (int)_DrawSource.Font.Size;
                this.colorEditor1.Color = this._DrawSource.Color;
                this.cbDirection.Text = this._DrawSource.Direction.ToString();
                nX.Pixels = (int)_DrawSource.Location.X;
                nY.Pixels = (int)_DrawSource.Location.Y;
            }
        }

        private List<IBarCode> GetManagedBarCodes()
        {
            if (managedBarCodes == null)
            {
                managedBarCodes = new List<IBarCode>();
                // Only the assembly that declares IBarCode is scanned, and each implementing type
                // other than the interface itself is created once.
                Type[] types = System.Reflection.Assembly.GetAssembly(typeof(IBarCode)).GetTypes();
                foreach (Type t in types)
                {
                    if (Implements(t, typeof(IBarCode)) && (t != typeof(IBarCode)))
                    {
                        managedBarCodes.Add(Activator.CreateInstance(t) as IBarCode);
                    }
                }
            }
            return managedBarCodes;
        }

        private bool Implements(Type t1, Type interfaceType)
        {
            return t1.GetInterface(interfaceType.Name) != null;
        }

        private void lbFormats_SelectedIndexChanged(object sender, EventArgs e)
		{
            // The comparison skips setting tbFormat when it already shows the format name.
            if (tbFormat.Text != lbFormats.Text)
                tbFormat.Text = lbFormats.Text;
		}

        private void tbText_TextChanged(object sender, EventArgs e)
        {
            try
            {
                IBarCode sf = lbFormats.SelectedItem as IBarCode;
                // Any exception from the check is shown in a message box.
                if (sf.IsValidCode(tbText.Text))
                {
                    tbText.BackColor = Color.White;
                }
                else
                {
                    tbText.BackColor = Color.Red;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #region IDrawObjectEditor Members

        public Document Document
        {
            get
            {
                return _document;
            }
            set
            {
                _document = value;
            }

        }

        public DrawObject DrawSource
        {
            get
            {
                return _DrawSource;
            }
            set
            {
                // Assigning anything other than a DrawBarCode makes this cast throw
                // InvalidCastException.
                _DrawSource = (DrawBarCode)value;
            }
        }

        #endregion
    }
}
