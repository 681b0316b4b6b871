using System.Drawing;
using System.Windows.Forms;

namespace netConfig
{
    /// <summary>
    /// Small section marker: a filled triangle drawn around the control's centre. E810NetCfg turns
    /// each marker once through myTriangle.Rotate; Rotate turns the corners about (0,0), so they are
    /// kept around the origin here and the drawing is moved to the middle of the control.
    /// </summary>
    public class myControl : UserControl
    {
        /// <summary>
        /// Corners in a 12 x 12 box centred on (0,0), pointing up until rotated.
        /// </summary>
        public Triangle myTriangle;

        public myControl()
        {
            myTriangle = new Triangle(new PointF(-5, 3), new PointF(5, 3), new PointF(0, -5));
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // myControl
            //
            this.Name = "myControl";
            this.Size = new System.Drawing.Size(12, 12);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.myControl_Paint);
            this.ResumeLayout(false);
        }

        private void myControl_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.TranslateTransform(this.Width / 2f, this.Height / 2f);
            myTriangle.Draw(e.Graphics);
        }
    }
}
