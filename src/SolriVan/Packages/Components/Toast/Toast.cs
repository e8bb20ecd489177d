using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace SolriVan.Packages.Components.Toast
{
    public class Toast : ComponentBase
    {
        // Scope attribute used by the component's isolated styles
        private const string ScopeAttribute = "b-f0lktri4uj";

        // Styles for the top and bottom toast containers
        private const string ToastStyles = "<style b-f0lktri4uj>\r\n    .top-toast-container {\r\n        position: fixed;\r\n        top: 20px;\r\n        right: 20px;\r\n        z-index: 1000;\r\n        width: 250px;\r\n        transition: opacity 0.3s ease-in-out;\r\n        border-radius: 24px;\r\n    }\r\n\r\n    .bottom-toast-container {\r\n        position: fixed;\r\n        bottom: 20px; /* Change from top to bottom */\r\n        right: 20px;\r\n        z-index: 1000;\r\n        width: 250px;\r\n        transition: opacity 0.3s ease-in-out;\r\n        margin: 10px; /* Example margin */\r\n        border-radius:24px;\r\n    }\r\n</style>";

        // Parameter to determine the position of the toast (default is Bottom)
        [Parameter]
        public string Position { get; set; } = "Bottom";

        // Parameter to determine if the toast should persist (default is true)
        [Parameter]
        public bool Persist { get; set; } = true;

        // Parameter to determine the duration of the toast in milliseconds (default is 3000)
        [Parameter]
        public int Duration { get; set; } = 3000;

        // Parameter to provide a custom icon class for the alert (optional)
        [Parameter]
        public string IconClass { get; set; }

        // List to store the toasts if persistent
        private List<ToastModel>? toasts = new();

        // ToastModel to store a single toast when non-persistent
        private ToastModel? toast = new ToastModel();

        // Render the toast container at the requested position
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Position is compared case-insensitively, so any value other than "Bottom" (including
            // null-safe mismatches like "top" or "Left") renders the top container; a null
            // Position throws here.
            var atBottom = Position.Equals(ToastPosition.Bottom(), StringComparison.OrdinalIgnoreCase);
            // Top and bottom layouts use disjoint sequence ranges (0..33 and 34..67) so the
            // diffing sees a position change as a different subtree rather than patching
            // attributes.
            var offset = atBottom ? 0 : 34;

            builder.OpenElement(offset, "div");
            builder.AddAttribute(offset + 1, "class", atBottom ? "bottom-toast-container rounded" : "top-toast-container rounded");
            builder.AddAttribute(offset + 2, ScopeAttribute);

            if (Persist)
            {
                // Each item reuses the same sequence numbers; without @key-style keys the diff
                // matches entries by order, so removing an earlier toast re-renders the ones after
                // it.
                foreach (var item in toasts)
                {
                    RenderPersistedToast(builder, item, offset);
                }
            }
            else if (!string.IsNullOrEmpty(toast.Message))
            {
                RenderSingleToast(builder, offset);
            }

            builder.CloseElement();
            // Sequence 68 sits above both ranges, so the style block keeps one fixed slot
            // whichever position is rendered.
            builder.AddMarkupContent(68, ToastStyles);
        }

        // Render one entry of the persisted toast list
        private void RenderPersistedToast(RenderTreeBuilder builder, ToastModel item, int offset)
        {
            builder.OpenElement(offset + 3, "div");
            // Type is lowered to form a Bootstrap-style class such as "alert-warning"; a null Type
            // here throws, though ShowToast never stores one.
            builder.AddAttribute(offset + 4, "class", "alert alert-" + item.Type.ToLower());
            builder.AddAttribute(offset + 5, ScopeAttribute);

            builder.OpenElement(offset + 6, "table");
            builder.AddAttribute(offset + 7, ScopeAttribute);
            builder.OpenElement(offset + 8, "tr");
            builder.AddAttribute(offset + 9, ScopeAttribute);

            // Icon cell
            builder.OpenElement(offset + 10, "td");
            builder.AddAttribute(offset + 11, ScopeAttribute);
            builder.OpenElement(offset + 12, "span");
            // A null IconClass still yields the class " fs-4", so the span always renders even
            // without an icon.
            builder.AddAttribute(offset + 13, "class", IconClass + " fs-4");
            builder.AddAttribute(offset + 14, ScopeAttribute);
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(offset + 15, "\r\n                            ");

            // Title cell
            builder.OpenElement(offset + 16, "td");
            builder.AddAttribute(offset + 17, ScopeAttribute);
            builder.OpenElement(offset + 18, "span");
            builder.AddAttribute(offset + 19, ScopeAttribute);
            builder.AddContent(offset + 20, item.Title);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(offset + 21, "\r\n                    <hr b-f0lktri4uj>\r\n                    ");
            builder.AddContent(offset + 22, item.Message);
            builder.CloseElement();
        }

        // Render the single non-persisted toast
        private void RenderSingleToast(RenderTreeBuilder builder, int offset)
        {
            builder.OpenElement(offset + 23, "div");
            // Reached only when Message is non-empty, which ShowToast guarantees comes with a
            // non-empty Type.
            builder.AddAttribute(offset + 24, "class", "alert alert-" + toast.Type.ToLower());
            builder.AddAttribute(offset + 25, ScopeAttribute);

            builder.OpenElement(offset + 26, "span");
            builder.AddAttribute(offset + 27, "class");
            builder.AddAttribute(offset + 28, ScopeAttribute);
            builder.AddContent(offset + 29, toast.Title);
            builder.CloseElement();

            builder.AddMarkupContent(offset + 30, "\r\n                <hr b-f0lktri4uj>\r\n                ");

            builder.OpenElement(offset + 31, "span");
            builder.AddAttribute(offset + 32, ScopeAttribute);
            builder.AddContent(offset + 33, toast.Message);
            builder.CloseElement();

            builder.CloseElement();
        }

        // Method to show a toast
        public void ShowToast(string title, string message, string type)
        {
            // Early return if any of the inputs are null or empty
            if (string.IsNullOrEmpty(title) || string.IsNullOrEmpty(message) || string.IsNullOrEmpty(type))
                return;

            // Create a new toast model
            var newToast = new ToastModel
            {
                Title = title,
                Message = message,
                Type = type
            };

            // Handle storing toast based on the persist flag
            if (Persist)
            {
                // The list grows with every call and only shrinks as each delay elapses, so rapid
                // calls stack several toasts at once.
                toasts.Add(newToast); 
            }
            else
            {
                // A new toast replaces the current one immediately; the earlier toast's pending
                // dismissal still fires but leaves this newer one shown.
                toast = newToast; 
            }

            // Refresh the UI to render the toast
            InvokeAsync(StateHasChanged);

            // Schedule dismissal of the toast after the specified duration
            Task.Delay(Duration).ContinueWith(_ =>
            {
                // The continuation runs on a thread-pool thread, so dismissal is marshalled back
                // onto the renderer's context; the returned task is not awaited, so exceptions are
                // not observed.
                InvokeAsync(() => DismissToast(newToast));  
            });
        }

        // Method to dismiss a specific toast
        private void DismissToast(ToastModel expiredToast)
        {
            // Removal is by reference, so only this exact instance leaves the list; removing an
            // already-removed toast is a no-op.
            toasts?.Remove(expiredToast);  // Remove the toast from the list (for persisted toasts)

            if (toast == expiredToast)
            {
                // Resets only when the expired toast is still the one shown; the empty Message then
                // hides the single-toast markup.
                toast = new ToastModel();  // Reset the single toast model (for non-persisted toasts)
            }

            // Already on the renderer context via the caller's InvokeAsync, so this just queues a
            // re-render.
            InvokeAsync(StateHasChanged);  // Refresh the UI
        }
    }
}
