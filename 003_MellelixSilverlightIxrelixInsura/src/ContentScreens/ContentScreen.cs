/*
 * Abstract base for screens built on ControlBase: it passes its own type to the base constructor
 * and offers empty virtual show and hide hooks that subclasses can override.
 */
using Mellelix.Silverlight.Ixrelix.Insurance.ContentScreens;

namespace Mellelix.Silverlight.Ixrelix.Insurance.ContentScreens
{
    public abstract class ContentScreen : ControlBase
    {
        #region Constructors

        public ContentScreen()
          : base(typeof(ContentScreen))
        {
        }

        #endregion

        #region Public Methods


        public virtual void ScreenShowActions()
        {
        }

        public virtual void ScreenHideActions()
        {
        }
        #endregion

    }
}
