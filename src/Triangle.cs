/*
 * Stores three floating-point vertices, fills them as a solid polygon, and rotates them in place
 * around the origin (0,0), so a rotation changes what the next Draw paints.
 */
using System;
using System.Drawing;

namespace netConfig
{
    public class Triangle
    {
        /// <summary>
        /// Vertices in floating point; Rotate overwrites them.
        /// </summary>
        PointF A;
        PointF B;
        PointF C;

        public Triangle(PointF a, PointF b, PointF c)
        {
            A = a;
            B = b;
            C =c;
        }

        /// <summary>
        /// 负责绘制三角形的方法
        /// </summary>
        /// <param name="g">画布</param>
        public void Draw(Graphics g)
        {
            // A new brush is created on every call and disposed after filling, so Draw holds no
            // GDI resources between calls.
            Brush b = new SolidBrush(Color.FromArgb(34, 54, 82));//选择自己需要的颜色

            Point[] points = new Point[3];

            // The int cast truncates toward zero, so 2.7 becomes 2 and -2.7 becomes -2.
            points[0] = new Point((int)A.X, (int)A.Y);

            points[1] = new Point((int)B.X, (int)B.Y);

            points[2] = new Point((int)C.X, (int)C.Y);

            g.FillPolygon(b, points);
            b.Dispose();
        }

        /// <summary>
        /// 旋转三角形
        /// </summary>
        /// <param name="degrees">旋转度数</param>
        public void Rotate(int degrees)
        {
            //角度转换为弧度
            float x = (float)(degrees / 180f * Math.PI);

            // Rotates about (0,0), not about the triangle's centre. For example, 90 degrees moves
            // A=(1,0) to about (0,1), and with screen y pointing down this looks clockwise.
            float tempX = (float)(A.X * Math.Cos(x) - A.Y * Math.Sin(x));

            float tempY = (float)(A.X * Math.Sin(x) + A.Y * Math.Cos(x));

            // tempX and tempY hold the results so that A.Y is computed from the original A.X
            // before A.X is overwritten.
            A.X = tempX;

            A.Y = tempY;

            tempX = (float)(B.X * Math.Cos(x) - B.Y * Math.Sin(x));

            tempY = (float)(B.X * Math.Sin(x) + B.Y * Math.Cos(x));

            B.X = tempX;

            B.Y = tempY;

            tempX = (float)(C.X * Math.Cos(x) - C.Y * Math.Sin(x));

            tempY = (float)(C.X * Math.Sin(x) + C.Y * Math.Cos(x));

            C.X = tempX;

            C.Y = tempY;

        }
    }
}
