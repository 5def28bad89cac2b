/*
 * Groups public integer constants in one static class so other code can read fixed limits and
 * starting positions by name.
 */
namespace Mellelix.Silverlight.Ixrelix.Insurance
{
    public static class Constants
    {
        public const int faveContainerMaxItems = 0;
        public const int outerContainerMaxItems = 6;
        public const int aspectInitialZIndex = 2;
        public const int aspectInitialLeft = 330;
        public const int aspectInitialTop = 250;
    }
}
