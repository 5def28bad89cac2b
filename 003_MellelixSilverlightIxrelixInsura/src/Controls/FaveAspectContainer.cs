/*
 * Arranges a small ring of favourite product cards, at most seven, on an ellipse and keeps the
 * ring's scale in step with how many cards it holds. Cards enter through AddAspect, either
 * directly or through HitTest and AddToNearest, which pick a slot by comparing the card's Left/Top
 * with the slot positions; entering marks the model as a favourite with the controller. Every
 * method that places or tests slots first calls InitPosition to refresh the shared geometry from
 * the canvas, then raises itemCount to at least four itself. Each card beyond four raises Scale by
 * 0.1, removals that leave four or more lower it again and compact the keys, and the Scale setter
 * animates once the control has loaded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Controls
{
    /// <summary>
    /// Zespol - kólko koncentrujące karty produktów ulubionych przy znaczniku
    /// </summary>
    public class FaveAspectContainer : AspectContainer
    {      
        /// <summary>
        /// Scratch geometry that InitPosition refreshes before each use.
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
        double textAngle;

        double x;
        double y;
        /// <summary>
        /// Offset of the detail text relative to its card, computed in DistributeAspects.
        /// </summary>
        double textX;
        double textY;

        Dictionary<int, Aspect> aspectList = new Dictionary<int, Aspect>();
        /// <summary>
        /// Four is both the minimum angular divisor and the card count above which the disc grows.
        /// Seven is both the capacity and the number of shadow rectangles.
        /// </summary>
        int minSpots = 4;
        int maxSpots = 7;
        int nextAspectIndex = 0;

        List<Rectangle> shadowList = new List<Rectangle>();

        bool isAspectContainerLoaded = false;

        int detailTextSize = 8;
        int titleTextSize = 9;

        double itemHeight = 50;
        double itemWidth = 50;

        /// <summary>
        /// InitPosition reads this to widen the radii and HitTest reads it to widen the hit box;
        /// GrowDisc and ShrinkDisc change it through Scale.
        /// </summary>
        double currentScaleFactor = 1.0d;
    
        /// <summary>
        /// Konstruktor bezargumentowy
        /// </summary>
        public FaveAspectContainer()
        {
        }
      
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="canvasLeft">Left</param>
        /// <param name="canvasTop">Top</param>
        public FaveAspectContainer(double canvasLeft, double canvasTop)
        {          
            ActualControl.SetValue(Canvas.LeftProperty, canvasLeft);
            ActualControl.SetValue(Canvas.TopProperty, canvasTop);

            // Shadows are children of the container canvas, so ShowSpots positions them in local
            // coordinates.
            for (int i = 0; i < maxSpots; i++)
            {
                shadowList.Add(new Rectangle());

                (ActualControl as Canvas).Children.Add(shadowList[i]);
            }

            Loaded += new System.EventHandler(FaveAspectContainer_Loaded);            
        }

        /// <summary>
        /// Współczynnik skali kontenera
        /// </summary>
        public override double Scale 
        { 
            get
            {
                return currentScaleFactor;
            }
            set
            {
                // Stored before either branch, so InitPosition sees the new factor even while the
                // resize animation is still running.
                currentScaleFactor = value;

                //if control is loaded use animation
                if (isAspectContainerLoaded)
                {
                    // The storyboard's key frames are retargeted to the new factor and replayed;
                    // the markup must define DiscResize and both key frames under these names.
                    Storyboard discResize = ActualControl.FindName("DiscResize") as Storyboard;

                    SplineDoubleKeyFrame discResizeX = ActualControl.FindName("DiscResizeKeyFrameX") as SplineDoubleKeyFrame;
                    SplineDoubleKeyFrame discResizeY = ActualControl.FindName("DiscResizeKeyFrameY") as SplineDoubleKeyFrame;

                    discResizeX.SetValue(DoubleKeyFrame.ValueProperty, value);
                    discResizeY.SetValue(DoubleKeyFrame.ValueProperty, value);

                    discResize.Begin();
                }
                else
                {
                    // Before Loaded, the transform is set at once, around the canvas centre.
                    double canvasWidth = Convert.ToDouble(ActualControl.GetValue(Canvas.WidthProperty));
                    double canvasHeight = Convert.ToDouble(ActualControl.GetValue(Canvas.HeightProperty));

                    double centerX = canvasWidth / 2;
                    double centerY = canvasHeight / 2;

                    ScaleTransform faveAspectContainerScaleTransform = ActualControl.FindName("ScaleFaveAspectContainer") as ScaleTransform;

                    faveAspectContainerScaleTransform.SetValue(ScaleTransform.ScaleXProperty, value);
                    faveAspectContainerScaleTransform.SetValue(ScaleTransform.ScaleYProperty, value);
                    faveAspectContainerScaleTransform.SetValue(ScaleTransform.CenterXProperty, centerX);
                    faveAspectContainerScaleTransform.SetValue(ScaleTransform.CenterYProperty, centerY);
                }                
            }
        }

        /// <summary>
        /// Znajdz najlepsze miejsce w kontenerze dla aspektu i go tam umiesc
        /// </summary>        
        /// <param name="a">Aspekt</param>
        public bool AddToNearest(Aspect a)
        {
            // A card already owned here is accepted even when the disc is full. Occupied slots are
            // candidates too, so the nearest slot is passed on whether or not it is taken.
            if (aspectList.Count >= maxSpots && a.Owner != this)
                return false;

            InitPosition();

            // InitPosition leaves itemCount equal to the card count, so it is raised to four here.
            if (itemCount < minSpots)
                itemCount = minSpots;

            int pos = 0;
            // If no slot is within 1000 pixels, the card goes to slot 0.
            double dist = 1000;

            for(int i=0;i<itemCount;i++)
            {              
                itemAngle = (2 * Math.PI) * i / itemCount + currentAngle;

                double x, y;       

                x = (radiusX / 1.1) * Math.Cos(itemAngle) + centerX;
                y = (radiusY) * Math.Sin(itemAngle) + centerY;

                x += containerLeft;
                y += containerTop;
        
                double dist1 = Math.Sqrt(Math.Pow(a.Left - x, 2) + Math.Pow(a.Top - y, 2));

                if (dist1 < dist)
                {
                    dist = dist1;
                    pos = i;
                }
            }

            RemoveAddAspect(a, pos);

            return true;            
        }

        /// <summary>
        /// Dodaj aspekt w daną pozycję
        /// </summary>        
        /// <param name="a">Aspekt</param>
        /// <param name="pos">Pozycja w kontenerze</param>
        public override void AddAspect(Aspect a, int pos)
        {          
            // To open an occupied slot, find an empty key after pos within the used range,
            // wrapping around, or else use nextAspectIndex; then move cards forward to vacate pos.
            // Example: with keys 0, 1, 3 and nextAspectIndex 4, inserting at 1 finds key 2 empty,
            // moves card 1 to 2 and leaves nextAspectIndex at 4.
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

                while (free != pos)
                {
                    int prev = (free - 1 + nextAspectIndex) % nextAspectIndex;

                    Aspect tmp = aspectList[prev];
                    aspectList.Remove(prev);
                    aspectList.Add(free, tmp);

                    free = prev;
                }
            }

            // AddAspect has no capacity check of its own; the seven-card limit is checked in
            // HitTest and AddToNearest.
            aspectList.Add(pos, a);

            // Each card beyond four grows the disc by 0.1: starting from 1.0, the fifth card takes
            // Scale to 1.1 and the sixth to 1.2.
            if (aspectList.Count > minSpots)
            {
                GrowDisc();
            }

            a.Owner = this;
            a.DetailText2Opacity = 100;
            a.DetailText3Opacity = 100;
            a.DetailTextSize = detailTextSize;
            a.TitleTextSize = titleTextSize;
     
            if (pos >= nextAspectIndex)
                nextAspectIndex = pos + 1;
            
            // Relayout places every card at its slot, the new card included.
            DistributeAspects();

            // A model already flagged Favourite is not added again.
            if(!a.Model.Favourite)
                Controller.GetInstance().AddFavouriteProduct(a.Model);
        }
        
        /// <summary>
        /// Usuń aspekt z pozycji
        /// </summary>        
        /// <param name="key">Pozycja</param>
        public void RemoveAspect(int key)
        {
            // Compaction and shrinking happen only while at least four cards remain. Below that,
            // the keys keep their gaps and nothing is laid out again.
            aspectList[key].Owner = null;

            aspectList.Remove(key);

            if (aspectList.Count >= minSpots)
            {
                // Moves every higher key down by one, which expects keys key+1 through Count to be
                // present. Example: with keys 0 to 5, removing 2 leaves Count 5, and cards 3, 4
                // and 5 move to keys 2, 3 and 4.
                for (int i = key; i < aspectList.Count; i++)
                {
                    Aspect tmp = aspectList[i + 1];

                    aspectList.Remove(i + 1);
                    aspectList.Add(i, tmp);
                }

                // After compaction the keys run from 0 to Count-1, so the next free key is Count.
                nextAspectIndex = aspectList.Count;

                // This pairs with GrowDisc: going from five cards to four undoes the step that the
                // fifth card added.
                ShrinkDisc();
            }
        }

        /// <summary>
        /// Usuń aspekt z kontenera
        /// </summary>      
        /// <param name="a">Aspekt</param>
        public override void RemoveAspect(Aspect a)
        {
            // Breaking right after Remove ends the enumeration before the changed dictionary would
            // be enumerated again.
            foreach (KeyValuePair<int,Aspect> pair in aspectList)
            {
                if (pair.Value.Equals(a))
                {       
                    a.Owner = null;

                    aspectList.Remove(pair.Key);
                     
                    if (aspectList.Count >= minSpots)
                    {
                        // pair is a copy of the entry, so its Key can still be used after Remove.
                        int removePos = pair.Key;
                         
                        for (int i = removePos; i < aspectList.Count; i++)
                        {
                            Aspect tmp = aspectList[i + 1];

                            aspectList.Remove(i + 1);
                            aspectList.Add(i, tmp);
                        }

                        nextAspectIndex = aspectList.Count;

                        ShrinkDisc();
                    }

                    break;
                }
            }
        }
        
        /// <summary>
        /// Zainicjuj parametry kontenera
        /// </summary>
        private void InitPosition()
        {
            // Recomputes the ellipse from the canvas's current position, size and scale. Example:
            // a 300 by 300 canvas at Scale 1.2 gives radiusX = 180 − 50 = 130 and radiusY = 180 −
            // 25 = 155, while the centre stays at (125, about 98.98) because it ignores scale.
            containerLeft = Convert.ToDouble(ActualControl.GetValue(Canvas.LeftProperty));
            containerTop = Convert.ToDouble(ActualControl.GetValue(Canvas.TopProperty));

            // The first slot always starts at 1.5 radians.
            currentAngle = 0;
            angleIncrement = 1.5;

            containerWidth = Convert.ToDouble(ActualControl.GetValue(Canvas.WidthProperty));
            containerHeight = Convert.ToDouble(ActualControl.GetValue(Canvas.HeightProperty));

            radiusX = (containerWidth * currentScaleFactor) / 2 - itemWidth;
            radiusY = (containerHeight * currentScaleFactor) / 2 - itemHeight / 2;

            centerX = (containerWidth / 2) - (itemWidth / 2);
            centerY = (containerHeight / 2) - (itemHeight / 0.98);

            currentAngle += angleIncrement;

            // Not clamped here; each caller raises it to minSpots itself.
            itemCount = aspectList.Count;
        }

        /// <summary>
        /// Rozłóż aspekty
        /// </summary>
        public override void DistributeAspects()
        {
            InitPosition();

            double factor1 = 1.0f;
            double factor2 = 1.0f;

            // With four or fewer cards the slots are a quarter turn apart. Above four, itemCount
            // equals the card count so the ring is filled evenly, and the text offsets are damped
            // by 1.2 horizontally and 1.6 vertically.
            if (itemCount <= minSpots)
            {                
                itemCount = minSpots;
            }
            else
            {
                factor1 = 1.2;
                factor2 = 1.6;
            }

            //obliczanie pozycji i przydzielanie wszystkim aspektom pozycji
            for(int i=0;i<itemCount;i++)
            {
                itemAngle = (2 * Math.PI) * i / itemCount + currentAngle;
                textAngle = (2 * Math.PI) * i / itemCount;                

                x = (radiusX / 1.1) * Math.Cos(itemAngle) + centerX;
                y = (radiusY / 1.1)* Math.Sin(itemAngle) + centerY;        

                // The detail text is pushed out from the card along the same angle, further
                // vertically (radiusY / 0.8), then shifted by −25, +15 in the call below.
                textX = (radiusX / 1.35) * Math.Cos(itemAngle) / factor1;
                textY = (radiusY / 0.8) * Math.Sin(itemAngle) / factor2;

                if (aspectList.ContainsKey(i))
                {
                    aspectList[i].Left = x + containerLeft;
                    aspectList[i].Top = y + containerTop;
                    // ZOrder follows the slot's vertical position inside the container, so cards
                    // lower on the ring get larger values.
                    aspectList[i].ZOrder = Convert.ToInt32(Math.Abs(y));

                    /*detail text offset goes here*/
                    aspectList[i].SetDetailsTextPosition(textX - 25,textY + 15);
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
            // A full disc rejects cards from elsewhere but still lets its own cards move between
            // slots.
            if (aspectList.Count >= maxSpots && a.Owner != this)
                return false;

            double aspectLeft = a.Left;     
            double aspectTop = a.Top;
      
            InitPosition();

            if (itemCount < minSpots)
                itemCount = minSpots;

            for (int i = 0; i < itemCount; i++)
            {
                itemAngle = (2 * Math.PI) * i / itemCount + currentAngle;

                double x, y;

                x = (radiusX / 1.1) * Math.Cos(itemAngle) + centerX;
                y = radiusY * Math.Sin(itemAngle) + centerY;

                x += containerLeft;
                y += containerTop;

                // The hit box is ±92 pixels horizontally and ±42 vertically around the slot point,
                // both multiplied by the current scale, so a grown disc catches drops from farther
                // away.
                if (aspectLeft > x - 92 * currentScaleFactor && aspectLeft < x + 92 * currentScaleFactor && aspectTop > y - 42 * currentScaleFactor && aspectTop < y + 42 * currentScaleFactor)
                {
                    RemoveAddAspect(a, i);
                    return true;
                }
            }

            // Fallback: a card from another container whose 50 by 50 box overlaps the unscaled
            // canvas bounds but misses every slot goes to the nearest slot.
            if (aspectLeft + itemWidth > containerLeft && aspectLeft < containerLeft + containerWidth && aspectTop + itemHeight > containerTop && aspectTop < containerTop + containerHeight)
            {
                // A card already owned here that misses every slot is rejected, so dropping it on
                // an empty area does not move it.
                if (a.Owner != this)
                {
                    AddToNearest(a);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Wyświetl wyróżnienie na pozycjach
        /// </summary>
        public override void ShowSpots(AspectContainer aspectOwner)
        {
            // A full disc shows no spots to cards dragged from another container.
            if (aspectList.Count >= maxSpots && aspectOwner != this)
                return;

            InitPosition();

            if (itemCount <= minSpots)
            {
                itemCount = minSpots;
            }

            for (int i = 0; i < itemCount; i++)
            {
                itemAngle = (2 * Math.PI) * i / itemCount + currentAngle;
                textAngle = (2 * Math.PI) * i / itemCount;

                // Spots sit on an ellipse with both radii 50 pixels larger, shifted 80 left and 20
                // down, as 200 by 60 rectangles.
                x = ((radiusX + 50) / 1.1) * Math.Cos(itemAngle) + centerX;
                y = ((radiusY + 50) / 1.1) * Math.Sin(itemAngle) + centerY;

                x -= 80;
                y += 20;

                shadowList[i].SetValue(Canvas.LeftProperty, x);
                shadowList[i].SetValue(Canvas.TopProperty, y);
                shadowList[i].SetValue(Canvas.WidthProperty, 200);
                shadowList[i].SetValue(Canvas.HeightProperty, 60);

                shadowList[i].Opacity = 1;

                // The same radial fade as the crescent spots, from black at alpha 0x3F to
                // transparent.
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
       
        /// <summary>
        /// Powieksz kontener
        /// </summary>
        void GrowDisc()
        {
            // Goes through the Scale setter, so the change animates once the control has loaded.
            // No relayout follows here; AddAspect calls DistributeAspects right after.
            Scale += 0.1;
        }

        /// <summary>
        /// Pomniejsz kontener
        /// </summary>
        void ShrinkDisc()
        {
            // The relayout reads the new scale through InitPosition at once, even while the resize
            // animation is still playing.
            Scale -= 0.1;
            DistributeAspects();
        }

        protected override string ResourceName
        {
            // FindName in the Scale setter looks up the transform, storyboard and key frames in
            // this markup.
            get { return "FaveAspectContainer.xaml"; }
        }

        void FaveAspectContainer_Loaded(object sender, EventArgs e)
        {
            // Switches the Scale setter from direct transform updates to the storyboard.
            isAspectContainerLoaded = true;
        }
    }
}
