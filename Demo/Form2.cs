using System.Windows.Forms;

namespace Demo
{
    /// <summary>
    /// A form with no content or behaviour of its own beyond Form.
    /// </summary>
    public class Form2 : Form
    {
    }
}
