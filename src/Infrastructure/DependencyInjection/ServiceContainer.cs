/*
 * Registers the toast service with dependency injection so components can have it injected.
 */
using SolriVan.Packages.Components.Toast;
using Microsoft.Extensions.DependencyInjection;

namespace Infrastructure.DependencyInjection
{
    public static class ServiceContainer
    {
        public static IServiceCollection AddToastService(this IServiceCollection services)
        {
            // Scoped lifetime gives each DI scope its own instance, holding its own
            // ToastComponent.
            services.AddScoped<IToastService>();
            return services;
        }
    }
}
