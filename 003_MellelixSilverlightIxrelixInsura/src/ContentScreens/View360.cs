/*
 * Builds the 360 view the first time the screen's Loaded event fires. It reads the product list
 * and places these on the canvas: a favourites container, an outer crescent container, a Man
 * control, a claims viewer, a totals panel and three estimator panels. Each product then becomes
 * an aspect control. Up to two products go to the favourites container when the page supplies a
 * vehicle value, and the rest go to the outer container. The public drop and spot methods work on
 * the two containers, so they need Loaded to have run first.
 */
using System;
using System.Windows.Browser;
using System.Collections.Generic;
using System.Windows.Controls;
using Mellelix.Silverlight.Ixrelix.Insurance.DataAccess;
using Mellelix.Silverlight.Ixrelix.Insurance.Models;
using Mellelix.Silverlight.Ixrelix.Insurance.Aspects;
using Mellelix.Silverlight.Ixrelix.Insurance.Controls;

namespace Mellelix.Silverlight.Ixrelix.Insurance.ContentScreens
{
    /// <summary>
    /// Every child is added to ActualControl's Children, so the ZIndex values below decide which
    /// controls overlap which.
    /// </summary>
    public class View360 : ContentScreen
    {
        private const double FAVE_CONTAINER_LEFT = 80.0;
        private const double FAVE_CONTAINER_TOP = 150.0;
        private const double FAVE_CONTAINER_INITIAL_SCALE = 0.6;
        private const int FAVE_CONTAINER_Z_INDEX = 0;

        private const double MAN_ICON_INITIAL_SCALE = 1.5;
        private const double MAN_ICON_LEFT = 350;
        private const double MAN_ICON_TOP = 220;
        private const int MAN_ICON_Z_INDEX = 70;

        private const double OUTER_CONTAINER_LEFT = 190.0;
        private const double OUTER_CONTAINER_TOP = 150.0;
        private const double OUTER_CONTAINER_INITIAL_SCALE = 2.0;
        /// <summary>
        /// A negative z-index puts the outer container beneath the favourites container, which sits
        /// at 0.
        /// </summary>
        private const int OUTER_CONTAINER_Z_INDEX = -1;

        private const double TOTALS_CONTROL_LEFT = 400;
        private const double TOTALS_CONTROL_TOP = 400;

        private const double LIFE_CONTROL_LEFT = 0.0;
        private const double LIFE_CONTROL_TOP = 30;
        /// <summary>
        /// At 300 the life estimator sits above the college, umbrella and claims viewer controls,
        /// which share 200.
        /// </summary>
        private const int LIFE_CONTROL_Z_INDEX = 300;

        private const double COLLEGE_CONTROL_LEFT = 0.0;
        private const double COLLEGE_CONTROL_TOP = 30.0;
        private const int COLLEGE_CONTROL_Z_INDEX = 200;

        private const double UMBRELLA_CONTROL_LEFT = 0.0;
        private const double UMBRELLA_CONTROL_TOP = 100.0;
        private const int UMBRELLA_CONTROL_Z_INDEX = 200;

        private const double CLAIMS_VIEWER_LEFT = 60;
        private const double CLAIMS_VIEWER_TOP = -20;
        private const int CLAIMS_VIEWER_Z_INDEX = 200;

        private MainWindow parentWindow;
        private FaveAspectContainer favoriteContainer;
        private CrescentAspectContainer outerContainer;
        private List<Aspect> aspectList = new List<Aspect>();

        private TotalsControl totalsControl;
        public LifeEstimator lifeControl;
        private CollegeEstimator collegeControl;
        private UmbrellaEstimator umbrellaControl;
        private ClaimsViewer claimsViewer;

        /// <summary>
        /// Only stores the window and defers all layout to the Loaded handler, so the containers
        /// and panels stay null until that event fires.
        /// </summary>
        public View360(MainWindow parentWindow)
        {
            this.parentWindow = parentWindow;
            Loaded += new EventHandler(View360_Loaded);
        }

