/*
 * Lists policy product types; ClaimItem shows icons only for Auto and Home.
 */
namespace Mellelix.Silverlight.Ixrelix.Insurance.Models
{
    public enum ProductType
    {
        Auto,
        Home,
        Motorcycle,
        Boat,
        Life,
        Annuity,
        College,
        Umbrella
    }
}
