/*
 * Declares a class whose only member is an empty constructor.
 */
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;

namespace GarreNia
{
    class ExcelInsertImage
    {
        public ExcelInsertImage()
        {
        }
    }
}
