using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Mellelix.Silverlight.Ixrelix.Insurance.Aspects;
using Mellelix.Silverlight.Ixrelix.Insurance.ContentScreens;
using Mellelix.Silverlight.Ixrelix.Insurance.CustomEventArgs;
using Mellelix.Silverlight.Ixrelix.Insurance.DataAccess;
using Mellelix.Silverlight.Ixrelix.Insurance.Models;
using System.Text;
using System.Windows.Browser;


namespace Mellelix.Silverlight.Ixrelix.Insurance
{
	/// <summary>
	/// Marked scriptable so that page script can call members such as ScaleContainer.
	/// </summary>
	[Scriptable]
	public class MainWindow : Canvas
	{

		#region Constants

		/// <summary>
		/// Sets the top margin for content screens
		/// </summary>
		const double mainContentTopMargin = 50.0;
		const double mainContentLeftMargin = 50.0;


		const string screenPrefix = "Screen_";

		#endregion


		#region Page Controls and Animations

		/// <summary>
		/// Provides a scaling facility so that the work-flow animation can saturate the required screen area 
		/// </summary>
		ScaleTransform MainWindowScale;

		/// <summary>
		/// Represents 360 animation that scales down the visualisation and moves it to the left
		/// </summary>
		Storyboard my360Flyout;

		/// <summary>
		/// Represents 360 animation that scales up the visualisation and moves it to the right
		/// </summary>
		Storyboard my360Flyin;

		/// <summary>
		/// Represents the navigation panel opening animation
		/// </summary>
		Storyboard navPanelOpen;

		/// <summary>
		/// Represents the navigation panel closing animation
		/// </summary>
		Storyboard navPanelClose;

		/// <summary>
		/// Represents the work flow subject screen fading in animation
		/// </summary>
		Storyboard contentFadeIn;
		DoubleAnimationUsingKeyFrames contentFadeInAnim;

		/// <summary>
		/// Represents the work flow subject screen fading out animation
		/// </summary>
		Storyboard contentFadeOut;
		DoubleAnimationUsingKeyFrames contentFadeOutAnim;

		/// <summary>
		/// Represents the container for the navigation panel
		/// </summary>
		Canvas NavPanel;

		/// <summary>
		/// Represents the search string text box in the navigation panel
		/// </summary>
		TextBlock txtSearch;

		/// <summary>
		/// Represents the magnifier icon in the navigation panel
		/// </summary>
		Canvas MagnifierIcon1;

		/// <summary>
		/// Represents the new user icon in the navigation panel
		/// </summary>
		Canvas NewUserIcon;

		/// <summary>
		/// Represents the root canvas hosting the content screens
		/// </summary>
		Canvas topCanvas;

		/// <summary>
		/// The index of the screen currently shown
		/// </summary>
		int currentScreen;


		private void InitializeComponent()
		{

			this.MainWindowScale = this.FindName("MainWindowScale") as ScaleTransform;
			this.my360Flyout = this.FindName("my360Flyout") as Storyboard;
			this.my360Flyin = this.FindName("my360Flyin") as Storyboard;
			this.navPanelOpen = this.FindName("navPanelOpen") as Storyboard;
			this.navPanelClose = this.FindName("navPanelClose") as Storyboard;
			this.contentFadeIn = this.FindName("contentFadeIn") as Storyboard;
			this.contentFadeInAnim = this.FindName("contentFadeInAnim") as DoubleAnimationUsingKeyFrames;
			this.contentFadeOut = this.FindName("contentFadeOut") as Storyboard;
			this.contentFadeOutAnim = this.FindName("contentFadeOutAnim") as DoubleAnimationUsingKeyFrames;
			this.NavPanel = this.FindName("NavPanel") as Canvas;
			this.txtSearch = this.FindName("txtSearch") as TextBlock;
			this.MagnifierIcon1 = this.FindName("MagnifierIcon1") as Canvas;
			this.NewUserIcon = this.FindName("NewUserIcon") as Canvas;

		}

		#endregion

		#region Page Event Handlers

		List<ContentScreen> screens = new List<ContentScreen>();

