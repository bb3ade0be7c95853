/*
 * Holds a product list supplied through Init on a lazily created shared instance and answers
 * whether a product id appears in it.
 */
using System.Collections.Generic;
using System.Linq;
using Library.SelveTor.Portable.Models.WebService;

namespace Library.SelveTor.Shared.RmAppGateway
{
    public class RmAppGatewayValrifenManager
    {
        private static RmAppGatewayValrifenManager _instance;
        private List<ValrifenProduct> _valrifenProducts;

        public void Init(List<ValrifenProduct> valrifenProducts)
        {
            // Stores the caller's list itself, so later changes to that list show up here.
            _valrifenProducts = valrifenProducts;
        }

        public static RmAppGatewayValrifenManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RmAppGatewayValrifenManager();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Answers false before Init or after Init(null); ids must match exactly, case included.
        /// </summary>
        public bool IsValrifenProduct(string productId) => (_valrifenProducts ?? new List<ValrifenProduct>()).Any(x => x.Id == productId);
    }
}
