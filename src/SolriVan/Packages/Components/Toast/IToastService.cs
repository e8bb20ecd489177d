namespace SolriVan.Packages.Components.Toast
{
    /// <summary>
    /// Despite its name this is a class, not an interface, and it is what the container registers
    /// and injects.
    /// </summary>
    public class IToastService
    {
        public Toast ToastComponent { get; set; }

        // Display a success toast
        public void ShowSuccessToast(string title, string message)
        {
            // Throws NullReferenceException if no Toast component has been attached to
            // ToastComponent.
            ToastComponent.ShowToast(title, message, "success");
        }

        // Display an error toast
        public void ShowErrorToast(string title, string message)
        {
            // The error toast is rendered with the "warning" style, not "danger".
            ToastComponent.ShowToast(title, message, "warning");
        }

        // Display an info toast
        public void ShowInfoToast(string title, string message)
        {
            ToastComponent.ShowToast(title, message, "info");
        }

        // Display a danger toast
        public void ShowDangerToast(string title, string message)
        {
            ToastComponent.ShowToast(title, message, "danger");
        }
    }
}
