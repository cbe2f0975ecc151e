/*
 * Builds a fixed palette of color pairs and frozen vertical gradient brushes once, when the class
 * is first used. Pair turns six bytes into two colors, and Gradient turns a pair into a brush that
 * runs from the first color to the second. Static initializers run in text order, so each pair
 * must be declared above the list and the brushes that read it. Moving one below them would pass
 * null, and Gradient would then throw.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace Belvinix.Common.Classes
{
    /// <summary>
    /// The palette of the agenda and the status displays. Each tuple is the top and the bottom color
    /// of a vertical gradient.
    /// </summary>
    public static class ColorHelper
    {
        /// <summary>
        /// The six bytes are the red, green and blue of the top color, followed by those of the
        /// bottom color.
        /// </summary>
        public static readonly Tuple<Color, Color> Blue = Pair(0x4A, 0x86, 0xC8, 0x2A, 0x5F, 0x9E);
        public static readonly Tuple<Color, Color> Red = Pair(0xD9, 0x4A, 0x4A, 0xA8, 0x2A, 0x2A);
        public static readonly Tuple<Color, Color> Orange = Pair(0xF0, 0x9A, 0x3E, 0xCC, 0x72, 0x1A);
        public static readonly Tuple<Color, Color> Green = Pair(0x5C, 0xB8, 0x5C, 0x3A, 0x8E, 0x3A);
        public static readonly Tuple<Color, Color> Grey = Pair(0xA0, 0xA0, 0xA0, 0x78, 0x78, 0x78);
        public static readonly Tuple<Color, Color> Purple = Pair(0x9B, 0x6B, 0xC8, 0x74, 0x45, 0xA0);
        public static readonly Tuple<Color, Color> Yellow = Pair(0xF5, 0xE0, 0x5A, 0xD6, 0xBC, 0x2C);

        /// <summary>
        /// No brush is built here for the light pairs; they are reached through Colors.
        /// </summary>
        public static readonly Tuple<Color, Color> LightBlue = Pair(0xD6, 0xE6, 0xF7, 0xB5, 0xD0, 0xEE);
        public static readonly Tuple<Color, Color> LightRed = Pair(0xF8, 0xD7, 0xD7, 0xEF, 0xB0, 0xB0);
        public static readonly Tuple<Color, Color> LightOrange = Pair(0xFD, 0xE8, 0xD0, 0xF8, 0xCF, 0xA0);
        public static readonly Tuple<Color, Color> LightGreen = Pair(0xDD, 0xF1, 0xDD, 0xB9, 0xE2, 0xB9);
        public static readonly Tuple<Color, Color> LightGrey = Pair(0xEE, 0xEE, 0xEE, 0xD4, 0xD4, 0xD4);
        public static readonly Tuple<Color, Color> LightPurple = Pair(0xEB, 0xE0, 0xF5, 0xD5, 0xC2, 0xEB);

        /// <summary>
        /// Per AppointmentColorType value i: the dark pair at i * 2, the light pair at i * 2 + 1.
        /// </summary>
        public static readonly IList<Tuple<Color, Color>> Colors = new List<Tuple<Color, Color>>
        {
            Blue, LightBlue, Red, LightRed, Orange, LightOrange, Green, LightGreen, Grey, LightGrey, Purple, LightPurple
        };

        /// <summary>
        /// Yellow gets a brush but has no place in Colors, so the AppointmentColorType indexing
        /// never reaches it.
        /// </summary>
        public static readonly LinearGradientBrush BlueGradient = Gradient(Blue);
        public static readonly LinearGradientBrush RedGradient = Gradient(Red);
        public static readonly LinearGradientBrush OrangeGradient = Gradient(Orange);
        public static readonly LinearGradientBrush GreenGradient = Gradient(Green);
        public static readonly LinearGradientBrush GreyGradient = Gradient(Grey);
        public static readonly LinearGradientBrush PurpleGradient = Gradient(Purple);
        public static readonly LinearGradientBrush YellowGradient = Gradient(Yellow);

        private static Tuple<Color, Color> Pair(byte r1, byte g1, byte b1, byte r2, byte g2, byte b2)
        {
            // Color.FromRgb sets alpha to 255, so every color in the palette is opaque.
            return Tuple.Create(Color.FromRgb(r1, g1, b1), Color.FromRgb(r2, g2, b2));
        }

        private static LinearGradientBrush Gradient(Tuple<Color, Color> colors)
        {
            // An angle of 90 degrees runs the gradient from Item1 at the top to Item2 at the
            // bottom; 0 would run it left to right.
            var brush = new LinearGradientBrush(colors.Item1, colors.Item2, 90);
            // Frozen brushes can be shared by every view and thread.
            brush.Freeze();
            return brush;
        }
    }
}
