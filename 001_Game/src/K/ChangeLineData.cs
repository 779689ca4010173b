/*
 * The lines of the current map that DlgChangeLine lists, one row per line id.
 */
using System.Collections.Generic;

namespace K
{
    public class ChangeLineData
    {
        public class Line
        {
            public int LineID;
        }

        public List<Line> LineList = new List<Line>();
    }
}
