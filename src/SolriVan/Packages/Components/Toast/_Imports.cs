/*
 * Empty component carrying the namespace's shared using directives, with warning 1591 for missing
 * XML comments suppressed around it.
 */
#pragma warning disable 1591

using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.Threading.Tasks;
using global::Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components;

namespace SolriVan.Packages.Components.Toast
{
    public class _Imports: ComponentBase
    {
        /// <summary>
        /// Adds nothing to the builder, so rendering this component produces no output.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
        {
        }
    }
}
#pragma warning restore 1591
