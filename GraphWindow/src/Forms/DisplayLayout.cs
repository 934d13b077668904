namespace GraphWindow.Forms
{
    /// <summary>
    /// Pixel layout of the plot in the display area picture box: the margins left of and above
    /// the graticule, the grid spacing (one division) and the tick marks.
    /// </summary>
    public static class DisplayLayout
    {
        public const int GraticuleOffset = 17;
        public const int YGraticuleOffset = 10;
        public const int DivisionConstant = 40;
        public const int TickMarks = 8;
        public const int TickDifference = 4;
    }
}
