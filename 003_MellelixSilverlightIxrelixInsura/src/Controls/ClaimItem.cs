/*
 * Builds a control from an XAML resource for one claim model. It fills text fields, shows an icon
 * by policy type, and wires mouse handlers that open or close a media panel and cycle through the
 * claim's images. Items form a nested chain in which each item hosts at most one child in its
 * ChildCanvas and keeps a parent link, so height, count, background and removal all recurse down
 * that chain. Opening or closing the panel raises HeightChanged on the item and then on each
 * ancestor, so listeners can lay out again using ActualHeight.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Mellelix.Silverlight.Ixrelix.Insurance.Models;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Controls
{
	public class ClaimItem : ControlBase
	{
		#region Private member variables

		// Constructors
		public ClaimItem( Claim claim ) : base( typeof( ClaimItem ) )
		{
			// Store the model
			model = claim;

			// Get all the references from the resource file
			MediaCanvas		 = FindName( "MediaCanvas" ) as Canvas;
			InformationCanvas = FindName( "InformationCanvas" ) as Canvas;
			ChildCanvas		 = FindName( "ChildCanvas" ) as Canvas;
			HomeIcon			 = FindName( "HomeIcon" )	as Canvas;
			AutoIcon			 = FindName( "AutoIcon" )	as Canvas;			
			// Only Auto and Home make an icon visible; any other ProductType leaves both icons as
			// the resource defines them.
			switch ( model.Policy.Type )
			{
				case ProductType.Auto:
					AutoIcon.Visibility = Visibility.Visible;
					break;
				case ProductType.Home:
					HomeIcon.Visibility = Visibility.Visible;
					break;
			}

			Description		 = FindName( "Description" ) as TextBlock;
			Description.Text = model.Description;
			Date			 = FindName( "Date" ) as TextBlock;
			Date.Text		 = model.Date.ToShortDateString();
			Amount			 = FindName( "Amount" ) as TextBlock;
			// The "C" format renders the amount as currency for the current culture.
			Amount.Text		 = model.Amount.ToString( "C" );
			LessInformation	 = FindName( "LessInformation" )	as Canvas;
			LessInformation.MouseLeftButtonDown += new MouseEventHandler( LessInformation_MouseLeftButtonDown );
			MoreInformation	 = FindName( "MoreInformation" )	as Canvas;
			MoreInformation.MouseLeftButtonDown += new MouseEventHandler( MoreInformation_MouseLeftButtonDown );
			// With no images the MoreInformation button is collapsed, so the media panel can't be
			// opened; ShiftImages also guards this case.
			if ( model.ClaimImages.Length == 0 )
			{
				MoreInformation.Visibility = Visibility.Collapsed;
			}

			ShowMedia				  = FindName( "ShowMedia" )				as Storyboard;
			// Hides the MoreInformation button once the panel has finished opening;
			// LessInformation shows it again before closing.
			ShowMedia.Completed		 += new EventHandler( ShowMedia_Completed );
			HideMedia				  = FindName( "HideMedia" )				as Storyboard;
			MainImage				  = FindName( "MainImage" )				as Image;
			NextImage				  = FindName( "NextImage" )				as Image;
			PrevImage				  = FindName( "PrevImage" )				as Image;
			NextCanvas				  = FindName( "NextCanvas" )			as Canvas;
			PrevCanvas				  = FindName( "PrevCanvas" )			as Canvas;
			NextHighlight			  = FindName( "NextHighlight" )			as Storyboard;
			NextUnHighlight			  = FindName( "NextUnHighlight" )		as Storyboard;
			PrevHighlight			  = FindName( "PrevHighlight" )			as Storyboard;
			PrevUnHighlight			  = FindName( "PrevUnHighlight" )		as Storyboard;
			NextCanvas.MouseEnter	 += new MouseEventHandler( NextCanvas_MouseEnter );
			NextCanvas.MouseLeftButtonDown += new MouseEventHandler( NextCanvas_MouseLeftButtonDown );
			NextCanvas.MouseLeave	 += new EventHandler( NextCanvas_MouseLeave );
			PrevCanvas.MouseEnter	 += new MouseEventHandler( PrevCanvas_MouseEnter );
			PrevCanvas.MouseLeftButtonDown += new MouseEventHandler( PrevCanvas_MouseLeftButtonDown );
			PrevCanvas.MouseLeave	 += new EventHandler( PrevCanvas_MouseLeave );

		}

		#region UI helpers
		// Helper function for shifting the image pointed to in the dispay
		private void ShiftImages( int i )
		{
			if ( model.ClaimImages.Length == 0 )
				return;

			// C# % keeps the dividend's sign, so stepping back from 0 gives -1 and is reset to the
			// last image. With 3 images: index 0, i = -1 gives -1 % 3 = -1, then index 2; index 2,
			// i = 1 gives 3 % 3 = 0.
			imageIndex = (imageIndex + i) % model.ClaimImages.Length;
			if ( imageIndex < 0 )
				imageIndex = model.ClaimImages.Length - 1;

			// Previous and next previews wrap around. With 3 images at index 0, prev shows image 2
			// and next shows image 1; with one image, all three show it.
			MainImage.Source    = new Uri( model.ClaimImages[imageIndex], UriKind.Relative  );
			PrevImage.Source    = new Uri( model.ClaimImages[imageIndex-1>=0?imageIndex-1:model.ClaimImages.Length - 1], UriKind.Relative  );
			NextImage.Source    = new Uri( model.ClaimImages[imageIndex+1<model.ClaimImages.Length?imageIndex+1:0], UriKind.Relative  );
		}

		// Event handlers for the image shifting buttons
		private void PrevCanvas_MouseLeave( object sender, EventArgs e )
		{
			PrevUnHighlight.Begin();
		}

		private void NextCanvas_MouseLeave( object sender, EventArgs e )
		{
			NextUnHighlight.Begin();
		}

		private void PrevCanvas_MouseLeftButtonDown( object sender, MouseEventArgs e )
		{
			ShiftImages( -1 );
		}

		private void PrevCanvas_MouseEnter( object sender, MouseEventArgs e )
		{
			PrevHighlight.Begin();
		}

		private void NextCanvas_MouseLeftButtonDown( object sender, MouseEventArgs e )
		{
			ShiftImages( 1 );
		}

		private void NextCanvas_MouseEnter( object sender, MouseEventArgs e )
		{
			NextHighlight.Begin();
		}

		// Event handler for when the media animation has completed
		private void ShowMedia_Completed( object sender, EventArgs e )
		{
			MoreInformation.Visibility = Visibility.Collapsed;
		}

		// Toggle between showing and not showing the media section
		private void LessInformation_MouseLeftButtonDown( object sender, MouseEventArgs e )
		{
			// The flag check stops repeated clicks from restarting the animation or raising height
			// changes for no change.
			if (mediaShown)
			{
				MoreInformation.Visibility = Visibility.Visible;
				HideMedia.Begin();
				mediaShown = false;
				SignalHeightChange();
			}
		}

		private void MoreInformation_MouseLeftButtonDown( object sender, MouseEventArgs e )
		{
			if (!mediaShown)
			{
				// Shift by 0 loads the images for the current index before the panel animates in.
				// imageIndex is kept between openings, so reopening shows the last image viewed.
				ShiftImages( 0 );
				ShowMedia.Begin();
				// mediaShown is set before the signal so listeners reading ActualHeight already
				// see the media height included.
				mediaShown = true;
				SignalHeightChange();
			}
		}
		#endregion

		#endregion

		#region Public members
		
		// Return the ACTUAL height of this and all nested children
		public double ActualHeight
		{
			get
			{
				// Sums the canvases' Height property values, not measured layout, adding media
				// height only while the panel is open, plus the heights of the whole chain below.
				double h = InformationCanvas.Height;
				if ( mediaShown )
					h += MediaCanvas.Height;
				if ( child != null )
				{
					h += child.ActualHeight;
				}

				return h;
			}
		}

		// Return the nested child
		public ClaimItem Child
		{
			get
			{
				return child;
			}
		}
		
		// Return the total count of ClaimItems present
		public int ChildCount
		{
			get
			{
				// Counts descendants only, not this item: for a chain A→B→C, A returns 2 and C
				// returns 0.
				return (child == null ? 0 : 1 + child.ChildCount );
			}
		}

		// Add a new child to this or to one of the nested children
		public void AddChild( ClaimItem newChild )
		{
			// New items are always appended at the end of the chain, so each item has at most one
			// direct child and nests inside the last item's ChildCanvas.
			if ( child != null )
			{
				child.AddChild( newChild );
			}
			else
			{
				child		= newChild;
				child.parent = this;
				ChildCanvas.Children.Add( newChild );
			}
		}

		// Remove a specific child
		public bool RemoveChild( ClaimItem oldChild )
		{
			// Unlinks oldChild and splices its own child up into its place. The grandchild is
			// first taken out of the removed item's canvas, because a UI element can belong to
			// only one panel at a time. Returns true when found and false after reaching the end
			// of the chain.
			if ( child != null && child == oldChild )
			{
				ChildCanvas.Children.Clear();
				if ( child.Child != null )
				{
					child.ChildCanvas.Children.Clear();
					ChildCanvas.Children.Add( child.Child );
					child = child.Child;
					child.parent = this;
				}
				else
				{
					child = null;
				}
				return true;
			}
			else if ( child != null )
			{
				return child.RemoveChild( oldChild );
			}
			return false;
		}

		// Alternate the background color of the child canvases
		public void SetAlternatingBackground( bool blue )
		{
			// Both brushes use the same colour, with alpha 61 for a tint or 0 for full
			// transparency. The flag flips at each level, so a chain A(true)→B→C comes out tinted,
			// clear, tinted.
			if ( blue )
			{
				MediaCanvas.Background		 = new SolidColorBrush( Color.FromArgb( 61,  29,  98, 175) );
				InformationCanvas.Background = new SolidColorBrush( Color.FromArgb( 61,  29,  98, 175) );
			}
			else
			{
				MediaCanvas.Background		 = new SolidColorBrush( Color.FromArgb( 0,  29,  98, 175) );
				InformationCanvas.Background = new SolidColorBrush( Color.FromArgb( 0, 29,  98, 175) );
			}
			if ( child != null ) child.SetAlternatingBackground( !blue );
		}
		#endregion

		#region Framework overrides
		/// <summary>
		/// Names the XAML resource this control is built from; the FindName lookups in the
		/// constructor depend on the elements it defines.
		/// </summary>
		protected override string ResourceName									{ get { return "Controls.ClaimItem.xaml"; } }
		#endregion

		#region Height Changed event
		public event EventHandler HeightChanged;
		/// <summary>
		/// Raises the event on this item, then walks up the parent links so every ancestor, whose
		/// ActualHeight includes this item, is notified too.
		/// </summary>
		private void SignalHeightChange()
		{
			if ( HeightChanged != null )
			{
				HeightChanged( this, new EventArgs() );
			}
			if ( parent != null )
			{
				parent.SignalHeightChange();
			}
		}
		#endregion

		#region Instance Variables
		private Canvas MediaCanvas;
		private Canvas InformationCanvas;
		private Canvas ChildCanvas;
		private Canvas HomeIcon, AutoIcon;
		private TextBlock Description, Date, Amount;
		private Canvas LessInformation;
		private Canvas MoreInformation;
		private Storyboard ShowMedia, HideMedia;
		private Image MainImage, NextImage, PrevImage;
		private Canvas NextCanvas, PrevCanvas;
		private Storyboard NextHighlight, NextUnHighlight;
		private Storyboard PrevHighlight, PrevUnHighlight;
		#endregion

		#region Local member variables
		/// <summary>
		/// Set by AddChild and by RemoveChild when splicing; it stays null for the top item of a
		/// chain.
		/// </summary>
		private ClaimItem parent	= null;
		private ClaimItem child		= null;
		private bool mediaShown		= false;
		private Claim model			= null;
		private int imageIndex		= 0;
		#endregion
	}
}
