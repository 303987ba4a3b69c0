/*
 * Describes a colour pattern between two points, with a list of colours and a name made from a
 * process-wide counter; the setters return this so calls can be chained.
 */
using System.Collections;
using System.Drawing;

namespace SharpVectors.Renderer.PDF
{
    public class Pattern
    {
        /// <summary>
        /// Shared by all instances and incremented without locking; the first pattern gets id 1 and
        /// the name "/P1".
        /// </summary>
        private static int iCnt = 1;

        private ArrayList colors = new ArrayList();

        private float x1;
        private float y1;
        private float x2;
        private float y2;

        private int id;
        private string name;

        public Pattern()
        {
            this.id = iCnt++;
            this.name = "/P" + id;
        }

        public int getId()
        {
            return id;
        }

        public string getName()
        {
            return name;
        }

        public ArrayList getColors()
        {
            return colors;
        }

        public Pattern addColor(Color color)
        {
            colors.Add(color);
            return this;
        }

        /// <summary>
        /// Only stores the four values; for example, new Pattern().addColor(Color.Red).setCoords(0,
        /// 0, 100, 0) chains both setters.
        /// </summary>
        public Pattern setCoords(float x1, float y1,
                                   float x2, float y2)
        {
            this.x1 = x1;
            this.y1 = y1;
            this.x2 = x2;
            this.y2 = y2;
            return this;
        }

        public float getX1()
        {
            return x1;
        }

        public float getX2()
        {
            return x2;
        }

        public float getY1()
        {
            return y1;
        }

        public float getY2()
        {
            return y2;
        }
    }
}
