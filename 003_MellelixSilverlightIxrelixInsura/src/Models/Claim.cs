/*
 * Represents an insurance claim: the policy product it is made against, a date, an amount, a
 * description and image paths. The constructors either take the Product directly or look it up by
 * integer id in the ProductManager singleton's product list. They throw ArgumentException when no
 * product matches the id. The images can only be set through a constructor.
 */
using System;
using Mellelix.Silverlight.Ixrelix.Insurance.DataAccess;

namespace Mellelix.Silverlight.Ixrelix.Insurance.Models
{
    public class Claim
    {

        private Product policy;
        private DateTime date;
        private double amount;
        private string description;

        /// <summary>
        /// Passes an empty array, so claims made without images report zero images rather than
        /// null.
        /// </summary>
        public Claim(Product policy, DateTime date, double amount, string description)
            : this(policy, date, amount, description, new string[] { })
         {
        }

        private string[] claimImages = new string[] { };
        public Claim(Product policy, DateTime date, double amount, string description, string[] claimImages)
        {
            this.policy = policy;
            this.date = date;
            this.amount = amount;
            this.description = description;
            this.claimImages = claimImages;
        }

        public Claim(int policyId, DateTime date, double amount, string description) : this(policyId, date, amount, description, new string[] { }) {}
        public Claim(int policyId, DateTime date, double amount, string description, string[] claimImages)
        {
            this.date = date;
            this.amount = amount;
            this.description = description;
            this.claimImages = claimImages;

            // Linear scan where the first product with a matching Id wins; policy starts null, so
            // it stays null only if nothing matched.
            foreach (var product in ProductManager.GetInstance().GetProducts())
            {
                if (product.Id == policyId)
                {
                    policy = product;
                    break;
                }
            }
            if (policy == null)
            {
                throw new ArgumentException("The provided policy id " + policyId + " is invalid.");
            }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// There is no setter, so the image list is fixed once the claim is constructed.
        /// </summary>
        public string[] ClaimImages
        {
            get { return claimImages; }
        }

        public Product Policy
        {
            get { return policy; }
            set { policy = value; }
        }

        public DateTime Date {
            get { return date; }
            set { date = value; }
        }

        public double Amount
        {
            get { return amount; }
            set { amount = value; }
        }
    }
}
