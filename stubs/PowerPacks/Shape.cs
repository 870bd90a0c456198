// Stand-in for Microsoft.VisualBasic.PowerPacks.Shape (Visual Basic PowerPacks, not served by any
// registry): the base of the shapes a ShapeContainer draws, with the members frmDocuments sets.
using System.Drawing;

namespace Microsoft.VisualBasic.PowerPacks
{
    public abstract class Shape
    {
        public string Name { get; set; }
        public Color BorderColor { get; set; } = SystemColors.WindowText;

        /// <summary>
        /// Draws the shape's outline in its container's coordinates.
        /// </summary>
        internal abstract void Draw(Graphics graphics, Pen pen);
    }
}
