/*
 * Sorts buttons by descending tag length by reversing the arguments passed to
 * CustomButton.CompareTo.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BBCeditor
{
    public class CustomButtonsSorter : IComparer<CustomButton>
    {
        public int Compare(CustomButton x, CustomButton y)
        {
            if (y != null)
            {
                return y.CompareTo(x);
            }
            else
            {
                // A null y counts as smaller, so it sorts first.
                return 1;
            }
        }
    }
}
