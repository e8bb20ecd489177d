/*
 * Holds one toast's title, message and type, each marked required for data-annotation validation.
 */
using System.ComponentModel.DataAnnotations;

namespace SolriVan.Packages.Components.Toast
{
    public class ToastModel
    {
        [Required]
        public string? Message { get; set; }

        /// <summary>
        /// Lowercased by Toast into the alert-* CSS class.
        /// </summary>
        [Required]
        public string? Type { get; set; }

        [Required]
        public string? Title { get; set; }
    }
}
