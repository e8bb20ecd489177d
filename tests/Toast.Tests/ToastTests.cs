/*
 * Tests for the toast library, run under bUnit. Each toast test renders a Toast, assigns it to the
 * IToastService resolved from the test's services, calls the service on the renderer's dispatcher,
 * then reads back the rendered alerts. The Alerts helper reduces each alert to one string of class
 * name plus folded text, so expectations compare as plain arrays. The timing tests depend on the
 * wait timeout set in the constructor being longer than each Duration they use. The last test
 * covers ExampleJsInterop through bUnit's mocked JS module.
 */
using Bunit;
using Infrastructure.DependencyInjection;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace SolriVan.Packages.Components.Toast.Tests
{
    /// <summary>
    /// Joins the library as a host does: AddToastService on the services, and a rendered Toast
    /// assigned to the injected IToastService's ToastComponent.
    /// </summary>
    public class ToastTests : BunitContext
    {
        public ToastTests()
        {
            Services.AddToastService();
            // WaitForAssertion polls until this timeout, so it must outlast the longest Duration
            // used here (2000 ms), or removal would be reported as a failure.
            DefaultWaitTimeout = TimeSpan.FromSeconds(5);
        }

        // Renders a Toast and hands it to the injected service, as a host page does
        private (IRenderedComponent<Toast> Cut, IToastService Service) RenderToast(Action<ComponentParameterCollectionBuilder<Toast>>? parameters = null)
        {
            var cut = Render(parameters ?? (_ => { }));
            var service = Services.GetRequiredService<IToastService>();
            // Until this assignment the service has no component to show toasts on.
            service.ToastComponent = cut.Instance;
            return (cut, service);
        }

        // Each alert as its style, title and message, with the markup's white space folded
        private static string[] Alerts(IRenderedComponent<Toast> cut)
        {
            // A null separator splits on any white space, so text such as "\n Saved \n All done"
            // folds to "Saved All done".
            return cut.FindAll(".alert")
                .Select(a => a.ClassName + " " + string.Join(" ", a.TextContent.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries)))
                .ToArray();
        }

        [Fact]
        public async Task ShowMethodsStackTheirStylesAndLeaveAfterDuration()
        {
            var (cut, service) = RenderToast(p => p.Add(t => t.Duration, 1000));

            // Component state must change on the renderer's dispatcher, so the calls run inside
            // InvokeAsync.
            await cut.InvokeAsync(() =>
            {
                service.ShowSuccessToast("Saved", "All done");
                service.ShowErrorToast("Oops", "Went wrong");
                service.ShowInfoToast("Note", "For you");
                service.ShowDangerToast("Stop", "Danger ahead");
            });

            // Alerts appear in call order, and ShowErrorToast yields the alert-warning style.
            Assert.Equal(
                new[]
                {
                    "alert alert-success Saved All done",
                    "alert alert-warning Oops Went wrong",
                    "alert alert-info Note For you",
                    "alert alert-danger Stop Danger ahead",
                },
                Alerts(cut));
            // With Duration 1000, all four alerts leave well within the 5 second wait.
            cut.WaitForAssertion(() => Assert.Empty(Alerts(cut)));
        }

        [Fact]
        public async Task WithoutPersistANewToastReplacesTheShownOneForItsWholeDuration()
        {
            var (cut, service) = RenderToast(p => p.Add(t => t.Persist, false).Add(t => t.Duration, 2000));

            await cut.InvokeAsync(() => service.ShowInfoToast("First", "One"));
            await Task.Delay(1000);
            // This is shown 1000 ms into the first toast's 2000 ms Duration, so its own dismissal
            // falls near 3000 ms.
            await cut.InvokeAsync(() => service.ShowSuccessToast("Second", "Two"));
            Assert.Equal(new[] { "alert alert-success Second Two" }, Alerts(cut));

            // The first toast's dismissal has fired by now; the second stays until its own Duration
            await Task.Delay(1500);
            Assert.Equal(new[] { "alert alert-success Second Two" }, Alerts(cut));
            // The second toast then leaves at about 3000 ms, inside the wait timeout.
            cut.WaitForAssertion(() => Assert.Empty(Alerts(cut)));
        }

        [Fact]
        public async Task PositionPicksTheContainerAndIconClassReachesTheIcon()
        {
            // With no Position given, the bottom container is rendered.
            Assert.Single(Render<Toast>().FindAll(".bottom-toast-container"));

            // The mixed case "tOP" checks that Position matching ignores case.
            var (cut, service) = RenderToast(p => p.Add(t => t.Position, "tOP").Add(t => t.IconClass, "bi bi-check"));
            await cut.InvokeAsync(() => service.ShowInfoToast("Note", "For you"));

            Assert.Single(cut.FindAll(".top-toast-container .alert"));
            // The icon span gets IconClass with "fs-4" appended.
            Assert.Equal("bi bi-check fs-4", cut.Find("td span").ClassName);
        }

        [Fact]
        public async Task AnEmptyTitleMessageOrTypeShowsNothing()
        {
            var (cut, service) = RenderToast();

            await cut.InvokeAsync(() =>
            {
                service.ShowSuccessToast("", "All done");
                service.ShowSuccessToast("Saved", "");
                // The component is called directly because only ShowToast takes the type as an
                // argument, here empty.
                cut.Instance.ShowToast("Saved", "All done", "");
            });

            // None of the three calls may add an alert.
            Assert.Empty(Alerts(cut));
        }

        [Fact]
        public void AddToastServiceGivesOneInstancePerScope()
        {
            using var first = Services.CreateScope();
            using var second = Services.CreateScope();
            var service = first.ServiceProvider.GetRequiredService<IToastService>();

            // Within one scope, resolving twice returns the same instance.
            Assert.Same(service, first.ServiceProvider.GetRequiredService<IToastService>());
            // A different scope gets its own instance.
            Assert.NotSame(service, second.ServiceProvider.GetRequiredService<IToastService>());
        }

        [Fact]
        public async Task PromptImportsTheModuleAndReturnsTheAnswer()
        {
            // Disposing before any Prompt imports nothing
            await new ExampleJsInterop(JSInterop.JSRuntime).DisposeAsync();
            // Disposing without a prior Prompt must not import the module.
            Assert.Empty(JSInterop.Invocations);

            // The mocked module answers the import path, and showPrompt with this exact argument
            // returns the set result.
            var module = JSInterop.SetupModule("./_content/SolriVan.Packages.Components.Toast/exampleJsInterop.js");
            module.Setup<string>("showPrompt", "Your name?").SetResult("Ann");
            await using var interop = new ExampleJsInterop(JSInterop.JSRuntime);

            Assert.Equal("Ann", await interop.Prompt("Your name?"));
        }
    }
}
