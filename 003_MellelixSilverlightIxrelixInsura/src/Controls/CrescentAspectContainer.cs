/*
 * Lays out aspect cards on an ellipse inside a canvas loaded from XAML, giving each card an
 * integer slot key and turning that key into a screen position. AddAspect inserts a card at a
 * slot, shifting occupants to open it, then DistributeAspects recomputes Left, Top and ZOrder for
 * every occupied slot. HitTest, AddToNearest and ShowSpots compute the same ellipse, each calling
 * InitPlacement first because it refreshes the shared geometry fields from the canvas's current
 * position, size and scale. Adding a card here removes its model from the controller's favourites.
 * The Scale setter scales the canvas visually and also widens the ellipse used for later
 * placement.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Controls
{
    public class CrescentAspectContainer:AspectContainer
    {       
        /// <summary>
        /// Scratch geometry that every InitPlacement call overwrites; each method that uses it
        /// calls InitPlacement first, so nothing depends on values left over from an earlier call.
        /// </summary>
        double containerLeft;
        double containerTop;
        double currentAngle;
        double angleIncrement;
        double containerWidth;
        double containerHeight;
        double radiusX;
        double radiusY;
        double centerX;
        double centerY;

        int itemCount;

        double itemAngle;

        /// <summary>
        /// Shared scratch results of the per-slot position formula, reused by several methods.
        /// </summary>
        double x;
        double y;

        /// <summary>
        /// Maps slot key to card. Keys may have gaps, and a slot's angle depends only on its key
        /// and itemCount, not on how many cards come before it.
        /// </summary>
        Dictionary<int, Aspect> aspectList = new Dictionary<int, Aspect>();
        /// <summary>
        /// InitPlacement never lets the angular divisor fall below this, so with up to 20 cards
        /// neighbouring slots are 2π/20 (18 degrees) apart.
        /// </summary>
        int minSpots = 20;
        int maxSpots = Constants.outerContainerMaxItems;
        /// <summary>
        /// One past the highest key used so far; AddAspect uses it as the spare key when inserting
        /// into an occupied slot.
        /// </summary>
        int nextAspectIndex = 0;

        /// <summary>
        /// One highlight rectangle per possible slot, created by the positioned constructor;
        /// ShowSpots indexes it up to maxSpots.
        /// </summary>
        List<Rectangle> shadowList = new List<Rectangle>();

        bool isAspectContainerLoaded = false;

        int detailTextSize = 10;
        int titleTextSize = 11;

        double itemHeight = 50;
        double itemWidth = 50;

        double currentScaleFactor = 1.0d;
                
        /// <summary>
        /// Konstruktor bezargumentowy
        /// </summary>
        public CrescentAspectContainer()
        {
        }
      
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="canvasLeft">Left</param>
        /// <param name="canvasTop">Top</param>
        public CrescentAspectContainer(double canvasLeft, double canvasTop)
        {          
            // The position is stored on the canvas itself; InitPlacement reads it back as
            // containerLeft/Top to turn slot coordinates into parent coordinates.
            ActualControl.SetValue(Canvas.LeftProperty,canvasLeft);
            ActualControl.SetValue(Canvas.TopProperty,canvasTop);

            // Shadows are children of the container canvas, so ShowSpots positions them in local
            // coordinates without the containerLeft/Top offset.
            for (int i = 0; i < maxSpots; i++)
            {
                shadowList.Add(new Rectangle());

                (ActualControl as Canvas).Children.Add(shadowList[i]);
            }

            Loaded += new System.EventHandler(OuterAspectContainer_Loaded);
        }
        
        /// <summary>
        /// Współczynnik skali kontenera
        /// </summary>
        public override double Scale
        {
            set
            {
                // Scales around the canvas centre so the container grows in place. InitPlacement
                // multiplies both radii by currentScaleFactor, so card placement follows the new
                // scale on the next layout.
                double canvasWidth = Convert.ToDouble(ActualControl.GetValue(Canvas.WidthProperty));
                double canvasHeight = Convert.ToDouble(ActualControl.GetValue(Canvas.HeightProperty));

                double centerX = canvasWidth / 2;
                double centerY = canvasHeight / 2;

                // Relies on the markup named by ResourceName containing a ScaleTransform with this
                // name.
                ScaleTransform faveAspectContainerScaleTransform = ActualControl.FindName("ScaleFaveAspectContainer") as ScaleTransform;

                faveAspectContainerScaleTransform.SetValue(ScaleTransform.ScaleXProperty, value);
                faveAspectContainerScaleTransform.SetValue(ScaleTransform.ScaleYProperty, value);
                faveAspectContainerScaleTransform.SetValue(ScaleTransform.CenterXProperty, centerX);
                faveAspectContainerScaleTransform.SetValue(ScaleTransform.CenterYProperty, centerY);

                currentScaleFactor = value;
            }
            get
            {
                return currentScaleFactor;
            }
        }
             
        /// <summary>
        /// Dodaj aspekt w daną pozycję
        /// </summary>        
        /// <param name="a">Aspekt</param>
        /// <param name="pos">Pozycja w kontenerze</param>
        public override void AddAspect(Aspect a, int pos)
        {
            // A full container ignores the request without any error.
            if (aspectList.Count >= maxSpots)
            {
                return;
            }
            
            // To open an occupied slot, look for an empty key after pos within the used range,
            // wrapping around. If there is none, the spare key nextAspectIndex is used and the
            // range grows by one. Example: with keys 0, 1, 2 and nextAspectIndex 3, inserting at 1
            // finds no gap, so free is 3 and nextAspectIndex becomes 4.
            if (aspectList.ContainsKey(pos))
            {
                int free = nextAspectIndex;
                nextAspectIndex++;

                int next = (pos + 1) % (nextAspectIndex - 1);

                while (next != pos)
                {
                    if (!aspectList.ContainsKey(next))
                    {
                        free = next;
                        nextAspectIndex--;
                        break;
                    }

                    next = (next + 1) % (nextAspectIndex - 1);
                }

                // Moves each card one key forward, from the free key back to pos, which vacates
                // pos. Continuing the example: card 2 moves to 3, then card 1 moves to 2, leaving
                // key 1 empty.
                while (free != pos)
                {
                    int prev = (free - 1 + nextAspectIndex) % nextAspectIndex;

                    Aspect tmp = aspectList[prev];
                    aspectList.Remove(prev);
                    aspectList.Add(free, tmp);

                    free = prev;
                }
            }
            // Dictionary.Add throws on an existing key, so the shift above must finish first.
            aspectList.Add(pos, a);

            a.Owner = this;
            // Cards here show only the title and first detail line, with fixed text sizes and a
            // fixed detail offset.
            a.DetailText2Opacity = 0;
            a.DetailText3Opacity = 0;
            a.DetailTextSize = detailTextSize;
            a.TitleTextSize = titleTextSize;
            /*detail text offset goes here*/
            a.SetDetailsTextPosition(40, 60);

            // Keeps nextAspectIndex past the highest key when a card lands beyond the used range.
            if (pos >= nextAspectIndex)
                nextAspectIndex = pos + 1;

            // Moving a card into this container drops its model from the controller's favourites.
            Controller.GetInstance().RemoveFavouriteProduct(a.Model);
            DistributeAspects();
        }
        
        /// <summary>
        /// Usuń aspekt z pozycji
        /// </summary>        
        /// <param name="key">Pozycja</param>
        public void RemoveAspect(int key)
        {
            // Leaves nextAspectIndex and the other keys unchanged and does not relayout. The
            // dictionary indexer throws KeyNotFoundException if nothing is stored at key.
            aspectList[key].Owner = null;
            aspectList.Remove(key);
        }
    
        public override void RemoveAspect(Aspect a)
        {           
            // Breaking right after Remove ends the enumeration before the changed dictionary would
            // be enumerated again, which would throw.
            foreach (KeyValuePair<int, Aspect> pair in aspectList)
            {
                if (pair.Value.Equals(a))
                {
                    a.Owner = null;
                    aspectList.Remove(pair.Key);

                    break;
                }
            }
        }
        
        /// <summary>
        /// Rozłóż aspekty
        /// </summary>
        public override void DistributeAspects()
        {
            //inicjalizacja parametrów koła
            InitPlacement();

            //obliczanie pozycji oraz przydzielenie wszystkim aspektom pozycji w kontenerze
            for (int i = 0; i < maxSpots; i++)
            {                
                // Example with 4 cards: itemCount is 20, so key 5 sits 5 × 18 = 90 degrees past
                // the start angle. Empty keys are skipped but keep their angle, which leaves gaps
                // on the ellipse.
                itemAngle = (2 * Math.PI) * i / itemCount + currentAngle;                

                // The horizontal radius is narrowed by 1.1. HitTest and AddToNearest use the same
                // formula, so their targets match the drawn positions.
                x = (radiusX / 1.1) * Math.Cos(itemAngle) + centerX;
                y = (radiusY) * Math.Sin(itemAngle) + centerY;

                if (aspectList.ContainsKey(i))
                {
                    aspectList[i].Left = x + containerLeft;
                    aspectList[i].Top = y + containerTop;
                    // ZOrder follows the slot's vertical position inside the container, so cards
                    // lower on the ellipse get larger values.
                    aspectList[i].ZOrder = Convert.ToInt32(Math.Abs(y));

                    // Text settings are reapplied on every layout, replacing whatever another
                    // container set on the card.
                    aspectList[i].DetailText2Opacity = 0;
                    aspectList[i].DetailText3Opacity = 0;
                    aspectList[i].DetailTextSize = detailTextSize;
                    aspectList[i].TitleTextSize = titleTextSize;
                }
            }
        }

        /// <summary>
        /// Czy aspekt jest blisko danego slota
        /// </summary>        
        /// <param name="a">Aspekt</param>
        /// <returns>Wynik operacji</returns>
        public override bool HitTest(Aspect a)
        {
            // A full container still accepts hits from its own cards so they can move between
            // slots.
            if (aspectList.Count >= maxSpots && a.Owner != this)
                return false;

            double aspectLeft = a.Left;
            double aspectTop = a.Top;

            InitPlacement();
        
           
            // Only slots below both itemCount and maxSpots are tested, and the first slot that
            // matches wins.
            for (int i = 0; i < itemCount; i++)
            {
                if (i == maxSpots)
                    break;

                itemAngle = (2 * Math.PI) * i / itemCount + currentAngle;

                x = (radiusX /1.1 ) * Math.Cos(itemAngle) + centerX;
                y = radiusY * Math.Sin(itemAngle) + centerY;

                x += containerLeft;
                y += containerTop;

                // The hit box runs 55 pixels left to 75 right and 45 up or down of the slot point,
                // unscaled, compared against the card's Left/Top.
                if (aspectLeft > x - 55 && aspectLeft < x + 75 && aspectTop > y - 45 && aspectTop < y + 45)
                {
                    
                    RemoveAddAspect(a, i);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Zainicjuj parametry kontenera
        /// </summary>
        public void InitPlacement()
        {            
            containerLeft = Convert.ToDouble(ActualControl.GetValue(Canvas.LeftProperty));
            containerTop = Convert.ToDouble(ActualControl.GetValue(Canvas.TopProperty));

            currentAngle = 1.8479956785822313;
            angleIncrement = 1.3;

            containerWidth = Convert.ToDouble(ActualControl.GetValue(Canvas.WidthProperty));
            containerHeight = Convert.ToDouble(ActualControl.GetValue(Canvas.HeightProperty));

            radiusX = (containerWidth * currentScaleFactor) / 2 - itemWidth;
            radiusY = (containerHeight * currentScaleFactor) / 2 - itemHeight / 2;

            centerX = (containerWidth / 2) - (itemWidth / 2);
            centerY = (containerHeight / 2) - (itemHeight / 0.98);

            currentAngle += angleIncrement;

            itemCount = aspectList.Count;

            if (itemCount <= minSpots)
                itemCount = minSpots;
        }

        /// <summary>
        /// Znajdz najlepsze miejsce w kontenerze dla aspektu i go tam umiesc
        /// </summary>        
        /// <param name="a">Aspekt</param>
        public bool AddToNearest(Aspect a)
        {
            if (aspectList.Count >= maxSpots)
                return false;

            InitPlacement();

            int pos = 0;
            // If no empty slot is nearer than 1000 pixels, pos stays 0.
            double dist = 1000;
           
            // Only empty keys below maxSpots are candidates, so the card never displaces another
            // card here.
            for (int i = 0; i < maxSpots; i++)
            {
                itemAngle = (2 * Math.PI) * i / itemCount + currentAngle;

                x = (radiusX / 1.1) * Math.Cos(itemAngle) + centerX;
                y = radiusY * Math.Sin(itemAngle) + centerY;

                x += containerLeft;
                y += containerTop;
        
                if (aspectList.ContainsKey(i) == false)
                {
                    double dist1 = Math.Sqrt(Math.Pow(a.Left - x, 2) + Math.Pow(a.Top - y, 2));

                    if (dist1 < dist)
                    {
                        dist = dist1;
                        pos = i;
                    }
                }
            }

            RemoveAddAspect(a, pos);

            return true;
        }

        /// <summary>
        /// Wyświetl wyróżnienie na pozycjach
        /// </summary>
        public override void ShowSpots(AspectContainer aspectOwner)
        {
            if (aspectList.Count >= maxSpots && aspectOwner != this)
                return;

            InitPlacement();
           
            for (int i = 0; i < maxSpots; i++)
            {
                itemAngle = (2 * Math.PI) * i / itemCount + currentAngle;           

                // Spots are drawn on an ellipse with half the radii, in the container's own
                // coordinates, 45 pixels below the slot point.
                x = (radiusX / 2.2) * Math.Cos(itemAngle) + centerX;
                y = (radiusY / 2) * Math.Sin(itemAngle) + centerY;

                shadowList[i].SetValue(Canvas.LeftProperty, x);
                shadowList[i].SetValue(Canvas.TopProperty, y + 45);
                shadowList[i].SetValue(Canvas.WidthProperty, 50);
                shadowList[i].SetValue(Canvas.HeightProperty, 10);

                shadowList[i].Opacity = 1;

                // Each shadow is a 50 by 10 rectangle filled with a radial fade, from black at
                // alpha 0x3F near the centre to transparent at the edge.
                RadialGradientBrush radGrad = new RadialGradientBrush();
                GradientStop gs1 = new GradientStop();
                GradientStop gs2 = new GradientStop();
                GradientStop gs3 = new GradientStop();

                gs1.SetValue(GradientStop.ColorProperty, Color.FromArgb(0x3F, 0, 0, 0));
                gs1.Offset = 0.202;

                gs2.SetValue(GradientStop.ColorProperty, Color.FromArgb(0, 0, 0, 0));
                gs2.Offset = 1.0;
                gs2.SetValue(GradientStop.ColorProperty, Colors.Transparent);

                gs3.Offset = 0.549;

                radGrad.GradientStops.Add(gs1);
                radGrad.GradientStops.Add(gs2);
                radGrad.GradientStops.Add(gs3);

                shadowList[i].SetValue(Rectangle.FillProperty, radGrad);
            }
        }

        /// <summary>
        /// Ukryj wyróżnienie miejsc w kontenerze
        /// </summary>
        public override void HideSpots()
        {
            // The shadows stay in the visual tree with only their opacity cleared, so ShowSpots
            // can reuse them.
            for (int i = 0; i < shadowList.Count; i++)
            {
                shadowList[i].Opacity = 0;
            }
        }

        protected override string ResourceName
        {
            // FindName in the Scale setter looks up elements of this markup.
            get { return "CrescentAspectContainer.xaml"; }
        }

        void OuterAspectContainer_Loaded(object sender, EventArgs e)
        {
            // Records that the Loaded event has fired.
            isAspectContainerLoaded = true;
        }
    }
}
