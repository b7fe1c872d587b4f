/*
 * Declares private float X, Y and Z coordinates defaulting to 0, a Label string, and a Size
 * defaulting to 1.
 */
using ESGraphics3;
using iccLibrary;
using System.Windows.Forms;

namespace ZennoRia.UTObjects.Defect
{
  class UTDefect
  {
    private float X = 0.0F;
    private float Y = 0.0F;
    private float Z = 0.0F;
    private string Label = "";
    private float Size = 1.0F;
  }

}