        protected override string ResourceName
        {
            get
            {
                return "ContentScreens.View360.xaml";
            }
        }

        /// <summary>
        /// Decides where a released aspect settles. A drop that either container's HitTest accepts
        /// returns at once and leaves the layout alone. Otherwise a favourite is offered to the
        /// outer container through AddToNearest. If that returns false, the favourites container is
        /// laid out again so the aspect returns to its place. Non-favourites, and favourites that
        /// AddToNearest accepted, cause the outer container to be laid out again. The &amp;&amp;
        /// short-circuit means AddToNearest is never called for a non-favourite.
        /// </summary>
        public void AspectDrop (Aspect a)
        {
            if (favoriteContainer.HitTest(a))
            {
                // Do nothing for now.  It was dropped onto the container
                return;
            }

            if (outerContainer.HitTest(a))
            {
                return;
            }

            if (a.Model.Favourite && !outerContainer.AddToNearest(a))
            {
                // A fave that could not be moved to the outer container, so put back in its place
                favoriteContainer.DistributeAspects();
            }
            else
            {
                // Otherwise lay out the outer container again
                outerContainer.DistributeAspects();
            }
        }

        /// <summary>
        /// Passes the owning container to both containers so each can show its spots;
        /// HideContainerSpots undoes this on both.
        /// </summary>
        public void ShowContainerSpots(AspectContainer aspectOwner)
        {
            favoriteContainer.ShowSpots(aspectOwner);
            outerContainer.ShowSpots(aspectOwner);
        }

        public void HideContainerSpots()
        {
            favoriteContainer.HideSpots();
            outerContainer.HideSpots();
        }




