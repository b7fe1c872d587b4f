// Stand-in for the maker's SYTAREX tool strip renderers (Office 2007 and web looks),
// which can't be had: plain professional renderers so the tool strips draw.
using System.Windows.Forms;

namespace SYTAREX
{
    public class Office2007Renderer : ToolStripProfessionalRenderer
    {
    }

    public class WebRenderer : ToolStripProfessionalRenderer
    {
    }
}
