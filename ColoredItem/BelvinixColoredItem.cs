/*
 * Draws a rounded rectangle with a dim grey edge, fills it with a gradient picked from Color, and
 * shows the content on it. A change of Color redraws the card because the property affects render.
 * Each visual child that is added is made hit-test invisible and takes Padding as its margin, so
 * mouse input lands on the card itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Belvinix.Common.Classes;

namespace Belvinix.Client.Libs.Controls.ColoredItem
{
    /// <summary>
    /// A card that shows its content on the gradient of its Color. The card itself takes the
    /// mouse, not its content, so a click or a drag anywhere on it has the card as its source.
    /// </summary>
    public class BelvinixColoredItem : ContentControl
    {
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register(
            "Color", typeof(ItemColor), typeof(BelvinixColoredItem),
            new FrameworkPropertyMetadata(ItemColor.Default, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Used for Default, Undefined and the four numbered colours, since none of them has its
        /// own case in BrushOf.
        /// </summary>
        private static readonly Brush DefaultBrush = new LinearGradientBrush(ColorHelper.LightGrey.Item1, ColorHelper.LightGrey.Item2, 90);

        public BelvinixColoredItem()
        {
            // The child copies Padding as its margin only when it is added. A later change of
            // Padding does not move a child that is already there.
            Padding = new Thickness(4);
        }

        public ItemColor Color
        {
            get { return (ItemColor)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);
            var child = visualAdded as FrameworkElement;
            if (child != null)
            {
                child.IsHitTestVisible = false;
                child.Margin = Padding;
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // Covers the whole render size with corners of radius 3, so the content, inset by its
            // margin, sits inside the edge.
            drawingContext.DrawRoundedRectangle(BrushOf(Color), new Pen(Brushes.DimGray, 1), new Rect(RenderSize), 3, 3);
        }

        private static Brush BrushOf(ItemColor color)
        {
            switch (color)
            {
                case ItemColor.Red:
                    return ColorHelper.RedGradient;
                case ItemColor.Yellow:
                    return ColorHelper.YellowGradient;
                case ItemColor.Green:
                    return ColorHelper.GreenGradient;
                case ItemColor.Blue:
                    return ColorHelper.BlueGradient;
                case ItemColor.Orange:
                    return ColorHelper.OrangeGradient;
                case ItemColor.Purple:
                    return ColorHelper.PurpleGradient;
                case ItemColor.Grey:
                    return ColorHelper.GreyGradient;
                default:
                    return DefaultBrush;
            }
        }
    }
}
