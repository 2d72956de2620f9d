/*
 * Declares a Win32 interop entry point for moving points between window coordinate spaces.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace ValdaLor.Classes
{
    public  class WinHelper
    {
        /// <summary>
        /// The point is converted in place through ref; cPoints gives how many points to map.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, ExactSpelling = true)]
        public static extern int MapWindowPoints(IntPtr hWndFrom, IntPtr hWndTo, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Drawing.Point pt, int cPoints);   
    }
}
