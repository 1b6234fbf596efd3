/*
 * Stores named print layouts as BinaryFormatter files with the .bzf extension in a Formats folder
 * beside the calling assembly. A layout holds page settings plus row and column separator sizes.
 * GetFormats loads every such file and Save writes one per Name. Serialization callbacks rebuild
 * the PageSettings from saved paper, margins and orientation, and the property setters mark the
 * instance dirty only when the value changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


namespace BizDraw.Printing
{
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class PrintFormat
    {
       /// <summary>
       /// Not serialized, so a format returned by Load starts with IsDirty false.
       /// </summary>
       [NonSerialized] bool _isDirty=false;

       /// <summary>
       /// Creates the folder on first use, so an empty list is returned rather than an exception;
       /// any file that fails to deserialize makes the whole call throw.
       /// </summary>
       public static List<PrintFormat> GetFormats()
        {
            string dirPath=GetFormatsPath();

            if(!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            string[] files = Directory.GetFiles(dirPath, "*.bzf");
            List<PrintFormat> formats = new List<PrintFormat>();

            foreach (string file in files)
            {
                formats.Add(PrintFormat.Load(file));

            }

            return formats;

        }
        internal static string GetFormatsPath()
        {
            // Joins with a backslash, so the path follows Windows separators;
            // Assembly.GetCallingAssembly gives the assembly of the method that called this one.
            return new FileInfo(Assembly.GetCallingAssembly().Location).Directory+ @"\Formats";
        }
        public static PrintFormat Load(string fileName)
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            PrintFormat format;
            try
            {
                // The cast throws InvalidCastException if the file holds another type; the finally
                // block still closes the stream.
                format  = (PrintFormat)bf.Deserialize(stream);
            }
            finally
            {
                stream.Close();
            }
            bf = null;
            return format;

        }
        public static void Save(PrintFormat format)
        {
            string dirPath = GetFormatsPath();

            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            BinaryFormatter bf = new BinaryFormatter();
            // The file name is Name plus .bzf, so FileMode.Create overwrites any format with the
            // same name, and a renamed format is written as a new file beside the old one.
            FileStream stream = new FileStream(dirPath +"\\"+format.Name+".bzf", FileMode.Create, FileAccess.Write);

            bf.Serialize(stream, format);
            stream.Close();
            bf = null;
            

        }
        public PrintFormat()
        {
        }

        string _name="format par défaut";
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }


        // PageSettings can't go through BinaryFormatter, so its paper, margins and orientation are
        // saved in the three fields below and put back into a new PageSettings on load.
        [NonSerialized] PageSettings _settings = new PageSettings();
        PaperSize _paperSize;
        Margins _margins;
        bool _landscape;

        /// <summary>
        /// Reading PaperSize, Margins and Landscape at this point means edits made to the
        /// PageSettings object are captured at save time.
        /// </summary>
        [OnSerializing]
        void OnSerializing(StreamingContext context)
        {
            _paperSize = _settings.PaperSize;
            _margins = _settings.Margins;
            _landscape = _settings.Landscape;
        }

        [OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            // A new PageSettings is needed because field initializers do not run during
            // deserialization, leaving _settings null until here.
            _settings = new PageSettings();
            _settings.PaperSize = _paperSize;
            _settings.Margins = _margins;
            _settings.Landscape = _landscape;
        }

        public PageSettings PageSettings
        {
            get { return _settings; }
            set 
            {
                // Reference comparison, so assigning the same PageSettings object after changing
                // its margins leaves IsDirty unchanged.
                if (_settings != value)
                {
                    _settings = value;
                    _isDirty = true;
                }
            
            
            }
        }
        public Rectangle PrintableArea
        {
            get
            {
                // Margins and PaperSize are in hundredths of an inch, and 0.254 turns them into
                // millimetres: with margins of 100 on an 850 by 1100 page the result is (25, 25,
                // 165, 229).
                Rectangle rect=new Rectangle( Convert.ToInt32(PageSettings.Margins.Left*0.254),
                                              Convert.ToInt32(0.254*PageSettings.Margins.Top),
                                              Convert.ToInt32(0.254*(PageSettings.PaperSize.Width-PageSettings.Margins.Left-PageSettings.Margins.Right)),
                                              Convert.ToInt32(0.254*(PageSettings.PaperSize.Height-PageSettings.Margins.Top-PageSettings.Margins.Bottom)));

                return rect;
            }

        }
        /// <summary>
        /// Hauteur des séparateurs de lignes
        /// </summary>
         double _rowsSepHeight;
         public double RowsSepHeight
         {
             get { return _rowsSepHeight; }
             set 
             {
                 if (_rowsSepHeight!=value)
                 {
                     _rowsSepHeight = value;
                     _isDirty = true;
                 }
             }
         }
        /// <summary>
        /// Espacement entre les colonnes
        /// </summary>
         double _columnsSepWidth;
         public double ColumnsSepWidth
         {
             get { return _columnsSepWidth; }
             set { if (_columnsSepWidth != value)
                   {
                       _columnsSepWidth = value;
                       _isDirty = true;
                   };
                  }
         }


        public bool IsDirty
        {
            get { return _isDirty; }
        }
    }
}
