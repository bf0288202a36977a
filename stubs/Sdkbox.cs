// Stand-in for the Sdkbox in-app purchase plug-in (Sdkbox): a product's id and price only. There
// is no store here; nothing but a test's own call reaches a purchase callback.
namespace Sdkbox
{
    public class Product
    {
        public string id;
        public string price;
    }
}
