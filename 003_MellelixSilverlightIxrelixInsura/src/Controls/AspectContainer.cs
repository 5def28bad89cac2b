/*
 * An abstract base for controls that hold aspects. Nearly every member is an empty virtual for
 * subclasses to fill in. RemoveAddAspect is the one member with logic: it detaches an aspect from
 * its current owner and then adds it to this container.
 */
using System.Windows.Threading;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using Mellelix.Silverlight.Ixrelix.Insurance.Aspects;


namespace Mellelix.Silverlight.Ixrelix.Insurance.Controls
{
    public abstract class AspectContainer : ControlBase
    {
        /// <summary>
        /// The scale starts at 1.0, and the setter stores any value without checking it.
        /// </summary>
        private double currentScaleFactor = 1.0;

        public AspectContainer(): base (typeof(AspectContainer))
        {
        }

        public virtual double Scale
        {
            get { return this.currentScaleFactor; }
            set { currentScaleFactor = value; }
        }

        public virtual void AddAspect(Aspect a, int pos)
        {
        }

        public virtual void RemoveAspect(Aspect a)
        {
        }

        public virtual void DistributeAspects()
        {
        }

        /// <summary>
        /// The base version reports no hit for any aspect.
        /// </summary>
        public virtual bool HitTest(Aspect a)
        {
            return false;
        }

        public virtual void ShowSpots(AspectContainer aspectOwner)
        {
        }

        public virtual void HideSpots()
        {
        }

        /// <summary>
        /// The removal goes through the aspect's current Owner, not this container, so moving an
        /// aspect between containers runs the other container's RemoveAspect. If Owner is already
        /// this container, the aspect is removed and re-added at pos.
        /// </summary>
        public virtual void RemoveAddAspect(Aspect a, int pos)
        {
            if (a.Owner != null)
                a.Owner.RemoveAspect(a);

            AddAspect(a, pos);
        }

    }
}