		/// <summary>
		/// This handler performs initialization logic
		/// </summary>
		/// <param name="o">The sender</param>
		/// <param name="e">The event arguments</param>
		public void Page_Loaded(object o, EventArgs e)
		{
			// Required to initialize variables
			InitializeComponent();


			// Page script reaches this object through the name "MainWindow", so renaming it breaks
			// those callers.
			WebApplication.Current.RegisterScriptableObject("MainWindow", this);


			// The sender of Loaded is taken to be the root canvas; later name lookups go through
			// it.
			topCanvas = (Canvas)o;

			// Create the default screen to be loaded
			screens.Add(new View360(this));

			currentScreen = 0;
			// Position and initialize the screen
			screens[currentScreen].SetValue(Canvas.ZIndexProperty, 2);
			screens[currentScreen].SetValue(Canvas.LeftProperty, mainContentLeftMargin);
			screens[currentScreen].SetValue(Canvas.TopProperty, mainContentTopMargin);
			// Naming the screen "Screen_" plus its index lets the fade-in animation target it by
			// name in ChangeScreen.
			screens[currentScreen].SetValue(Canvas.NameProperty, screenPrefix + currentScreen.ToString());
			topCanvas.Children.Add(screens[currentScreen]);

			// The size at load time is stored before any scaling is applied.
			Controller.GetInstance().OriginalHeight = base.Height;
			Controller.GetInstance().OriginalWidth = base.Width;

			txtBoxEventHandlerHelper = new KeyPresseventHandler();
		}

		private KeyPresseventHandler txtBoxEventHandlerHelper = null;


		/// <summary>
		/// Scales the container for the content
		/// </summary>
		/// <param name="containerHeight">The height of the container</param>
		/// <param name="containerWidth">The width of the container</param>
		[Scriptable]
		public void ScaleContainer(double containerHeight, double containerWidth)
		{
			// A zero height or width is ignored, which keeps the scale from collapsing to zero.
			if ((containerHeight != 0) && (containerWidth != 0))
			{
				ScaleTransform scaled = this.topCanvas.FindName("MainWindowScale") as ScaleTransform;



				// Both axes scale by height over 800, so a 600-high container gives 0.75; the
				// width only takes part in the zero check.
				scaled.ScaleX = containerHeight / 800;
				scaled.ScaleY = containerHeight / 800;

			}
		}

		/// <summary>
		/// Called when the mouse enters the navigation panel
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The event parameters</param>
		protected void NavPanel_MouseEnter(object sender, MouseEventArgs e)
		{
			this.navPanelOpen.Begin();
		}

		protected void NavPanel_MouseLeave(object sender, EventArgs e)
		{
			this.navPanelClose.Begin();
		}

		protected void MouseEnter_Hand(object sender, EventArgs e)
		{
			UIElement element = sender as UIElement;
			element.Cursor = Cursors.Hand;
		}

		protected void MouseLeave_Arrow(object sender, EventArgs e)
		{
			UIElement element = sender as UIElement;
			element.Cursor = Cursors.Arrow;
		}

		protected void MouseEnter_Nav360(object sender, EventArgs e)
		{
			UIElement element = sender as UIElement;
			element.Cursor = Cursors.Hand;

			Canvas Disc = this.topCanvas.FindName("Disc") as Canvas;
			// The icons are lifted 2 pixels on enter, and MouseLeave_Nav360 lowers them by the
			// same 2, so the pair must stay symmetric.
			Disc.SetValue(Canvas.TopProperty, (Double)Disc.GetValue(Canvas.TopProperty) - 2);
			Canvas Man = this.topCanvas.FindName("ManIcon") as Canvas;
			Man.SetValue(Canvas.TopProperty, (Double)Man.GetValue(Canvas.TopProperty) - 2);
		}

