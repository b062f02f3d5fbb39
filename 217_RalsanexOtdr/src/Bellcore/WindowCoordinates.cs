/*
 * Plain holder for two x and two y integer coordinates, each behind a get/set property with no
 * checks. Nothing ties X1 to X2 or Y1 to Y2, so either pair may come in any order, and a new
 * instance starts with all four at zero.
 */
using System;
using Ralsanex.Otdr.Exceptions;

namespace Ralsanex.Otdr.Bellcore
{
    public class WindowCoordinates
    {
        public WindowCoordinates()
        {
        }

        private Int32 x1;
        public Int32 X1
        {
            get
            {
                return x1;
            }
            set
            {
                x1 = value;
            }
        }

        private Int32 x2;
        public Int32 X2
        {
            get
            {
                return x2;
            }
            set
            {
                x2 = value;
            }
        }

        private Int32 y1;
        public Int32 Y1
        {
            get
            {
                return y1;
            }
            set
            {
                y1 = value;
            }
        }

        private Int32 y2;
        public Int32 Y2
        {
            get
            {
                return y2;
            }
            set
            {
                y2 = value;
            }
        }
    }
}
