/*
 * One legend row for a pie slice, loaded from PieLegendItem.xaml and linked to its PieSlice in
 * both directions. Hovering the row starts the slice's animations, and the slice in turn calls
 * Enter and Leave to run this row's storyboards, so wedge and row highlight together.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Graphs
{
    public class PieLegendItem : ControlBase
    {
        /// <summary>
        /// Vertical spacing per row: the row at index 2 is placed at Top 70.
        /// </summary>
        private const double LEGEND_HEIGHT = 35;
        TextBlock label;
        ScaleTransform scale;

        /// <summary>
        /// Rectangle that represents color coding in the legend
        /// </summary>
        System.Windows.Shapes.Rectangle legendRect;

        Storyboard enterLegend;
        Storyboard leaveLegend;

        PieSlice slice;


        public PieLegendItem(string text, PieSlice slice, int index) : base(typeof(PieLegendItem))
        {
            label = FindName("legendText") as TextBlock;
            scale = FindName("ScaleGraph") as ScaleTransform;
            legendRect = FindName("legendRect") as System.Windows.Shapes.Rectangle;

            enterLegend = FindName("enterlegend") as Storyboard;
            leaveLegend = FindName("leavelegend") as Storyboard;
            this.MouseEnter += new MouseEventHandler(PieLegendItem_MouseEnter);
            this.MouseLeave += new EventHandler(PieLegendItem_MouseLeave);

            // Uses the same index as the slice's fill, so the swatch and the wedge get the same
            // colour.
            legendRect.Fill = ChartBrushes.GetBrush(index);
            
            label.Text = text;

            this.slice = slice;
            SetValue(Canvas.TopProperty, index * LEGEND_HEIGHT);
        }

        void PieLegendItem_MouseLeave(object sender, EventArgs e)
        {
            slice.AnimateExit();
            
        }

        void PieLegendItem_MouseEnter(object sender, EventArgs e)
        {
            slice.AnimateEnter();
        }

        public void Enter()
        {
            enterLegend.Begin();
        }

        public void Leave()
        {
            leaveLegend.Begin();
        }

        protected override string ResourceName
        {
            get { return "PieLegendItem.xaml"; }
        }
	
        public string Text
        {
            get{ return label.Text; }
            set{ label.Text = value; }
        }

        /// <summary>
        /// Write-only; sets both axes of the ScaleGraph transform to the same value.
        /// </summary>
        public double Scale
        {
            set
            {
                scale.ScaleX = value;
                scale.ScaleY = value;
            }
        }
        
    }


}
