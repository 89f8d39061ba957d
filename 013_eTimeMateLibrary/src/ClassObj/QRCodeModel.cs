/*
 * Holds a QR code's text and image path, with display labels supplied through Display attributes.
 */
namespace eTimeMate_Library.ClassObj
{
    using System.ComponentModel.DataAnnotations;

    public class QRCodeModel
    {
        [Display(Name="QRCode Text")]
        public string QRCodeText { get; set; }

        [Display(Name = "QRCode Image")]
        public string QRCodeImagePath { get; set; }
    }
}
