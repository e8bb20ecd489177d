using Microsoft.JSInterop;

namespace SolriVan.Packages.Components.Toast
{
    // This class provides an example of how JavaScript functionality can be wrapped
    // in a .NET class for easy consumption. The associated JavaScript module is
    // loaded on demand when first needed.
    //
    // This class can be registered as scoped DI service and then injected into Blazor
    // components for use.

    public class ExampleJsInterop : IAsyncDisposable
    {
        /// <summary>
        /// Lazy ensures the module import runs at most once and only on first use, with all callers
        /// sharing the same task.
        /// </summary>
        private readonly Lazy<Task<IJSObjectReference>> moduleTask;

        public ExampleJsInterop(IJSRuntime jsRuntime)
        {
            moduleTask = new (() => jsRuntime.InvokeAsync<IJSObjectReference>(
                "import", "./_content/SolriVan.Packages.Components.Toast/exampleJsInterop.js").AsTask());
        }

        public async ValueTask<string> Prompt(string message)
        {
            // The first call awaits the import; a failed import stays cached in the Lazy and every
            // later call rethrows it.
            return await (await moduleTask.Value).InvokeAsync<string>("showPrompt", message);
        }

        public async ValueTask DisposeAsync()
        {
            // Skips disposal when the module was never imported, so disposing does not trigger a
            // needless import.
            if (moduleTask.IsValueCreated)
            {
                var module = await moduleTask.Value;
                await module.DisposeAsync();
            }
        }
    }
}
