using System;
using System.Runtime.InteropServices;

namespace BizDraw.BarCodes
{
    /// <summary>
    /// Code 39: digits, upper-case letters, space and - . $ / + %, framed by the start and stop
    /// character '*'. The font draws each character as its bars.
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public class Code39 : IBarCode
    {
        private const string Characters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ -.$/+%";

        public string DisplayName
        {
            get { return "Code 39"; }
        }

        public string FontName
        {
            get { return "Free 3 of 9"; }
        }

        /// <summary>
        /// Every Code 39 is the same kind, so one read from a file matches the one listed in the
        /// editor.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is Code39;
        }

        public override int GetHashCode()
        {
            return typeof(Code39).GetHashCode();
        }

        public string GetText(string value)
        {
            if (!IsValidCode(value))
                throw new ArgumentException(string.Format("\"{0}\" holds a character that Code 39 cannot encode.", value));
            return "*" + value + "*";
        }

        public bool IsValidCode(string value)
        {
            foreach (char c in value)
            {
                if (Characters.IndexOf(c) == -1)
                    return false;
            }
            return true;
        }
    }
}
