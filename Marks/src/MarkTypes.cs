/*
 * Six mark kinds numbered zero to five, with Cursor as the zero value.
 */
using System;
using System.Windows.Forms;
namespace Marks
{
    // Type of Marks
    public enum MarkTypes
    {
        Cursor = 0,
        Mark = 1,
        System_Trigger = 2,
        Module_Trigger = 3,
        Module_Begin = 4,
        Module_End = 5
    };
}