		protected void MouseLeave_Nav360(object sender, EventArgs e)
		{
			UIElement element = sender as UIElement;
			element.Cursor = Cursors.Arrow;

			Canvas Disc = this.topCanvas.FindName("Disc") as Canvas;
			Disc.SetValue(Canvas.TopProperty, (Double)Disc.GetValue(Canvas.TopProperty) + 2);
			Canvas Man = this.topCanvas.FindName("ManIcon") as Canvas;
			Man.SetValue(Canvas.TopProperty, (Double)Man.GetValue(Canvas.TopProperty) + 2);
		}

		protected void NavButton0_Click(object sender, EventArgs e)
		{

		}
		protected void NavButton1_Click(object sender, EventArgs e)
		{

		}

		protected void NavButton2_Click(object sender, EventArgs e)
		{

		}

		protected void NavButton3_Click(object sender, EventArgs e)
		{

		}

		protected void Nav360_Click(object sender, EventArgs e)
		{

		}
		protected void Ad_MouseEnter(object sender, EventArgs e)
		{

		}
		protected void Ad_MouseClick(object sender, EventArgs e)
		{
		}

		StringBuilder buffer = null;
		protected void txtSearch_GetFocusToTestBox(object sender, EventArgs e)
		{
			// Focus starts a fresh buffer; keys typed while the buffer is null are ignored.
			buffer = new StringBuilder();
			txtSearch.Text = "";
		}

		protected void SearchStringGen(object sender, System.Windows.Input.KeyboardEventArgs e)
		{
			if (buffer != null)
			{				
				string result = null;
				// When Key reports 255, the platform key code is translated instead.
				if (e.Key == 255)
				{
					//Safari
					result = txtBoxEventHandlerHelper.GetKey(e.PlatformKeyCode, e.Shift);
				}
				else
				{
					result = txtBoxEventHandlerHelper.GetKey(e.Key, e.Shift);
				}		
				HandleKey(result); 
			}
		}

		protected void GetSearchedData(object o, EventArgs e) 
		{
			string data = HtmlPage.Document.GetElementByID("Button1").GetProperty<string>("value");
			txtSearch.Text = data;
		}

		#endregion


		#region Flyout/flyin animation handlers

		void Nav360FlyoutAnim_Completed(object sender, EventArgs e)
		{
			this.LoadScreen(typeof(View360), null);
		}

		void StartNav360FlyInAnimation()
		{
			Storyboard panelAnim = (Storyboard)topCanvas.FindName("my360Flyin");
			panelAnim.Begin();
		}

		#endregion

		#region Screen Loading/Changing

		void LoadScreen(Type screenType, Product accountToLoad)
		{
			// Does screen of the type requested already exist?
			bool existingScreen = false;
			// The loop does not stop at a match, so ChangeScreen runs once for each screen of the
			// requested type.
			for (int screenCounter = 0; screenCounter < screens.Count; screenCounter++)
			{
				if (screens[screenCounter].GetType() == screenType)
				{
					// The screen to change to is already loaded; Change to it
					existingScreen = true;
					ChangeScreen(screenCounter);
				}
			}

			// No existing screen; create the screen to be loaded
			if (existingScreen == false)
			{
				// Create and position the screen
				switch (screenType.Name)
				{
					case ("BillPay"):
						break;
					case ("Heloc"):
						break;
					case ("MortgageCalculator"):
						break;
					case ("Portfolio"):
						break;
					case ("StatementViewer"):
						break;
					case ("View360"):
						screens.Add(new View360(this));
						break;
				}

                // The last entry in the list is named "Screen_" plus its index, for the fade-in
                // target.
                this.screens[this.screens.Count - 1].SetValue(Canvas.NameProperty, screenPrefix + (this.screens.Count - 1).ToString());

				this.topCanvas.Children.Add(this.screens[this.screens.Count - 1]);
				ChangeScreen(screens.Count - 1);
			}


		}


