using System;
using System.Drawing;
using System.Reflection;

namespace BizDraw.Attributes
{
    /// <summary>
    /// Marks a tool for the ToolBox. The image names an embedded resource of this assembly, so
    /// "Resources.ellipse.png" loads BizDraw.Resources.ellipse.png.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ToolAtribute : Attribute
    {
        private string _description;
        private string _image;
        private int _order;

        public ToolAtribute(string description, string image)
        {
            this._description = description;
            this._image = image;
        }

        public string Description
        {
            get { return _description; }
        }

        public int Order
        {
            get { return _order; }
            set { _order = value; }
        }

        public Image TooBoxImage
        {
            get
            {
                System.IO.Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("BizDraw." + _image);
                // A name with no embedded resource gives no image, and the button stays blank.
                if (stream == null)
                    return null;
                return Image.FromStream(stream);
            }
        }
    }
}
