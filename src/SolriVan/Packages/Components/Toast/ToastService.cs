/*
 * Forwards toast requests to one shared Toast component, tagging each request with a fixed style
 * string chosen by the method called.
 */
namespace SolriVan.Packages.Components.Toast
{
    public class ToastService
    {
		/// <summary>
		/// Must be assigned before any Show method runs; while it is null, each call throws a
		/// NullReferenceException.
		/// </summary>
		public Toast? ToastComponent { get; set; }

		public void ShowSuccessToast(string title, string message)
		{
			ToastComponent!.ShowToast(title, message, "success");
		}

		public void ShowErrorToast(string title, string message)
		{
			ToastComponent!.ShowToast(title, message, "warning");
		}

		public void ShowInfoToast(string title, string message)
		{
			ToastComponent!.ShowToast(title, message, "info");
		}

		public void ShowDangerToast(string title, string message)
		{
			ToastComponent!.ShowToast(title, message, "danger");
		}
	}
}