		void ChangeScreen(int index)
		{
			// Hide current screen, and update titles
			for (int i = 0; i < screens.Count; i++)
			{
				// Every screen is hidden, including the target, and then only the target is made
				// visible again below.
				screens[i].Opacity = 0;
				screens[i].Visibility = Visibility.Collapsed;
				screens[i].ScreenHideActions();
			}

			// Position and update current screens position and titles
			screens[index].SetValue(Canvas.ZIndexProperty, 2);
			screens[index].SetValue(Canvas.LeftProperty, mainContentLeftMargin); //move the screen to center of the browser pane.
			screens[index].SetValue(Canvas.TopProperty, mainContentTopMargin);			

			screens[index].ScreenShowActions();
			// The target starts fully transparent so that the fade-in animation brings it up from
			// zero.
			screens[index].Opacity = 0;
			screens[index].Visibility = Visibility.Visible;

			// If current screen is 360 view call Nav360 flyin animation
			if (screens[index].GetType() == typeof(View360))
			{
				StartNav360FlyInAnimation();
			}

			// Specify screen to fade in and begin fade in animation
			Storyboard sb = (Storyboard)topCanvas.FindName("contentFadeIn");
			// The storyboard is stopped before its animation is retargeted at the new screen.
			sb.Stop();
			DoubleAnimationUsingKeyFrames da = (DoubleAnimationUsingKeyFrames)topCanvas.FindName("contentFadeInAnim");
			da.SetValue(Storyboard.TargetNameProperty, screenPrefix + index);
			sb.Begin();

			currentScreen = index;

			// Change AD
			ChangeAd();
		}



		void ChangeAd()
		{
			Random r = new Random();
			int page = 0;
			// Assign calculator to page 1, statement to page 2, Portfolio to page 3, all others a random number between 2 and 3
			switch (this.screens[currentScreen].GetType().Name)
			{
				case "MortgageCalculator":
					page = 1;
					break;
				case "StatementViewer":
					page = 2;
					break;
				case "Portfolio":
					page = 3;
						break;
				default:
					// Next(2, 4) returns 2 or 3, since the upper bound is exclusive.
					page = r.Next(2, 4);
					break;
			}

			// Change the AD image
			Image AD = this.topCanvas.FindName("AdImage") as Image;
			try
			{
				AD.SetValue(Image.SourceProperty, "Assets/IxrelixPlaceholder.png");
			}
			catch (Exception)
			{
			}
		}

		#endregion





		public void OnAspectClicked(object sender, EventArgs e)
		{
			Aspect item = (Aspect)sender;
			Product prod = ((NavEventArgs)e).Account;

			switch (prod.Type)
			{
				case ProductType.Life:
				case ProductType.College:
				case ProductType.Umbrella:
					// Only life, college and umbrella products count, and only when the item was
					// clicked without a drag and is marked favourite.
					if (!item.HasMouseMoved && prod.Favourite == true)
					{
						Controller.GetInstance().AddFavouriteProduct(prod);
					}
					break;
			}
		}



		public void OnHomeClicked(object sender, EventArgs e)
		{
			Nav360_Click(sender, e);
		}

		/// <summary>
		/// Executed whenever a character or a meta-character is lifted
		/// </summary>
		private void UpdateText()
		{
			this.txtSearch.Text = buffer.ToString();
		}

		#region Handle Key

		private void HandleKey(string result)
		{
			if (result == KeyPresseventHandler.BACKSPACE)
			{
				if (buffer.Length > 0)
					buffer.Remove(buffer.Length - 1, 1);
				UpdateText();
			}
			else if (result == KeyPresseventHandler.ESCAPE)
			{
				// Escape drops the buffer, so typing is ignored until the box gets focus again.
				buffer = null;
				this.navPanelClose.Begin();
			}
			else if (result == KeyPresseventHandler.ENTER)
			{
				string currentUrl = HtmlPage.DocumentUri.ToString();
				// Any existing query is stripped first (both in escaped form), so repeated searches do not stack
				// CustomerName parameters.
				if (HtmlPage.QueryString.Count != 0)
					currentUrl = HtmlPage.DocumentUri.AbsoluteUri.Replace(HtmlPage.DocumentUri.Query, "");
				// Setting Location reloads the page with the typed name as the query.
				HtmlPage.Window.SetProperty("Location", currentUrl + "?CustomerName=" + Uri.EscapeDataString(buffer.ToString()));
			}
			else
			{
				buffer.Append(result);
				UpdateText();
			}
		}

		#endregion
	}
}
