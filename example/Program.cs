using Example.Components;
using Infrastructure.DependencyInjection;
using SolriVan.Packages.Components.Toast;

var builder = WebApplication.CreateBuilder(args);

// Serves the build output's static web assets, blazor.web.js and the library's module among them,
// in any environment
builder.WebHost.UseStaticWebAssets();

builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddToastService();
builder.Services.AddScoped<ExampleJsInterop>();

var app = builder.Build();

app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();

app.Run();