        /// <summary>
        /// Order matters here. The claims viewer must exist before the Man control, which takes it
        /// as a constructor argument. Both containers must exist before aspects are added to them.
        /// </summary>
        void View360_Loaded(object sender, EventArgs e)
        {
            
            // Get the products to be displayed
            ProductManager productManager = ProductManager.GetInstance();
            List<Product> myList = productManager.GetProducts();

            favoriteContainer = new FaveAspectContainer (FAVE_CONTAINER_LEFT, FAVE_CONTAINER_TOP);
            favoriteContainer.Scale = FAVE_CONTAINER_INITIAL_SCALE;
            favoriteContainer.SetValue(Canvas.ZIndexProperty, FAVE_CONTAINER_Z_INDEX);
            ActualControl.Children.Add(favoriteContainer);

            claimsViewer = new ClaimsViewer();
            claimsViewer.SetValue(Canvas.LeftProperty, CLAIMS_VIEWER_LEFT);
            claimsViewer.SetValue(Canvas.TopProperty, CLAIMS_VIEWER_TOP);
            claimsViewer.SetValue(Canvas.ZIndexProperty, CLAIMS_VIEWER_Z_INDEX);
            try
            {
                ActualControl.Children.Add(claimsViewer);
            }
            catch (Exception) { 
                // An exception is thrown if the claimsViewer is added to a canvas that
                // already has it.
            }

            Man myMan = new Man(MAN_ICON_LEFT, MAN_ICON_TOP, claimsViewer);
            myMan.Scale = MAN_ICON_INITIAL_SCALE;
            myMan.ZOrder = MAN_ICON_Z_INDEX;
            ActualControl.Children.Add(myMan);

            outerContainer = new CrescentAspectContainer(OUTER_CONTAINER_LEFT, OUTER_CONTAINER_TOP);
            outerContainer.Scale = OUTER_CONTAINER_INITIAL_SCALE;
            outerContainer.SetValue(Canvas.ZIndexProperty, OUTER_CONTAINER_Z_INDEX);
            ActualControl.Children.Add(outerContainer);

            totalsControl = new TotalsControl();
            totalsControl.SetValue(Canvas.LeftProperty, TOTALS_CONTROL_LEFT);
            totalsControl.SetValue(Canvas.TopProperty, TOTALS_CONTROL_TOP);
            ActualControl.Children.Add(totalsControl);

            lifeControl = new LifeEstimator();
            lifeControl.SetValue(Canvas.LeftProperty, LIFE_CONTROL_LEFT);
            lifeControl.SetValue(Canvas.TopProperty, LIFE_CONTROL_TOP);
            lifeControl.SetValue(Canvas.ZIndexProperty, LIFE_CONTROL_Z_INDEX);
            ActualControl.Children.Add(lifeControl);

            collegeControl = new CollegeEstimator();
            collegeControl.SetValue(Canvas.LeftProperty, COLLEGE_CONTROL_LEFT);
            collegeControl.SetValue(Canvas.TopProperty, COLLEGE_CONTROL_TOP);
            collegeControl.SetValue(Canvas.ZIndexProperty, COLLEGE_CONTROL_Z_INDEX);
            ActualControl.Children.Add(collegeControl);

            umbrellaControl = new UmbrellaEstimator();
            umbrellaControl.SetValue(Canvas.LeftProperty, UMBRELLA_CONTROL_LEFT);
            umbrellaControl.SetValue(Canvas.TopProperty, UMBRELLA_CONTROL_TOP);
            umbrellaControl.SetValue(Canvas.ZIndexProperty, UMBRELLA_CONTROL_Z_INDEX);
            ActualControl.Children.Add(umbrellaControl);

            // Set up aspects in the faveContainer
            int favesToDisplay = 0;
            // Reads the value property of the page's Vehicle_Name element through the browser
            // bridge. With a value and five products, favesToDisplay becomes Math.Min(2, 5) = 2.
            // With one product it is 1. With no products the branch is skipped and it stays 0.
            String VehicleString = HtmlPage.Document.GetElementByID("Vehicle_Name").GetProperty<string>("value");
            if (VehicleString == null)
               {
                 favesToDisplay = 0;// no vehicle value on the page, so no faves are shown
               }
            else if (myList.Count > favesToDisplay)
                {
                    favesToDisplay = Math.Min(2, myList.Count);
                }

            // This code to replicate the Vehicle entry is temporary and for demo purposes.  
            for (int i = 0; i < favesToDisplay; i++)
            {
                // Each product's VisualType picks the aspect class, which is built by reflection
                // with the initial position constants and this screen as arguments, so every such
                // class needs a matching three-argument constructor.
                Type aspectType = Aspect.StringToType(myList[i].VisualType);
                aspectList.Add((Aspect)Activator.CreateInstance(aspectType, Constants.aspectInitialLeft, Constants.aspectInitialTop, this));
                // aspectList index matches the product index because the two loops fill it in order
                // from 0.
                aspectList[i].Model = myList[i];
                favoriteContainer.AddAspect(aspectList[i], i);
            }

            
            // Set up the rest in the Outer Container ( these are spinning aspects)
            for (int i = favesToDisplay; i < myList.Count; i++)
            {
                Type aspectType = Aspect.StringToType(myList[i].VisualType);
                aspectList.Add((Aspect)Activator.CreateInstance(aspectType, Constants.aspectInitialLeft, Constants.aspectInitialTop, this));
                aspectList[i].Model = myList[i];
                // Outer slots restart at 0: with two favourites, product 2 takes slot 0, product 3
                // takes slot 1, and so on.
                outerContainer.AddAspect(aspectList[i], i - favesToDisplay);
            }

            // Add all aspects to the canvas 
            for (int i = 0; i < aspectList.Count; i++)
            {
                // Aspects join the canvas after both containers, and each one's click event goes
                // to the parent window's handler.
                ActualControl.Children.Add(aspectList[i]);
                aspectList[i].ZOrder = Constants.aspectInitialZIndex;

                aspectList[i].AspectClick += new EventHandler(parentWindow.OnAspectClicked);
            }

            // Layout runs last, once every aspect is on the canvas and assigned to a container.
            favoriteContainer.DistributeAspects();
            outerContainer.DistributeAspects();
        }
    }
}
