using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Mellelix.Silverlight.Ixrelix.Insurance.Controls;
using Mellelix.Silverlight.Ixrelix.Insurance.DataAccess;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Aspects
{
	/// <summary>
	/// Represents a customer owning an insurance product;
	/// this component is responsible for initializing and hosting 
	/// its XAML in the parent steer disc component.
	/// </summary>
	public class Man : ControlBase
	{
		/// <summary>
		/// The current zoom factor being applied to this man component
		/// </summary>
		double currentScaleFactor = 1.0;

		/// <summary>
		/// Create and initialize a man component
		/// </summary>
		/// <param name="canvasLeft">The absolute leftwards offset</param>
		/// <param name="canvasTop">The absolute topwards offset</param>
		public Man(double canvasLeft, double canvasTop, ClaimsViewer cViewer)
			: base(typeof(Man))
		{
			// Position the control
			this.ActualControl.SetValue(Canvas.LeftProperty, canvasLeft);
			this.ActualControl.SetValue(Canvas.TopProperty, canvasTop);
			claimsViewer = cViewer;

			//Look up all of the named objects
			ClaimHistory = this.FindName("ClaimHistory") as Canvas;
			// Clicking the claim-history area opens the claims viewer passed to the constructor.
			this.ClaimHistory.MouseLeftButtonDown += new MouseEventHandler(ClaimHistory_MouseLeftButtonDown);
			
			this.ClaimHistoryOutline = this.FindName("ClaimHistoryOutline") as Path;
			// The claim count is read once, at construction; claims added later do not recolour
			// the indicator.
			int claimcount = ClaimManager.GetInstance().GetClaims().Count;
			// Colour bands by claim count: 0 or 1 is green, 2 or 3 is yellow, 4 or more is red.
			if (claimcount < 2)
			{
				this.ClaimHistoryOutline.Fill = new SolidColorBrush(Colors.Green);
			}
			else if (claimcount < 4) 
			{
				this.ClaimHistoryOutline.Fill = new SolidColorBrush(Colors.Yellow);
			}
			else
			{
				this.ClaimHistoryOutline.Fill = new SolidColorBrush(Colors.Red);
			}
		}

		private Canvas ClaimHistory;
		private void ClaimHistory_MouseLeftButtonDown(object sender, MouseEventArgs e)
		{
				claimsViewer.Show();
		}
		private Path ClaimHistoryOutline;

		/// <summary>
		/// Update the zoom factor to apply to this component
		/// </summary>
		public double Scale
		{
			get { return this.currentScaleFactor; }
			set
			{
				// Setting the same value again returns early and skips the ScaleAspect lookup.
				if (this.currentScaleFactor == value) return;

				this.currentScaleFactor = value;

				// Apply the scale factor supplied
				ScaleTransform sf = this.ActualControl.FindName("ScaleAspect") as ScaleTransform;
				// The same factor goes to both axes, so the zoom is always uniform.
				sf.SetValue(ScaleTransform.ScaleXProperty, value);
				sf.SetValue(ScaleTransform.ScaleYProperty, value);
			}
		}

		private ClaimsViewer claimsViewer;
		private int ZIndex;
	
		public int ZOrder
		{
			get{ return ZIndex; }
			set {
				// The value is kept in the field and also pushed to the Canvas.ZIndex attached
				// property; the getter reads only the field.
				ZIndex = value;
				SetValue(Canvas.ZIndexProperty, value);
			}
		}
	

		protected override string ResourceName
		{
			// This must match the embedded XAML resource that ControlBase loads for this type.
			get { return "Aspects.Man.xaml"; }
		}
	}
}
