/*
 * Position names for Toast; it matches Bottom ignoring case and renders anything else at the top.
 */
namespace SolriVan.Packages.Components.Toast
{

    public static class ToastPosition
    {
        public static string Top()
        {
            return "Top";
        }

        public static string Bottom()
        {
            return "Bottom";
        }
    }
}
