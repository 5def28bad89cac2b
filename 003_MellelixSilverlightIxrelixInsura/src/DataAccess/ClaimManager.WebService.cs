using System.Collections.Generic;
using Mellelix.Silverlight.Ixrelix.Insurance.Models;

namespace Mellelix.Silverlight.Ixrelix.Insurance.DataAccess
{
    public partial class ClaimManager
    {
        /// <summary>
        /// The claims a claims web service returned; no call fills them while enableWebService is false.
        /// </summary>
        private List<Claim> WSClaims
        {
            get { return listOfWSClaims; }
        }
    }
}
