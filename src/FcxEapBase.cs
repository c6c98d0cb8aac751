/*
 * Empty public class holding only a parameterless constructor, with no state.
 */
using System.Windows.Forms;

namespace PMEapControl
{
    public class FcxEapBase
    {
        public FcxEapBase()
        {
        }
    }
}
