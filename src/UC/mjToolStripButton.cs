/*
 * Toolbar button whose image and text keep TextImageSpacing pixels between them when it paints.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lornenix.UC
{
    public class mjToolStripButton : ToolStripButton
    {
        [DefaultValue(0)]
        public int TextImageSpacing { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            ToolStripRenderer renderer = Owner?.Renderer;
            // The default painting is used when there is no owner renderer, no image, or a display
            // style other than ImageAndText. TextImageSpacing has no effect in those cases.
            if (renderer == null || Image == null || DisplayStyle != ToolStripItemDisplayStyle.ImageAndText)
            {
                base.OnPaint(e);
                return;
            }
            // The background is drawn first so that the image and text drawn afterwards appear
            // over it.
            renderer.DrawButtonBackground(new ToolStripItemRenderEventArgs(e.Graphics, this));
            Rectangle content = ContentRectangle;
            Size textSize = TextRenderer.MeasureText(Text, Font);
            Size imageSize = Image.Size;
            Rectangle imageRect, textRect;
            if (TextImageRelation == TextImageRelation.ImageAboveText)
            {
                // The image, spacing and text are centred as one block. For example, with a
                // content height of 60, image height 32, spacing 4 and text height 16, top is
                // content.Top + (60 - 32 - 4 - 16) / 2, which is content.Top + 4. The text then
                // starts 4 pixels below the image.
                int top = content.Top + (content.Height - imageSize.Height - TextImageSpacing - textSize.Height) / 2;
                imageRect = new Rectangle(content.Left + (content.Width - imageSize.Width) / 2, top, imageSize.Width, imageSize.Height);
                textRect = new Rectangle(content.Left, imageRect.Bottom + TextImageSpacing, content.Width, textSize.Height);
            }
            else
            {
                // Every relation other than ImageAboveText takes this branch: image on the left,
                // then the spacing, then the text, centred together. For example, width 100, image
                // 24, spacing 6 and text 40 give a left of content.Left + 15.
                int left = content.Left + (content.Width - imageSize.Width - TextImageSpacing - textSize.Width) / 2;
                imageRect = new Rectangle(left, content.Top + (content.Height - imageSize.Height) / 2, imageSize.Width, imageSize.Height);
                textRect = new Rectangle(imageRect.Right + TextImageSpacing, content.Top, textSize.Width, content.Height);
            }
            renderer.DrawItemImage(new ToolStripItemImageRenderEventArgs(e.Graphics, this, Image, imageRect));
            // The text is centred inside its rectangle, which is already sized to the measured
            // text along the axis where spacing applies.
            renderer.DrawItemText(new ToolStripItemTextRenderEventArgs(e.Graphics, this, Text, textRect, ForeColor, Font, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter));
        }
    }
}
