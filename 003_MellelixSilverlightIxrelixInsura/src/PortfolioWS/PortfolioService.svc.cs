namespace Mellelix.Silverlight.Ixrelix.Insurance.PortfolioWS
{
}
