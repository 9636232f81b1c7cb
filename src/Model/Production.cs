/*
 * Holds one grammar production as a left-side string and a right-side string, with a read-only
 * sign between them. The sides are plain fields that raise no change notification when set.
 */
using System.Windows;

namespace FormalLanguages.Model
{
    public class Production : DependencyObject
    {
        private string leftSide;
        private string rightSide;
        /// <summary>
        /// Sign has no setter, so this value never changes.
        /// </summary>
        private string sign = "=>";
        public string Sign
        {
            get
            {
                return sign;
            }
        }

        public string LeftSide
        {
            get { return leftSide; }
            set
            {
                leftSide = value;
            }
        }

        public string RightSide
        {
            get { return rightSide; }
            set
            {
                rightSide = value;
            }
        }
    }
}
